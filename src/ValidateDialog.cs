/*
 * Shows a captcha dialog for one packet. initialize stores the packet's company and id, then
 * refresh starts a background worker whose DoWork hands loadCaptcha back to the UI thread to fetch
 * and decode the captcha image. The code box marks its placeholder hint with gray text, which
 * initialize and the focus handlers set and clear. Ok passes the packet, the decoded validation
 * and the typed code to the owning PacketList and closes. Back and Cancel close and dispose.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using mirabyte.Mobile.TouchControls;
using OpenNETCF.ComponentModel;
using Mitetia.data;
using Mitetia.http;
using Mitetia.ui;
using Mitetia.utils;

namespace Mitetia
{
	public class ValidateDialog : NonFullscreenForm
	{
		public delegate void MethodInvoker();
		private int companyid;
		private int rsid;
		/// <summary>
		/// Last decoded captcha response, null until loadCaptcha decodes one; btnOk_Click will not
		/// submit while it is null.
		/// </summary>
		private Mitetia.data.Validation validation = null;
		private Mitetia.data.Packet packet;
		private OpenNETCF.ComponentModel.BackgroundWorker m_worker;
		private System.Drawing.SizeF MyAutoScaleFactor;
		#region code formatted by SharpDevelop
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private mirabyte.Mobile.TouchControls.TouchPictureButton captcha;
		private mirabyte.Mobile.TouchControls.TouchPictureButton btnRefresh;
		private System.Windows.Forms.MenuItem menuItemBack;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label labelcode;
		private System.Windows.Forms.TextBox code;
		private System.Windows.Forms.Panel panelButtonbar;
		private mirabyte.Mobile.TouchControls.TouchPictureButton btnCancel;
		private mirabyte.Mobile.TouchControls.TouchPictureButton btnOk;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel8;
		#endregion
		
		public ValidateDialog()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// Ratio of AutoScaleDimensions to the 96 DPI design base on each axis: 96x96 gives 1.0
			// and 192x192 gives 2.0.
			this.MyAutoScaleFactor = new System.Drawing.SizeF(this.AutoScaleDimensions.Width / 96f, this.AutoScaleDimensions.Height / 96f);
			if(PacketList.isVGA){
				this.Height = 265;
			}else{
				this.Height = 200;
			}
		}
		
		/// <summary>
		/// Must be called after construction. It copies the company and packet id that loadCaptcha
		/// and btnOk_Click use, localizes the labels and starts the first captcha load.
		/// </summary>
		public void initialize(Mitetia.data.Packet packet){
			this.packet = packet;
			this.companyid = packet.Company;
			this.rsid = packet.RsId;
			this.Text = Mitetia.utils.Locale.get("label_validate");
			this.menuItemBack.Text = Mitetia.utils.Locale.get("cmd_back") ;
			this.labelcode.Text = Mitetia.utils.Locale.get("label_validate_label_code");
			// The hint appears only when the box is empty, and the gray ForeColor is what later
			// marks it as a hint rather than typed text.
			if(code.Text.Trim().Equals("")){
				code.Text = Mitetia.utils.Locale.get("hint_validate_casesensitive") ;
				code.ForeColor = System.Drawing.SystemColors.GrayText;
			}
			if(PacketList.isVGA){
				this.btnRefresh.Width = 160;
				this.btnRefresh.Height = 160;
			}
			refresh();
		}
		
		/// <summary>
		/// Runs on the UI thread through DoWorkProc's Invoke, so it can touch controls directly.
		/// Any exception ends in a loadCaptcha error alert, including the one from result.Length
		/// when Get has returned null.
		/// </summary>
		private void loadCaptcha(){
			string param = Mitetia.utils.QueryHelper.postData(Mitetia.utils.QueryHelper.getParams(this.companyid));
		    byte[] result = Mitetia.http.ConnectionManager.Get(Mitetia.utils.QueryHelper.URL_VALIDATE, param, true);
			try {
				string rawResult = System.Text.Encoding.UTF8.GetString(result, 0, result.Length);
				validation = Mitetia.utils.PacketHelper.decodeData4Validation(rawResult);
				if(validation!=null){
	 				// Only 300 carries an image. 301 and 107 clear the box and alert, and any
	 				// other code leaves the box and picture unchanged.
	 				if(validation.Code == Mitetia.data.Status.CompanyCaptchaSucc){
						code.Text = "";
	 					byte[] bitmapArray = Mitetia.utils.Base64.DecoderBytes(validation.Image);
						System.Drawing.Bitmap bitmap = new Bitmap(new System.IO.MemoryStream(bitmapArray));
						resizeCaptcha(bitmap.Width, bitmap.Height);
						// Each load allocates a new bitmap, so the previous one is released before
						// it is replaced.
						if(captcha.BackgroundImage != null){
							captcha.BackgroundImage.Dispose();
						}
						captcha.BackgroundImage = bitmap;
	 				}else if(validation.Code == Mitetia.data.Status.CompanyNotFoundCaptcha){
	 					code.Text = "";
	 					AlertFactory.createErrorAlert(Mitetia.utils.Locale.get("message_status_FailedtoGetCaptcha"));
	 				}else if(validation.Code == Mitetia.data.Status.InvalidApikey){
	 					code.Text = "";
	 					AlertFactory.createErrorAlert(Mitetia.utils.Locale.get("message_status_InvalidApiKey"));
	 				}
				}else{
	 				AlertFactory.createErrorAlert(Mitetia.utils.Locale.get("message_status_FailedtoGetCaptcha"));
	 			}
			}catch (Exception ex) {
 				AlertFactory.createErrorAlert("loadCaptcha: " + ex.Message);
         	}
		}
		
		private void resizeCaptcha(int orgwidth, int orgheight){
			int maxwidth = 120;
			int height = maxwidth*orgheight/orgwidth;
		}
		
		/// <summary>
		/// The loading indicator is shown only when low-memory mode is off, and
		/// RunWorkerCompletedProc makes the same check before closing it. A new worker is created
		/// and wired on every call.
		/// </summary>
		private void refresh() {
			if(!Mitetia.data.Config.getInstance().Lowmemory){
				UI.loading = null;
				UI.loading = new Mitetia.ui.Loading();
				UI.loading.Show();
			}
			this.m_worker = new OpenNETCF.ComponentModel.BackgroundWorker(); 
			this.m_worker.RunWorkerCompleted += new OpenNETCF.ComponentModel.RunWorkerCompletedEventHandler(this.RunWorkerCompletedProc);
			this.m_worker.DoWork += new OpenNETCF.ComponentModel.DoWorkEventHandler(this.DoWorkProc);
			this.m_worker.ProgressChanged += new OpenNETCF.ComponentModel.ProgressChangedEventHandler(this.ProgressChangedProc);
			this.m_worker.WorkerReportsProgress = true;
			this.m_worker.RunWorkerAsync();
		}
		
		void btnRefresh_Click(object sender, System.EventArgs e) {
			refresh();
		}
		/// <summary>
		/// Back and Cancel both close and then dispose the dialog, while Ok only closes it.
		/// </summary>
		void menuItemBack_Click(object sender, System.EventArgs e)
		{
			this.Close();
			this.Dispose();
		}

		void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
			this.Dispose();
		}

		void btnOk_Click(object sender, System.EventArgs e)
		{
			// Any of these counts as "no code entered": the gray hint, an empty box (as a reloaded
			// captcha leaves it) or the hint text typed itself.
			if(this.code.ForeColor == System.Drawing.SystemColors.GrayText || code.Text.Trim().Equals("") || code.Text.Trim().Equals(Mitetia.utils.Locale.get("hint_validate_casesensitive"))){
				AlertFactory.createWarningAlert(Mitetia.utils.Locale.get("message_validate_fillcode"), 1000);
			}else{
				// validation stays null until a load has decoded a response, so the user is asked
				// to refresh instead.
				if(validation!=null){
					// Owner must be the PacketList that opened this dialog, or the cast throws.
					PacketList pl = (PacketList)this.Owner;
					pl.synchronizeAfterValidation(this.packet, this.validation, code.Text);
					this.Close();
				}else{
					AlertFactory.createWarningAlert(Mitetia.utils.Locale.get("message_validate_plzrefresh"), 1000);
				}
			}
		}

		/// <summary>
		/// Gray text means the hint is showing. It is cleared and set to the normal color before
		/// typing, and real text is kept.
		/// </summary>
		void code_GotFocus(object sender, System.EventArgs e)
		{
			if(code.ForeColor == System.Drawing.SystemColors.GrayText){
				code.Text = "";
				code.ForeColor = System.Drawing.SystemColors.WindowText;
			}
		}

		/// <summary>
		/// Puts the hint back when the box is left blank or holds only whitespace.
		/// </summary>
		void code_LostFocus(object sender, System.EventArgs e)
		{
			if(code.Text.Trim().Equals("")){
				code.Text = Mitetia.utils.Locale.get("hint_validate_casesensitive") ;
				code.ForeColor = System.Drawing.SystemColors.GrayText;
			}
		}
		// Events ///////////////
		private void ProgressChangedProc(object sender, OpenNETCF.ComponentModel.ProgressChangedEventArgs e)
        {
        }
     
		private void DoWorkProc(object sender, OpenNETCF.ComponentModel.DoWorkEventArgs e)
        {
			// Invoke runs loadCaptcha on the UI thread and blocks the worker until it returns, so
			// the network call runs on the UI thread while the worker waits.
			this.Invoke(new ValidateDialog.MethodInvoker(delegate() {
				loadCaptcha();																			  
			}));
        }
    
		private void RunWorkerCompletedProc(object sender, OpenNETCF.ComponentModel.RunWorkerCompletedEventArgs e)
    	{
			// Matches the Lowmemory check in refresh: in low-memory mode no indicator was shown,
			// so there is nothing to close.
			if(Mitetia.data.Config.getInstance().Lowmemory){
    			return;
    		}
			UI.loading.Close();
			GC.Collect();
        }
		
		void ValidateDialog_Load(object sender, System.EventArgs e)
		{
			
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValidateDialog));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemBack = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.btnRefresh = new mirabyte.Mobile.TouchControls.TouchPictureButton();
			this.captcha = new mirabyte.Mobile.TouchControls.TouchPictureButton();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.code = new System.Windows.Forms.TextBox();
			this.labelcode = new System.Windows.Forms.Label();
			this.panelButtonbar = new System.Windows.Forms.Panel();
			this.btnCancel = new mirabyte.Mobile.TouchControls.TouchPictureButton();
			this.btnOk = new mirabyte.Mobile.TouchControls.TouchPictureButton();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panel2.SuspendLayout();
			this.panel5.SuspendLayout();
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
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 1);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel8);
			this.panel2.Controls.Add(this.btnRefresh);
			this.panel2.Controls.Add(this.captcha);
			this.panel2.Controls.Add(this.panel4);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 1);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 80);
			// 
			// panel8
			// 
			this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel8.Location = new System.Drawing.Point(20, 70);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(201, 10);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Icon = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Icon")));
			this.btnRefresh.LicenseKey = "YOUR-LICENSE-KEY";
			this.btnRefresh.Location = new System.Drawing.Point(164, 22);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.ShowBackgroundImage = true;
			this.btnRefresh.ShowIcon = true;
			this.btnRefresh.Size = new System.Drawing.Size(40, 40);
			this.btnRefresh.SpaceBottom = 4;
			this.btnRefresh.SpaceIcon = 2;
			this.btnRefresh.SpaceLeft = 4;
			this.btnRefresh.SpaceRight = 4;
			this.btnRefresh.SpaceTop = 4;
			this.btnRefresh.TabIndex = 4;
			this.btnRefresh.TextAlignmentH = System.Drawing.StringAlignment.Center;
			this.btnRefresh.TextAlignmentV = System.Drawing.StringAlignment.Center;
			this.btnRefresh.TransparentBackgroundImage = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// captcha
			// 
			this.captcha.LicenseKey = "YOUR-LICENSE-KEY";
			this.captcha.Location = new System.Drawing.Point(20, 0);
			this.captcha.Name = "captcha";
			this.captcha.ShowBackgroundImage = true;
			this.captcha.ShowIcon = false;
			this.captcha.Size = new System.Drawing.Size(120, 72);
			this.captcha.SpaceBottom = 4;
			this.captcha.SpaceIcon = 2;
			this.captcha.SpaceLeft = 4;
			this.captcha.SpaceRight = 4;
			this.captcha.SpaceTop = 4;
			this.captcha.TabIndex = 3;
			this.captcha.TextAlignmentH = System.Drawing.StringAlignment.Center;
			this.captcha.TextAlignmentV = System.Drawing.StringAlignment.Center;
			this.captcha.TransparentBackgroundImage = true;
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel4.Location = new System.Drawing.Point(221, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(19, 80);
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(20, 80);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.code);
			this.panel5.Controls.Add(this.labelcode);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 81);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(240, 50);
			// 
			// code
			// 
			this.code.Dock = System.Windows.Forms.DockStyle.Top;
			this.code.Location = new System.Drawing.Point(0, 20);
			this.code.MaxLength = 20;
			this.code.Name = "code";
			this.code.Size = new System.Drawing.Size(240, 21);
			this.code.TabIndex = 1;
			this.code.GotFocus += new System.EventHandler(this.code_GotFocus);
			this.code.LostFocus += new System.EventHandler(this.code_LostFocus);
			// 
			// labelcode
			// 
			this.labelcode.BackColor = System.Drawing.Color.Gainsboro;
			this.labelcode.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelcode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelcode.Location = new System.Drawing.Point(0, 0);
			this.labelcode.Name = "labelcode";
			this.labelcode.Size = new System.Drawing.Size(240, 20);
			this.labelcode.Text = "labelcode";
			// 
			// panelButtonbar
			// 
			this.panelButtonbar.Controls.Add(this.btnCancel);
			this.panelButtonbar.Controls.Add(this.btnOk);
			this.panelButtonbar.Controls.Add(this.panel6);
			this.panelButtonbar.Controls.Add(this.panel7);
			this.panelButtonbar.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtonbar.Location = new System.Drawing.Point(0, 131);
			this.panelButtonbar.Name = "panelButtonbar";
			this.panelButtonbar.Size = new System.Drawing.Size(240, 30);
			// 
			// btnCancel
			// 
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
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
			// panel7
			// 
			this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(15, 30);
			// 
			// ValidateDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panelButtonbar);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Menu = this.mainMenu1;
			this.Name = "ValidateDialog";
			this.Text = "ValidateDialog";
			this.Load += new System.EventHandler(this.ValidateDialog_Load);
			this.panel2.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panelButtonbar.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
