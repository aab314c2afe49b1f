using System;
using System.Drawing;
using System.Windows.Forms;
using Mitetia.data;
using Mitetia.utils;

namespace Mitetia
{
    /// <summary>
    /// Detail screen of one parcel: note, number and carrier, the last status with its date and
    /// location, and the event history. Back closes it.
    /// </summary>
    public class PacketInfo : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItemBack;
        private System.Windows.Forms.Panel panel;

        /// <summary>
        /// Top of the next row in panel.
        /// </summary>
        private int top = 0;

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
            this.panel = new System.Windows.Forms.Panel();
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
            // panel
            // 
            this.panel.AutoScroll = true;
            this.panel.BackColor = System.Drawing.Color.White;
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(240, 268);
            // 
            // PacketInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.panel);
            this.Menu = this.mainMenu1;
            this.Name = "PacketInfo";
            this.Text = "PacketInfo";
            this.ResumeLayout(false);
        }

        public PacketInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The lists hand over packets read without their events, so the full row is read again
        /// by RsId (an unknown RsId gives an empty packet with RsId 0); if that fails the packet as
        /// given is shown.
        /// </summary>
        public void initialize(Packet packet_)
        {
            Packet packet = PacketHelper.getPacket(packet_.RsId);
            if (packet == null || packet.RsId == 0)
            {
                packet = packet_;
            }
            this.Text = Locale.get("label_screen_packetinfo");
            menuItemBack.Text = Locale.get("cmd_back");

            panel.SuspendLayout();
            panel.Controls.Clear();
            top = 0;
            addRow(Locale.get("label_info_note"), true);
            addRow(packet.Note, false);
            addRow(Locale.get("label_info_number"), true);
            addRow(packet.Number + " [" + Company.getInstance().getCompanyName(packet.Company) + "]", false);

            addRow(Locale.get("label_info_status"), true);
            addRow(Locale.get("label_info_laststatus") + ": " + PacketHelper.getLastStatus(packet, false), false);
            addRow(Locale.get("label_info_laststatusdate") + ": " + packet.LastDateStr, false);
            addRow(Locale.get("label_info_lastlocation") + ": " + packet.Location, false);

            addRow(Locale.get("label_info_history"), true);
            foreach (Event ev in packet.EventList)
            {
                addRow(Locale.get("label_info_date") + ": " + ev.Datestr + "\r\n"
                    + Locale.get("label_info_location") + ": " + ev.Location + "\r\n"
                    + ev.Desc, false);
            }
            panel.ResumeLayout();
        }

        /// <summary>
        /// Adds a header (bold, grey) or a value row under the previous one, as tall as its wrapped
        /// text.
        /// </summary>
        private void addRow(string text, bool header)
        {
            Label label = new Label();
            label.Font = new Font("Tahoma", 9F, header ? FontStyle.Bold : FontStyle.Regular);
            if (header)
            {
                label.BackColor = Color.Gainsboro;
            }
            int width = panel.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
            label.AutoSize = true;
            label.MinimumSize = new Size(width, 0);
            label.MaximumSize = new Size(width, 0);
            label.Padding = new Padding(0, 2, 0, 2);
            label.UseMnemonic = false;
            label.Text = text;
            label.Location = new Point(0, top);
            panel.Controls.Add(label);
            top += label.Height;
        }

        private void menuItemBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
