/*
 * Shows a touch list of menu languages and applies the one the user taps. initialize must be
 * called after construction and before the form is shown: the constructor only builds the
 * controls, while initialize fills the parallel name and value arrays and adds one row per
 * language. A tap takes the row index into those arrays, stores the chosen value and its menu in
 * the shared Config, saves it, reloads Locale and tells the owning Settings form before hiding.
 * Cancel closes the form without changing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mirabyte.Mobile.TouchControls;
using Mitetia.data;
using Mitetia.utils;

namespace Mitetia
{
    public class LanguageMenuList : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private TouchListBox list;
        private System.Windows.Forms.MenuItem menuItemCancel;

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
            this.menuItemCancel = new System.Windows.Forms.MenuItem();
            this.list = new TouchListBox();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemCancel);
            // 
            // menuItemCancel
            // 
            this.menuItemCancel.Text = "Cancel";
            this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
            // 
            // list
            // 
            this.list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list.DrawMode = default(TouchListBox.DrawModes);
            this.list.FlipBack = true;
            this.list.HorizontalAlignment = System.Drawing.StringAlignment.Near;
            this.list.ItemBackgroundColor = System.Drawing.Color.FromArgb(225, 242, 255);
            this.list.ItemBackgroundColor2 = System.Drawing.Color.FromArgb(233, 233, 233);
            this.list.ItemBackgroundColorSelected = System.Drawing.Color.FromArgb(134, 189, 234);
            this.list.ItemBackgroundImage = null;
            this.list.ItemBackgroundImage2 = null;
            this.list.ItemBackgroundImageSelected = null;
            this.list.ItemHeight = 50;
            this.list.LicenseKey = "YOUR-LICENSE-KEY";
            this.list.Location = new System.Drawing.Point(0, 0);
            this.list.MoveThreshold = 15;
            this.list.Name = "list";
            this.list.SelectedIndex = -1;
            this.list.ShowCategoryIcons = true;
            this.list.ShowIcons = false;
            this.list.ShowSubText = false;
            this.list.Size = new System.Drawing.Size(240, 268);
            this.list.SpaceBetweenCategoryIconAndText = 0;
            this.list.SpaceBetweenIconAndText = 0;
            this.list.SpaceLeft = 5;
            this.list.SpaceRight = 0;
            this.list.SubTextColor = System.Drawing.Color.Gray;
            this.list.SubTextColorSelected = System.Drawing.Color.White;
            this.list.SubTextFont = new System.Drawing.Font("SimSun", 8F, System.Drawing.FontStyle.Regular);
            this.list.TabIndex = 0;
            this.list.TextColor = System.Drawing.Color.Black;
            this.list.TextColorSelected = System.Drawing.Color.Black;
            this.list.VerticalAlignment = System.Drawing.StringAlignment.Center;
            this.list.ItemClick += new TouchListBox.OnItemClick(this.list_ItemClick);
            // 
            // LanguageMenuList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.list);
            this.Menu = this.mainMenu1;
            this.Name = "LanguageMenuList";
            this.Text = "LanguageList";
            this.Load += new System.EventHandler(this.LanguageMenuList_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Parallel arrays: row i shows LangNames[i] and saves LangValues[i], so both must keep the
        /// same length and order. They stay empty until initialize runs.
        /// </summary>
        private String[] LangNames = new String[] { };
        private int[] LangValues = new int[] { };

        public LanguageMenuList()
        {
            InitializeComponent();

        }

        public void initialize()
        {
            LangNames = Area.getInstance().getMenuLanguageNames();
            LangValues = Area.getInstance().getMenuLanguageValues();

            this.Text = Locale.get("preferences_general_menulang_dialogtitle");
            this.menuItemCancel.Text = Locale.get("cmd_cancel");

            // VGA screens get 100-pixel rows instead of the 50 set in InitializeComponent.
            if (PacketList.isVGA)
            {
                this.list.ItemHeight = 100;
            }



            for (int i = 0, l = LangNames.Length; i < l; i++)
            {
                TouchListBox.TouchListItem item = new TouchListBox.TouchListItem();
                item.Text = LangNames[i];
                item.ResourceAssembly = this.GetType().Assembly;
                item.ItemIcon = "Mitetia.Properties.Resources.none";
                item.ShowItemIcon = true;
                item.IsCategory = true;

                // Only the row whose value equals the current MenuLang gets the check icon, which
                // marks the active language. On VGA it comes from the VGA resources; every other
                // row uses the blank icon.
                if (LangValues[i] == Config.getInstance().MenuLang)
                {
                    if (PacketList.isVGA)
                    {
                        item.CategoryIcon = "Mitetia.Properties.ResourcesVGA.check";
                    }
                    else
                    {
                        item.CategoryIcon = "Mitetia.Properties.Resources.check";
                    }
                }
                else
                {
                    item.CategoryIcon = "Mitetia.Properties.Resources.none";
                }
                item.ShowCategoryIcon = true;

                this.list.Items.Add(item);
            }
        }

        private void LanguageMenuList_Load(object sender, System.EventArgs e)
        {

        }

        private void list_ItemClick(object sender, int SelectedIndex)
        {
            this.saveSet();
        }

        private void saveSet()
        {
            // The row index serves both arrays because the rows were added in array order.
            int index = list.SelectedIndex;

            Config.getInstance().MenuLang = LangValues[index];
            Config.getInstance().Menu = Area.getInstance().getMenu(LangValues[index]);

            ConfigHelper.updateConfig(Config.getInstance());

            // Locale is reinitialised from the new menu before the owner is notified, so text the
            // owner reads through Locale afterwards is in the new language.
            Locale.init(Config.getInstance().Menu);

            ((Settings)this.Owner).switch_menulang();

            // A selection only hides the form, while Cancel closes it.
            this.Hide();
        }

        private void menuItemCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
    }
    public class LanguageMenuListL : LanguageMenuList { }
}
