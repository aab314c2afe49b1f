// Stand-in for the mirabyte.Mobile.TouchControls library: the touch list box. Draws its items
// itself (alternating colours, icon at left, category icon at right, text and subtext), scrolls
// by scroll bar, wheel or drag, and raises ItemClick with SelectedIndex already set.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace mirabyte.Mobile.TouchControls
{
    /// <summary>
    /// Changes to Items, ItemHeight or the control's size all go through UpdateList, which sets the
    /// scroll bar in pixels (Maximum is the item count times ItemHeight minus one, LargeChange is
    /// the client height) and shows it only when the rows overflow. OnPaint starts at the row under
    /// the scroll offset and stops below the client area. A left-button press becomes a drag once
    /// it moves more than MoveThreshold pixels vertically. Only a release without a drag, left of
    /// the scroll bar, picks a row: it repaints at once, then raises ItemClick. The wheel scrolls
    /// one ItemHeight per whole 120 of Delta.
    /// </summary>
    public class TouchListBox : Control
    {
        public enum DrawModes
        {
            Default,
            Color
        }

        public delegate void OnItemClick(object sender, int SelectedIndex);

        public event OnItemClick ItemClick;

        /// <summary>
        /// One row. Icons are resource names resolved through ResourceAssembly.
        /// </summary>
        public class TouchListItem
        {
            public string Text = "";
            public string SubText = "";
            public string ItemIcon = "";
            public string CategoryIcon = "";
            public bool ShowItemIcon;
            public bool ShowCategoryIcon;
            public bool IsCategory;
            public Assembly ResourceAssembly;
        }

        /// <summary>
        /// Items list that lays the owner out again whenever it changes.
        /// </summary>
        public class TouchListItemCollection : Collection<TouchListItem>
        {
            private TouchListBox owner;

            internal TouchListItemCollection(TouchListBox owner)
            {
                this.owner = owner;
            }

            protected override void InsertItem(int index, TouchListItem item)
            {
                base.InsertItem(index, item);
                owner.UpdateList(false);
            }

            protected override void SetItem(int index, TouchListItem item)
            {
                base.SetItem(index, item);
                owner.UpdateList(false);
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                owner.UpdateList(false);
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                owner.UpdateList(false);
            }
        }

        private TouchListItemCollection items;
        private VScrollBar scrollBar;
        private int itemHeight = 50;
        private int selectedIndex = -1;
        private Point downPoint;
        private int downScroll;
        private bool mouseDown;
        private bool dragging;

        public TouchListBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            items = new TouchListItemCollection(this);
            scrollBar = new VScrollBar();
            scrollBar.Dock = DockStyle.Right;
            scrollBar.Visible = false;
            scrollBar.ValueChanged += delegate { Invalidate(); };
            Controls.Add(scrollBar);
            ItemBackgroundColor = Color.White;
            ItemBackgroundColor2 = Color.White;
            ItemBackgroundColorSelected = SystemColors.Highlight;
            TextColor = Color.Black;
            TextColorSelected = Color.White;
            SubTextColor = Color.Gray;
            SubTextColorSelected = Color.White;
            SubTextFont = Font;
            HorizontalAlignment = StringAlignment.Near;
            VerticalAlignment = StringAlignment.Center;
            ShowIcons = true;
            ShowCategoryIcons = true;
            ShowSubText = true;
            MoveThreshold = 15;
        }

        public TouchListItemCollection Items
        {
            get { return items; }
        }

        public int ItemHeight
        {
            get { return itemHeight; }
            set { itemHeight = Math.Max(1, value); UpdateList(false); }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { selectedIndex = value; Invalidate(); }
        }

        public DrawModes DrawMode { get; set; }
        public bool FlipBack { get; set; }
        public StringAlignment HorizontalAlignment { get; set; }
        public StringAlignment VerticalAlignment { get; set; }
        public Color ItemBackgroundColor { get; set; }
        public Color ItemBackgroundColor2 { get; set; }
        public Color ItemBackgroundColorSelected { get; set; }
        public Image ItemBackgroundImage { get; set; }
        public Image ItemBackgroundImage2 { get; set; }
        public Image ItemBackgroundImageSelected { get; set; }
        public string LicenseKey { get; set; }
        public int MoveThreshold { get; set; }
        public bool ShowCategoryIcons { get; set; }
        public bool ShowIcons { get; set; }
        public bool ShowSubText { get; set; }
        public int SpaceBetweenCategoryIconAndText { get; set; }
        public int SpaceBetweenIconAndText { get; set; }
        public int SpaceLeft { get; set; }
        public int SpaceRight { get; set; }
        public Color TextColor { get; set; }
        public Color TextColorSelected { get; set; }
        public Color SubTextColor { get; set; }
        public Color SubTextColorSelected { get; set; }
        public Font SubTextFont { get; set; }

        /// <summary>
        /// Lays the list out again for the current items and redraws it. The scroll position is
        /// kept as far as the new length allows, whatever the flag says.
        /// </summary>
        public void UpdateList(bool keepPosition)
        {
            if (scrollBar == null) return;
            int total = items.Count * itemHeight;
            int view = Math.Max(1, ClientSize.Height);
            if (total > view)
            {
                int value = Math.Min(scrollBar.Value, total - view);
                scrollBar.Minimum = 0;
                scrollBar.Maximum = total - 1;
                scrollBar.LargeChange = view;
                scrollBar.SmallChange = itemHeight;
                scrollBar.Value = value;
                scrollBar.Visible = true;
            }
            else
            {
                scrollBar.Value = 0;
                scrollBar.Visible = false;
            }
            Invalidate();
        }

        private int RowWidth
        {
            get { return ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0); }
        }

        private void ScrollTo(int value)
        {
            if (!scrollBar.Visible) return;
            int max = scrollBar.Maximum - scrollBar.LargeChange + 1;
            scrollBar.Value = Math.Max(0, Math.Min(max, value));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateList(true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int offset = scrollBar.Visible ? scrollBar.Value : 0;
            int first = offset / itemHeight;
            for (int i = first; i < items.Count; i++)
            {
                int top = i * itemHeight - offset;
                if (top >= ClientSize.Height) break;
                DrawItem(g, i, new Rectangle(0, top, RowWidth, itemHeight));
            }
        }

        private void DrawItem(Graphics g, int index, Rectangle row)
        {
            TouchListItem item = items[index];
            bool selected = index == selectedIndex;
            Color back = selected ? ItemBackgroundColorSelected : (index % 2 == 0 ? ItemBackgroundColor : ItemBackgroundColor2);
            using (SolidBrush brush = new SolidBrush(back))
            {
                g.FillRectangle(brush, row);
            }
            int left = row.X + SpaceLeft;
            int right = row.Right - SpaceRight;
            int iconHeight = Math.Max(1, row.Height - 4);
            if (ShowIcons && item.ShowItemIcon)
            {
                Image icon = ResourceImages.Get(item.ResourceAssembly, item.ItemIcon);
                if (icon != null)
                {
                    Size size = ResourceImages.FittedSize(icon, iconHeight);
                    ResourceImages.DrawFitted(g, icon, new Rectangle(left, row.Y, size.Width, row.Height));
                    left += size.Width + SpaceBetweenIconAndText;
                }
            }
            if (ShowCategoryIcons && item.ShowCategoryIcon)
            {
                Image icon = ResourceImages.Get(item.ResourceAssembly, item.CategoryIcon);
                if (icon != null)
                {
                    Size size = ResourceImages.FittedSize(icon, iconHeight);
                    ResourceImages.DrawFitted(g, icon, new Rectangle(right - size.Width, row.Y, size.Width, row.Height));
                    right -= size.Width + SpaceBetweenCategoryIconAndText;
                }
            }
            if (right <= left) return;

            Font subFont = SubTextFont ?? Font;
            string text = item.Text ?? "";
            string sub = ShowSubText ? (item.SubText ?? "") : "";
            StringFormat format = new StringFormat();
            format.Alignment = HorizontalAlignment;
            format.Trimming = StringTrimming.EllipsisCharacter;
            int textHeight = Font.Height;
            int subHeight = sub.Length > 0 ? (int)Math.Ceiling(g.MeasureString(sub, subFont, right - left).Height) : 0;
            int block = textHeight + subHeight;
            int y = row.Y + 2;
            if (VerticalAlignment == StringAlignment.Center) y = row.Y + (row.Height - block) / 2;
            else if (VerticalAlignment == StringAlignment.Far) y = row.Bottom - 2 - block;
            using (SolidBrush brush = new SolidBrush(selected ? TextColorSelected : TextColor))
            {
                format.FormatFlags = StringFormatFlags.NoWrap;
                g.DrawString(text, Font, brush, new RectangleF(left, y, right - left, textHeight), format);
            }
            if (subHeight > 0)
            {
                int height = Math.Min(subHeight, row.Bottom - y - textHeight);
                using (SolidBrush brush = new SolidBrush(selected ? SubTextColorSelected : SubTextColor))
                {
                    format.FormatFlags = 0;
                    g.DrawString(sub, subFont, brush, new RectangleF(left, y + textHeight, right - left, height), format);
                }
            }
            format.Dispose();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            mouseDown = e.Button == MouseButtons.Left;
            dragging = false;
            downPoint = e.Location;
            downScroll = scrollBar.Value;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!mouseDown) return;
            int moved = e.Y - downPoint.Y;
            if (Math.Abs(moved) > MoveThreshold) dragging = true;
            if (dragging) ScrollTo(downScroll - moved);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            bool click = mouseDown && !dragging;
            mouseDown = false;
            dragging = false;
            if (!click || e.X >= RowWidth) return;
            int index = (e.Y + (scrollBar.Visible ? scrollBar.Value : 0)) / itemHeight;
            if (e.Y < 0 || index < 0 || index >= items.Count) return;
            SelectedIndex = index;
            Update();
            if (ItemClick != null) ItemClick(this, index);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            ScrollTo(scrollBar.Value - e.Delta / 120 * itemHeight);
        }
    }
}
