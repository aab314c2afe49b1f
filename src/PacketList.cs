/*
 * Lists the stored packets in a touch list and refreshes their status by posting queries to a
 * remote service. Load installs the saved config, localises the menu, fills the list, and may
 * start timed syncing and the ad timer. A single refresh runs through synchronize(Packet), an 800
 * ms timer tick, a background worker, connect and then parseContent. The Syn menu instead walks
 * the whole array through synchronize(Packet[], int) and connectContinue, from the last index down
 * to zero. The static packets array and the list rows share indexes, and postData carries each
 * request body from the method that builds it to the worker that sends it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Mitetia.data;
using Mitetia.utils;
using Mitetia.db;
using System.IO;
using System.Threading;
using OpenNETCF.ComponentModel;
using mirabyte.Mobile.TouchControls;
using Mitetia.ui;
using System.Reflection;
using Mitetia.http;
using OpenNETCF.WindowsCE;
using SmartMad;
using System.Net.Sockets;

namespace Mitetia
{
    public class PacketList : Form
    {
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemOption;
        private System.Windows.Forms.MenuItem menuItemQuit;
        private TouchPictureButton buttonAddNew;
        private TouchPictureButton buttonSort;
        private TouchPictureButton buttonSearch;
        private System.Windows.Forms.MenuItem menuItemSyn;
        private System.Windows.Forms.MenuItem menuItemSwitchArea;
        private System.Windows.Forms.MenuItem menuItemConfig;
        private System.Windows.Forms.MenuItem menuItemBackup;
        private System.Windows.Forms.MenuItem menuItemAbout;
        private System.Windows.Forms.Panel panelToolbar;
        private TouchTextBox searchbar;
        private System.Windows.Forms.Panel panelAdv;
        private TouchListBox list;

        /// <summary>
        /// Container components are released only on an explicit dispose; the base form then
        /// releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, a toolbar with three picture buttons, a hidden search bar, a bottom ad
        /// panel and a fill-docked list, and wires their events. Controls are added list first and
        /// toolbar last because docking is laid out in reverse order of addition. So the toolbar
        /// and then the search bar take the top edge, the ad panel takes the bottom, and the list
        /// fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PacketList));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemOption = new System.Windows.Forms.MenuItem();
            this.menuItemSyn = new System.Windows.Forms.MenuItem();
            this.menuItemSwitchArea = new System.Windows.Forms.MenuItem();
            this.menuItemConfig = new System.Windows.Forms.MenuItem();
            this.menuItemBackup = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.menuItemQuit = new System.Windows.Forms.MenuItem();
            this.buttonSearch = new TouchPictureButton();
            this.buttonSort = new TouchPictureButton();
            this.buttonAddNew = new TouchPictureButton();
            this.panelToolbar = new System.Windows.Forms.Panel();
            this.searchbar = new TouchTextBox();
            this.panelAdv = new System.Windows.Forms.Panel();
            this.list = new TouchListBox();
            this.panelToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemOption);
            this.mainMenu1.MenuItems.Add(this.menuItemQuit);
            // 
            // menuItemOption
            // 
            this.menuItemOption.MenuItems.Add(this.menuItemSyn);
            this.menuItemOption.MenuItems.Add(this.menuItemSwitchArea);
            this.menuItemOption.MenuItems.Add(this.menuItemConfig);
            this.menuItemOption.MenuItems.Add(this.menuItemBackup);
            this.menuItemOption.MenuItems.Add(this.menuItemAbout);
            this.menuItemOption.Text = "Option";
            // 
            // menuItemSyn
            // 
            this.menuItemSyn.Text = "Syn";
            this.menuItemSyn.Click += new System.EventHandler(this.menuItemSyn_Click);
            // 
            // menuItemSwitchArea
            // 
            this.menuItemSwitchArea.Text = "Switch Reqion";
            this.menuItemSwitchArea.Click += new System.EventHandler(this.menuItemSwitchArea_Click);
            // 
            // menuItemConfig
            // 
            this.menuItemConfig.Text = "Config";
            this.menuItemConfig.Click += new System.EventHandler(this.menuItemConfig_Click);
            // 
            // menuItemBackup
            // 
            this.menuItemBackup.Text = "Backup";
            this.menuItemBackup.Click += new System.EventHandler(this.menuItemBackup_Click);
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Text = "About";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // menuItemQuit
            // 
            this.menuItemQuit.Text = "Quit";
            this.menuItemQuit.Click += new System.EventHandler(this.menuItemQuit_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSearch.BackgroundImage = null;
            this.buttonSearch.Icon = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Icon")));
            this.buttonSearch.LicenseKey = "YOUR_TOUCHCONTROLS_LICENSE_KEY";
            this.buttonSearch.Location = new System.Drawing.Point(145, 2);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.ShowBackgroundImage = true;
            this.buttonSearch.ShowIcon = true;
            this.buttonSearch.Size = new System.Drawing.Size(30, 30);
            this.buttonSearch.SpaceBottom = 4;
            this.buttonSearch.SpaceIcon = 2;
            this.buttonSearch.SpaceLeft = 4;
            this.buttonSearch.SpaceRight = 4;
            this.buttonSearch.SpaceTop = 4;
            this.buttonSearch.TabIndex = 2;
            this.buttonSearch.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.buttonSearch.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.buttonSearch.TransparentBackgroundImage = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonSort
            // 
            this.buttonSort.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSort.BackgroundImage = null;
            this.buttonSort.Icon = ((System.Drawing.Image)(resources.GetObject("buttonSort.Icon")));
            this.buttonSort.LicenseKey = "YOUR_TOUCHCONTROLS_LICENSE_KEY";
            this.buttonSort.Location = new System.Drawing.Point(95, 2);
            this.buttonSort.Name = "buttonSort";
            this.buttonSort.ShowBackgroundImage = true;
            this.buttonSort.ShowIcon = true;
            this.buttonSort.Size = new System.Drawing.Size(30, 30);
            this.buttonSort.SpaceBottom = 4;
            this.buttonSort.SpaceIcon = 2;
            this.buttonSort.SpaceLeft = 4;
            this.buttonSort.SpaceRight = 4;
            this.buttonSort.SpaceTop = 4;
            this.buttonSort.TabIndex = 3;
            this.buttonSort.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.buttonSort.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.buttonSort.TransparentBackgroundImage = true;
            this.buttonSort.Click += new System.EventHandler(this.buttonSort_Click);
            // 
            // buttonAddNew
            // 
            this.buttonAddNew.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonAddNew.BackgroundImage = null;
            this.buttonAddNew.Icon = ((System.Drawing.Image)(resources.GetObject("buttonAddNew.Icon")));
            this.buttonAddNew.LicenseKey = "YOUR_TOUCHCONTROLS_LICENSE_KEY";
            this.buttonAddNew.Location = new System.Drawing.Point(195, 2);
            this.buttonAddNew.Name = "buttonAddNew";
            this.buttonAddNew.ShowBackgroundImage = true;
            this.buttonAddNew.ShowIcon = true;
            this.buttonAddNew.Size = new System.Drawing.Size(30, 30);
            this.buttonAddNew.SpaceBottom = 4;
            this.buttonAddNew.SpaceIcon = 2;
            this.buttonAddNew.SpaceLeft = 4;
            this.buttonAddNew.SpaceRight = 4;
            this.buttonAddNew.SpaceTop = 4;
            this.buttonAddNew.TabIndex = 1;
            this.buttonAddNew.TextAlignmentH = System.Drawing.StringAlignment.Center;
            this.buttonAddNew.TextAlignmentV = System.Drawing.StringAlignment.Center;
            this.buttonAddNew.TransparentBackgroundImage = true;
            this.buttonAddNew.Click += new System.EventHandler(this.buttonAddNew_Click);
            // 
            // panelToolbar
            // 
            this.panelToolbar.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelToolbar.Controls.Add(this.buttonSort);
            this.panelToolbar.Controls.Add(this.buttonAddNew);
            this.panelToolbar.Controls.Add(this.buttonSearch);
            this.panelToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolbar.Location = new System.Drawing.Point(0, 0);
            this.panelToolbar.Name = "panelToolbar";
            this.panelToolbar.Size = new System.Drawing.Size(240, 32);
            // 
            // searchbar
            // 
            this.searchbar.AcceptReturn = false;
            this.searchbar.AcceptTab = false;
            this.searchbar.AutoBackColor = true;
            this.searchbar.BackColor = System.Drawing.SystemColors.Window;
            this.searchbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchbar.ExtraButton1IImage = null;
            this.searchbar.ExtraButton1IImageDown = null;
            this.searchbar.ExtraButton1Image = "";
            this.searchbar.ExtraButton1ImageDown = "";
            this.searchbar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.searchbar.HideSelection = true;
            this.searchbar.LicenseKey = "YOUR_TOUCHCONTROLS_LICENSE_KEY";
            this.searchbar.Location = new System.Drawing.Point(0, 32);
            this.searchbar.Multiline = false;
            this.searchbar.Name = "searchbar";
            this.searchbar.PasswordChar = '\0';
            this.searchbar.ReadOnly = false;
            this.searchbar.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.searchbar.Size = new System.Drawing.Size(240, 34);
            this.searchbar.SkinBitmap = ((System.Drawing.Image)(resources.GetObject("searchbar.SkinBitmap")));
            this.searchbar.TabIndex = 4;
            this.searchbar.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.searchbar.TextBoxBorderStyle = TextBoxBorderStyle.SkinBitmap;
            this.searchbar.TextBoxText = "";
            this.searchbar.Visible = false;
            this.searchbar.WordWrap = true;
            this.searchbar.ExtraButton1Clicked += new System.EventHandler(this.searchbar_ExtraButton1Clicked);
            // 
            // panelAdv
            // 
            this.panelAdv.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelAdv.Location = new System.Drawing.Point(0, 226);
            this.panelAdv.Name = "panelAdv";
            this.panelAdv.Size = new System.Drawing.Size(240, 42);
            // 
            // list
            // 
            this.list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list.DrawMode = TouchListBox.DrawModes.Color;
            this.list.FlipBack = true;
            this.list.HorizontalAlignment = System.Drawing.StringAlignment.Near;
            this.list.ItemBackgroundColor = System.Drawing.Color.FromArgb(225, 242, 255);
            this.list.ItemBackgroundColor2 = System.Drawing.Color.FromArgb(233, 233, 233);
            this.list.ItemBackgroundColorSelected = System.Drawing.Color.FromArgb(134, 189, 234);
            this.list.ItemBackgroundImage = null;
            this.list.ItemBackgroundImage2 = null;
            this.list.ItemBackgroundImageSelected = null;
            this.list.ItemHeight = 50;
            this.list.LicenseKey = "YOUR_TOUCHCONTROLS_LICENSE_KEY";
            this.list.Location = new System.Drawing.Point(0, 66);
            this.list.MoveThreshold = 15;
            this.list.Name = "list";
            this.list.SelectedIndex = -1;
            this.list.ShowCategoryIcons = true;
            this.list.ShowIcons = true;
            this.list.ShowSubText = true;
            this.list.Size = new System.Drawing.Size(240, 160);
            this.list.SpaceBetweenCategoryIconAndText = 2;
            this.list.SpaceBetweenIconAndText = 2;
            this.list.SpaceLeft = 0;
            this.list.SpaceRight = 0;
            this.list.SubTextColor = System.Drawing.Color.Black;
            this.list.SubTextColorSelected = System.Drawing.Color.Black;
            this.list.SubTextFont = new System.Drawing.Font("SimSun", 8F, System.Drawing.FontStyle.Regular);
            this.list.TabIndex = 7;
            this.list.TextColor = System.Drawing.Color.Black;
            this.list.TextColorSelected = System.Drawing.Color.Black;
            this.list.VerticalAlignment = System.Drawing.StringAlignment.Near;
            this.list.ItemClick += new TouchListBox.OnItemClick(this.touchListBox_ItemClick);
            // 
            // PacketList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.list);
            this.Controls.Add(this.panelAdv);
            this.Controls.Add(this.searchbar);
            this.Controls.Add(this.panelToolbar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "PacketList";
            this.Load += new System.EventHandler(this.PacketList_Load);
            this.panelToolbar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Initializing...
        public static int CODE_NONE = 0;
        public static int CODE_FAILED_TO_LOADCONTENT = 1;
        public static int CODE_SUCC_TO_LOADCONTENT = 2;
        public static int CODE_FAILED_TO_LOADCONTENT_CONTINUE = 3;
        public static int CODE_SUCC_TO_LOADCONTENT_CONTINUE = 4;

        /// <summary>
        /// The six sort orders are numbered 0 to 5 in a row. buttonSort_Click relies on them being
        /// consecutive, with SORT_NOTEDESC as the highest.
        /// </summary>
        public static int SORT_DATEASC = 0;
        public static int SORT_DATEDESC = 1;
        public static int SORT_STATUSASC = 2;
        public static int SORT_STATUSDESC = 3;
        public static int SORT_NOTEASC = 4;
        public static int SORT_NOTEDESC = 5;
        /// <summary>
        /// The current order is shared statically and passed to both the storage load in fillList
        /// and the search query. buttonSort_Click changes it and saves it in the config's SortType.
        /// </summary>
        public static int sort = SORT_DATEASC;

        /// <summary>
        /// Row i of the list always shows packets[i], because fillList builds the rows in array
        /// order. updateInfos and the item click rely on this pairing. The array starts empty, so
        /// lookups made before the first load find nothing.
        /// </summary>
        public static Packet[] packets = new Packet[0];
        /// <summary>
        /// Holds the request body built by the sync methods and read by connect or connectContinue
        /// on the worker. Each new request overwrites it.
        /// </summary>
        private string postData = "";
        private string AppPath;
        /// <summary>
        /// Index of the next packet in the batch walk. It counts down from the last index, and the
        /// walk ends once it goes below zero.
        /// </summary>
        private static int synPointer = 0;
        public static LargeIntervalTimer llTimer = new LargeIntervalTimer();

        public static bool isVGA = false;
        /// <summary>
        /// Row cap passed to packet loads. Load sets it to 0 for registered copies and to
        /// Config.LIMIT_PACKET_COUNT otherwise.
        /// </summary>
        public static int limit = 0;

        /// <summary>
        /// The packet awaiting a single refresh, kept so the timer tick can read it.
        /// </summary>
        private Packet packet;
        private BackgroundWorker m_worker;
        private CSmartMad adControl;
        private System.Windows.Forms.Timer adTimer;

        /// <summary>
        /// The splash is shown and messages are pumped so it paints before the rest of the setup.
        /// The form stays disabled until Load enables it and closes the splash.
        /// </summary>
        public PacketList()
        {
            UI.splash = new Splash();
            UI.splash.Owner = this;
            UI.splash.Show();
            Application.DoEvents();
            this.Enabled = false;

            InitializeComponent();
            // Directory of the running assembly, taken from its code base.
            AppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
        }

        private void PacketList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Locale.init must run before the get calls, because they replace the designer's menu
        /// texts with localised ones. Area.reset comes before getInstance so the area singleton is
        /// rebuilt.
        /// </summary>
        private void initialize()
        {
            Mitetia.utils.Locale.init(Config.getInstance().Menu);
            Area.reset();
            Area area = Area.getInstance();
            this.menuItemQuit.Text = Mitetia.utils.Locale.get("cmd_quit");
            this.menuItemOption.Text = Mitetia.utils.Locale.get("cmd_option");
            this.menuItemSyn.Text = Mitetia.utils.Locale.get("menus_synchronize");
            this.menuItemSwitchArea.Text = Mitetia.utils.Locale.get("menus_switcharea");
            this.menuItemConfig.Text = Mitetia.utils.Locale.get("menus_configuration");
            this.menuItemBackup.Text = Mitetia.utils.Locale.get("menus_backup");
            this.menuItemAbout.Text = Mitetia.utils.Locale.get("menus_about");
        }

        private void PacketList_Load(object sender, EventArgs e)
        {
            // The saved config is installed into the singleton before initialize runs, because
            // Locale.init reads its Menu value.
            Config config = ConfigHelper.getConfig();

            Config.getInstance().setConfig(config);
            initialize();

            limit = 0;
            if (!CommonFunc.isRegister())
            {
                limit = Config.LIMIT_PACKET_COUNT;
            }

            this.searchbar.ResourceAssembly = this.GetType().Assembly;

            // VGA screens double the row height from 50 to 100 and take the search image from the
            // VGA resource set.
            isVGA = F.isVGA();
            if (isVGA)
            {
                list.ItemHeight = 100;
                this.searchbar.ExtraButton1Image = "Mitetia.Properties.ResourcesVGA.btn_searchs";
                this.searchbar.ExtraButton1ImageDown = "Mitetia.Properties.ResourcesVGA.btn_searchs";
            }
            else {
                this.searchbar.ExtraButton1Image = "Mitetia.Properties.Resources.btn_searchs";
                this.searchbar.ExtraButton1ImageDown = "Mitetia.Properties.Resources.btn_searchs";
            }

            // The list is filled before auto-sync starts, so any update can find its row by index.
            this.fillList(false);
            if (Config.getInstance().Auto_update)
            {
                new TimeEventHelper().startSyn(this);
            }

            adv();
            // The form is enabled and the splash closed only after setup, so no input arrives
            // while state is half-built.
            this.Enabled = true;
            this.Visible = true;
            UI.splash.Close();
        }

        /// <summary>
        /// If search is false, packets is reloaded from storage using the cap and the sort order.
        /// If it is true, the array that search already placed in packets is shown as is. Rows are
        /// cleared first, so list and array end up the same length.
        /// </summary>
        public void fillList(bool search)
        {
            list.Items.Clear();
            if (!search)
            {
                packets = new Packet[0];
                packets = PacketHelper.getPacketList(limit, PacketList.sort);
            }
            int count = packets.Length;
            if (isVGA) { list.ItemHeight = 100; }
            for (int i = 0; i < packets.Length; i++)
            {
                TouchListBox.TouchListItem listItem = new TouchListBox.TouchListItem();
                // Row text is the note followed by the company name in brackets. The subtext has
                // two lines: the last status and the last update time.
                listItem.Text = packets[i].Note + " [" + Company.getInstance().getCompanyName(packets[i].Company) + "]";
                listItem.SubText = PacketHelper.getLastStatus(packets[i], true) + "\r\n" + PacketHelper.getLastUpdateTime(packets[i].LastUpdateTime);

                listItem.ResourceAssembly = this.GetType().Assembly;
                // The icon is chosen from the packet's status and the screen size.
                listItem.ItemIcon = PacketHelper.getIconId(packets[i].Status, isVGA);
                listItem.ShowItemIcon = true;

                if (isVGA)
                {
                    listItem.CategoryIcon = "Mitetia.Properties.ResourcesVGA.arrow";
                }
                else {
                    listItem.CategoryIcon = "Mitetia.Properties.Resources.arrow";
                }
                listItem.ShowCategoryIcon = true;

                list.Items.Add(listItem);
            }
            list.UpdateList(false);
            list.Update();
        }

        /// <summary>
        /// Batch refresh that walks packets from the last index down to 0, one request at a time.
        /// Each successful reply calls back in through connectContinue with synPointer decremented.
        /// A negative pointer ends the walk and closes the loading dialog.
        /// </summary>
        public void synchronize(Packet[] packets, int pointer) {
            // The loading dialog is opened only on the first step of the walk (the last index),
            // skipped or not, so one dialog covers the whole batch and the end always has one to
            // close.
            if (pointer == packets.Length - 1)
            {
                if (!Config.getInstance().Lowmemory)
                {
                    UI.loading = null;
                    UI.loading = new Loading();
                    UI.loading.Show();
                }
            }
            // An empty array gives pointer -1, which equals Length-1. The dialog is therefore
            // opened above and closed here straight away, unless low-memory mode skips both steps.
            if (pointer < 0)
            {
                if (!Config.getInstance().Lowmemory)
                {
                    UI.loading.Close();
                    GC.Collect();
                }

                return;
            }


            // Only packets not yet Received whose company needs no captcha are queried, using the
            // batch form of getParams (true plus synPointer). The method returns without stepping.
            // The worker's connectContinue moves the walk on after a successful reply.
            if (packets[pointer].Status != Status.Received && !Company.needValidate(packets[pointer].Company))
            {
                int area = Area.lan();
                string[] paramArray = QueryHelper.getParams(area, packets[pointer].Company, packets[pointer].Number, packets[pointer].Params, packets[pointer].RsId, packets[pointer].LoadEvent, true, synPointer);
                
                postData = QueryHelper.postData(paramArray);

                m_worker = new BackgroundWorker();
                m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompletedProcContinue);
                m_worker.DoWork += new DoWorkEventHandler(DoWorkProcSyncContinue);
                m_worker.ProgressChanged += new ProgressChangedEventHandler(ProgressChangedProc);
                m_worker.WorkerReportsProgress = true;
                m_worker.RunWorkerAsync();
                return;
            }
            else if (packets[pointer].Status != Status.Received && Company.needValidate(packets[pointer].Company))
            {
                // A captcha company cannot be queried in a batch, so the packet is skipped with an
                // info alert that includes a packet note.
                string number = packets[synPointer].Note;
                AlertFactory.createInfoAlert(Mitetia.utils.Locale.get("message_packetlist_updateallskipcapatcha", new String[] { number }), 1500);
            }

            // Received and skipped packets step down right away by recursion. Each skip adds a
            // stack level, so a long run of them deepens the stack.
            synPointer--;
            synchronize(packets, synPointer); 

        }

        /// <summary>
        /// Stores the packet and starts the timer. The query itself starts on the first tick, 800
        /// ms later.
        /// </summary>
        public void synchronize(Packet packet)
        {
            this.packet = packet;
            // A timer still waiting from an earlier request is stopped, so only this one ticks.
            if (aTimer != null)
            {
                aTimer.Enabled = false;
            }
            aTimer = null;
            aTimer = new System.Windows.Forms.Timer();
            aTimer.Tick += new EventHandler(TimerEventProcessorSynchronize);
            aTimer.Interval = 800;
            aTimer.Enabled = true;
        }
        //被触发的Timer
        private void TimerEventProcessorSynchronize(Object myObject, EventArgs e)
        {
            // The timer is disabled first, so the tick acts once per request.
            aTimer.Enabled = false;

            // Captcha carriers go through ValidateDialog, which later calls
            // synchronizeAfterValidation with the user's code.
            if (Company.needValidate(packet.Company))
            {
                UI.validate = new ValidateDialog();
                UI.validate.Owner = this;
                UI.validate.initialize(packet);
                UI.validate.Show();
                return;
            }
            else
            {
                // Single-refresh form of getParams: false and 0 take the place of the batch flag
                // and pointer.
                int area = Area.lan();
                string[] paramArray = QueryHelper.getParams(area, packet.Company, packet.Number, packet.Params, packet.RsId, packet.LoadEvent, false, 0);

                postData = QueryHelper.postData(paramArray);
                if (!Config.getInstance().Lowmemory)
                {
                    UI.loading = null;
                    UI.loading = new Loading();
                    UI.loading.Show();
                }
                m_worker = new BackgroundWorker();
                m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompletedProc);
                m_worker.DoWork += new DoWorkEventHandler(DoWorkProcSync);
                m_worker.ProgressChanged += new ProgressChangedEventHandler(ProgressChangedProc);
                m_worker.WorkerReportsProgress = true;
                m_worker.RunWorkerAsync();

            }

        }

        /// <summary>
        /// Delay timer shared by single refreshes; each synchronize(Packet) call replaces it.
        /// </summary>
        System.Windows.Forms.Timer aTimer;

        /// <summary>
        /// Appends the user's code, the session and P0 to P3 after the packet's own params, in that
        /// order. It then sends the request on the same worker path as a refresh without a captcha,
        /// so RunWorkerCompletedProc closes the loading dialog.
        /// </summary>
        public void synchronizeAfterValidation(Packet packet, Validation validations, string codefromuser)
        {
            string Session = validations.Session;
            string P0 = validations.P0;
            string P1 = validations.P1;
            string P2 = validations.P2;
            string P3 = validations.P3;

            string[] Params = QueryHelper.append(packet.Params, new string[] { codefromuser, Session, P0, P1, P2, P3 });
            int area = Area.lan();
            postData = QueryHelper.postData(QueryHelper.getParams(area, packet.Company, packet.Number, Params, packet.RsId, packet.LoadEvent, false, 0));
            if (!Config.getInstance().Lowmemory)
            {
                UI.loading = null;
                UI.loading = new Loading();
                UI.loading.Show();
            }

            m_worker = new BackgroundWorker();
            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompletedProc);
            m_worker.DoWork += new DoWorkEventHandler(DoWorkProcSync);
            m_worker.ProgressChanged += new ProgressChangedEventHandler(ProgressChangedProc);
            m_worker.WorkerReportsProgress = true;
            m_worker.RunWorkerAsync();

        }

        /// <summary>
        /// Posts postData to QueryHelper.URL, decodes the reply as UTF-8 and passes it to
        /// parseContent. A null reply closes the loading dialog (unless in low-memory mode) and
        /// shows a connection error.
        /// </summary>
        private void connect()
        {
            byte[] content = ConnectionManager.Get(QueryHelper.URL, postData, true);
            if (content != null)
            {
                string data = System.Text.Encoding.UTF8.GetString(content, 0, content.Length);
                parseContent(data);
            }
            else
            {
                if (!Config.getInstance().Lowmemory)
                {
                    UI.loading.Close();
                    GC.Collect();
                }
                AlertFactory.createErrorAlert(Mitetia.utils.Locale.get("error_connectionError"));
            }

        }

        /// <summary>
        /// Sends the same request as connect, but success moves the walk to the next lower index.
        /// On a null reply it only closes the dialog. No further step is started, so packets below
        /// this index are not queried.
        /// </summary>
        private void connectContinue()
        {
            byte[] content = ConnectionManager.Get(QueryHelper.URL, postData, true);
            if (content != null)
            {
                string data = System.Text.Encoding.UTF8.GetString(content, 0, content.Length);
                parseContent(data);
                synPointer--;
                synchronize(packets, synPointer); 
            }
            else
            {
                if (!Config.getInstance().Lowmemory)
                {
                    UI.loading.Close();
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Each decoded packet is handled in turn. A captcha failure shows an alert and is skipped.
        /// A new status is stamped with the current time, merged with the stored copy, saved, and
        /// shown either in its own row or by a full reload. Without a new status, only the last
        /// update time is saved. An exception ends the loop and is reported as an error alert.
        /// </summary>
        private void parseContent(string content)
        {
            try
            {
                Packet[] tempPackets;
                tempPackets = PacketHelper.decodeData4Packet(content);
                if (tempPackets != null)
                {
                    for (int i = 0, c = tempPackets.Length; i < c; i++)
                    {
                        int parseStatus = tempPackets[i].Status;
                        if (parseStatus == Status.CompanyCaptchaFail)
                        {
                            AlertFactory.createErrorAlert(Mitetia.utils.Locale.get("message_status_CaptchaFail"));
                            continue;
                        }
                        Packet localPacket = PacketHelper.getPacket(tempPackets[i].RsId);
                        int localStatus = localPacket.Status;
                        if (PacketHelper.hasNewStatus(localStatus, parseStatus, true, false, false))
                        {
                            tempPackets[i].LastUpdateTime = F.currentTimeMillis();
                            tempPackets[i] = Packets.copy(localPacket, tempPackets[i]);
                            PacketHelper.updatePacketInfo(tempPackets[i]);
                            // The reply packet's row is found by RsId. If it is not in the shown
                            // array, for example because search or the cap filtered it out, the
                            // whole list is reloaded from storage.
                            int pointer = getPacketPointer(tempPackets[i].RsId);
                            if (pointer >= 0 && pointer < packets.Length)
                            {
                                packets[pointer] = tempPackets[i];
                                updateInfos(pointer, packets[pointer]);
                            }
                            else
                            { // auto update or by background
                                fillList(false);
                            }
                        }
                        else
                        {
                            PacketHelper.updatePacketInfoLastUpdateTime(tempPackets[i]);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                AlertFactory.createErrorAlert("Err parseContent: " + e.Message);
            }

        }

        /// <summary>
        /// Linear scan by RsId that returns the first match. It returns -1 when the id is absent or
        /// the array is empty.
        /// </summary>
        public int getPacketPointer(int rsid)
        {
            int i, c;
            for (i = 0, c = packets.Length; i < c; i++)
            {
                if (packets[i].RsId == rsid) return i;
            }
            return -1;
        }

        /// <summary>
        /// Rewrites only the icon and subtext of one row. pointer must be a valid row index, which
        /// holds while the rows mirror packets.
        /// </summary>
        public void updateInfos(int pointer, Packet packet)
        {
            list.Items[pointer].ItemIcon = PacketHelper.getIconId(packet.Status, isVGA);
            list.Items[pointer].SubText = PacketHelper.getLastStatus(packet, true) + "\r\n" + PacketHelper.getLastUpdateTime(packet.LastUpdateTime);
            list.UpdateList(false);
            list.Update();
        }
        #endregion

        #region Events

        /// <summary>
        /// SelectedIndex indexes packets directly, which works because rows and array share order.
        /// </summary>
        private void touchListBox_ItemClick(object sender, int SelectedIndex)
        {
            UI.menulist = null;
            UI.menulist = new MenuList();
            UI.menulist.initialize(packets[SelectedIndex].Note, packets[SelectedIndex]);
            UI.menulist.Owner = this;
            UI.menulist.Show();
        }

        /// <summary>
        /// Three cases: on first use, open the region picker with a tip and clear the saved
        /// first-time flag. For an unregistered copy at the cap, show a limit alert. Otherwise open
        /// the company list for the preferred area.
        /// </summary>
        private void buttonAddNew_Click(object sender, EventArgs e)
        {
            if (Config.getInstance().FirstTime)
            {
                if (Config.getInstance().Lowmemory)
                {
                    UI.regionlistl = null;
                    UI.regionlistl = new RegionListL();
                    UI.regionlistl.Owner = this;
                    UI.regionlistl.Show();
                }
                else
                {
                    UI.regionlist = null;
                    UI.regionlist = new RegionList();
                    UI.regionlist.Owner = this;
                    UI.regionlist.Show();
                }
                AlertFactory.createInfoAlert(Mitetia.utils.Locale.get("message_tips_switcharea"));
                Config.getInstance().FirstTime = false;
                ConfigHelper.updateConfig(Config.getInstance());
            }
            else if (!CommonFunc.isRegister() && PacketHelper.getPacketsCount() >= Config.LIMIT_PACKET_COUNT)
            {
                // The alert gets the edition wording and the cap number as its two parameters.
                String[] Params = new String[2];
                Params[0] = (Config.EDITION == Config.EDITION_FREE) ? Mitetia.utils.Locale.get("message_about_license_free") : Mitetia.utils.Locale.get("message_about_license_unregistered");
                Params[1] = "" + Config.LIMIT_PACKET_COUNT;
                AlertFactory.createInfoAlert(Mitetia.utils.Locale.get("message_packetlimit", Params));
            }
            else
            {
                // Low-memory mode opens the L variants of the screens. Both variants are
                // initialised with the preferred area.
                if (Config.getInstance().Lowmemory)
                {
                    UI.companylistl = null;
                    UI.companylistl = new CompanyListL();
                    UI.companylistl.initialize(Config.getInstance().PreferArea);
                    UI.companylistl.Owner = this;
                    UI.companylistl.Show();
                }
                else
                {
                    UI.companylist = null;
                    UI.companylist = new CompanyList();
                    UI.companylist.initialize(Config.getInstance().PreferArea);
                    UI.companylist.Owner = this;
                    UI.companylist.Show();
                }
            }
        }
        #endregion

        #region require implementation(Menu)

        /// <summary>
        /// On Yes, the packet database adapter is closed before the application exits.
        /// </summary>
        private void menuItemQuit_Click(object sender, EventArgs e) {
            DialogResult dr = MessageBox.Show(Mitetia.utils.Locale.get("message_quitdialog"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (dr == DialogResult.Yes) {
                PacketsDbAdapter.Instance.close();
                Application.Exit();
            }

        }

        private void menuItemSwitchArea_Click(object sender, System.EventArgs e)
        {
            // Opening the region picker also clears and saves the first-time flag, so Add New no
            // longer redirects there.
            if (Config.getInstance().FirstTime)
            {
                Config.getInstance().FirstTime = false;
                ConfigHelper.updateConfig(Config.getInstance());
            }
            if (Config.getInstance().Lowmemory)
            {
                UI.regionlistl = null;
                UI.regionlistl = new RegionListL();
                UI.regionlistl.Owner = this;
                UI.regionlistl.Show();
            }
            else {
                UI.regionlist = null;
                UI.regionlist = new RegionList();
                UI.regionlist.Owner = this;
                UI.regionlist.Show();
            }
        }

        private void menuItemConfig_Click(object sender, System.EventArgs e)
        {
            UI.settings = null;
            UI.settings = new Settings();
            UI.settings.initialize(this);
            UI.settings.Owner = this;
            UI.settings.Show();
        }

        private void menuItemSyn_Click(object sender, System.EventArgs e)
        {
            // The walk starts at the last index. For an empty array that index is -1, and
            // synchronize opens and closes the dialog at once.
            synPointer = packets.Length - 1;
            synchronize(packets, synPointer);
        }

        private void menuItemBackup_Click(object sender, System.EventArgs e)
        {
            UI.backupmenu = null;
            UI.backupmenu = new BackupMenu();
            UI.backupmenu.initialize();
            UI.backupmenu.Owner = this;
            UI.backupmenu.Show();
        }

        private void menuItemAbout_Click(object sender, System.EventArgs e)
        {
            UI.about = null;
            UI.about = new About();
            UI.about.initialize();
            UI.about.Owner = this;
            UI.about.Show();
        }
        #endregion

        #region require implementation(Toolbar)
        private void buttonSort_Click(object sender, EventArgs e) {
            // Cycles through the six orders, 0 to 5, wrapping back to 0, and saves the choice.
            // While the search bar is open, the search is run again in the new order, so only its
            // result is reordered rather than the full list being reloaded.
            sort++;
            // Example: from SORT_NOTEDESC (5), the increment gives 6, which wraps to SORT_DATEASC
            // (0).
            if (sort > PacketList.SORT_NOTEDESC) sort = PacketList.SORT_DATEASC;
            Config.getInstance().SortType = sort;
            ConfigHelper.updateConfig(Config.getInstance());
            if (searchbar.Visible)
            {
                search(searchbar.TextBoxText);
            }
            else {
                fillList(false);
            }
        }

        /// <summary>
        /// Closing the bar reloads the full list and clears the typed text. Opening it only shows
        /// it, because the search runs from the bar's own button.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            if (searchbar.Visible)
            {
                fillList(false);
                searchbar.TextBoxText = "";
            }
            searchbar.Visible = !searchbar.Visible;
        }

        private void searchbar_ExtraButton1Clicked(object sender, System.EventArgs e)
        {
            search(searchbar.TextBoxText);
        }

        private void search(string keyword)
        {
            try
            {
                // A blank or whitespace keyword leaves the list unchanged. Any exception is
                // written to the console.
                if (keyword.Trim().Length == 0) return;

                // This local copy follows the same cap rule as Load and hides the static field.
                int limit = 0;
                if (!CommonFunc.isRegister())
                {
                    limit = Config.LIMIT_PACKET_COUNT;
                }
                packets = PacketHelper.searchPacketList(limit, keyword, PacketList.sort);
                fillList(true);
            }
            catch (Exception e)
            {
                Console.Write("search: " + e.Message);
            }
        }

        #endregion

        #region BackgroundWorker
        private void ProgressChangedProc(object sender, ProgressChangedEventArgs e)
        {
        }
        /// <summary>
        /// Invoke moves connect onto the form's thread. The request, the list updates and the
        /// dialog calls all run there while the worker thread waits.
        /// </summary>
        private void DoWorkProcSync(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    connect();
                }
            ));
        }


        private void DoWorkProcSyncContinue(object sender, DoWorkEventArgs e)
        {
            this.Invoke(new MethodInvoker(
                delegate()
                {
                    connectContinue();
                }
            ));
        }

        /// <summary>
        /// Closes the single-refresh loading dialog unless low-memory mode never opened one.
        /// </summary>
        private void RunWorkerCompletedProc(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!Config.getInstance().Lowmemory)
            {
                UI.loading.Close();
                GC.Collect();
            }
        }

        /// <summary>
        /// The dialog is closed only after the walk has gone below zero. An exception from Close is
        /// written to the console.
        /// </summary>
        private void RunWorkerCompletedProcContinue(object sender, RunWorkerCompletedEventArgs e)
        {
            if (synPointer < 0)
            {
                try
                {
                    if (!Config.getInstance().Lowmemory)
                    {
                        UI.loading.Close();
                        GC.Collect();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        #endregion

        #region Advertisement
        /// <summary>
        /// Unregistered copies start a one-second timer that creates the ad. Registered copies hide
        /// the ad panel instead.
        /// </summary>
        private void adv()
        {
            if (!CommonFunc.isRegister())
            {
                adTimer = new System.Windows.Forms.Timer();
                adTimer.Tick += new EventHandler(TimerEventProcessorAdv);
                adTimer.Interval = 1000;
                adTimer.Enabled = true;
            }
            else
            {
                panelAdv.Visible = false;
            }
        }
        //被触发的Timer
        private void TimerEventProcessorAdv(Object myObject, EventArgs e)
        {
            // The timer is disabled before creating the control, so the ad is created once.
            adTimer.Enabled = false;

            SmartMad.Rect rect;

            // The ad height is 15% of the form width and the ad sits at the bottom edge. For
            // example, a width of 240 gives 36, so the rectangle runs from Height-36 to Height.
            int height = Convert.ToInt32(Width * 0.15);

            rect.left = 0;
            rect.right = Width;
            rect.top = Height - height;
            rect.bottom = Height;

            adControl = new CSmartMad(
                "YOUR_SMARTMAD_APP_ID",
                true,
                "YOUR_SMARTMAD_REGISTER_ID",
                Handle,
                rect,
                60
            );
        }

        #endregion
        /// <summary>
        /// Parameterless delegate that the worker handlers pass to Invoke.
        /// </summary>
        public delegate void MethodInvoker();

    }
}
