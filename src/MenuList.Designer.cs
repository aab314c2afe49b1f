namespace Mitetia
{
    partial class MenuList
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private mirabyte.Mobile.TouchControls.TouchListBox list;
        private System.Windows.Forms.MenuItem menuItemBack;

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
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.list = new mirabyte.Mobile.TouchControls.TouchListBox();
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
            // list
            // 
            this.list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list.DrawMode = default(mirabyte.Mobile.TouchControls.TouchListBox.DrawModes);
            this.list.FlipBack = true;
            this.list.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.list.HorizontalAlignment = System.Drawing.StringAlignment.Near;
            this.list.ItemBackgroundColor = System.Drawing.Color.FromArgb(225, 242, 255);
            this.list.ItemBackgroundColor2 = System.Drawing.Color.FromArgb(233, 233, 233);
            this.list.ItemBackgroundColorSelected = System.Drawing.Color.FromArgb(134, 189, 234);
            this.list.ItemBackgroundImage = null;
            this.list.ItemBackgroundImage2 = null;
            this.list.ItemBackgroundImageSelected = null;
            this.list.ItemHeight = 50;
            this.list.LicenseKey = "YOUR_LICENSE_KEY";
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
            this.list.ItemClick += new mirabyte.Mobile.TouchControls.TouchListBox.OnItemClick(this.list_ItemClick);
            // 
            // MenuList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.list);
            this.Menu = this.mainMenu1;
            this.Name = "MenuList";
            this.Text = "MenuList";
            this.Load += new System.EventHandler(this.MenuList_Load);
            this.ResumeLayout(false);
        }
    }
}
