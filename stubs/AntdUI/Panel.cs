// AntdUI 界面库的替身（NuGet 不提供 AntdUI）：圆角面板、栅格面板与分割线。
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class Panel : System.Windows.Forms.Panel
    {
        Color back = Color.Empty;

        public Panel()
        {
            SetStyle(Draw.Style, true);
        }

        public Color Back { get => back; set { back = value; Invalidate(); } }
        public int Radius { get; set; } = 6;
        public TAlignRound RadiusAlign { get; set; }
        public float BorderWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (back.IsEmpty) return;
            Draw.Init(e.Graphics);
            bool top = RadiusAlign != TAlignRound.Bottom, bottom = RadiusAlign != TAlignRound.Top;
            using (var path = Draw.Round(new RectangleF(0, 0, Width - 1, Height - 1), Radius, top, bottom))
            {
                using (var b = new SolidBrush(back)) e.Graphics.FillPath(b, path);
                if (BorderWidth > 0)
                    using (var p = new Pen(Color.FromArgb(217, 217, 217), BorderWidth)) e.Graphics.DrawPath(p, path);
            }
        }
    }

    /// <summary>按 Span（如 "40% 45% 15%"，行之间用 ; 分隔）把子控件并排摆放</summary>
    public class GridPanel : System.Windows.Forms.Panel
    {
        string span;

        public GridPanel()
        {
            SetStyle(Draw.Style, true);
        }

        public string Span { get => span; set { span = value; PerformLayout(); } }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (string.IsNullOrWhiteSpace(span)) return;
            var rows = span.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var r = DisplayRectangle;
            int i = Controls.Count - 1, rowH = r.Height / Math.Max(1, rows.Length);
            for (int row = 0; row < rows.Length; row++)
            {
                float x = r.X;
                foreach (var cell in rows[row].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (i < 0) return;
                    float w = cell.EndsWith("%") ? r.Width * float.Parse(cell.TrimEnd('%')) / 100f : float.Parse(cell);
                    var c = Controls[i--];
                    c.SetBounds((int)x + c.Margin.Left, r.Y + row * rowH + c.Margin.Top, (int)w - c.Margin.Horizontal, rowH - c.Margin.Vertical);
                    x += w;
                }
            }
        }
    }

    /// <summary>分割线</summary>
    public class Divider : Control
    {
        public Divider()
        {
            SetStyle(Draw.Style, true);
        }

        public bool Vertical { get; set; }

        /// <summary>
        /// Text is never drawn in this stub. AntdUI's Divider shows its text on the line.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var p = new Pen(Color.FromArgb(30, 0, 0, 0)))
                if (Vertical) e.Graphics.DrawLine(p, Width / 2, 0, Width / 2, Height);
                else e.Graphics.DrawLine(p, 0, Height / 2, Width, Height / 2);
        }
    }
}
