/*
 * Lists area names from Area. A tap saves the tapped area's id as Config's PreferArea, persists it
 * and hides the form. The Load handler builds the rows in Area's name order, so row i maps to
 * Area's id for position i. If saving fails, an error alert is shown and the form stays open.
 */
using System; using System.Collections.Generic; using System.Text; using System.Windows.Forms; using mirabyte.Mobile.TouchControls;using Mitetia.data;using System.Drawing;using System.Threading;using Mitetia.utils;using OpenNETCF.Net;using OpenNETCF.WindowsCE;using OpenNETCF.WindowsMobile; namespace Mitetia {
	/// <summary>
	/// List view of area.
	/// </summary>
	public class RegionList : Form
	{
		private System.ComponentModel.IContainer components = null;
		private MainMenu mainMenu1;
		private TouchListBox list;
		private MenuItem menuItemBack;
		private string[] areanames = new string[0];
		public RegionList()
		{
			InitializeComponent();
		}

		private void lingual() {
			this.Text = Locale.get("menus_switcharea");
			this.menuItemBack.Text = Locale.get("cmd_back");

		}

		/// <summary>
		/// Sets the localized captions before adding the rows. VGA screens get taller rows and the
		/// VGA arrow image.
		/// </summary>
		private void RegionList_Load(object sender, EventArgs e)
		{
			lingual();
			areanames = Area.getInstance().names();
			if (PacketList.isVGA) { this.list.ItemHeight = 100; }
			for (int i = 0, len = areanames.Length; i < len; i++) {
				TouchListBox.TouchListItem item = new TouchListBox.TouchListItem();
				item.Text = areanames[i];
				item.ResourceAssembly = this.GetType().Assembly;
				item.ItemIcon = "Mitetia.Properties.Resources.none";
				item.ShowItemIcon = true;
				if (PacketList.isVGA) {
					item.CategoryIcon = "Mitetia.Properties.ResourcesVGA.arrow";
				} else {
					item.CategoryIcon = "Mitetia.Properties.Resources.arrow";
				}
				item.ShowCategoryIcon = true;
				list.Items.Add(item);
			}
			
		}

		private void list_ItemClick(object sender, int SelectedIndex)
		{

			try {
				// SelectedIndex is the row position, which equals the index into Area's names
				// because the rows were added in that order.
				Config.getInstance().PreferArea = Area.getInstance().areaId(SelectedIndex);
				ConfigHelper.updateConfig(Config.getInstance());
				// Hide keeps the form alive, unlike the Back item, which closes it.
				this.Hide();
			} catch (Exception ex) {
				// The form stays visible, so the user can pick again.
				AlertFactory.createErrorAlert("error: "+ex.Message);
			}
		}

		private void menuItemBack_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new MainMenu();
			this.menuItemBack = new MenuItem();
			this.list = new TouchListBox();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemBack);
			// 
			// menuItemBack
			// 
			this.menuItemBack.Text = "Cancel";
			this.menuItemBack.Click += new EventHandler(this.menuItemBack_Click);
			// 
			// list
			// 
			this.list.Dock = DockStyle.Fill;
			this.list.DrawMode = TouchListBox.DrawModes.Default;
			this.list.FlipBack = true;
			this.list.HorizontalAlignment = StringAlignment.Near;
			this.list.ItemBackgroundColor = Color.FromArgb(225, 242, 255);
			this.list.ItemBackgroundColor2 = Color.FromArgb(233, 233, 233);
			this.list.ItemBackgroundColorSelected = Color.FromArgb(134, 189, 234);
			this.list.ItemBackgroundImage = null;
			this.list.ItemBackgroundImage2 = null;
			this.list.ItemBackgroundImageSelected = null;
			this.list.ItemHeight = 50;
			this.list.LicenseKey = "<touchcontrols-license-key-1>";
			this.list.Location = new Point(0, 0);
			this.list.MoveThreshold = 15;
			this.list.Name = "list";
			this.list.SelectedIndex = -1;
			this.list.ShowCategoryIcons = true;
			this.list.ShowIcons = false;
			this.list.ShowSubText = false;
			this.list.Size = new Size(240, 268);
			this.list.SpaceBetweenCategoryIconAndText = 0;
			this.list.SpaceBetweenIconAndText = 0;
			this.list.SpaceLeft = 5;
			this.list.SpaceRight = 0;
			this.list.SubTextColor = Color.Gray;
			this.list.SubTextColorSelected = Color.White;
			this.list.SubTextFont = new Font("SimSun", 8F, FontStyle.Regular);
			this.list.TabIndex = 0;
			this.list.TextColor = Color.Black;
			this.list.TextColorSelected = Color.Black;
			this.list.VerticalAlignment = StringAlignment.Center;
			this.list.ItemClick += new TouchListBox.OnItemClick(this.list_ItemClick);
			// 
			// RegionList
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new Size(240, 268);
			this.Controls.Add(this.list);
			this.Menu = this.mainMenu1;
			this.Name = "RegionList";
			this.Text = "RegionList";
			this.Load += new EventHandler(this.RegionList_Load);
			this.ResumeLayout(false);
		}

	}
	/// <summary>
	/// Adds nothing to RegionList.
	/// </summary>
	public class RegionListL : RegionList { }
}
