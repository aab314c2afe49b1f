using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Reflection;
using OpenNETCF.IO;
using OpenNETCF.ComponentModel;
using Mitetia.ui;
using Mitetia.http;
using Mitetia.utils;
using Mitetia.data;

namespace Mitetia
{
    public partial class About : Form
    {
        public delegate void MethodInvoker();
        private BackgroundWorker m_worker;
        public About()
        {
            InitializeComponent();
        }
        public void initialize()
        {
            // Localized captions replace the designer placeholders. The link texts set here are
            // later passed to the browser as addresses.
            this.Text = Locale.get("label_about");
            labelsysteminfo.Text = Locale.get("label_about_label_systeminfo");
            menuItemBack.Text = Locale.get("cmd_back");
            btnCheck.Text = Locale.get("button_checkversion");
            btnRegister.Text = Locale.get("button_register");
            link.Text = Locale.get("message_about_copyrightlink");
            link1.Text = Locale.get("message_about_copyrightlink1");
            link2.Text = Locale.get("message_about_copyrightlink2");
            link3.Text = Locale.get("message_about_copyrightlink3");
            link4.Text = Locale.get("message_about_copyrightlink4");

            getCopyrightInfo();
            getSystemInfo();
            // The Register button and its spacer appear only for the unregistered edition while
            // CommonFunc.isRegister is false.
            if ((Config.EDITION == Config.EDITION_UNREGISTERED) && !CommonFunc.isRegister())
            {
                btnRegister.Visible = true;
                panelButtonMiddle.Visible = true;
                btnCheck.Dock = DockStyle.Left;
                // Inside the 227-px bar, the two 15-px side panels leave 197 px. Two 90-px buttons
                // then leave the middle spacer 17 px.
                if (Screen.PrimaryScreen.Bounds.Height <= 320)
                {
                    btnCheck.Size = new Size(90, 30);
                    btnRegister.Size = new Size(90, 30);
                }
            }
            else
            {
                btnRegister.Visible = false;
                panelButtonMiddle.Visible = false;
                // With Register hidden, Fill stretches Check across the gap between the side
                // panels.
                btnCheck.Dock = DockStyle.Fill;
            }
            adv();
        }
        public void getCopyrightInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Locale.get("label_about_label_appversion"));
            sb.Append(CommonFunc.getVersion() + "\r\n");
            if (Config.EDITION == Config.EDITION_FREE)
            {
                sb.Append(Locale.get("message_about_license_free") + "\r\n");
            }
            else if (Config.EDITION == Config.EDITION_UNREGISTERED)
            {
                if (!CommonFunc.isRegister())
                {
                    sb.Append(Locale.get("message_about_license_unregistered") + "\r\n");
                }
                else
                {
                    sb.Append(Locale.get("message_about_license_registered") + "\r\n");
                }
            }
            else if (Config.EDITION == Config.EDITION_FULL)
            {
                sb.Append(Locale.get("message_about_license_fullversion") + "\r\n");
            }
            // The locale string holds a literal backslash-r-backslash-n sequence, which is turned
            // into a real line break here.
            sb.Append(Locale.get("message_about_copyright").Replace("\\r\\n", "\r\n")); ;
            copyright.Text = sb.ToString();
        }
        /// <summary>
        /// Also called after a version check, so the last-check line reflects the new timestamp.
        /// </summary>
        private void getSystemInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Locale.get("label_about_label_region"));
            sb.Append(Locale.GetCultureInformation()+ "\r\n");
            
            int height = Screen.PrimaryScreen.Bounds.Height;
            int width = Screen.PrimaryScreen.Bounds.Width;
            sb.Append(Locale.get("label_about_label_screenresolution"));
            sb.Append(width + "x" + height+ "\r\n");
           
            sb.Append(Locale.get("label_about_label_internalmemorystatus"));
            sb.Append(ControlTapi.getInternalMemory() + "\r\n");
            sb.Append(Locale.get("label_about_label_lastcheckversionddays"));
            sb.Append(getLastCheckDate());
            systeminfo.Text = sb.ToString();
        }
        /// <summary>
        /// A stored value of 0 means no check has been saved yet. That case is tested before any
        /// delta is used.
        /// </summary>
        private String getLastCheckDate()
        {
            String date = "";
            long lastCheckTicks = Config.getInstance().LastCheckVersionDate;//毫秒
            long currentTicks = F.currentTimeMillis();
            long deltaTicks = currentTicks - lastCheckTicks;
            if (lastCheckTicks == 0)
            {
                date = Locale.get("message_about_checkdate_notyet");
            }
            else if (deltaTicks <= 3600 * 1000)
            {
                date = Locale.get("message_about_checkdate_minutesago");
            }
            else if (deltaTicks > 3600 * 1000 && deltaTicks <= 24 * 3600 * 1000)
            {
                // Integer division rounds down. A delta of 5,400,000 ms (1.5 h) gives
                // 5400000/3600/1000 = 1 hour.
                date = Locale.get("message_about_checkdate_hoursago",
                    new String[]{((int)(deltaTicks/3600/1000)).ToString()});
            }
            else if (deltaTicks > 24 * 3600 * 1000 && deltaTicks < 48 * 3600 * 1000)
            {
                date = Locale.get("message_about_checkdate_dayago", new String[] { "1" });
            }
            else
            {
                // A delta of 259,200,000 ms (72 h) divided by 24, 3600 and 1000 gives 3 days. The
                // 24–48 h range uses the separate singular message.
                date = Locale.get("message_about_checkdate_daysago",
                    new String[] { ((int)(deltaTicks / 24 / 3600 / 1000)).ToString() });
            }
            return date;
        }
        private void checkVersion()
        {
            try
            {
                // A null reply returns before the timestamp is stored, so the last-check date
                // stays unchanged.
                byte[] b = ConnectionManager.Get(QueryHelper.URL_CHECKUPDATE, "", false);
                if (b == null)
                {
                    return;
                }
                string newVersion = Encoding.UTF8.GetString(b, 0, b.Length);
                String curVersion = CommonFunc.getVersion();
                // The reply is treated as a version string. A text that differs from the current
                // version and is at most 11 characters counts as an update.
                if (!newVersion.Equals(curVersion) && newVersion != null && newVersion.Length <= 11)
                {
                    if (Config.EDITION == Config.EDITION_FREE||
                        Config.EDITION == Config.EDITION_FULL)
                    {
                        AlertFactory.createInfoAlert(Locale.get("message_asktoupdate_fenvovexdownload"));
                    }
                    else
                    {
                        // Only the unregistered edition gets a Yes/No prompt. Yes opens the
                        // download link in the browser and calls Application.Exit.
                        DialogResult result = MessageBox.Show(
                        Locale.get("message_asktoupdate_fenvovexdownload").Replace("\\n", "\r\n"),
                        Locale.get("label_dialog_newversion"),
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.Yes)
                        {
                            System.Diagnostics.Process.Start("IEXPLORE.EXE", QueryHelper.sys_downloadlink_fenvovex);
                            Application.Exit();
                        }
                    }
                }
                else
                {
                    AlertFactory.createInfoAlert(Locale.get("message_checkversion_noupdate"), 1500);
                }
                // Reached after either outcome, but not after an exception, which jumps to the
                // catch and leaves the stored date as it was.
                Config.getInstance().LastCheckVersionDate = F.currentTimeMillis();
                ConfigHelper.updateConfig(Config.getInstance());
                getSystemInfo();
            }
            catch (Exception ex)
            {
                AlertFactory.createErrorAlert("checkVersion: " + ex.Message);
            }
        }
        private void btnCheck_Click(object sender, EventArgs e)
        {
            // The loading dialog is shown only when Lowmemory is off. RunWorkerCompletedProc tests
            // the same flag to decide whether to close it, so both checks must stay in step.
            if (!Config.getInstance().Lowmemory)
            {
                //wait dialog
                UI.loading = null;
                UI.loading = new Loading();
                UI.loading.Show();
                
            }
            // A new worker is created on every click.
            m_worker = new BackgroundWorker();
            m_worker.RunWorkerCompleted += RunWorkerCompletedProc;
            m_worker.DoWork += DoWorkProc;
            m_worker.ProgressChanged += ProgressChangedProc;

            m_worker.WorkerReportsProgress = true;
            m_worker.RunWorkerAsync();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // A fresh Register form replaces any earlier one held in UI.register. initialize runs
            // before Show, and this form is set as its owner.
            UI.register = null;
            UI.register = new Register();
            UI.register.initialize();
            UI.register.Owner = this;
            UI.register.Show();
        }

        private void link_Click(object sender, EventArgs e)
        {
            // The label's own text, set from the locale in initialize, is the address handed to
            // the browser.
            System.Diagnostics.Process.Start("IEXPLORE.EXE", link.Text);
        }

        private void link1_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("IEXPLORE.EXE", link1.Text);
        }

        private void link2_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("IEXPLORE.EXE", link2.Text);
        }

        private void link3_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("IEXPLORE.EXE", link3.Text);
        }

        private void link4_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("IEXPLORE.EXE", link4.Text);
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ProgressChangedProc(object sender, OpenNETCF.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        private void DoWorkProc(object sender, OpenNETCF.ComponentModel.DoWorkEventArgs e)
        {
            // Invoke runs checkVersion on the UI thread, so its dialogs and label updates happen
            // there. The worker thread waits until it finishes.
            this.Invoke(new MethodInvoker(() => {
                checkVersion();
            }));
        }

        private void RunWorkerCompletedProc(object sender, OpenNETCF.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (Config.getInstance().Lowmemory)
            {

            }
            else
            {
                //wait dialog
                UI.loading.Close();
                // Runs only on the branch that closed the loading dialog.
                GC.Collect();
            }
        }

        private void Parent_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rec = Bounds;
            rec.X = 0;
            rec.Y = 0;
        }
        private void adv()
        {
            if (!CommonFunc.isRegister())
            {
                try
                {
                    // On unregistered devices taller than 320 px the panel is resized to 80 px. In
                    // both branches it ends hidden.
                    if (Screen.PrimaryScreen.Bounds.Height > 320)
                    {
                        panelAdv.Height = 80;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
                panelAdv.Visible = false;
            }
            else
            {
                panelAdv.Visible = false;
            }
        }
    }
}
