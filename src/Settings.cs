/*
 * A Windows Forms settings screen that shows the shared Config singleton in controls, takes every
 * caption from Locale, and writes each change back at once through ConfigHelper.updateConfig.
 * After construction, initialize must be called: it stores the PacketList used to start or stop
 * sync, sets the captions and loads the check states. switch_auto_update keeps the auto field and
 * the four dependent auto-update controls in step with the auto_update checkbox, and the handlers
 * for those controls check auto before acting. The link labels open list forms, picking the "L"
 * variant when Lowmemory is set, and store them in static UI fields with this form as Owner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mitetia;
using Mitetia.data;
using Mitetia.utils;

namespace Mitetia
{
    public class Settings : Form
    {
        private IContainer components;
        private MainMenu mainMenu1;
        private MenuItem menuItemBack;
        private Label labelgeset;
        private Panel panel1;
        private Label labelmars;
        private Panel panel2;
        private Label labellang;
        private LinkLabel mars;
        private LinkLabel lang;
        private Panel panel7;
        private Panel panel8;
        private Panel panel9;
        private Label labelmenulang;
        private LinkLabel menulang;
        private Panel panel14;
        private CheckBox httpproxy;
        private Label labelproxy;
        private Panel panel12;
        private CheckBox lowmemory;
        private Label labellowmemory;
        private Panel panel10;
        private Label labelautoset;
        private Panel panel6;
        private CheckBox updatenoti;
        private Label labelupdatenoti;
        private Panel panel5;
        private CheckBox updatevibrate;
        private Label labelupdatevibrate;
        private Panel panel4;
        private LinkLabel updatesound;
        private Label labelupdatesound;
        private Panel panel3;
        private LinkLabel updateinterval;
        private Label labelupdateinterval;
        private Panel panel11;
        private Label autoupdate_text;
        private CheckBox auto_update;
        private Label labelauto_update;
        /// <summary>
        /// Last value passed to switch_auto_update; the interval, sound, vibrate and notification
        /// handlers ignore input while it is false.
        /// </summary>
        private bool auto;
        /// <summary>
        /// PacketList handed to TimeEventHelper when auto-update is toggled; null until initialize
        /// runs.
        /// </summary>
        private PacketList main;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Panels docked Top are added to Controls in reverse of their visual order, because a
        /// later-added Top-docked control is placed above earlier ones; labelgeset is added last
        /// and so sits at the top. panel7 and panel8 are empty 10-pixel spacers docked to the
        /// bottom. The content is about 570 pixels tall and the client area is 268, so AutoScroll
        /// lets it scroll.
        /// </summary>
        private void InitializeComponent()
        {
            mainMenu1 = new System.Windows.Forms.MainMenu();
            menuItemBack = new System.Windows.Forms.MenuItem();
            labelgeset = new Label();
            panel1 = new Panel();
            mars = new LinkLabel();
            labelmars = new Label();
            panel2 = new Panel();
            lang = new LinkLabel();
            labellang = new Label();
            menulang = new LinkLabel();
            labelmenulang = new Label();
            panel7 = new Panel();
            panel8 = new Panel();
            panel9 = new Panel();
            panel14 = new Panel();
            httpproxy = new CheckBox();
            labelproxy = new Label();
            panel12 = new Panel();
            lowmemory = new CheckBox();
            labellowmemory = new Label();
            panel10 = new Panel();
            labelautoset = new Label();
            panel6 = new Panel();
            updatenoti = new CheckBox();
            labelupdatenoti = new Label();
            panel5 = new Panel();
            updatevibrate = new CheckBox();
            labelupdatevibrate = new Label();
            panel4 = new Panel();
            updatesound = new LinkLabel();
            labelupdatesound = new Label();
            panel3 = new Panel();
            updateinterval = new LinkLabel();
            labelupdateinterval = new Label();
            panel11 = new Panel();
            autoupdate_text = new Label();
            auto_update = new CheckBox();
            labelauto_update = new Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            panel9.SuspendLayout();
            panel14.SuspendLayout();
            panel12.SuspendLayout();
            panel10.SuspendLayout();
            panel6.SuspendLayout();
            panel5.SuspendLayout();
            panel4.SuspendLayout();
            panel3.SuspendLayout();
            panel11.SuspendLayout();
            this.SuspendLayout();
            this.mainMenu1.MenuItems.Add(this.menuItemBack);
            this.menuItemBack.Text = "Back";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            this.labelgeset.BackColor = System.Drawing.Color.DarkGray;
            this.labelgeset.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelgeset.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labelgeset.ForeColor = System.Drawing.Color.White;
            this.labelgeset.Location = new System.Drawing.Point(0, 0);
            this.labelgeset.Name = "labelgeset";
            this.labelgeset.Size = new System.Drawing.Size(227,20);
            this.labelgeset.Text = "general setting";
            this.panel1.Controls.Add(this.mars);
            this.panel1.Controls.Add(this.labelmars);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(227,50);
            this.mars.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mars.Dock = System.Windows.Forms.DockStyle.Top;
            this.mars.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mars.Location = new System.Drawing.Point(0, 20);
            this.mars.Name = "mars";
            this.mars.Size = new System.Drawing.Size(227,30);
            this.mars.TabIndex = 0;
            this.mars.Text = "mars";
            this.mars.Click += new System.EventHandler(this.mars_Click);
            this.labelmars.BackColor = System.Drawing.Color.Gainsboro;
            this.labelmars.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelmars.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labelmars.Location = new System.Drawing.Point(0, 0);
            this.labelmars.Name = "labelmars";
            this.labelmars.Size = new System.Drawing.Size(227,20);
            this.labelmars.Text = "mars";
            this.panel2.Controls.Add(this.lang);
            this.panel2.Controls.Add(this.labellang);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 70);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(227,50);
            this.lang.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lang.Dock = System.Windows.Forms.DockStyle.Top;
            this.lang.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lang.Location = new System.Drawing.Point(0, 20);
            this.lang.Name = "lang";
            this.lang.Size = new System.Drawing.Size(227,30);
            this.lang.TabIndex = 1;
            this.lang.Text = "lang";
            this.lang.Click += new System.EventHandler(this.lang_Click);
            this.labellang.BackColor = System.Drawing.Color.Gainsboro;
            this.labellang.Dock = System.Windows.Forms.DockStyle.Top;
            this.labellang.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labellang.Location = new System.Drawing.Point(0, 0);
            this.labellang.Name = "labellang";
            this.labellang.Size = new System.Drawing.Size(227,20);
            this.labellang.Text = "lang";
            this.menulang.BackColor = System.Drawing.Color.WhiteSmoke;
            this.menulang.Dock = System.Windows.Forms.DockStyle.Top;
            this.menulang.ForeColor = System.Drawing.SystemColors.ControlText;
            this.menulang.Location = new System.Drawing.Point(0, 20);
            this.menulang.Name = "menulang";
            this.menulang.Size = new System.Drawing.Size(227,30);
            this.menulang.TabIndex = 2;
            this.menulang.Text = "menulang";
            this.menulang.Click += new System.EventHandler(this.menulang_Click);
            this.labelmenulang.BackColor = System.Drawing.Color.Gainsboro;
            this.labelmenulang.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelmenulang.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labelmenulang.Location = new System.Drawing.Point(0, 0);
            this.labelmenulang.Name = "labelmenulang";
            this.labelmenulang.Size = new System.Drawing.Size(227,20);
            this.labelmenulang.Text = "menulang";
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Location = new System.Drawing.Point(0, 560);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(227,10);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel8.Location = new System.Drawing.Point(0, 550);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(227,10);
            this.panel9.Controls.Add(this.menulang);
            this.panel9.Controls.Add(this.labelmenulang);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(0, 120);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(227,50);
            this.panel14.Controls.Add(this.httpproxy);
            this.panel14.Controls.Add(this.labelproxy);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 170);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(227,50);
            this.httpproxy.BackColor = System.Drawing.Color.WhiteSmoke;
            this.httpproxy.Dock = System.Windows.Forms.DockStyle.Top;
            this.httpproxy.Location = new System.Drawing.Point(0, 20);
            this.httpproxy.Name = "httpproxy";
            this.httpproxy.Size = new System.Drawing.Size(227,30);
            this.httpproxy.TabIndex = 3;
            this.httpproxy.Text = "httpproxy";
            this.httpproxy.CheckStateChanged += new System.EventHandler(this.httpproxy_CheckStateChanged);
            this.labelproxy.BackColor = System.Drawing.Color.Gainsboro;
            this.labelproxy.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelproxy.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labelproxy.Location = new System.Drawing.Point(0, 0);
            this.labelproxy.Name = "labelproxy";
            this.labelproxy.Size = new System.Drawing.Size(227,20);
            this.labelproxy.Text = "proxy";
            this.panel12.Controls.Add(this.lowmemory);
            this.panel12.Controls.Add(this.labellowmemory);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(0, 220);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(227,50);
            this.lowmemory.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lowmemory.Dock = System.Windows.Forms.DockStyle.Top;
            this.lowmemory.Location = new System.Drawing.Point(0, 20);
            this.lowmemory.Name = "lowmemory";
            this.lowmemory.Size = new System.Drawing.Size(227,30);
            this.lowmemory.TabIndex = 4;
            this.lowmemory.Text = "lowmemory";
            this.lowmemory.CheckStateChanged += new System.EventHandler(this.lowmemory_CheckStateChanged);
            this.labellowmemory.BackColor = System.Drawing.Color.Gainsboro;
            this.labellowmemory.Dock = System.Windows.Forms.DockStyle.Top;
            this.labellowmemory.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labellowmemory.Location = new System.Drawing.Point(0, 0);
            this.labellowmemory.Name = "labellowmemory";
            this.labellowmemory.Size = new System.Drawing.Size(227,20);
            this.labellowmemory.Text = "lowmemory";
            this.panel10.Controls.Add(this.labelautoset);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 270);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(227,20);
            this.labelautoset.BackColor = System.Drawing.Color.DarkGray;
            this.labelautoset.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelautoset.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labelautoset.ForeColor = System.Drawing.Color.White;
            this.labelautoset.Location = new System.Drawing.Point(0, 0);
            this.labelautoset.Name = "labelautoset";
            this.labelautoset.Size = new System.Drawing.Size(227,20);
            this.labelautoset.Text = "autoset";
            this.panel6.Controls.Add(this.updatenoti);
            this.panel6.Controls.Add(this.labelupdatenoti);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 500);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(227,50);
            this.updatenoti.Dock = System.Windows.Forms.DockStyle.Top;
            this.updatenoti.Location = new System.Drawing.Point(0, 22);
            this.updatenoti.Name = "updatenoti";
            this.updatenoti.Size = new System.Drawing.Size(227,30);
            this.updatenoti.TabIndex = 9;
            this.updatenoti.Text = "updatenoti";
            this.updatenoti.CheckStateChanged += new System.EventHandler(this.updatenoti_CheckStateChanged);
            this.labelupdatenoti.BackColor = System.Drawing.Color.Gainsboro;
            this.labelupdatenoti.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelupdatenoti.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labelupdatenoti.Location = new System.Drawing.Point(0, 0);
            this.labelupdatenoti.Name = "labelupdatenoti";
            this.labelupdatenoti.Size = new System.Drawing.Size(227,22);
            this.labelupdatenoti.Text = "updatenoti";
            this.panel5.Controls.Add(this.updatevibrate);
            this.panel5.Controls.Add(this.labelupdatevibrate);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 450);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(227,50);
            this.updatevibrate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.updatevibrate.Dock = System.Windows.Forms.DockStyle.Top;
            this.updatevibrate.Location = new System.Drawing.Point(0, 20);
            this.updatevibrate.Name = "updatevibrate";
            this.updatevibrate.Size = new System.Drawing.Size(227,30);
            this.updatevibrate.TabIndex = 8;
            this.updatevibrate.Text = "updatevibrate";
            this.updatevibrate.CheckStateChanged += new System.EventHandler(this.updatevibrate_CheckStateChanged);
            this.labelupdatevibrate.BackColor = System.Drawing.Color.Gainsboro;
            this.labelupdatevibrate.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelupdatevibrate.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labelupdatevibrate.Location = new System.Drawing.Point(0, 0);
            this.labelupdatevibrate.Name = "labelupdatevibrate";
            this.labelupdatevibrate.Size = new System.Drawing.Size(227,20);
            this.labelupdatevibrate.Text = "updatevibrate";
            this.panel4.Controls.Add(this.updatesound);
            this.panel4.Controls.Add(this.labelupdatesound);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 400);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(227,50);
            this.updatesound.BackColor = System.Drawing.Color.WhiteSmoke;
            this.updatesound.Dock = System.Windows.Forms.DockStyle.Top;
            this.updatesound.ForeColor = System.Drawing.SystemColors.ControlText;
            this.updatesound.Location = new System.Drawing.Point(0, 20);
            this.updatesound.Name = "updatesound";
            this.updatesound.Size = new System.Drawing.Size(227,30);
            this.updatesound.TabIndex = 7;
            this.updatesound.Text = "updatesound";
            this.updatesound.Click += new System.EventHandler(this.updatesound_Click);
            this.labelupdatesound.BackColor = System.Drawing.Color.Gainsboro;
            this.labelupdatesound.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelupdatesound.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labelupdatesound.Location = new System.Drawing.Point(0, 0);
            this.labelupdatesound.Name = "labelupdatesound";
            this.labelupdatesound.Size = new System.Drawing.Size(227,20);
            this.labelupdatesound.Text = "updatesound";
            this.panel3.Controls.Add(this.updateinterval);
            this.panel3.Controls.Add(this.labelupdateinterval);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 350);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(227,50);
            this.updateinterval.BackColor = System.Drawing.Color.WhiteSmoke;
            this.updateinterval.Dock = System.Windows.Forms.DockStyle.Top;
            this.updateinterval.ForeColor = System.Drawing.SystemColors.ControlText;
            this.updateinterval.Location = new System.Drawing.Point(0, 20);
            this.updateinterval.Name = "updateinterval";
            this.updateinterval.Size = new System.Drawing.Size(227,30);
            this.updateinterval.TabIndex = 6;
            this.updateinterval.Text = "updateinterval";
            this.updateinterval.Click += new System.EventHandler(this.updateinterval_Click);
            this.labelupdateinterval.BackColor = System.Drawing.Color.Gainsboro;
            this.labelupdateinterval.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelupdateinterval.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labelupdateinterval.Location = new System.Drawing.Point(0, 0);
            this.labelupdateinterval.Name = "labelupdateinterval";
            this.labelupdateinterval.Size = new System.Drawing.Size(227,20);
            this.labelupdateinterval.Text = "updateinterval";
            this.panel11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel11.Controls.Add(this.autoupdate_text);
            this.panel11.Controls.Add(this.auto_update);
            this.panel11.Controls.Add(this.labelauto_update);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 290);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(227,60);
            this.autoupdate_text.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoupdate_text.Location = new System.Drawing.Point(20, 20);
            this.autoupdate_text.Name = "autoupdate_text";
            this.autoupdate_text.Size = new System.Drawing.Size(207,40);
            this.autoupdate_text.Text = "autoupdate";
            this.auto_update.BackColor = System.Drawing.Color.WhiteSmoke;
            this.auto_update.Dock = System.Windows.Forms.DockStyle.Left;
            this.auto_update.Location = new System.Drawing.Point(0, 20);
            this.auto_update.Name = "auto_update";
            this.auto_update.Size = new System.Drawing.Size(20,40);
            this.auto_update.TabIndex = 5;
            this.auto_update.CheckStateChanged += new System.EventHandler(this.auto_update_CheckStateChanged);
            this.labelauto_update.BackColor = System.Drawing.Color.Gainsboro;
            this.labelauto_update.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelauto_update.Font = new System.Drawing.Font("Tahoma",9F,System.Drawing.FontStyle.Bold);
            this.labelauto_update.Location = new System.Drawing.Point(0, 0);
            this.labelauto_update.Name = "labelauto_update";
            this.labelauto_update.Size = new System.Drawing.Size(227,20);
            this.labelauto_update.Text = "autoupdate";
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F,96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240,268);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.panel12);
            this.Controls.Add(this.panel14);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelgeset);
            this.Menu = this.mainMenu1;
            this.Name = "Settings";
            this.Text = "Settings";
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel9.ResumeLayout(false);
            panel14.ResumeLayout(false);
            panel12.ResumeLayout(false);
            panel10.ResumeLayout(false);
            panel6.ResumeLayout(false);
            panel5.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel11.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        public Settings()
        {
            InitializeComponent();
        }
        /// <summary>
        /// main is assigned first because setting Checked below raises CheckStateChanged when the
        /// value changes. If Auto_update is true, auto_update_CheckStateChanged then runs and
        /// starts sync with this.main. The summary texts set here as "off" are replaced by
        /// switch_auto_update when auto-update is on.
        /// </summary>
        public void initialize(PacketList main)
        {
            this.main = main;
            this.Text = Locale.get("label_screen_configuration");
            menuItemBack.Text = Locale.get("cmd_back");
            labelgeset.Text = Locale.get("preferences_general_settings");
            labelmars.Text = Locale.get("preferences_general_mars_title");
            mars.Text = Locale.get("preferences_general_mars_summary");
            labellang.Text = Locale.get("preferences_general_querylanguage_title");
            lang.Text = Locale.get("preferences_general_querylanguage_summary");
            labelmenulang.Text = Locale.get("preferences_general_menulang_dialogtitle");
            menulang.Text = Area.getInstance().getMenuLangName(Config.getInstance().MenuLang);
            labelproxy.Text = Locale.get("preferences_httpproxy_title");
            httpproxy.Text = Locale.get("preferences_httpproxy_summary_on");
            labellowmemory.Text = Locale.get("preferences_lowmemory_title");
            lowmemory.Text = Locale.get("preferences_lowmemory_summary_on");
            labelautoset.Text = Locale.get("preferences_auto_update_settings");
            labelauto_update.Text = Locale.get("preferences_auto_update_title");
            autoupdate_text.Text = Locale.get("preferences_auto_update_summary_off");
            labelupdateinterval.Text = Locale.get("preferences_auto_update_interval_title");
            updateinterval.Text = Locale.get("preferences_auto_update_interval_summary_off");
            labelupdatesound.Text = Locale.get("preferences_auto_update_sound_title");
            updatesound.Text = Locale.get("preferences_auto_update_sound_summary_on");
            labelupdatevibrate.Text = Locale.get("preferences_auto_update_vibrate_title");
            updatevibrate.Text = Locale.get("preferences_auto_update_vibrate_summary_off");
            labelupdatenoti.Text = Locale.get("preferences_auto_update_shownoti_title");
            updatenoti.Text = Locale.get("preferences_auto_update_shownoti_summary_off");
            // auto_update is loaded before vibrate and notification, so its handler has already
            // set auto to true when their handlers fire; they then save the values they just read.
            auto_update.Checked = Config.getInstance().Auto_update;
            updatevibrate.Checked = Config.getInstance().Auto_update_vibrate;
            updatenoti.Checked = Config.getInstance().Auto_update_shownoti;
            httpproxy.Checked = Config.getInstance().Httpproxy;
            lowmemory.Checked = Config.getInstance().Lowmemory;
            // Called explicitly because when Auto_update is false no event fires, and the
            // dependent controls would otherwise stay enabled with stale texts.
            switch_auto_update(Config.getInstance().Auto_update);
            mars.Focus();
        }
        /// <summary>
        /// Sets the auto field before anything else, because switch_auto_update_sound reads it to
        /// choose between the "on" and "off" sound summary.
        /// </summary>
        private void switch_auto_update(bool auto)
        {
            this.auto = auto;
            if (auto)
            {
                autoupdate_text.Text = Locale.get("preferences_auto_update_summary_on");
                switch_auto_update_interval();
                switch_auto_update_sound();
                updatevibrate.Text = Locale.get("preferences_auto_update_vibrate_summary_on");
                updatenoti.Text = Locale.get("preferences_auto_update_shownoti_summary_on");
                updatevibrate.Enabled = true;
                updateinterval.Enabled = true;
                updatesound.Enabled = true;
                updatenoti.Enabled = true;
                return;
            }
            // Off branch: every dependent control shows its "off" summary and is disabled. Any
            // saved interval or sound path is not shown again until auto-update is turned back on.
            autoupdate_text.Text = Locale.get("preferences_auto_update_summary_off");
            updateinterval.Text = Locale.get("preferences_auto_update_interval_summary_off");
            updatesound.Text = Locale.get("preferences_auto_update_sound_summary_off");
            updatevibrate.Text = Locale.get("preferences_auto_update_vibrate_summary_off");
            updatenoti.Text = Locale.get("preferences_auto_update_shownoti_summary_off");
            updatevibrate.Enabled = false;
            updateinterval.Enabled = false;
            updatesound.Enabled = false;
            updatenoti.Enabled = false;
        }
        /// <summary>
        /// Public so the interval list form can refresh this label after the user picks an
        /// interval.
        /// </summary>
        public void switch_auto_update_interval()
        {
            // Auto_update_interval is used directly as an index into IntervalNames, so it must be
            // a valid index for that array.
            updateinterval.Text = UpdateIntervalList.IntervalNames[Config.getInstance().Auto_update_interval];
        }
        public void switch_auto_update_sound()
        {
            // A saved sound path always wins, even when auto-update is off. For example,
            // Auto_update_sound "\\a.wav" shows that path, while an empty value shows the "on" or
            // "off" summary depending on auto.
            if (Config.getInstance().Auto_update_sound.Length > 0)
            {
                updatesound.Text = Config.getInstance().Auto_update_sound;
                return;
            }
            if (this.auto)
            {
                updatesound.Text = Locale.get("preferences_auto_update_sound_summary_on");
                return;
            }
            updatesound.Text = Locale.get("preferences_auto_update_sound_summary_off");
        }
        /// <summary>
        /// Public so the menu language list can refresh the label after the language changes.
        /// </summary>
        public void switch_menulang()
        {
            menulang.Text = Area.getInstance().getMenuLangName(Config.getInstance().MenuLang);
        }
        private void menuItemBack_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        /// <summary>
        /// Lowmemory decides which list form opens. The UI static field is overwritten with a new
        /// instance on every click, and the form is shown modeless with this form as Owner.
        /// </summary>
        private void mars_Click(object sender, EventArgs e)
        {
            if (Config.getInstance().Lowmemory)
            {
                UI.marslistl = null;
                UI.marslistl = new MarsListL();
                UI.marslistl.initialize();
                UI.marslistl.Owner = this;
                UI.marslistl.Show();
                return;
            }
            UI.marslist = null;
            UI.marslist = new MarsList();
            UI.marslist.initialize();
            UI.marslist.Owner = this;
            UI.marslist.Show();
        }
        private void lang_Click(object sender, EventArgs e)
        {
            if (Config.getInstance().Lowmemory)
            {
                UI.languagelistl = null;
                UI.languagelistl = new LanguageListL();
                UI.languagelistl.initialize();
                UI.languagelistl.Owner = this;
                UI.languagelistl.Show();
                return;
            }
            UI.languagelist = null;
            UI.languagelist = new LanguageList();
            UI.languagelist.initialize();
            UI.languagelist.Owner = this;
            UI.languagelist.Show();
        }
        private void menulang_Click(object sender, EventArgs e)
        {
            if (Config.getInstance().Lowmemory)
            {
                UI.languagemenulistl = null;
                UI.languagemenulistl = new LanguageMenuListL();
                UI.languagemenulistl.initialize();
                UI.languagemenulistl.Owner = this;
                UI.languagemenulistl.Show();
                return;
            }
            UI.languagemenulist = null;
            UI.languagemenulist = new LanguageMenuList();
            UI.languagemenulist.initialize();
            UI.languagemenulist.Owner = this;
            UI.languagemenulist.Show();
        }
        /// <summary>
        /// The UI is updated first, then the config is saved, then sync is started or stopped for
        /// main. The handler also runs when initialize loads a true Auto_update.
        /// </summary>
        private void auto_update_CheckStateChanged(object sender, EventArgs e)
        {
            this.switch_auto_update(this.auto_update.Checked);
            Config.getInstance().Auto_update = this.auto_update.Checked;
            ConfigHelper.updateConfig(Config.getInstance());
            if (this.auto_update.Checked)
            {
                new TimeEventHelper().startSyn(this.main);
                return;
            }
            new TimeEventHelper().stopSyn(this.main);
        }
        /// <summary>
        /// Does nothing when auto is false, which matches the link being disabled by
        /// switch_auto_update.
        /// </summary>
        private void updateinterval_Click(object sender, EventArgs e)
        {
            if (this.auto)
            {
                if (Config.getInstance().Lowmemory)
                {
                    UI.updateintervallistl = null;
                    UI.updateintervallistl = new UpdateIntervalListL();
                    UI.updateintervallistl.initialize();
                    UI.updateintervallistl.Owner = this;
                    UI.updateintervallistl.Show();
                    return;
                }
                UI.updateintervallist = null;
                UI.updateintervallist = new UpdateIntervalList();
                UI.updateintervallist.initialize();
                UI.updateintervallist.Owner = this;
                UI.updateintervallist.Show();
            }
        }
        private void updatesound_Click(object sender, EventArgs e)
        {
            if (this.auto)
            {
                OpenFileDialogEx dialog = new OpenFileDialogEx();
                // The filter string is passed straight to OpenFileDialogEx. Only an OK result
                // changes the config, so cancelling keeps the previous sound.
                dialog.Filter = "*.wav";
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Config.getInstance().Auto_update_sound = dialog.FileName;
                    ConfigHelper.updateConfig(Config.getInstance());
                    // Refreshes the label so that it shows the newly saved path.
                    this.switch_auto_update_sound();
                }
            }
        }
        /// <summary>
        /// When auto is false, toggling is not saved, so Config keeps its earlier value.
        /// </summary>
        private void updatevibrate_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.auto)
            {
                Config.getInstance().Auto_update_vibrate = this.updatevibrate.Checked;
                ConfigHelper.updateConfig(Config.getInstance());
            }
        }
        private void updatenoti_CheckStateChanged(object sender, EventArgs e)
        {
            if (this.auto)
            {
                Config.getInstance().Auto_update_shownoti = this.updatenoti.Checked;
                ConfigHelper.updateConfig(Config.getInstance());
            }
        }
        /// <summary>
        /// Saved immediately on every toggle. There is no separate save step when the form closes.
        /// </summary>
        private void httpproxy_CheckStateChanged(object sender, EventArgs e)
        {
            Config.getInstance().Httpproxy = this.httpproxy.Checked;
            ConfigHelper.updateConfig(Config.getInstance());
        }
        /// <summary>
        /// The new value takes effect at the next click on a list link here, which reads Lowmemory
        /// each time to pick the form variant.
        /// </summary>
        private void lowmemory_CheckStateChanged(object sender, EventArgs e)
        {
            Config.getInstance().Lowmemory = this.lowmemory.Checked;
            ConfigHelper.updateConfig(Config.getInstance());
        }
    }
}
