// Stand-in for the mirabyte.Mobile.TouchControls library: the text box with a skin and an extra
// button at its right. The text lives in a real TextBox; the button raises ExtraButton1Clicked.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace mirabyte.Mobile.TouchControls
{
    public enum TextBoxBorderStyle
    {
        None,
        FixedSingle,
        SkinBitmap
    }

    public class TouchTextBox : Control
    {
        private TextBox box;
        private TouchPictureButton button;
        private Image skinBitmap;
        private Image extraImage;
        private string extraImageName = "";
        private Assembly resourceAssembly;

        public event EventHandler ExtraButton1Clicked;

        public TouchTextBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw, true);
            box = new TextBox();
            box.BorderStyle = BorderStyle.None;
            button = new TouchPictureButton();
            button.Text = "Go";
            button.SpaceLeft = button.SpaceRight = button.SpaceTop = button.SpaceBottom = 3;
            button.Click += delegate
            {
                if (ExtraButton1Clicked != null) ExtraButton1Clicked(this, EventArgs.Empty);
            };
            Controls.Add(box);
            Controls.Add(button);
            TextBoxBorderStyle = TextBoxBorderStyle.FixedSingle;
        }

        public string TextBoxText
        {
            get { return box.Text; }
            set { box.Text = value; }
        }

        public bool AcceptReturn
        {
            get { return box.AcceptsReturn; }
            set { box.AcceptsReturn = value; }
        }

        public bool AcceptTab
        {
            get { return box.AcceptsTab; }
            set { box.AcceptsTab = value; }
        }

        public bool HideSelection
        {
            get { return box.HideSelection; }
            set { box.HideSelection = value; }
        }

        public bool Multiline
        {
            get { return box.Multiline; }
            set { box.Multiline = value; PerformLayout(); }
        }

        public char PasswordChar
        {
            get { return box.PasswordChar; }
            set { box.PasswordChar = value; }
        }

        public bool ReadOnly
        {
            get { return box.ReadOnly; }
            set { box.ReadOnly = value; }
        }

        public ScrollBars ScrollBars
        {
            get { return box.ScrollBars; }
            set { box.ScrollBars = value; }
        }

        public HorizontalAlignment TextAlign
        {
            get { return box.TextAlign; }
            set { box.TextAlign = value; }
        }

        public bool WordWrap
        {
            get { return box.WordWrap; }
            set { box.WordWrap = value; }
        }

        public Image SkinBitmap
        {
            get { return skinBitmap; }
            set { skinBitmap = value; Invalidate(); }
        }

        /// <summary>
        /// Resource names for the extra button, resolved through ResourceAssembly; an image given
        /// directly in ExtraButton1IImage wins. Without any image the button shows "Go".
        /// </summary>
        public string ExtraButton1Image
        {
            get { return extraImageName; }
            set { extraImageName = value; UpdateButton(); }
        }

        public Image ExtraButton1IImage
        {
            get { return extraImage; }
            set { extraImage = value; UpdateButton(); }
        }

        public Assembly ResourceAssembly
        {
            get { return resourceAssembly; }
            set { resourceAssembly = value; UpdateButton(); }
        }

        public string ExtraButton1ImageDown { get; set; }
        public Image ExtraButton1IImageDown { get; set; }
        public bool AutoBackColor { get; set; }
        public string LicenseKey { get; set; }
        public TextBoxBorderStyle TextBoxBorderStyle { get; set; }

        private void UpdateButton()
        {
            Image image = extraImage ?? ResourceImages.Get(resourceAssembly, extraImageName);
            button.Icon = image;
            button.Text = image == null ? "Go" : "";
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            box.BackColor = BackColor;
            button.BackColor = BackColor;
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            box.ForeColor = ForeColor;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int h = ClientSize.Height;
            int side = Math.Max(0, Math.Min(h, ClientSize.Width / 3));
            button.Bounds = new Rectangle(ClientSize.Width - side, 0, side, h);
            int width = Math.Max(0, ClientSize.Width - side - 8);
            if (box.Multiline)
            {
                box.Bounds = new Rectangle(4, 4, width, Math.Max(0, h - 8));
            }
            else
            {
                box.Bounds = new Rectangle(4, Math.Max(0, (h - box.Height) / 2), width, box.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle area = new Rectangle(0, 0, ClientSize.Width - button.Width, ClientSize.Height);
            if (TextBoxBorderStyle == TextBoxBorderStyle.SkinBitmap && skinBitmap != null)
            {
                g.DrawImage(skinBitmap, area);
            }
            else if (TextBoxBorderStyle != TextBoxBorderStyle.None)
            {
                g.DrawRectangle(SystemPens.ControlDark, area.X, area.Y + 1, area.Width - 2, area.Height - 3);
            }
        }
    }
}
