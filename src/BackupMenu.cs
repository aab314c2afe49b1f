/*
 * Shows two actions, upload and restore, each opening a DialogLogin that carries one of the two
 * flags and is owned by this form. process takes credentials and a flag, builds the form-encoded
 * body in rawdata, then starts a BackgroundWorker whose DoWork marshals connect onto the form's
 * thread. connect posts the body to the backup URL and passes the UTF-8 reply to finish, which
 * decodes it and shows an alert for its status code. The flag field is set by process and read by
 * finish, and rawdata must be built before connect runs. On a successful restore the decoded
 * packets are written back and the owner's list is refilled.
 */
using System;
using System.Text;
using System.Windows.Forms;

using System.Drawing;



using OpenNETCF.ComponentModel;
using System.Reflection;
using Mitetia.data;
   
namespace Mitetia
{
    public partial class BackupMenu : Form
    {
        /// <summary>
        /// The two modes passed to DialogLogin and process; finish treats any value other than
        /// FLAG_BACKUP_UPLOAD as restore.
        /// </summary>
        public const int FLAG_BACKUP_UPLOAD = 0x00;
        public const int FLAG_BACKUP_RESTORE = 0x01;

        private SizeF MyAutoScaleFactor;

        /// <summary>
        /// Replaced by a new worker on each process call.
        /// </summary>
        private BackgroundWorker m_worker;

        /// <summary>
        /// Request body written by process and read by connect; process replaces it on each call,
        /// so fields from an earlier request never carry over.
        /// </summary>
        private StringBuilder rawdata = new StringBuilder();

        /// <summary>
        /// Mode of the current request: set by process and read by finish to choose the upload or
        /// restore branch.
        /// </summary>
        int flag = 0x00;
        public BackupMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the designer's fixed captions with localized text from utils.Locale; until this
        /// is called, the form, menu item and link labels keep their designer text.
        /// </summary>
        public void initialize()
        {
            this.Text = utils.Locale.get("menus_backup");
            menuItemBack.Text = utils.Locale.get("cmd_back");
            linkupload.Text = utils.Locale.get("menus_backupupload");
            linkrestore.Text = utils.Locale.get("menus_backupresotre");  
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }

        /// <summary>
        /// Replaces whatever UI.dialoglogin holds with a new dialog in upload mode and makes this
        /// form its owner; the upload button and the upload link label both use this handler.
        /// </summary>
        private void upload_Click(object sender, EventArgs e)
        {
            UI.dialoglogin = null;
            UI.dialoglogin = new DialogLogin();
            UI.dialoglogin.initialize(BackupMenu.FLAG_BACKUP_UPLOAD);
            UI.dialoglogin.Owner = this;
            UI.dialoglogin.Show();
        }

        /// <summary>
        /// Same as upload_Click but in restore mode; the restore button and restore link label
        /// share it.
        /// </summary>
        private void restore_Click(object sender, EventArgs e)
        {
            UI.dialoglogin = null;
            UI.dialoglogin = new DialogLogin();
            UI.dialoglogin.initialize(BackupMenu.FLAG_BACKUP_RESTORE);
            UI.dialoglogin.Owner = this;
            UI.dialoglogin.Show();
        }

        public void process(String username, String password, bool isuid, int flag)
        {
            this.flag = flag;

            String bak = null;

            // Only upload needs the local packets: they are gathered and encoded into bak, which
            // stays null on restore.
            if (flag == FLAG_BACKUP_UPLOAD)
            {
                Packet[] packets = utils.PacketHelper.getPacketList4Backup();
                bak = utils.PacketHelper.encodeBackFromPackets(packets);
            }

            rawdata = new StringBuilder();

            // Both branches send user, password, the isuid field (1 when isuid is true, else 0)
            // and an output format of 6. Upload adds the encoded packets wrapped in raw tags as
            // the data field, and restore sends a query field of 1 instead. Every pair ends with
            // '&', so the body also ends with one.
            if (flag == FLAG_BACKUP_UPLOAD)
            {
                // Values are URL-encoded, so an '&', '=' or '+' in the user name, password or
                // backup text stays inside its field.
                rawdata.Append(utils.QueryHelper.PARAM_USER + "=" + utils.URLEncoder.UrlEncode1(username) + "&");
                rawdata.Append(utils.QueryHelper.PARAM_PWD + "=" + utils.URLEncoder.UrlEncode1(password) + "&");
                rawdata.Append(utils.QueryHelper.PARAM_ISUID + "=" + (isuid ? "1":"0") + "&");
                rawdata.Append(utils.QueryHelper.PARAM_OUTPUTFORMAT + "=" + 6 + "&");
                rawdata.Append(utils.QueryHelper.PARAM_DATA + "=" + utils.URLEncoder.UrlEncode1("<raw>" + bak + "</raw>") + "&");
            }
            else
            {
                rawdata.Append(utils.QueryHelper.PARAM_USER + "=" + utils.URLEncoder.UrlEncode1(username) + "&");
                rawdata.Append(utils.QueryHelper.PARAM_PWD + "=" + utils.URLEncoder.UrlEncode1(password) + "&");
                rawdata.Append(utils.QueryHelper.PARAM_ISUID + "=" + (isuid ? "1" : "0") + "&");
                rawdata.Append(utils.QueryHelper.PARAM_OUTPUTFORMAT + "=" + 6 + "&");
                rawdata.Append(utils.QueryHelper.PARAM_QUERY + "=1&");
            }

            // The loading window is created only when Lowmemory is off; RunWorkerCompletedProc
            // checks the same setting, so it only closes a window that was shown.
            if (!Config.getInstance().Lowmemory)
            {
                UI.loading = null;
                UI.loading = new Mitetia.ui.Loading();
                UI.loading.Show();
            }

            // A new worker is made on each call, and its handlers are attached before
            // RunWorkerAsync so the completed event cannot fire before they are registered.
            m_worker = new BackgroundWorker();

            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompletedProc);
            m_worker.DoWork += new DoWorkEventHandler(DoWorkProc);
            m_worker.ProgressChanged += new ProgressChangedEventHandler(ProgressChangedProc);

            m_worker.WorkerReportsProgress = true;
            m_worker.RunWorkerAsync();
        }

        public void connect()
        {
            // Sends rawdata to URL_BACKUP. A null result returns here without calling finish, so
            // no alert is shown.
            byte[] result = http.ConnectionManager.Get(utils.QueryHelper.URL_BACKUP, rawdata.ToString(), true);
            if (result == null)
            {
                return;
            }
            // Decodes the whole reply as UTF-8 before it is parsed.
            string xml_data = System.Text.Encoding.UTF8.GetString(result, 0, result.Length);
            finish(xml_data);
        }

        /// <summary>
        /// Parses the reply into a Back and picks a localized alert from its Code, using the
        /// restore or upload branch according to flag.
        /// </summary>
        public void finish(string result)
        {
            try
            {
                Back back = utils.PacketHelper.decodeData4Back(result);

                if (flag != FLAG_BACKUP_UPLOAD)
                {
                    if (back != null)
                    {
                        if (back.Code == Status.BackUpSucc)
                        {
                            // This local hides the rawdata request field; it holds the backup text
                            // returned by the server.
                            string rawdata = back.Rawdata;

                            try
                            {
                                // An empty backup skips decoding but still reports success and
                                // closes the form. Otherwise the text is Base64-decoded, parsed
                                // into packets and restored, and the owner is cast to PacketList
                                // and refilled. Any exception in these steps is caught below and
                                // shows its message instead of the success alert, leaving the form
                                // open.
                                if (!rawdata.Equals(""))
                                {
                                    String data = Mitetia.utils.Base64.Decoder(rawdata);
                                    Packet[] packets = utils.PacketHelper.decodeRawData4Back(data);
                                    utils.PacketHelper.restore(packets);
                                    ((PacketList)this.Owner).fillList(false);
                                }

                                utils.AlertFactory.createInfoAlert(utils.Locale.get("message_backup_succ_restore"));
                                this.Close();
                            }
                            catch (Exception e)
                            {
                                utils.AlertFactory.createErrorAlert(e.Message);
                            }

                        }
                        else if (back.Code == Status.BackUpFail)
                        {
                            utils.AlertFactory.createErrorAlert(utils.Locale.get("message_backup_fail_restore"));
                        }
                        else if (back.Code == Status.AuthFail)
                        {
                            utils.AlertFactory.createErrorAlert(utils.Locale.get("message_backup_failauth"));
                        }
                        else if (back.Code == Status.BackUpNoData)
                        {
                            // Only the restore branch has a no-data message; on upload that code
                            // falls through to the generic failure alert.
                            utils.AlertFactory.createErrorAlert(utils.Locale.get("message_backup_restore_nodata"));
                        }
                        else if (back.Code == Status.InvalidApikey)
                        {
                            utils.AlertFactory.createErrorAlert(utils.Locale.get("message_status_InvalidApiKey"));
                        }
                        else
                        {
                            utils.AlertFactory.createErrorAlert(utils.Locale.get("message_backup_fail_restore"));
                        }
                    }
                    else
                    {
                        utils.AlertFactory.createErrorAlert(utils.Locale.get("message_backup_fail_restore"));
                    }
                }
                else
                {
                    if (back != null)
                    {
                        // Success closes the form after the info alert; every other outcome leaves
                        // it open.
                        if (back.Code == Status.BackUpSucc)
                        {
                            utils.AlertFactory.createInfoAlert(utils.Locale.get("message_backup_succ_upload"));
                            this.Close();
                        }
                        else if (back.Code == Status.BackUpFail)
                        {
                            utils.AlertFactory.createErrorAlert(utils.Locale.get("message_backup_fail_upload"));
                        }
                        else if (back.Code == Status.AuthFail)
                        {
                            utils.AlertFactory.createErrorAlert(utils.Locale.get("message_backup_failauth"));
                        }
                        else if (back.Code == Status.InvalidApikey)
                        {
                            utils.AlertFactory.createErrorAlert(utils.Locale.get("message_status_InvalidApiKey"));
                        }
                        else
                        {
                            utils.AlertFactory.createErrorAlert(utils.Locale.get("message_backup_fail_upload"));
                        }
                    }
                    else
                    {
                        utils.AlertFactory.createErrorAlert(utils.Locale.get("message_backup_fail_upload"));
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions from decoding the reply, and any not caught by the inner restore try,
                // are shown with a "finish: " prefix.
                utils.AlertFactory.createErrorAlert("finish: " + e.Message);
            }
        }

        private void ProgressChangedProc(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Invoke runs connect, and with it finish, on the form's thread. The worker thread waits
        /// until that call returns, and RunWorkerCompleted fires afterwards.
        /// </summary>
        private void DoWorkProc(object sender, DoWorkEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate()
            {
                connect();
            });
        }

        /// <summary>
        /// In low-memory mode no loading window was created, so there is nothing to close.
        /// </summary>
        private void RunWorkerCompletedProc(object sender, RunWorkerCompletedEventArgs e)
        {
            if (Config.getInstance().Lowmemory)
            {
                return;
            }

            UI.loading.Close();
            GC.Collect();
        }

        /// <summary>
        /// Parameterless delegate type used to cast the anonymous method passed to Invoke.
        /// </summary>
        public delegate void MethodInvoker();

    }
}
