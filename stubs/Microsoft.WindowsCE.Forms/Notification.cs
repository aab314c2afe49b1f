// Stand-in for Notification of the Compact Framework's device assembly Microsoft.WindowsCE.Forms:
// the shell's notification bubble. While Visible it shows a small borderless topmost window at the
// top of the screen with Icon, Caption and Text (a red border when Critical); after
// InitialDuration seconds (0: never) the bubble hides itself and Visible turns false.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public class Notification : Component
    {
        private Bubble bubble;
        private Timer hideTimer;
        private bool visible;

        public string Caption { get; set; }

        public string Text { get; set; }

        public bool Critical { get; set; }

        // Seconds the bubble stays up.
        public int InitialDuration { get; set; }

        public Icon Icon { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (value == visible)
                {
                    return;
                }
                visible = value;
                if (value)
                {
                    ShowBubble();
                }
                else
                {
                    HideBubble();
                }
            }
        }

        private void ShowBubble()
        {
            bubble = new Bubble(this);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            bubble.Bounds = new Rectangle(area.Left, area.Top, Math.Min(area.Width, 240), 80);
            bubble.Show();
            if (InitialDuration > 0)
            {
                hideTimer = new Timer();
                hideTimer.Interval = InitialDuration * 1000;
                hideTimer.Tick += delegate(object sender, EventArgs e)
                {
                    Visible = false;
                };
                hideTimer.Start();
            }
        }

        private void HideBubble()
        {
            if (hideTimer != null)
            {
                hideTimer.Dispose();
                hideTimer = null;
            }
            if (bubble != null)
            {
                bubble.Close();
                bubble = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HideBubble();
                visible = false;
            }
            base.Dispose(disposing);
        }

        private class Bubble : Form
        {
            private readonly Notification owner;

            public Bubble(Notification owner)
            {
                this.owner = owner;
                Text = owner.Caption;
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
                ShowInTaskbar = false;
                TopMost = true;
                BackColor = SystemColors.Info;
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                int x = 4;
                if (owner.Icon != null)
                {
                    g.DrawIcon(owner.Icon, new Rectangle(4, 4, 16, 16));
                    x = 24;
                }
                using (Font bold = new Font(Font, FontStyle.Bold))
                {
                    g.DrawString(owner.Caption, bold, SystemBrushes.InfoText, x, 4);
                }
                // Text is drawn as plain text in this stub, while the device's Notification
                // renders Text as HTML.
                g.DrawString(owner.Text, Font, SystemBrushes.InfoText, new RectangleF(4, 24, Width - 8, Height - 28));
                g.DrawRectangle(owner.Critical ? Pens.Red : SystemPens.InfoText, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
