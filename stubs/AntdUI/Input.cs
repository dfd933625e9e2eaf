// AntdUI 界面库的替身（NuGet 不提供 AntdUI）：输入框，内含一个无边框 TextBox。
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class Input : Control
    {
        readonly TextBox box = new TextBox { BorderStyle = BorderStyle.None };
        bool hover, editing;
        Image prefix;

        public Input()
        {
            SetStyle(Draw.Style | ControlStyles.Selectable, true);
            Size = new Size(200, 38);
            box.KeyDown += (s, e) => OnKeyDown(e);
            box.TextChanged += (s, e) => { OnTextChanged(e); Place(); };
            box.GotFocus += (s, e) => Invalidate();
            box.LostFocus += (s, e) => { editing = false; Place(); };
            box.MouseEnter += (s, e) => OnMouseEnter(e);
            box.MouseLeave += (s, e) => OnMouseLeave(e);
            Controls.Add(box);
            Place();
        }

        public string PlaceholderText { get; set; }
        public Image Prefix { get => prefix; set { prefix = value; Place(); } }
        public Color BorderColor { get; set; } = Color.FromArgb(217, 217, 217);
        public Color BorderHover { get; set; } = Color.FromArgb(64, 150, 255);
        public Color BorderActive { get; set; } = Color.FromArgb(22, 119, 255);
        /// <summary>
        /// CaretColor, SelectionColor and WaveSize are only stored in this stub; AntdUI uses them
        /// to paint the caret, the selected text and the focus wave.
        /// </summary>
        public Color CaretColor { get; set; }
        public Color SelectionColor { get; set; }
        public Color OriginalBackColor { get; set; }
        public int Radius { get; set; } = 6;
        public bool Round { get; set; }
        public float IconGap { get; set; } = 0.25f;
        public float IconRatio { get; set; } = 0.7f;
        public int WaveSize { get; set; }
        public bool Multiline { get => box.Multiline; set { box.Multiline = value; Place(); } }
        public bool ReadOnly { get => box.ReadOnly; set => box.ReadOnly = value; }

        public override string Text { get => box.Text; set => box.Text = value; }

        int IconWidth => prefix == null ? 0 : (int)(Font.Height * IconRatio);
        Color Field => BackColor.A == 255 ? BackColor : Color.White;

        /// <summary>摆放内部的 TextBox；空且未聚焦时隐藏它以显示占位文字</summary>
        void Place()
        {
            int pad = Math.Max(6, Height / 5), left = pad + (prefix == null ? 0 : IconWidth + (int)(Font.Height * IconGap) + 4);
            box.Font = Font;
            box.BackColor = Field;
            if (box.Multiline) box.SetBounds(left, pad, Width - left - pad, Height - 2 * pad);
            else box.SetBounds(left, (Height - box.PreferredHeight) / 2, Width - left - pad, box.PreferredHeight);
            box.Visible = editing || box.Text.Length > 0 || string.IsNullOrEmpty(PlaceholderText);
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); Place(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Place(); }
        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); Place(); }
        protected override void OnMouseEnter(EventArgs e) { hover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { hover = false; Invalidate(); base.OnMouseLeave(e); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Edit(); }
        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); Edit(); }

        void Edit()
        {
            editing = true;
            box.Visible = true;
            box.Focus();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            Draw.Init(g);
            if (!OriginalBackColor.IsEmpty) g.Clear(OriginalBackColor);
            var r = new RectangleF(0.5f, 0.5f, Width - 1.5f, Height - 1.5f);
            using (var path = Draw.Round(r, Round ? Height / 2f : Radius))
            {
                using (var b = new SolidBrush(Field)) g.FillPath(b, path);
                using (var p = new Pen(box.Focused ? BorderActive : hover ? BorderHover : BorderColor)) g.DrawPath(p, path);
            }
            int pad = Math.Max(6, Height / 5);
            if (prefix != null) g.DrawImage(prefix, pad, (Height - IconWidth) / 2, IconWidth, IconWidth);
            if (!box.Visible)
                Draw.Text(g, PlaceholderText, Font, Color.FromArgb(160, 160, 160), new RectangleF(box.Left, 0, box.Width, Height), ContentAlignment.MiddleLeft, true);
        }
    }
}
