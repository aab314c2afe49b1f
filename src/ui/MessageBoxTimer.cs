using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mitetia.ui
{
    /// <summary>
    /// A message box that closes itself. Show blocks like MessageBox.Show until the time is up or
    /// the message is tapped, so the caller goes on only after the message is gone.
    /// </summary>
    public class MessageBoxTimer : Form
    {
        private Label labelMessage;
        private Timer timer;

        public MessageBoxTimer()
        {
            this.labelMessage = new Label();
            this.timer = new Timer();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.labelMessage.Padding = new Padding(8);
            this.labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.labelMessage.Click += new EventHandler(this.close);
            // 
            // timer
            // 
            this.timer.Tick += new EventHandler(this.close);
            // 
            // MessageBoxTimer
            // 
            this.ClientSize = new Size(240, 80);
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Name = "MessageBoxTimer";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows message under title for the given milliseconds, then closes and disposes the box.
        /// </summary>
        public void Show(string message, string title, int milliseconds)
        {
            this.Text = title;
            this.labelMessage.Text = message;
            // The height grows with the wrapped text; the width stays that of the small screen.
            Size text = TextRenderer.MeasureText(message, this.labelMessage.Font, new Size(220, 0), TextFormatFlags.WordBreak);
            this.ClientSize = new Size(240, Math.Max(80, text.Height + 30));
            this.timer.Interval = Math.Max(1, milliseconds);
            this.timer.Enabled = true;
            this.ShowDialog();
            this.timer.Enabled = false;
            this.Dispose();
        }

        private void close(object sender, EventArgs e)
        {
            this.timer.Enabled = false;
            this.Close();
        }
    }
}
