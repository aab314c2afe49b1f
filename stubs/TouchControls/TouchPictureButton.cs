// Stand-in for the mirabyte.Mobile.TouchControls library: the picture button. Draws its
// background image stretched, its icon and its text, and raises Click.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace mirabyte.Mobile.TouchControls
{
    public class TouchPictureButton : Control
    {
        private Image icon;
        private Image backgroundImage;
        private bool pressed;

        public TouchPictureButton()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw, true);
            ShowIcon = true;
            ShowBackgroundImage = true;
            TextAlignmentH = StringAlignment.Center;
            TextAlignmentV = StringAlignment.Center;
        }

        public Image Icon
        {
            get { return icon; }
            set { icon = value; Invalidate(); }
        }

        public override Image BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; Invalidate(); }
        }

        public string LicenseKey { get; set; }
        public bool ShowBackgroundImage { get; set; }
        public bool ShowIcon { get; set; }
        public bool TransparentBackgroundImage { get; set; }
        public int SpaceBottom { get; set; }
        public int SpaceIcon { get; set; }
        public int SpaceLeft { get; set; }
        public int SpaceRight { get; set; }
        public int SpaceTop { get; set; }
        public StringAlignment TextAlignmentH { get; set; }
        public StringAlignment TextAlignmentV { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (ShowBackgroundImage && backgroundImage != null)
            {
                g.DrawImage(backgroundImage, ClientRectangle);
            }
            Rectangle inner = Rectangle.FromLTRB(SpaceLeft, SpaceTop, ClientSize.Width - SpaceRight, ClientSize.Height - SpaceBottom);
            bool hasText = !string.IsNullOrEmpty(Text);
            if (ShowIcon && icon != null)
            {
                if (hasText)
                {
                    Size size = ResourceImages.FittedSize(icon, inner.Height);
                    ResourceImages.DrawFitted(g, icon, new Rectangle(inner.X, inner.Y, size.Width, inner.Height));
                    inner = Rectangle.FromLTRB(inner.X + size.Width + SpaceIcon, inner.Y, inner.Right, inner.Bottom);
                }
                else
                {
                    ResourceImages.DrawFitted(g, icon, inner);
                }
            }
            if (hasText && inner.Width > 0)
            {
                using (StringFormat format = new StringFormat())
                using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                {
                    format.Alignment = TextAlignmentH;
                    format.LineAlignment = TextAlignmentV;
                    g.DrawString(Text, Font, brush, inner, format);
                }
            }
            ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (pressed)
            {
                using (SolidBrush shade = new SolidBrush(Color.FromArgb(64, Color.Black)))
                {
                    g.FillRectangle(shade, ClientRectangle);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            pressed = true;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            pressed = false;
            Invalidate();
        }
    }
}
