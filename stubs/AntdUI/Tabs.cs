// AntdUI 界面库的替身（NuGet 不提供 AntdUI）：标签页，顶部一条标签，只显示选中的页。
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class Tabs : System.Windows.Forms.Panel
    {
        int selected, hover = -1;

        public Tabs()
        {
            SetStyle(Draw.Style, true);
            Pages = new TabCollection(this);
        }

        /// <summary>下划线样式</summary>
        public class StyleLine { }

        public TabCollection Pages { get; }
        /// <summary>
        /// Style is only stored, and FillActive is never read; this stub always draws the underline
        /// look, while AntdUI switches between styles such as StyleLine and StyleCard.
        /// </summary>
        public StyleLine Style { get; set; }
        public Color Fill { get; set; } = Color.FromArgb(22, 119, 255);
        public Color FillActive { get; set; }
        public Color FillHover { get; set; }

        public event IntEventHandler SelectedIndexChanged;

        int Strip => Font.Height + 16;

        public override Rectangle DisplayRectangle
        {
            get { var r = ClientRectangle; return new Rectangle(r.X, r.Y + Strip, r.Width, Math.Max(0, r.Height - Strip)); }
        }

        public int SelectedIndex
        {
            get => selected;
            set
            {
                if (selected == value) return;
                selected = value;
                ShowSelected();
                SelectedIndexChanged?.Invoke(this, new IntEventArgs(value));
            }
        }

        internal void ShowSelected()
        {
            for (int i = 0; i < Pages.Count; i++) Pages[i].Visible = i == selected;
            Invalidate();
        }

        RectangleF[] TabRects(Graphics g)
        {
            var rs = new RectangleF[Pages.Count];
            float x = 0;
            for (int i = 0; i < Pages.Count; i++)
            {
                float w = g.MeasureString(Pages[i].Text ?? "", Font).Width + 32;
                rs[i] = new RectangleF(x, 0, w, Strip);
                x += w;
            }
            return rs;
        }

        int HitTest(Point p)
        {
            using (var g = CreateGraphics())
            {
                var rs = TabRects(g);
                for (int i = 0; i < rs.Length; i++) if (rs[i].Contains(p)) return i;
            }
            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int i = HitTest(e.Location);
            if (i != hover) { hover = i; Invalidate(); }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e) { hover = -1; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            int i = HitTest(e.Location);
            if (i >= 0) SelectedIndex = i;
            base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            Draw.Init(g);
            var rs = TabRects(g);
            for (int i = 0; i < rs.Length; i++)
            {
                var c = i == selected ? Fill : i == hover && !FillHover.IsEmpty ? FillHover : ForeColor;
                Draw.Text(g, Pages[i].Text, Font, c, rs[i]);
                if (i == selected)
                    using (var b = new SolidBrush(Fill)) g.FillRectangle(b, rs[i].X + 8, Strip - 3, rs[i].Width - 16, 3);
            }
            using (var p = new Pen(Color.FromArgb(20, 0, 0, 0))) g.DrawLine(p, 0, Strip - 1, Width, Strip - 1);
        }
    }

    public class TabCollection : Collection<TabPage>
    {
        readonly Tabs owner;
        internal TabCollection(Tabs owner) { this.owner = owner; }

        protected override void InsertItem(int index, TabPage item)
        {
            base.InsertItem(index, item);
            if (item.Parent != owner) owner.Controls.Add(item);
            owner.ShowSelected();
        }
    }

    public class TabPage : System.Windows.Forms.Panel
    {
        public TabPage()
        {
            SetStyle(Draw.Style, true);
        }
    }
}
