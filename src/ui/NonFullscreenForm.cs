using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mitetia.ui
{
    /// <summary>
    /// Base of dialogs that do not fill the screen (ValidateDialog): the form keeps the size its
    /// subclass gives it, is centred over its Owner (or the screen) and drawn with a thin frame,
    /// since such dialogs set no border of their own.
    /// </summary>
    public class NonFullscreenForm : Form
    {
        public NonFullscreenForm()
        {
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            // As on the Compact Framework, the window exists from construction on: a subclass may
            // start a worker that calls Invoke before the dialog is shown.
            this.CreateHandle();
        }

        protected override void OnLoad(EventArgs e)
        {
            Rectangle area = this.Owner != null ? this.Owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Left + (area.Width - this.Width) / 2, area.Top + (area.Height - this.Height) / 2);
            base.OnLoad(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
        }
    }
}
