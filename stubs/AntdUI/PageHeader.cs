// AntdUI 界面库的替身（NuGet 不提供 AntdUI）：页头，ShowBack 时左侧图标是返回按钮。
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class PageHeader : System.Windows.Forms.Panel
    {
        bool showBack;
        Image icon;

        public PageHeader()
        {
            SetStyle(Draw.Style, true);
        }

        public bool ShowBack { get => showBack; set { showBack = value; Invalidate(); } }
        public Image Icon { get => icon; set { icon = value; Invalidate(); } }
        public bool DividerShow { get; set; }
        /// <summary>
        /// ShowButton is ignored here; in AntdUI it shows the window's minimize, maximize and close
        /// buttons in the header.
        /// </summary>
        public bool ShowButton { get; set; }

        public event EventHandler BackClick;

        Rectangle BackRect => new Rectangle(8, (Height - 24) / 2, 24, 24);

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Cursor = showBack && BackRect.Contains(e.Location) ? Cursors.Hand : Cursors.Default;
            base.OnMouseMove(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (showBack && BackRect.Contains(e.Location)) BackClick?.Invoke(this, EventArgs.Empty);
            base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            Draw.Init(g);
            int x = 8;
            if (showBack)
            {
                if (icon != null) g.DrawImage(icon, BackRect);
                else using (var p = new Pen(ForeColor, 2)) g.DrawLines(p, new[] { new Point(BackRect.X + 16, BackRect.Y + 4), new Point(BackRect.X + 8, BackRect.Y + 12), new Point(BackRect.X + 16, BackRect.Y + 20) });
                x = BackRect.Right + 8;
            }
            Draw.Text(g, Text, Font, ForeColor, new RectangleF(x, 0, Width - x, Height), ContentAlignment.MiddleLeft);
            if (DividerShow)
                using (var p = new Pen(Color.FromArgb(30, 0, 0, 0))) g.DrawLine(p, 0, Height - 1, Width, Height - 1);
        }
    }
}
