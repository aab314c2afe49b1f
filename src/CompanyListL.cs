/*
 * Shows the companies of one area in a full-screen list and hands the chosen company to a new
 * packet compile form. initialize(area) must run after construction. It sets the title and menu
 * text, then loads two arrays that share indexes: names for display and ids for selection. OK maps
 * the selected row back to its id, and Back just closes the form.
 */
namespace Mitetia
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Mitetia.data;
    using Mitetia.utils;

    public class CompanyListL : System.Windows.Forms.Form
    {
        /// <summary>
        /// Display names filled by initialize; entry i is the text of list row i.
        /// </summary>
        private string[] CompanyNames = new String[] { };
        /// <summary>
        /// Company ids that match CompanyNames index by index, so it must hold at least as many
        /// entries for OK to find the chosen id.
        /// </summary>
        private int[] Companies = new int[] { };

        #region 窗口控制
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem menuItemOK;
        private ListBox list;
        private MenuItem menuItemBack;
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItemOK = new System.Windows.Forms.MenuItem();
            this.list = new System.Windows.Forms.ListBox();
            this.menuItemBack = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItemOK);
            this.mainMenu1.MenuItems.Add(this.menuItemBack);
            // 
            // menuItemOK
            // 
            this.menuItemOK.Text = "OK";
            this.menuItemOK.Click += new System.EventHandler(this.menuItemOK_Click);
            // 
            // list
            // 
            this.list.Dock = System.Windows.Forms.DockStyle.Fill;
            this.list.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.list.Location = new System.Drawing.Point(0, 0);
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(240, 268);
            this.list.TabIndex = 0;
            this.list.SelectedIndexChanged += new System.EventHandler(this.list_SelectedIndexChanged);
            // 
            // menuItemBack
            // 
            this.menuItemBack.Text = "Back";
            this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
            // 
            // CompanyListL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.list);
            this.Menu = this.mainMenu1;
            this.Name = "CompanyListL";
            this.Text = "CompanyListL";
            this.ResumeLayout(false);
        }
        #endregion
        

        public CompanyListL()
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();
        }


        public void initialize(int area)
        {
            this.Text = data.Area.getInstance().areaName(area);

            menuItemOK.Text = Locale.get("cmd_ok");
            menuItemBack.Text = Locale.get("cmd_back");

            Companies = data.Company.getInstance().getCompanies(area);
            CompanyNames = data.Company.getInstance().getCompanyNames(area);

            // Clearing first means a second call to initialize replaces the rows instead of adding
            // to them.
            list.Items.Clear();

            list.BeginUpdate();

            for (int i = 0, leng = (CompanyNames.Length); i < leng; i++)
            {
                list.Items.Add(CompanyNames[i]);
            }

            list.EndUpdate();


        }
        
        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void menuItemBack_Click(object sender, System.EventArgs e)
        {

            this.Close();
        }

        private void menuItemOK_Click(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, which includes an empty list, so OK then
            // does nothing.
            if (list.SelectedIndex < 0)
            {
                return;
            }
            this.Hide();
            data.Packet packet = new data.Packet();
            packet.Company = Companies[list.SelectedIndex];
            UI.compile = null;
            UI.compile = new PacketCompile();
            UI.compile.initialize(packet);
            // The new form is owned by this list's owner rather than by this list, which stays
            // hidden.
            UI.compile.Owner = this.Owner;
            UI.compile.Show();


        }
    }
    public class CompanyList : CompanyListL { }
}
