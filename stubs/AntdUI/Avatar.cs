// AntdUI 界面库的替身（NuGet 不提供 AntdUI）：头像/图标。
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class Avatar : Control
    {
        Image image;

        public Avatar()
        {
            SetStyle(Draw.Style, true);
        }

        public Image Image { get => image; set { image = value; Invalidate(); } }
        public TFit ImageFit { get; set; } = TFit.Cover;
        public int Radius { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            Draw.Init(g);
            using (var path = Draw.Round(new RectangleF(0, 0, Width, Height), Radius))
            {
                if (Radius > 0) g.SetClip(path);
                if (image != null)
                {
                    RectangleF r;
                    if (ImageFit == TFit.Fill) r = new RectangleF(0, 0, Width, Height);
                    else if (ImageFit == TFit.None) r = new RectangleF((Width - image.Width) / 2f, (Height - image.Height) / 2f, image.Width, image.Height);
                    else
                    {
                        float s = ImageFit == TFit.Cover ? Math.Max((float)Width / image.Width, (float)Height / image.Height)
                                                          : Math.Min((float)Width / image.Width, (float)Height / image.Height);
                        r = new RectangleF((Width - image.Width * s) / 2, (Height - image.Height * s) / 2, image.Width * s, image.Height * s);
                    }
                    g.DrawImage(image, r);
                }
                else Draw.Text(g, Text, Font, ForeColor, new RectangleF(0, 0, Width, Height));
                g.ResetClip();
            }
        }
    }
}
