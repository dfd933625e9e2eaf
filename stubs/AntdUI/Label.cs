// AntdUI 界面库的替身（NuGet 不提供 AntdUI）：文本标签。
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class Label : Control
    {
        ContentAlignment textAlign = ContentAlignment.MiddleLeft;

        public Label()
        {
            SetStyle(Draw.Style, true);
        }

        public ContentAlignment TextAlign { get => textAlign; set { textAlign = value; Invalidate(); } }
        public bool AutoEllipsis { get; set; }
        public bool TextMultiLine { get; set; }
        /// <summary>
        /// Only TAutoSize.Auto resizes this stub, and only when the text changes; AntdUI can also
        /// fit just the width or the height.
        /// </summary>
        public TAutoSize AutoSizeMode { get; set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (AutoSizeMode == TAutoSize.Auto && IsHandleCreated) Size = GetPreferredSize(Size.Empty);
            Invalidate();
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            var s = TextRenderer.MeasureText(Text ?? "", Font);
            return new Size(s.Width + Padding.Horizontal, s.Height + Padding.Vertical);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw.Init(e.Graphics);
            var r = new RectangleF(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            Draw.Text(e.Graphics, Text, Font, ForeColor, r, textAlign, AutoEllipsis, TextMultiLine);
        }
    }
}
