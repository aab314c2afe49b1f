/*
 * Runs a timed, one-at-a-time status refresh of parcels not yet delivered and pushes any change
 * into the PacketList screen and a system notification. startSyn creates the shared
 * PacketList.llTimer; each tick takes a fresh snapshot of undelivered packets and walks it from
 * the last index down. For each packet a new BackgroundWorker posts the query, then marshals the
 * reply to the UI thread, where it is parsed, stored and shown before the next packet is
 * requested. The fields packets, postData and content and the static synPointer carry the walk's
 * state across threads and are shared by every step of it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using OpenNETCF.WindowsCE;
using Microsoft.WindowsCE.Forms;
using Mitetia.data;
using Mitetia.http;
using System.Threading;


namespace Mitetia.utils
{
    /// <summary>
    /// Hidden form that drives the periodic background sync of undelivered parcels; it derives from
    /// Form so the worker can marshal each reply back to the UI thread with Invoke.
    /// </summary>
    class TimeEventHelper : Form
    {
        private OpenNETCF.ComponentModel.BackgroundWorker m_worker = null;
        
        private Packet[] packets = new Packet[0];
        private string postData = "";
        private byte[] content;
        private Notification notification;
        /// <summary>
        /// Index of the packet being synced, counted down from the end; being static, it is shared
        /// by every instance of this class.
        /// </summary>
        static int synPointer = 0;

        private PacketList main;

        public TimeEventHelper()
        {
            InitializeComponent();
        }

        public void startSyn(PacketList main)
        {
            try
            {
                //Interval: 30分钟 1小时 2..12小时 1天
                this.main = main;
                // This form is never shown; its handle is made here on the UI thread so the
                // worker's Invoke has a window to marshal to.
                CreateHandle();

                PacketList.llTimer = null;
                PacketList.llTimer = new LargeIntervalTimer();

                // The first tick comes after one tenth of the chosen interval value times 1000 ms;
                // e.g. a value of 3600 gives 3600*1000/10 = 360000 ms, six minutes from now. Later
                // ticks follow Interval.
                PacketList.llTimer.FirstEventTime = System.DateTime.Now.AddMilliseconds(UpdateIntervalList.IntervalValues[Config.getInstance().Auto_update_interval] * 1000 / 10);

                // The setting is an index: 0 means 30 minutes, the last index means one day, and
                // any other index n means n hours, so index 3 repeats every three hours.
                if (Config.getInstance().Auto_update_interval == 0)  //30 Minute
                {
                    PacketList.llTimer.Interval = new System.TimeSpan(0, 30, 0);
                } 
                else if (Config.getInstance().Auto_update_interval == UpdateIntervalList.IntervalValues.Length - 1) //1 Day
                {
                    PacketList.llTimer.Interval = new System.TimeSpan(1, 0, 0, 0);
                } 
                else
                {
                    PacketList.llTimer.Interval = new System.TimeSpan(Config.getInstance().Auto_update_interval , 0, 0);
                }

                // OneShot false keeps the timer repeating; it is enabled only after the Tick
                // handler is attached, so the first tick is not lost.
                PacketList.llTimer.OneShot = false;
                PacketList.llTimer.Tick += new EventHandler(llTimer_Tick);
                PacketList.llTimer.Enabled = true;
            
            }
            catch (Exception e)
            {
                Console.WriteLine("startGetEvent: " + e.Message);
                AlertFactory.createErrorAlert("startGetEvent: " + e.Message);
            }
        }

        /// <summary>
        /// Turns the shared timer off and drops it; if no timer was started, the null reference
        /// throws and is reported through the catch as an error alert.
        /// </summary>
        public void stopSyn(PacketList main)
        {
            this.main = main;
            try
            {
                PacketList.llTimer.OneShot = true;
                PacketList.llTimer.Enabled = false;
                PacketList.llTimer = null;
            }
            catch (Exception e)
            {
                Console.WriteLine("stopGetEvent: " + e.Message);
                AlertFactory.createErrorAlert("stopGetEvent: " + e.Message);
            }
        }

        #region Fake async
        void llTimer_Tick(object sender, EventArgs e)
        {
            // Each tick takes a new snapshot, so packets delivered since the last pass drop out;
            // with none, synPointer becomes -1 and synchronize returns at once.
            packets = PacketHelper.getPacketListNotDelivered();
            synPointer = packets.Length - 1;
            synchronize(packets, synPointer);
        }

        public delegate void MethodInvoker();

        /// <summary>
        /// Recursive walk: the next parcel is started only after the previous reply is handled in
        /// connectContinue, so requests never overlap; a negative pointer ends the pass.
        /// </summary>
        public void synchronize(Packet[] packets, int pointer)
        {
            if (pointer < 0)
            {
                return;
            }

            // Packets of companies that need validation are skipped without any network call, by
            // recursing straight to the next lower index.
            if (!Company.needValidate(packets[pointer].Company))
            {
                // The query is built from the current packet's fields plus synPointer, which
                // equals pointer on every call made in this class.
                postData = QueryHelper.postData(QueryHelper.getParams(Area.lan(), packets[pointer].Company, packets[pointer].Number, packets[pointer].Params, packets[pointer].RsId, packets[pointer].LoadEvent, true, synPointer));
                m_worker = new OpenNETCF.ComponentModel.BackgroundWorker();
                m_worker.RunWorkerCompleted += new OpenNETCF.ComponentModel.RunWorkerCompletedEventHandler(RunWorkerCompletedProc);
                m_worker.DoWork += new OpenNETCF.ComponentModel.DoWorkEventHandler(DoWorkProcSyncContinue);
                m_worker.ProgressChanged += new OpenNETCF.ComponentModel.ProgressChangedEventHandler(ProgressChangedProc);
                m_worker.WorkerReportsProgress = true;
                m_worker.RunWorkerAsync();
            }
            else
            {
                synPointer--;
                synchronize(packets, synPointer);
            }
            
        }

        private void parseContent(string content)
        {
            try
            {
                Packet[] _packets = PacketHelper.decodeData4Packet(content);

                
                if (_packets != null)
                {
                    bool autoUpdateValidating = Config.getInstance().Auto_update_shownoti;
                    for (int i = 0, count = _packets.Length; i < count; i++)
                    {
                        int _status = _packets[i].Status;

                        // Replies flagged as a captcha failure are ignored and leave the stored
                        // packet unchanged.
                        if (_status == Status.CompanyCaptchaFail)
                        {
                            continue;
                        }

                        // The stored copy, found by RsId, supplies the previous status and last
                        // status text that hasNewStatus compares against.
                        Packet p = PacketHelper.getPacket(_packets[i].RsId);

                        int _lastStatus = p.Status;

                        if (PacketHelper.hasNewStatus(_lastStatus, _status, false, autoUpdateValidating, _packets[i].LastStatus.Equals(p.LastStatus)))
                        {
                            // Stamps the update time, then copies retained fields from the stored
                            // packet into the reply before saving it.
                            _packets[i].LastUpdateTime = F.currentTimeMillis();
                            _packets[i] = Packets.copy(p, _packets[i]);      //拷贝原有的一些信息
                            PacketHelper.updatePacketInfo(_packets[i]);


                            int pointer = main.getPacketPointer(_packets[i].RsId);

                            // If the screen no longer holds this RsId at a valid index, the whole
                            // list is refilled instead of patching one row.
                            if (pointer >= 0 && pointer < PacketList.packets.Length)
                            {
                                PacketList.packets[pointer] = _packets[i];
                                //状态有变化，则立刻修改UI
                                main.updateInfos(pointer, PacketList.packets[pointer]);
                                
                            }
                            else
                            {
                                main.fillList(false);
                            }

                            //Notification
                            NotifierHelper.play();
                            // Each changed packet plays a sound, shows a two-second alert and
                            // raises the system notification with the note as caption.
                            AlertFactory.createInfoAlert(_packets[i].Note + "\r\n" + PacketHelper.getLastStatus(_packets[i], true), 2000);
                            showNotification(_packets[i].Note, PacketHelper.getLastStatus(_packets[i],true));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AlertFactory.createErrorAlert("parseContent: "+e.Message);
            }
        }

        private void connectContinue()
        {
            // content was fetched by the worker; if there is no reply, the chain stops here and
            // the remaining parcels wait for the next tick.
            if (content != null)
            {
                string str = Encoding.UTF8.GetString(content, 0, content.Length);
                parseContent(str);

                synPointer--;
                synchronize(packets, synPointer);
            }
        }
        #endregion

        #region Background Thread
        private void ProgressChangedProc(object sender, OpenNETCF.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        // this is running on a seperate thread: the request runs here, and only the handling of
        // its reply is marshalled to the UI thread
        private void DoWorkProcSyncContinue(object sender, OpenNETCF.ComponentModel.DoWorkEventArgs e)
        {
            // The reply bytes go into the shared content field, which connectContinue reads after
            // Invoke switches to the UI thread; Invoke blocks this worker until that handling,
            // including starting the next worker, returns.
            content = ConnectionManager.Get(QueryHelper.URL, postData, true);
            Invoke(new MethodInvoker(delegate
            {
                connectContinue();
            }));
        }

        private void RunWorkerCompletedProc(object sender, OpenNETCF.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        private void showNotification(string caption, string text)
        {
            notification.Visible = false;

            notification.Caption = caption;
            notification.Text = text;
            notification.Critical = false;
            notification.InitialDuration = 20;
            // Uses the list form's icon, so main must have been set by startSyn or stopSyn first.
            notification.Icon = main.Icon;

            notification.Visible = true;
        }
        private void InitializeComponent()
        {
            this.notification = new Microsoft.WindowsCE.Forms.Notification();
            this.SuspendLayout();
            // 
            // notification1
            // 
            this.notification.Text = "notification1";
            // 
            // TimeEventHelper
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Name = "TimeEventHelper";
            this.ResumeLayout(false);
        }
    }
}
