/*
 * Lets the user register the program by sending the device's machine code and an 8-character code
 * to a server. initialize fills in the localized texts and the machine code. The OK button calls
 * prepare, which checks the code, asks for confirmation, then starts a BackgroundWorker. That
 * worker's DoWork hands register back to the form's thread. register sends both codes over HTTP;
 * on a reply of "1" it marks and saves the configuration as registered, refreshes the owning About
 * form and closes. Unless the configuration is in low-memory mode, a loading form is shown and
 * then closed around this work.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Mitetia.utils;
using Mitetia.ui;
using OpenNETCF.ComponentModel;
using Mitetia.data;

namespace Mitetia
{
    public partial class Register : Form
    {
        /// <summary>
        /// Parameterless delegate used to wrap register for Control.Invoke.
        /// </summary>
        public delegate void MethodInvoker();

        private BackgroundWorker m_worker;

        public Register()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called after construction so the labels, buttons and menu show localized text
        /// and the read-only machine-code box is filled from the device.
        /// </summary>
        public void initialize()
        {
            this.Text = Locale.get("label_register");

            this.labelmachinecode.Text = Locale.get("label_register_label_machinecode");

            this.labelregistercode.Text = Locale.get("label_register_label_registercode");

            this.info.Text = Locale.get("message_register_tips");

            this.btnOk.Text = Locale.get("button_register");
            this.btnCancel.Text = Locale.get("button_cancel");

            this.menuItemBack.Text = Locale.get("cmd_back");

            this.machinecode.Text = CommonFunc.getSystemIMEI();
        }

        private void prepare()
        {
            // Uppercasing happens before the length check, so "ab12cd34" is accepted and sent as
            // "AB12CD34".
            registercode.Text = registercode.Text.ToUpper();

            // Invalid register code
            if (registercode.Text.Length != 8)
            {
                AlertFactory.createErrorAlert(Locale.get("message_register_invalidcode"));
                return;
            }

            DialogResult ret = MessageBox.Show(Locale.get("message_register_asktoregister"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

            if (ret.Equals(DialogResult.Yes))
            {
                // In low-memory mode no loading form is created, which is why
                // RunWorkerCompletedProc skips closing it then.
                if (!Config.getInstance().Lowmemory)
                {
                    UI.loading = null;
                    UI.loading = new Loading();
                    UI.loading.Show();
                }

                // backgroundworker -> register
                m_worker = new BackgroundWorker();
                m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompletedProc);
                m_worker.DoWork += new DoWorkEventHandler(DoWorkProc);
                m_worker.ProgressChanged += new ProgressChangedEventHandler(ProgressChangedProc);
                m_worker.WorkerReportsProgress = true;
                m_worker.RunWorkerAsync();
            }
        }

        private void register()
        {
            try
            {
                // Http connection
                byte[] ret = http.ConnectionManager.Get(QueryHelper.URL_REG + machinecode.Text.ToUpper() + "/" + registercode.Text.ToUpper(), "", false);

                if (ret == null)
                {
                    // A null response ends silently, with no alert.
                    return;
                }

                String str = System.Text.Encoding.UTF8.GetString(ret, 0, ret.Length);

                if (str.Equals("1"))
                {
                    Config.getInstance().Edition = Config.EDITION_REGISTERED;
                    Config.getInstance().RegValidation = CommonFunc.getRegValidation();
                    Config.getInstance().RegValidate = true;
                    ConfigHelper.updateConfig(Config.getInstance());

                    // Assumes the form's Owner is an About form; any other owner throws here after
                    // the configuration is already saved, and the catch shows an error alert.
                    About parent_about = (About)this.Owner;
                    parent_about.getCopyrightInfo();

                    AlertFactory.createInfoAlert(Locale.get("message_register_succtoregister"));

                    this.Close();
                    this.Dispose();
                }
                else
                {
                    AlertFactory.createInfoAlert(Locale.get("message_register_failtoregister"));
                }
            }
            catch (Exception e)
            {
                AlertFactory.createErrorAlert("register: " + e.Message);
            }
        }

        // btnCancel clicked
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        // btnOk clicked
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Register query
            prepare();
        }

        // Exit
        private void menuItemBack_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        private void info_Click(object sender, EventArgs e)
        {
            Process p = new Process();

            ProcessStartInfo ps = new ProcessStartInfo();

            ps.FileName = @"IEXPLORE.EXE";

            ps.Arguments = "http://www.vendor-site.example";

            p.StartInfo = ps;

            p.Start();
        }

        private void ProgressChangedProc(object sender, ProgressChangedEventArgs e)
        {
        }

        private void DoWorkProc(object sender, DoWorkEventArgs e)
        {
            // Invoke runs register on the form's thread, so it can touch the text boxes and close
            // the form, while the worker thread waits.
            this.Invoke(new MethodInvoker(delegate()
            {
                register();
            }));
        }

        private void RunWorkerCompletedProc(object sender, RunWorkerCompletedEventArgs e)
        {
            // Matches prepare: no loading form exists in low-memory mode.
            if (Config.getInstance().Lowmemory)
            {
                return;
            }

            UI.loading.Close();
            GC.Collect();
        }
    }
}
