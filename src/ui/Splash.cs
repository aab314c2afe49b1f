using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Mitetia.ui
{
    /// <summary>
    /// Borderless start screen: the program icon and name, centred on the screen. PacketList shows
    /// it before Locale is set up, so the name is read from the resources directly.
    /// </summary>
    public class Splash : Form
    {
        private PictureBox picture;
        private Label labelName;

        public Splash()
        {
            this.picture = new PictureBox();
            this.labelName = new Label();
            this.SuspendLayout();
            // 
            // picture
            // 
            this.picture.Dock = DockStyle.Fill;
            this.picture.SizeMode = PictureBoxSizeMode.CenterImage;
            try
            {
                this.labelName.Text = Mitetia.Properties.Resources.app_name;
                this.picture.Image = new Bitmap(new MemoryStream(Mitetia.Properties.Resources.app));
            }
            catch
            {
                // Missing resources leave the splash blank rather than stop the start.
            }
            // 
            // labelName
            // 
            this.labelName.Dock = DockStyle.Bottom;
            this.labelName.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.labelName.Size = new Size(200, 30);
            this.labelName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Splash
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(200, 150);
            this.Controls.Add(this.picture);
            this.Controls.Add(this.labelName);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Name = "Splash";
            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
        }
    }
}
