using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mitetia
{
	partial class DialogLogin{
		private System.Drawing.SizeF MyAutoScaleFactor;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;

		private System.Windows.Forms.LinkLabel info;
		private System.Windows.Forms.Label labelusername;
		private System.Windows.Forms.TextBox username;
		private System.Windows.Forms.Label labelpassword;
		private System.Windows.Forms.TextBox password;
		private System.Windows.Forms.CheckBox isuid;
		private System.Windows.Forms.CheckBox issave;
		private mirabyte.Mobile.TouchControls.TouchPictureButton btnCancel;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel5;
		private mirabyte.Mobile.TouchControls.TouchPictureButton btnOk;
		private System.Windows.Forms.Panel panelButtonbar;
		private System.Windows.Forms.MenuItem menuItemBack;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && this.components!=null)
				components.Dispose();
			
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogLogin));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.info = new System.Windows.Forms.LinkLabel();
			this.labelusername = new System.Windows.Forms.Label();
			this.username = new System.Windows.Forms.TextBox();
			this.labelpassword = new System.Windows.Forms.Label();
			this.password = new System.Windows.Forms.TextBox();
			this.isuid = new System.Windows.Forms.CheckBox();
			this.issave = new System.Windows.Forms.CheckBox();
			this.btnCancel = new mirabyte.Mobile.TouchControls.TouchPictureButton();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.btnOk = new mirabyte.Mobile.TouchControls.TouchPictureButton();
			this.panelButtonbar = new System.Windows.Forms.Panel();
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
			// info
			// 
			this.info.Dock = System.Windows.Forms.DockStyle.Top;
			this.info.Location = new System.Drawing.Point(0, 0);
			this.info.Name = "info";
			this.info.Size = new System.Drawing.Size(240, 30);
			this.info.TabIndex = 0;
			this.info.Text = "info";
			this.info.Click += new System.EventHandler(this.info_Click);
			// 
			// labelusername
			// 
			this.labelusername.BackColor = System.Drawing.Color.Gainsboro;
			this.labelusername.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelusername.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelusername.Location = new System.Drawing.Point(0, 30);
			this.labelusername.Name = "labelusername";
			this.labelusername.Size = new System.Drawing.Size(240, 20);
			this.labelusername.Text = "username";
			// 
			// username
			// 
			this.username.Dock = System.Windows.Forms.DockStyle.Top;
			this.username.Location = new System.Drawing.Point(0, 50);
			this.username.MaxLength = 30;
			this.username.Name = "username";
			this.username.Size = new System.Drawing.Size(240, 21);
			this.username.TabIndex = 2;
			// 
			// labelpassword
			// 
			this.labelpassword.BackColor = System.Drawing.Color.Gainsboro;
			this.labelpassword.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelpassword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelpassword.Location = new System.Drawing.Point(0, 71);
			this.labelpassword.Name = "labelpassword";
			this.labelpassword.Size = new System.Drawing.Size(240, 20);
			this.labelpassword.Text = "password";
			// 
			// password
			// 
			this.password.Dock = System.Windows.Forms.DockStyle.Top;
			this.password.Location = new System.Drawing.Point(0, 91);
			this.password.MaxLength = 30;
			this.password.Name = "password";
			this.password.PasswordChar = '*';
			this.password.Size = new System.Drawing.Size(240, 21);
			this.password.TabIndex = 5;
			// 
			// isuid
			// 
			this.isuid.Dock = System.Windows.Forms.DockStyle.Top;
			this.isuid.Location = new System.Drawing.Point(0, 112);
			this.isuid.Name = "isuid";
			this.isuid.Size = new System.Drawing.Size(240, 25);
			this.isuid.TabIndex = 6;
			this.isuid.Text = "isuid";
			this.isuid.CheckStateChanged += new System.EventHandler(this.isuid_CheckStateChanged);
			// 
			// issave
			// 
			this.issave.Dock = System.Windows.Forms.DockStyle.Top;
			this.issave.Location = new System.Drawing.Point(0, 137);
			this.issave.Name = "issave";
			this.issave.Size = new System.Drawing.Size(240, 25);
			this.issave.TabIndex = 7;
			this.issave.Text = "issave";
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
			this.btnCancel.Click += new System.EventHandler(this.btnCancelClick);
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
			this.btnOk.Click += new System.EventHandler(this.btnOkClick);
			// 
			// panelButtonbar
			// 
			this.panelButtonbar.Controls.Add(this.btnCancel);
			this.panelButtonbar.Controls.Add(this.btnOk);
			this.panelButtonbar.Controls.Add(this.panel6);
			this.panelButtonbar.Controls.Add(this.panel5);
			this.panelButtonbar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonbar.Location = new System.Drawing.Point(0, 162);
			this.panelButtonbar.Name = "panelButtonbar";
			this.panelButtonbar.Size = new System.Drawing.Size(240, 30);
			// 
			// DialogLogin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panelButtonbar);
			this.Controls.Add(this.issave);
			this.Controls.Add(this.isuid);
			this.Controls.Add(this.password);
			this.Controls.Add(this.labelpassword);
			this.Controls.Add(this.username);
			this.Controls.Add(this.labelusername);
			this.Controls.Add(this.info);
			this.Menu = this.mainMenu1;
			this.Name = "DialogLogin";
			this.Text = "DialogLogin";
			this.panelButtonbar.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
