namespace Mitetia
{
    partial class Register
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label labelmachinecode;
        private System.Windows.Forms.TextBox machinecode;
        private System.Windows.Forms.Label labelregistercode;
        private System.Windows.Forms.TextBox registercode;
        private System.Windows.Forms.LinkLabel info;
        private System.Windows.Forms.Panel panelButtonbar;
        private mirabyte.Mobile.TouchControls.TouchPictureButton btnCancel;
        private mirabyte.Mobile.TouchControls.TouchPictureButton btnOk;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.MenuItem menuItemBack;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Register));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.labelmachinecode = new System.Windows.Forms.Label();
            this.machinecode = new System.Windows.Forms.TextBox();
            this.labelregistercode = new System.Windows.Forms.Label();
            this.registercode = new System.Windows.Forms.TextBox();
            this.info = new System.Windows.Forms.LinkLabel();
            this.panelButtonbar = new System.Windows.Forms.Panel();
            this.btnCancel = new mirabyte.Mobile.TouchControls.TouchPictureButton();
            this.btnOk = new mirabyte.Mobile.TouchControls.TouchPictureButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panelButtonbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemBack);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "Back";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // labelmachinecode
            // 
            this.labelmachinecode.BackColor = System.Drawing.Color.LightGray;
            this.labelmachinecode.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelmachinecode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelmachinecode.Location = new System.Drawing.Point(0, 0);
            this.labelmachinecode.Name = "labelmachinecode";
            this.labelmachinecode.Size = new System.Drawing.Size(240, 20);
            this.labelmachinecode.Text = "labelmachinecode";
            // 
            // machinecode
            // 
            this.machinecode.Dock = System.Windows.Forms.DockStyle.Top;
            this.machinecode.Location = new System.Drawing.Point(0, 20);
            this.machinecode.MaxLength = 16;
            this.machinecode.Name = "machinecode";
            this.machinecode.ReadOnly = true;
            this.machinecode.Size = new System.Drawing.Size(240, 21);
            this.machinecode.TabIndex = 1;
            // 
            // labelregistercode
            // 
            this.labelregistercode.BackColor = System.Drawing.Color.Gainsboro;
            this.labelregistercode.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelregistercode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelregistercode.Location = new System.Drawing.Point(0, 41);
            this.labelregistercode.Name = "labelregistercode";
            this.labelregistercode.Size = new System.Drawing.Size(240, 20);
            this.labelregistercode.Text = "labelregistercode";
            // 
            // registercode
            // 
            this.registercode.Dock = System.Windows.Forms.DockStyle.Top;
            this.registercode.Location = new System.Drawing.Point(0, 61);
            this.registercode.MaxLength = 8;
            this.registercode.Name = "registercode";
            this.registercode.Size = new System.Drawing.Size(240, 21);
            this.registercode.TabIndex = 3;
            // 
            // info
            // 
            this.info.Dock = System.Windows.Forms.DockStyle.Top;
            this.info.Location = new System.Drawing.Point(0, 82);
            this.info.Name = "info";
            this.info.Size = new System.Drawing.Size(240, 40);
            this.info.TabIndex = 4;
            this.info.Text = "info";
            this.info.Click += new System.EventHandler(this.info_Click);
            // 
            // panelButtonbar
            // 
            this.panelButtonbar.Controls.Add(this.btnCancel);
            this.panelButtonbar.Controls.Add(this.btnOk);
            this.panelButtonbar.Controls.Add(this.panel6);
            this.panelButtonbar.Controls.Add(this.panel5);
            this.panelButtonbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonbar.Location = new System.Drawing.Point(0, 122);
            this.panelButtonbar.Name = "panelButtonbar";
            this.panelButtonbar.Size = new System.Drawing.Size(240, 30);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Icon = null;
            this.btnCancel.LicenseKey = "YOUR-LICENSE-KEY";
            this.btnCancel.Location = new System.Drawing.Point(125, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ShowBackgroundImage = true;
            this.btnCancel.ShowIcon = true;
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.SpaceBottom = 2;
            this.btnCancel.SpaceIcon = 2;
            this.btnCancel.SpaceLeft = 4;
            this.btnCancel.SpaceRight = 4;
            this.btnCancel.SpaceTop = 4;
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.btnCancel.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.btnCancel.TransparentBackgroundImage = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOk.BackgroundImage")));
            this.btnOk.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnOk.Icon = null;
            this.btnOk.LicenseKey = "YOUR-LICENSE-KEY";
            this.btnOk.Location = new System.Drawing.Point(15, 0);
            this.btnOk.Name = "btnOk";
            this.btnOk.ShowBackgroundImage = true;
            this.btnOk.ShowIcon = true;
            this.btnOk.Size = new System.Drawing.Size(100, 30);
            this.btnOk.SpaceBottom = 2;
            this.btnOk.SpaceIcon = 2;
            this.btnOk.SpaceLeft = 4;
            this.btnOk.SpaceRight = 4;
            this.btnOk.SpaceTop = 4;
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "Ok";
            this.btnOk.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.btnOk.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.btnOk.TransparentBackgroundImage = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(225, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(15, 30);
            // 
            // panel5
            // 
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(15, 30);
            // 
            // Register
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.panelButtonbar);
            this.Controls.Add(this.info);
            this.Controls.Add(this.registercode);
            this.Controls.Add(this.labelregistercode);
            this.Controls.Add(this.machinecode);
            this.Controls.Add(this.labelmachinecode);
            this.Menu = this.mainMenu1;
            this.Name = "Register";
            this.Text = "Register";
            this.panelButtonbar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
