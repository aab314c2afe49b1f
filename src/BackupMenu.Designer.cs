namespace Mitetia
{
    partial class BackupMenu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupMenu));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.upload = new mirabyte.Mobile.TouchControls.TouchPictureButton();
            this.restore = new mirabyte.Mobile.TouchControls.TouchPictureButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.linkrestore = new System.Windows.Forms.LinkLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.linkupload = new System.Windows.Forms.LinkLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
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
            // upload
            // 
            this.upload.Dock = System.Windows.Forms.DockStyle.Top;
            this.upload.Icon = ((System.Drawing.Image)(resources.GetObject("upload.Icon")));
            this.upload.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            this.upload.Location = new System.Drawing.Point(0, 0);
            this.upload.Name = "upload";
            this.upload.ShowBackgroundImage = true;
            this.upload.ShowIcon = true;
            this.upload.Size = new System.Drawing.Size(80, 80);
            this.upload.SpaceBottom = 4;
            this.upload.SpaceIcon = 2;
            this.upload.SpaceLeft = 4;
            this.upload.SpaceRight = 4;
            this.upload.SpaceTop = 4;
            this.upload.TabIndex = 0;
            this.upload.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.upload.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.upload.TransparentBackgroundImage = true;
            this.upload.Click += new System.EventHandler(this.upload_Click);
            // 
            // restore
            // 
            this.restore.Dock = System.Windows.Forms.DockStyle.Top;
            this.restore.Icon = ((System.Drawing.Image)(resources.GetObject("restore.Icon")));
            this.restore.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            this.restore.Location = new System.Drawing.Point(0, 0);
            this.restore.Name = "restore";
            this.restore.ShowBackgroundImage = true;
            this.restore.ShowIcon = true;
            this.restore.Size = new System.Drawing.Size(80, 80);
            this.restore.SpaceBottom = 4;
            this.restore.SpaceIcon = 2;
            this.restore.SpaceLeft = 4;
            this.restore.SpaceRight = 4;
            this.restore.SpaceTop = 4;
            this.restore.TabIndex = 1;
            this.restore.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.restore.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.restore.TransparentBackgroundImage = true;
            this.restore.Click += new System.EventHandler(this.restore_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 120);
            // 
            // panel6
            // 
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(100, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(40, 120);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.linkrestore);
            this.panel5.Controls.Add(this.restore);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(140, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(80, 120);
            // 
            // linkrestore
            // 
            this.linkrestore.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.linkrestore.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkrestore.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkrestore.Location = new System.Drawing.Point(0, 80);
            this.linkrestore.Name = "linkrestore";
            this.linkrestore.Size = new System.Drawing.Size(80, 40);
            this.linkrestore.TabIndex = 2;
            this.linkrestore.Text = "restore";
            this.linkrestore.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkrestore.Click += new System.EventHandler(this.restore_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.linkupload);
            this.panel4.Controls.Add(this.upload);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(20, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(80, 120);
            // 
            // linkupload
            // 
            this.linkupload.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.linkupload.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.linkupload.ForeColor = System.Drawing.SystemColors.ControlText;
            this.linkupload.Location = new System.Drawing.Point(0, 80);
            this.linkupload.Name = "linkupload";
            this.linkupload.Size = new System.Drawing.Size(80, 40);
            this.linkupload.TabIndex = 1;
            this.linkupload.Text = "upload";
            this.linkupload.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkupload.Click += new System.EventHandler(this.upload_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(220, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(20, 120);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(20, 120);
            // 
            // panel7
            // 
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, -20);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(240, 20);
            // 
            // BackupMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 120);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel1);
            this.Menu = this.mainMenu1;
            this.Name = "BackupMenu";
            this.Text = "BackupMenu";
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private mirabyte.Mobile.TouchControls.TouchPictureButton upload;
        private mirabyte.Mobile.TouchControls.TouchPictureButton restore;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.LinkLabel linkupload;
        private System.Windows.Forms.LinkLabel linkrestore;
        private System.Windows.Forms.Panel panel7;
    }
}
