// AntdUI 界面库的替身（NuGet 不提供 AntdUI）：复选框，点击切换 Checked。
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class Checkbox : Control
    {
        bool check;

        public Checkbox()
        {
            SetStyle(Draw.Style, true);
            Cursor = Cursors.Hand;
        }

        public Color Fill { get; set; } = Color.FromArgb(22, 119, 255);

        public event BoolEventHandler CheckedChanged;

        public bool Checked
        {
            get => check;
            set
            {
                if (check == value) return;
                check = value;
                Invalidate();
                CheckedChanged?.Invoke(this, new BoolEventArgs(value));
            }
        }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnTextChanged(EventArgs e) { Invalidate(); base.OnTextChanged(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            Draw.Init(g);
            int s = Math.Min(Font.Height, Height - 2);
            var box = new RectangleF(1, (Height - s) / 2f, s, s);
            using (var path = Draw.Round(box, 3))
            {
                if (check)
                {
                    using (var b = new SolidBrush(Fill)) g.FillPath(b, path);
                    using (var p = new Pen(Color.White, 2))
                        g.DrawLines(p, new[] { new PointF(box.X + s * 0.22f, box.Y + s * 0.5f), new PointF(box.X + s * 0.42f, box.Y + s * 0.7f), new PointF(box.X + s * 0.78f, box.Y + s * 0.3f) });
                }
                else using (var p = new Pen(Color.FromArgb(217, 217, 217))) g.DrawPath(p, path);
            }
            Draw.Text(g, Text, Font, ForeColor, new RectangleF(s + 6, 0, Width - s - 6, Height), ContentAlignment.MiddleLeft);
        }
    }
}
