// AntdUI 界面库的替身（NuGet 不提供 AntdUI）：按钮，支持切换状态与下载进度填充。
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class Button : Control
    {
        bool hover, down, toggle, loading;
        float waveValue;
        Image icon;

        public Button()
        {
            SetStyle(Draw.Style, true);
            Size = new Size(75, 38);
        }

        public Color DefaultBack { get; set; } = Color.White;
        public Color DefaultBorderColor { get; set; } = Color.FromArgb(217, 217, 217);
        public Color BackHover { get; set; }
        public Color BackActive { get; set; }
        public Color ToggleBack { get; set; }
        public Color ToggleFore { get; set; }
        public Color ToggleBackHover { get; set; }
        public Color ToggleBackActive { get; set; }
        public Image ToggleIcon { get; set; }
        public TTypeMini ToggleType { get; set; }
        public Color OriginalBackColor { get; set; }
        public Color LoadingWaveColor { get; set; } = Color.FromArgb(22, 119, 255);
        public int LoadingWaveCount { get; set; }
        public int LoadingWaveSize { get; set; }
        public int Radius { get; set; } = 6;
        public TShape Shape { get; set; }
        public float BorderWidth { get; set; }
        public int WaveSize { get; set; }
        public Size IconSize { get; set; }
        public float IconGap { get; set; } = 0.25f;
        public new TFit BackgroundImageLayout { get; set; }

        public Image Icon { get => icon; set { icon = value; Invalidate(); } }
        public bool Toggle { get => toggle; set { toggle = value; Invalidate(); } }
        public bool Loading { get => loading; set { loading = value; Invalidate(); } }
        /// <summary>进度 0 到 1</summary>
        public float LoadingWaveValue { get => waveValue; set { waveValue = value; Invalidate(); } }

        protected override void OnMouseEnter(EventArgs e) { hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hover = down = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnMouseDown(MouseEventArgs e) { down = true; Invalidate(); base.OnMouseDown(e); }
        protected override void OnMouseUp(MouseEventArgs e) { down = false; Invalidate(); base.OnMouseUp(e); }
        protected override void OnClick(EventArgs e) { down = false; Invalidate(); base.OnClick(e); }
        protected override void OnTextChanged(EventArgs e) { Invalidate(); base.OnTextChanged(e); }

        static Color Pick(params Color[] colors)
        {
            foreach (var c in colors) if (!c.IsEmpty) return c;
            return Color.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            Draw.Init(g);
            if (!OriginalBackColor.IsEmpty) g.Clear(OriginalBackColor);
            Color back, fore = ForeColor;
            Image img = icon;
            if (toggle)
            {
                var primary = ToggleType == TTypeMini.Primary ? Color.FromArgb(22, 119, 255) : DefaultBack;
                back = Pick(down ? ToggleBackActive : Color.Empty, hover ? ToggleBackHover : Color.Empty, ToggleBack, primary);
                fore = Pick(ToggleFore, ToggleType == TTypeMini.Primary ? Color.White : ForeColor);
                img = ToggleIcon ?? icon;
            }
            else back = Pick(down ? BackActive : Color.Empty, hover ? BackHover : Color.Empty, DefaultBack);
            // 悬停色与文字同色时文字改用白色，免得看不见
            if (fore.ToArgb() == back.ToArgb()) fore = Color.White;

            var r = new RectangleF(0.5f, 0.5f, Width - 1.5f, Height - 1.5f);
            float radius = Shape == TShape.Round ? Height / 2f : Radius;
            using (var path = Draw.Round(r, radius))
            {
                using (var b = new SolidBrush(back)) g.FillPath(b, path);
                if (loading && waveValue > 0)
                {
                    g.SetClip(path);
                    using (var b = new SolidBrush(LoadingWaveColor))
                        g.FillRectangle(b, 0, 0, Width * Math.Min(1f, waveValue), Height);
                    g.ResetClip();
                }
                if (BorderWidth > 0 && !toggle)
                    using (var p = new Pen(DefaultBorderColor, BorderWidth)) g.DrawPath(p, path);
            }

            var text = Text;
            var ts = string.IsNullOrEmpty(text) ? SizeF.Empty : g.MeasureString(text, Font);
            Size isz = img == null ? Size.Empty : IconSize.IsEmpty ? new Size(Font.Height, Font.Height) : IconSize;
            float gap = img != null && ts.Width > 0 ? Font.Height * IconGap : 0;
            float x = (Width - isz.Width - gap - ts.Width) / 2;
            if (img != null) g.DrawImage(img, x, (Height - isz.Height) / 2f, isz.Width, isz.Height);
            Draw.Text(g, text, Font, fore, new RectangleF(x + isz.Width + gap, 0, ts.Width + 2, Height), ContentAlignment.MiddleLeft);
        }
    }
}
