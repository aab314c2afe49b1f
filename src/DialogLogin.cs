/*
 * Login dialog: labels come from Locale, saved credentials are preloaded from the shared Config
 * singleton, and Ok either saves or clears them before passing the entries and the stored flag to
 * the owning BackupMenu. Call initialize after construction; Owner must be a BackupMenu.
 */
using System;
using System.Windows.Forms;
using Mitetia.utils;
using mirabyte.Mobile.TouchControls;
using Mitetia.data;

namespace Mitetia
{
	public partial class DialogLogin : System.Windows.Forms.Form
	{
		private int flag;

		//构造函数
		public DialogLogin()
		{
			InitializeComponent();
		}
		
		public void initialize(int flag)
		{
			// The flag is never read here, only handed on to process.
			this.flag=flag;
			this.Text="";
			menuItemBack.Text = Locale.get("cmd_back");
			info.Text = Locale.get("message_login_info");
			labelusername.Text = Locale.get("message_login_username");
			labelpassword.Text = Locale.get("message_login_password");
			isuid.Text=Locale.get("message_login_isuid");
			issave.Text = Locale.get("message_login_issave");
			btnOk.Text = Locale.get("button_ok");
			btnCancel.Text = Locale.get("button_cancel");
			if(Config.getInstance().Isuid){
				isuid.Checked=true;
			}else{
				isuid.Checked=false;
			}
			if (Config.getInstance().Issave) {
				issave.Checked = true;
				username.Text = Config.getInstance().Username;
				password.Text = Config.getInstance().Password;
			} else {
				issave.Checked = false;
			}
		}

		void btnCancelClick(object sender, System.EventArgs e)
		{
			this.Close();
			this.Dispose();
		}

		void btnOkClick(object sender, System.EventArgs e)
		{
			// Entries of only spaces count as empty, and the dialog stays open.
			if (username.Text.Trim().Equals("")
			   || password.Text.Trim().Equals("")){
				AlertFactory.createErrorAlert(Locale.get("message_backup_fillall"));
				return;
			}

			if (issave.Checked)
			{
				Config.getInstance().Username = username.Text;
				Config.getInstance().Password = password.Text;
				Config.getInstance().Isuid = isuid.Checked;
				Config.getInstance().Issave = true;
				ConfigHelper.updateConfig(Config.getInstance());
			}
			else
			{
				// Isuid is not written on this branch, so its earlier stored value stays.
				Config.getInstance().Username = "";
				Config.getInstance().Password = "";
				Config.getInstance().Issave = false;
				ConfigHelper.updateConfig(Config.getInstance());
			}

			// Hide rather than Close keeps the form and its fields alive during the owner call; a
			// non-BackupMenu Owner makes the cast throw InvalidCastException.
			Hide();
			((BackupMenu)Owner).process(
				username.Text,
				password.Text,
				isuid.Checked,
				flag
				);
		}

		void menuItemBack_Click(object sender, EventArgs e)
		{
			this.Close();
			this.Dispose();
		}
		
		void isuid_CheckStateChanged(object sender, EventArgs e)
		{
			// Also runs when initialize changes Checked, so the label matches the loaded setting.
			if (this.isuid.Checked)
				labelusername.Text = Locale.get("message_login_uid");
			else
				labelusername.Text = Locale.get("message_login_username");
		}
		
		void info_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("IEXPLORE.EXE", "http://www.backup-portal.example/user/register");
		}
	}
}
