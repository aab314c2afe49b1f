/*
 * Shows a tickable list of company names and saves the ticked list positions to Config's Mars
 * setting as a comma-separated string. A caller must run initialize after construction, because
 * neither the constructor nor the Load handler fills the list. Each row's ticked state is held
 * only in its CategoryIcon resource name. list_ItemClick toggles that name, getMarsSelect reads it
 * back, and saveSet persists the result.
 */
using System; using System.Collections.Generic; using System.Text; using mirabyte.Mobile.TouchControls; using System.Windows.Forms;using Mitetia.data;using System.Drawing;using Mitetia.utils;
namespace Mitetia {
	public class MarsList : Form {
		private System.ComponentModel.IContainer components = null;
		private MainMenu mainMenu1;
		private TouchListBox list;
		private Panel panelButtonbar;
		private TouchPictureButton btnCancel;
		private TouchPictureButton btnSave;
		private Panel panel6;
		private Panel panel5;
		private Panel panel2;
		private Panel panel1;
		private MenuItem menuItemSave;
		private MenuItem menuItemCancel;
		/// <summary>
		/// initialize fills this. getMarsSelect loops over its length, so it must match the number
		/// of rows in the list.
		/// </summary>
		private string[] CompanyNames = new string[0];
		public MarsList() {
			InitializeComponent();

		}

		public void initialize() {
			CompanyNames = Company.getInstance().getAllCompaniesNames();
			string MarsSelected = Config.getInstance().Mars;
			// This gives one flag per company. A saved position at or beyond CompanyNames.Length
			// makes getIndex throw an index-out-of-range error.
			bool[] MarsSelect = getIndex(CompanyNames.Length, MarsSelected);
			
			this.Text = Locale.get("preferences_general_mars_dialogtitle");
			this.menuItemCancel.Text = Locale.get("cmd_cancel");
			this.menuItemSave.Text = Locale.get("cmd_save");
			btnCancel.Text = Locale.get("cmd_cancel");
			btnSave.Text = Locale.get("cmd_save");
			// VGA screens get taller rows and the VGA check image.
			if (PacketList.isVGA) { this.list.ItemHeight = 80; }
			for (int i = 0, len = CompanyNames.Length; i < len; i++) {
				TouchListBox.TouchListItem item = new TouchListBox.TouchListItem();
				item.Text = CompanyNames[i];
				item.ResourceAssembly = this.GetType().Assembly;
				item.ItemIcon = "Mitetia.Properties.Resources.none";
				item.ShowItemIcon = false;
				item.IsCategory = true;
				if (MarsSelect[i]) {
					if (PacketList.isVGA) {
						item.CategoryIcon = "Mitetia.Properties.ResourcesVGA.check";
					} else {
						item.CategoryIcon = "Mitetia.Properties.Resources.check";
					}
				} else {
					item.CategoryIcon = "Mitetia.Properties.Resources.none";
				}
				
				item.ShowCategoryIcon = true;
				list.Items.Add(item);
			}
		}

		private void MarsList_Load(object sender, EventArgs e) {
		}

		/// <summary>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="SelectedIndex"></param>
		private void list_ItemClick(object sender, int SelectedIndex){
			// An icon name containing "check" means the row is ticked. A tap swaps between the
			// check image and "none".
			string tmp = list.Items[SelectedIndex].CategoryIcon;
			if (tmp.IndexOf("check") >= 0) {
				list.Items[SelectedIndex].CategoryIcon = "Mitetia.Properties.Resources.none";
			} else {
				if (PacketList.isVGA) {
					list.Items[SelectedIndex].CategoryIcon = "Mitetia.Properties.ResourcesVGA.check";
				} else {
					list.Items[SelectedIndex].CategoryIcon = "Mitetia.Properties.Resources.check";
				}
			}
			// Redraws the list so the changed icon is shown.
			list.UpdateList(true);
		}

		/// <summary>
		/// </summary>
		/// <returns></returns>
		private string getMarsSelect() {
			StringBuilder sb = new StringBuilder();
			bool[] result = new bool[CompanyNames.Length];
			for(int i=0,len=result.Length;i<len;i++) {
				string url = this.list.Items[i].CategoryIcon;
				if (url.IndexOf("check") >= 0) {
					// For example, with 4 rows and rows 0 and 2 ticked, the loop appends "0," and
					// then "2," because 2 is not the last index. That leaves "0,2,", which the
					// trim below cuts to "0,2".
					if (i != len - 1) {
						sb.Append(i + ",");
					} else {
						sb.Append(i);
					}
				}
			}
			string re = sb.ToString().Trim();
			if (re.Length > 0 && re.LastIndexOf(",") == re.Length - 1) {
				re = re.Substring(0, re.Length - 1);
			}
			return re;
		}

		/// <summary>
		/// Turns a position string into count flags. For example, "0,2" with count 4 gives
		/// true,false,true,false, and blank parts are skipped. A string without a comma after its
		/// first character is read as one position. An empty string leaves every flag false, and a
		/// non-numeric part makes Convert throw.
		/// </summary>
		public static bool[] getIndex(int count, string idx) {
			bool[] re = new bool[count];
			if (idx.IndexOf(",")>0) {
				string[] idxs = idx.Split(new char[] { ',' });
				for(int i=0,len=idxs.Length;i<len;i++){
					if (idxs[i].Trim().Length > 0) {
						re[Convert.ToUInt32(idxs[i])] = true;
					}
				}
			} else if (idx.Length != 0) {
				uint result = Convert.ToUInt32(idx);
				re[result] = true;
			}
			return re;
		}

		/// <summary>
		/// Writes the selection to Config and persists it before closing. The two Cancel handlers
		/// close the form without touching Config.
		/// </summary>
		private void saveSet() {
			string mars = this.getMarsSelect();
			Config.getInstance().Mars = mars;
			ConfigHelper.updateConfig(Config.getInstance());
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			this.Close();
		}

		private void btnSave_Click(object sender, EventArgs e) {
			this.saveSet();
		}

		private void menuItemSave_Click(object sender, EventArgs e) {
			this.saveSet();
		}

		private void menuItemCancel_Click(object sender, EventArgs e) {
			this.Close();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarsList));
			this.mainMenu1 = new MainMenu();
			this.menuItemSave = new MenuItem();
			this.menuItemCancel = new MenuItem();
			this.list = new TouchListBox();
			this.panelButtonbar = new Panel();
			this.btnCancel = new TouchPictureButton();
			this.btnSave = new TouchPictureButton();
			this.panel6 = new Panel();
			this.panel5 = new Panel();
			this.panel1 = new Panel();
			this.panel2 = new Panel();
			this.panelButtonbar.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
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
			this.menuItemSave.Click += new EventHandler(this.menuItemSave_Click);
			// 
			// menuItemCancel
			// 
			this.menuItemCancel.Text = "Cancel";
			this.menuItemCancel.Click += new EventHandler(this.menuItemCancel_Click);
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
			this.list.LicenseKey = "<touchcontrols-license-key-2>";
			this.list.Location = new Point(0, 0);
			this.list.MoveThreshold = 15;
			this.list.Name = "list";
			this.list.SelectedIndex = -1;
			this.list.ShowCategoryIcons = true;
			this.list.ShowIcons = false;
			this.list.ShowSubText = false;
			this.list.Size = new Size(240, 233);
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
			// panelButtonbar
			// 
			this.panelButtonbar.Controls.Add(this.btnCancel);
			this.panelButtonbar.Controls.Add(this.btnSave);
			this.panelButtonbar.Controls.Add(this.panel6);
			this.panelButtonbar.Controls.Add(this.panel5);
			this.panelButtonbar.Dock = DockStyle.Top;
			this.panelButtonbar.Location = new Point(0, 0);
			this.panelButtonbar.Name = "panelButtonbar";
			this.panelButtonbar.Size = new Size(240, 30);
			// 
			// btnCancel
			// 
			this.btnCancel.BackgroundImage = ((Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.Dock = DockStyle.Right;
			this.btnCancel.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			this.btnCancel.Icon = null;
			this.btnCancel.LicenseKey = "<touchcontrols-license-key-2>";
			this.btnCancel.Location = new Point(125, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.ShowBackgroundImage = true;
			this.btnCancel.ShowIcon = true;
			this.btnCancel.Size = new Size(100, 30);
			this.btnCancel.SpaceBottom = 2;
			this.btnCancel.SpaceIcon = 2;
			this.btnCancel.SpaceLeft = 4;
			this.btnCancel.SpaceRight = 4;
			this.btnCancel.SpaceTop = 4;
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextAlignmentH = StringAlignment.Center;
			this.btnCancel.TextAlignmentV = StringAlignment.Center;
			this.btnCancel.TransparentBackgroundImage = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackgroundImage = ((Image)(resources.GetObject("btnSave.BackgroundImage")));
			this.btnSave.Dock = DockStyle.Left;
			this.btnSave.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			this.btnSave.Icon = null;
			this.btnSave.LicenseKey = "<touchcontrols-license-key-2>";
			this.btnSave.Location = new Point(15, 0);
			this.btnSave.Name = "btnSave";
			this.btnSave.ShowBackgroundImage = true;
			this.btnSave.ShowIcon = true;
			this.btnSave.Size = new Size(100, 30);
			this.btnSave.SpaceBottom = 2;
			this.btnSave.SpaceIcon = 2;
			this.btnSave.SpaceLeft = 4;
			this.btnSave.SpaceRight = 4;
			this.btnSave.SpaceTop = 4;
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Save";
			this.btnSave.TextAlignmentH = StringAlignment.Center;
			this.btnSave.TextAlignmentV = StringAlignment.Center;
			this.btnSave.TransparentBackgroundImage = true;
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			// 
			// panel6
			// 
			this.panel6.Dock = DockStyle.Right;
			this.panel6.Location = new Point(225, 0);
			this.panel6.Name = "panel6";
			this.panel6.Size = new Size(15, 30);
			// 
			// panel5
			// 
			this.panel5.Dock = DockStyle.Left;
			this.panel5.Location = new Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new Size(15, 30);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.list);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(240, 268);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panelButtonbar);
			this.panel2.Dock = DockStyle.Bottom;
			this.panel2.Location = new Point(0, 233);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(240, 35);
			// 
			// MarsList
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new Size(240, 268);
			this.Controls.Add(this.panel1);
			this.Menu = this.mainMenu1;
			this.Name = "MarsList";
			this.Text = "MarsList";
			this.Load += new EventHandler(this.MarsList_Load);
			this.panelButtonbar.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
	/// <summary>
	/// Adds nothing to MarsList.
	/// </summary>
	public class MarsListL : MarsList { }
}
