/*
 * Screen for choosing how often parcels are updated automatically. initialize fills the list with
 * localized interval names and selects the stored index. Save, from the menu or a double-click on
 * the list, writes the selected row index to the shared Config, hands the whole Config to
 * ConfigHelper.updateConfig, calls the owning Settings screen and closes. The stored value is the
 * row index, not seconds; IntervalValues maps an index to its seconds. Cancel closes without
 * touching Config.
 */
using System;
using System.Windows.Forms;
using Mitetia.data;
using Mitetia.utils;

namespace Mitetia
{
    /// <summary>
    /// Picks the auto update interval. The row index is stored as Config.Auto_update_interval;
    /// TimeEventHelper takes the middle indexes 1 to 12 as their hours.
    /// </summary>
    public class UpdateIntervalList : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.MenuItem menuItemCancel;
        private System.Windows.Forms.ListBox list;

        /// <summary>
        /// Seconds of each interval, index for index with IntervalNames.
        /// </summary>
        public static readonly int[] IntervalValues = new int[] { 1800, 3600, 7200, 10800, 14400, 18000, 21600, 25200, 28800, 32400, 36000, 39600, 43200, 86400 };

        /// <summary>
        /// Read from Locale on each use, so the names follow a change of the menu language.
        /// </summary>
        public static string[] IntervalNames
        {
            get
            {
                // Fourteen names, the same count and order as IntervalValues; adding an interval
                // means adding to both arrays at the same position.
                return new string[] { Locale.get("preferences_entry_30_minutes"), Locale.get("preferences_entry_1_hour"),
                    Locale.get("preferences_entry_2_hours"), Locale.get("preferences_entry_3_hours"), Locale.get("preferences_entry_4_hours"),
                    Locale.get("preferences_entry_5_hours"), Locale.get("preferences_entry_6_hours"), Locale.get("preferences_entry_7_hours"),
                    Locale.get("preferences_entry_8_hours"), Locale.get("preferences_entry_9_hours"), Locale.get("preferences_entry_10_hours"),
                    Locale.get("preferences_entry_11_hours"), Locale.get("preferences_entry_12_hours"), Locale.get("preferences_entry_1_day") };
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemSave = new System.Windows.Forms.MenuItem();
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.list = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemSave);
            this.mainMenu1.MenuItems.Add(this.menuItemCancel);
            // 
            // menuItemSave
            // 
            this.menuItemSave.Text = "Save";
            this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "Cancel";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // list
            // 
            this.list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.list.Location = new System.Drawing.Point(0, 0);
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(240, 268);
            this.list.TabIndex = 0;
            this.list.DoubleClick += new System.EventHandler(this.menuItemSave_Click);
            // 
            // UpdateIntervalList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.list);
            this.Menu = this.mainMenu1;
            this.Name = "UpdateIntervalList";
            this.Text = "UpdateIntervalList";
            this.ResumeLayout(false);
        }

        public UpdateIntervalList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the list and selects the configured interval (the first row if it is out of
        /// range).
        /// </summary>
        public void initialize()
        {
            this.Text = Locale.get("preferences_auto_update_interval_title");
            menuItemCancel.Text = Locale.get("cmd_cancel");
            menuItemSave.Text = Locale.get("cmd_save");
            // The array is read once, so the rows added and the range check below use the same
            // entries.
            string[] names = IntervalNames;
            // initialize can run again on the same form; clearing first keeps the rows from
            // doubling.
            list.Items.Clear();
            list.BeginUpdate();
            list.Items.AddRange(names);
            int index = Config.getInstance().Auto_update_interval;
            // A stored value of 14 or -1, both outside the 14 rows, selects row 0, the 30-minute
            // entry.
            list.SelectedIndex = (index >= 0 && index < names.Length) ? index : 0;
            list.EndUpdate();
        }

        /// <summary>
        /// Saves the chosen row, lets the owning Settings show it and closes.
        /// </summary>
        private void saveSet()
        {
            // With no row selected (SelectedIndex -1), nothing is saved and the screen stays open.
            if (list.SelectedIndex < 0)
            {
                return;
            }
            // The shared Config is changed before it is handed whole to updateConfig, so the new
            // interval is already in memory for this run when it is written.
            Config.getInstance().Auto_update_interval = list.SelectedIndex;
            ConfigHelper.updateConfig(Config.getInstance());
            ((Settings)this.Owner).switch_auto_update_interval();
            this.Close();
        }

        private void menuItemSave_Click(object sender, EventArgs e)
        {
            saveSet();
        }

        private void menuItemCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }

    /// <summary>
    /// Adds nothing to UpdateIntervalList and inherits all of its behaviour.
    /// </summary>
    public class UpdateIntervalListL : UpdateIntervalList { }
}
