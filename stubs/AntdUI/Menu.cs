// AntdUI 界面库的替身（NuGet 不提供 AntdUI）：竖排导航菜单。
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class Menu : Control
    {
        int hover = -1;

        public Menu()
        {
            SetStyle(Draw.Style, true);
            Items = new MenuItemCollection(this);
        }

        public MenuItemCollection Items { get; }
        public Color BackActive { get; set; } = Color.FromArgb(230, 244, 255);
        public Color ForeActive { get; set; } = Color.FromArgb(22, 119, 255);
        public float IconRatio { get; set; } = 1.2f;

        public event SelectEventHandler SelectChanged;

        int ItemHeight => Font.Height + 20;

        /// <summary>按序号选中，raise 为 true 时触发 SelectChanged</summary>
        public void SelectIndex(int index, bool raise = true)
        {
            foreach (var it in Items) it.select = false;
            var item = Items[index];
            item.select = true;
            Invalidate();
            if (raise) SelectChanged?.Invoke(this, new MenuSelectEventArgs(item));
        }

        int HitTest(Point p)
        {
            int y = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                if (!Items[i].Visible) continue;
                if (p.Y >= y && p.Y < y + ItemHeight) return i;
                y += ItemHeight;
            }
            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int i = HitTest(e.Location);
            if (i != hover) { hover = i; Invalidate(); }
            Cursor = i >= 0 && Items[i].Enabled ? Cursors.Hand : Cursors.Default;
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e) { hover = -1; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            int i = HitTest(e.Location);
            if (i >= 0 && Items[i].Enabled) SelectIndex(i, true);
            base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            Draw.Init(g);
            int y = 0, h = ItemHeight, isz = (int)(Font.Height * IconRatio);
            for (int i = 0; i < Items.Count; i++)
            {
                var it = Items[i];
                if (!it.Visible) continue;
                var r = new RectangleF(4, y + 4, Width - 8, h - 8);
                if (it.select || (i == hover && it.Enabled))
                    using (var path = Draw.Round(r, 8))
                    using (var b = new SolidBrush(it.select ? BackActive : Color.FromArgb(20, 0, 0, 0))) g.FillPath(b, path);
                var img = it.select && it.IconActive != null ? it.IconActive : it.Icon;
                float x = r.X + 12;
                if (img != null) { g.DrawImage(img, x, y + (h - isz) / 2f, isz, isz); x += isz + 10; }
                Draw.Text(g, it.Text, Font, it.select ? ForeActive : ForeColor, new RectangleF(x, y, Width - x, h), ContentAlignment.MiddleLeft);
                if (!string.IsNullOrEmpty(it.Badge))
                {
                    using (var bf = new Font(Font.FontFamily, Font.Size * 0.7f))
                    {
                        var sz = g.MeasureString(it.Badge, bf);
                        var br = new RectangleF(r.X + it.BadgeOffsetX + isz, y + (h - sz.Height) / 2, Math.Max(sz.Width + 6, sz.Height), sz.Height);
                        using (var path = Draw.Round(br, br.Height / 2))
                        using (var b = new SolidBrush(Color.FromArgb(255, 77, 79))) g.FillPath(b, path);
                        Draw.Text(g, it.Badge, bf, Color.White, br);
                    }
                }
                y += h;
            }
        }
    }

    public class MenuItemCollection : Collection<MenuItem>
    {
        readonly Menu owner;
        internal MenuItemCollection(Menu owner) { this.owner = owner; }

        protected override void InsertItem(int index, MenuItem item)
        {
            item.owner = owner;
            base.InsertItem(index, item);
            owner.Invalidate();
        }
    }

    /// <summary>
    /// Items here have no sub-items, so the stub draws one flat list; AntdUI menu items can hold
    /// nested sub-items.
    /// </summary>
    public class MenuItem
    {
        internal Menu owner;
        internal bool select;
        string text, badge;
        Image icon;
        bool visible = true;

        public Image Icon { get => icon; set { icon = value; owner?.Invalidate(); } }
        public Image IconActive { get; set; }
        public string Text { get => text; set { text = value; owner?.Invalidate(); } }
        public string Badge { get => badge; set { badge = value; owner?.Invalidate(); } }
        public int BadgeOffsetX { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get => visible; set { visible = value; owner?.Invalidate(); } }
        public bool Select { get => select; set { select = value; owner?.Invalidate(); } }
        /// <summary>在 Items 中的位置</summary>
        public int Index => owner == null ? -1 : owner.Items.IndexOf(this);
    }
}
