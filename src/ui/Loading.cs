using System;
using System.Drawing;
using System.Windows.Forms;
using Mitetia.utils;

namespace Mitetia.ui
{
    /// <summary>
    /// Small wait window shown while a request runs. The request work is invoked on the UI thread
    /// right after Show, so Show paints the window at once.
    /// </summary>
    public class Loading : Form
    {
        private Label labelWait;

        public Loading()
        {
            this.labelWait = new Label();
            this.SuspendLayout();
            // 
            // labelWait
            // 
            this.labelWait.Dock = DockStyle.Fill;
            this.labelWait.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.labelWait.Text = Locale.get("label_dialog_waiting");
            this.labelWait.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Loading
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(160, 50);
            this.Controls.Add(this.labelWait);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.Name = "Loading";
            this.ResumeLayout(false);
        }

        public new void Show()
        {
            base.Show();
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
        }
    }
}
