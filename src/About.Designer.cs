namespace Mitetia
{
    partial class About
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label copyright;
        private System.Windows.Forms.LinkLabel link;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.LinkLabel link1;
        private System.Windows.Forms.LinkLabel link2;
        private System.Windows.Forms.LinkLabel link3;
        private System.Windows.Forms.LinkLabel link4;
        private System.Windows.Forms.Label labelsysteminfo;
        private System.Windows.Forms.Label systeminfo;
        private System.Windows.Forms.Panel panelAdv;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelButtonbar;
        private System.Windows.Forms.Panel panelButtonMiddle;
        private mirabyte.Mobile.TouchControls.TouchPictureButton btnRegister;
        private mirabyte.Mobile.TouchControls.TouchPictureButton btnCheck;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.copyright = new System.Windows.Forms.Label();
            this.link = new System.Windows.Forms.LinkLabel();
            this.link1 = new System.Windows.Forms.LinkLabel();
            this.link2 = new System.Windows.Forms.LinkLabel();
            this.link3 = new System.Windows.Forms.LinkLabel();
            this.link4 = new System.Windows.Forms.LinkLabel();
            this.labelsysteminfo = new System.Windows.Forms.Label();
            this.systeminfo = new System.Windows.Forms.Label();
            this.panelAdv = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelButtonbar = new System.Windows.Forms.Panel();
            this.panelButtonMiddle = new System.Windows.Forms.Panel();
            this.btnRegister = new mirabyte.Mobile.TouchControls.TouchPictureButton();
            this.btnCheck = new mirabyte.Mobile.TouchControls.TouchPictureButton();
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
            // copyright
            // 
            this.copyright.Dock = System.Windows.Forms.DockStyle.Top;
            this.copyright.Location = new System.Drawing.Point(0, 0);
            this.copyright.Name = "copyright";
            this.copyright.Size = new System.Drawing.Size(227, 85);
            this.copyright.Text = "copyright";
            // 
            // link
            // 
            this.link.Dock = System.Windows.Forms.DockStyle.Top;
            this.link.Location = new System.Drawing.Point(0, 85);
            this.link.Name = "link";
            this.link.Size = new System.Drawing.Size(227, 20);
            this.link.TabIndex = 1;
            this.link.Text = "www.vendor.example";
            this.link.Click += new System.EventHandler(this.link_Click);
            // 
            // link1
            // 
            this.link1.Dock = System.Windows.Forms.DockStyle.Top;
            this.link1.Location = new System.Drawing.Point(0, 105);
            this.link1.Name = "link1";
            this.link1.Size = new System.Drawing.Size(227, 20);
            this.link1.TabIndex = 6;
            this.link1.Text = "www.vendor.example";
            this.link1.Click += new System.EventHandler(this.link1_Click);
            // 
            // link2
            // 
            this.link2.Dock = System.Windows.Forms.DockStyle.Top;
            this.link2.Location = new System.Drawing.Point(0, 125);
            this.link2.Name = "link2";
            this.link2.Size = new System.Drawing.Size(227, 20);
            this.link2.TabIndex = 11;
            this.link2.Text = "www.vendor.example";
            this.link2.Click += new System.EventHandler(this.link2_Click);
            // 
            // link3
            // 
            this.link3.Dock = System.Windows.Forms.DockStyle.Top;
            this.link3.Location = new System.Drawing.Point(0, 145);
            this.link3.Name = "link3";
            this.link3.Size = new System.Drawing.Size(227, 20);
            this.link3.TabIndex = 12;
            this.link3.Text = "www.vendor.example";
            this.link3.Click += new System.EventHandler(this.link3_Click);
            // 
            // link4
            // 
            this.link4.Dock = System.Windows.Forms.DockStyle.Top;
            this.link4.Location = new System.Drawing.Point(0, 165);
            this.link4.Name = "link4";
            this.link4.Size = new System.Drawing.Size(227, 20);
            this.link4.TabIndex = 13;
            this.link4.Text = "www.vendor.example";
            this.link4.Click += new System.EventHandler(this.link4_Click);
            // 
            // labelsysteminfo
            // 
            this.labelsysteminfo.BackColor = System.Drawing.Color.Gainsboro;
            this.labelsysteminfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelsysteminfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelsysteminfo.Location = new System.Drawing.Point(0, 185);
            this.labelsysteminfo.Name = "labelsysteminfo";
            this.labelsysteminfo.Size = new System.Drawing.Size(227, 20);
            this.labelsysteminfo.Text = "labelsysteminfo";
            // 
            // systeminfo
            // 
            this.systeminfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.systeminfo.Location = new System.Drawing.Point(0, 205);
            this.systeminfo.Name = "systeminfo";
            this.systeminfo.Size = new System.Drawing.Size(227, 100);
            this.systeminfo.Text = "systeminfo";
            // 
            // panelAdv
            // 
            this.panelAdv.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAdv.Location = new System.Drawing.Point(0, 305);
            this.panelAdv.Name = "panelAdv";
            this.panelAdv.Size = new System.Drawing.Size(227, 42);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 377);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(227, 5);
            // 
            // panelButtonbar
            // 
            this.panelButtonbar.Controls.Add(this.panelButtonMiddle);
            this.panelButtonbar.Controls.Add(this.btnRegister);
            this.panelButtonbar.Controls.Add(this.btnCheck);
            this.panelButtonbar.Controls.Add(this.panel6);
            this.panelButtonbar.Controls.Add(this.panel5);
            this.panelButtonbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButtonbar.Location = new System.Drawing.Point(0, 347);
            this.panelButtonbar.Name = "panelButtonbar";
            this.panelButtonbar.Size = new System.Drawing.Size(227, 30);
            // 
            // panelButtonMiddle
            // 
            this.panelButtonMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtonMiddle.Location = new System.Drawing.Point(115, 0);
            this.panelButtonMiddle.Name = "panelButtonMiddle";
            this.panelButtonMiddle.Size = new System.Drawing.Size(0, 30);
            // 
            // btnRegister
            // 
            this.btnRegister.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRegister.BackgroundImage")));
            this.btnRegister.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRegister.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnRegister.Icon = null;
            this.btnRegister.LicenseKey = "YOUR_LICENSE_KEY";
            this.btnRegister.Location = new System.Drawing.Point(112, 0);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.ShowBackgroundImage = true;
            this.btnRegister.ShowIcon = true;
            this.btnRegister.Size = new System.Drawing.Size(100, 30);
            this.btnRegister.SpaceBottom = 2;
            this.btnRegister.SpaceIcon = 2;
            this.btnRegister.SpaceLeft = 4;
            this.btnRegister.SpaceRight = 4;
            this.btnRegister.SpaceTop = 4;
            this.btnRegister.TabIndex = 3;
            this.btnRegister.Text = "Register";
            this.btnRegister.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.btnRegister.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.btnRegister.TransparentBackgroundImage = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheck.BackgroundImage")));
            this.btnCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCheck.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnCheck.Icon = null;
            this.btnCheck.LicenseKey = "YOUR_LICENSE_KEY";
            this.btnCheck.Location = new System.Drawing.Point(15, 0);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.ShowBackgroundImage = true;
            this.btnCheck.ShowIcon = true;
            this.btnCheck.Size = new System.Drawing.Size(100, 30);
            this.btnCheck.SpaceBottom = 2;
            this.btnCheck.SpaceIcon = 2;
            this.btnCheck.SpaceLeft = 4;
            this.btnCheck.SpaceRight = 4;
            this.btnCheck.SpaceTop = 4;
            this.btnCheck.TabIndex = 2;
            this.btnCheck.Text = "Check";
            this.btnCheck.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.btnCheck.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.btnCheck.TransparentBackgroundImage = true;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel6.Location = new System.Drawing.Point(212, 0);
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
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelButtonbar);
            this.Controls.Add(this.panelAdv);
            this.Controls.Add(this.systeminfo);
            this.Controls.Add(this.labelsysteminfo);
            this.Controls.Add(this.link4);
            this.Controls.Add(this.link3);
            this.Controls.Add(this.link2);
            this.Controls.Add(this.link1);
            this.Controls.Add(this.link);
            this.Controls.Add(this.copyright);
            this.Menu = this.mainMenu1;
            this.Name = "About";
            this.Text = "About";
            this.panelButtonbar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
