// AntdUI 界面库的替身（NuGet 不提供 AntdUI）：表格，按列的 Key 取数据项的属性值逐行绘制。
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AntdUI
{
    public class Table : Control
    {
        ColumnCollection columns;
        object dataSource;

        public Table()
        {
            SetStyle(Draw.Style, true);
        }

        public ColumnCollection Columns { get => columns; set { columns = value; Invalidate(); } }
        public object DataSource { get => dataSource; set { dataSource = value; Invalidate(); } }
        public bool EmptyHeader { get; set; }
        public int Gap { get; set; } = 8;
        public int RowHeight { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (columns == null || columns.Count == 0) return;
            var g = e.Graphics;
            Draw.Init(g);
            var rows = new List<object>();
            if (dataSource is IEnumerable list) foreach (var o in list) rows.Add(o);
            if (rows.Count == 0 && !EmptyHeader) return;
            int h = RowHeight > 0 ? RowHeight : Font.Height + Gap * 2;
            // Each column gets an equal share of the width in this stub; AntdUI columns can set
            // their own Width.
            float w = (float)Width / columns.Count;
            using (var head = new SolidBrush(Color.FromArgb(250, 250, 250)))
            using (var line = new Pen(Color.FromArgb(240, 240, 240)))
            using (var bold = new Font(Font, FontStyle.Bold))
            {
                g.FillRectangle(head, 0, 0, Width, h);
                for (int c = 0; c < columns.Count; c++)
                    Draw.Text(g, columns[c].Title, bold, ForeColor, new RectangleF(c * w + Gap, 0, w - Gap * 2, h), ContentAlignment.MiddleLeft, true);
                for (int r = 0; r < rows.Count; r++)
                {
                    int y = h * (r + 1);
                    g.DrawLine(line, 0, y, Width, y);
                    for (int c = 0; c < columns.Count; c++)
                    {
                        var prop = rows[r]?.GetType().GetProperty(columns[c].Key);
                        var value = prop?.GetValue(rows[r], null)?.ToString();
                        Draw.Text(g, value, Font, ForeColor, new RectangleF(c * w + Gap, y, w - Gap * 2, h), ContentAlignment.MiddleLeft, true);
                    }
                }
            }
        }
    }

    public class Column
    {
        public Column(string key, string title) { Key = key; Title = title; }
        public string Key { get; }
        public string Title { get; }
    }

    public class ColumnCollection : List<Column> { }
}
