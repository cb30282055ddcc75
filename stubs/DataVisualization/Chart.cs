// Stand-in for System.Windows.Forms.DataVisualization.Charting: Mono's assembly is a skeleton
// and no registry serves one for net48. Only the types and members that PEC 2.0 uses: a chart
// drawn with System.Drawing (title, axis titles, line series by point index, legend), on screen
// and into the image that SaveImage writes.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { FastLine }
    public enum LegendStyle { Column, Row, Table }
    public enum Docking { Top, Right, Bottom, Left }
    public enum ChartImageFormat { Png }

    public class NamedCollection<T> : Collection<T>
    {
        private readonly Func<T, string> name;
        internal Action Changed = () => { };

        internal NamedCollection(Func<T, string> name) { this.name = name; }

        public T this[string key]
        {
            // A missing name throws InvalidOperationException from First in this stub, where the
            // real chart collections throw ArgumentException.
            get { return this.First(item => name(item) == key); }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Changed();
        }
    }

    public class ChartAreaCollection : NamedCollection<ChartArea> { internal ChartAreaCollection() : base(a => a.Name) { } }
    public class SeriesCollection : NamedCollection<Series> { internal SeriesCollection() : base(s => s.Name) { } }
    public class LegendCollection : NamedCollection<Legend> { internal LegendCollection() : base(l => l.Name) { } }

    public class TitleCollection : NamedCollection<Title>
    {
        internal TitleCollection() : base(t => t.Text) { }

        public Title Add(string text)
        {
            var title = new Title { Text = text };
            Add(title);
            return title;
        }
    }

    public class Title { public string Text { get; set; } }
    public class Axis { public string Title { get; set; } = ""; }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Legend
    {
        public Legend() { }
        public Legend(string name) { Name = name; }
        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        /// <summary>
        /// LegendStyle and Docking are stored but Draw never reads them: it always lists legend
        /// entries in a column right of the plot, where the real Chart lays out and places the
        /// legend by these settings.
        /// </summary>
        public LegendStyle LegendStyle { get; set; }
        public Docking Docking { get; set; } = Docking.Right;
    }

    public class DataPoint
    {
        public object XValue { get; set; }
        public double YValue { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Action Changed = () => { };

        public DataPoint AddXY(object xValue, double yValue)
        {
            var point = new DataPoint { XValue = xValue, YValue = yValue };
            Add(point);
            Changed();
            return point;
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed();
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public string Legend { get; set; }
        public string LegendText { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.Goldenrod };

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public TitleCollection Titles { get; } = new TitleCollection();

        public Chart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            Action redraw = () => Invalidate();
            ChartAreas.Changed = Legends.Changed = Titles.Changed = redraw;
            Series.Changed = () => { foreach (var s in Series) s.Points.Changed = redraw; redraw(); };
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (var bitmap = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    Draw(g, new Rectangle(Point.Empty, bitmap.Size));
                }
                bitmap.Save(imageFileName, ImageFormat.Png);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Draw(e.Graphics, ClientRectangle);
        }

        private void Draw(Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(BackColor);
            var font = Font;
            var top = bounds.Top + 4;
            foreach (var title in Titles)
            {
                var size = g.MeasureString(title.Text, font);
                g.DrawString(title.Text, font, Brushes.Black, bounds.Left + (bounds.Width - size.Width) / 2, top);
                top += (int)size.Height + 2;
            }

            var legendItems = Series.Where(s => s.IsVisibleInLegend && Legends.Any(l => l.Enabled && l.Name == s.Legend)).ToList();
            var legendWidth = legendItems.Count == 0 ? 0 : (int)legendItems.Max(s => g.MeasureString(s.LegendText ?? s.Name, font).Width) + 30;
            // Only the first chart area is drawn, and every series goes into it whatever its
            // ChartArea says; with no area, a blank one gives empty axis titles. The real Chart
            // draws each series in the area it names.
            var area = ChartAreas.FirstOrDefault() ?? new ChartArea();
            var lineHeight = (int)g.MeasureString("0", font).Height;
            var plot = Rectangle.FromLTRB(bounds.Left + 72 + lineHeight, top + 6, bounds.Right - 12 - legendWidth, bounds.Bottom - 2 * lineHeight - 10);
            if (plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }

            var values = Series.SelectMany(s => s.Points).Select(p => p.YValue).ToList();
            double min = values.Count == 0 ? 0 : values.Min(), max = values.Count == 0 ? 1 : values.Max();
            if (max - min < 1e-9) { min -= 1; max += 1; }
            var longest = Series.OrderByDescending(s => s.Points.Count).FirstOrDefault();
            var count = Math.Max(2, longest?.Points.Count ?? 0);
            Func<int, float> x = i => plot.Left + plot.Width * i / (float)(count - 1);
            Func<double, float> y = v => (float)(plot.Bottom - plot.Height * (v - min) / (max - min));

            // The Y axis always gets five evenly spaced lines from the lowest to the highest
            // value, with no rounding to tidy steps as the real Chart's automatic scale does.
            for (var t = 0; t <= 4; t++)
            {
                var v = min + (max - min) * t / 4;
                g.DrawLine(Pens.Gainsboro, plot.Left, y(v), plot.Right, y(v));
                var label = v.ToString("G4");
                g.DrawString(label, font, Brushes.Black, plot.Left - g.MeasureString(label, font).Width - 2, y(v) - lineHeight / 2);
            }
            g.DrawRectangle(Pens.Black, plot);

            if (longest != null && longest.Points.Count > 0)
            {
                foreach (var i in new[] { 0, longest.Points.Count / 2, longest.Points.Count - 1 }.Distinct())
                {
                    var label = Convert.ToString(longest.Points[i].XValue);
                    g.DrawString(label, font, Brushes.Black, x(i) - g.MeasureString(label, font).Width / 2, plot.Bottom + 2);
                }
            }

            var xTitle = g.MeasureString(area.AxisX.Title, font);
            g.DrawString(area.AxisX.Title, font, Brushes.Black, plot.Left + (plot.Width - xTitle.Width) / 2, plot.Bottom + lineHeight + 4);
            var state = g.Save();
            g.TranslateTransform(bounds.Left + 4, plot.Top + (plot.Height + g.MeasureString(area.AxisY.Title, font).Width) / 2);
            g.RotateTransform(-90);
            g.DrawString(area.AxisY.Title, font, Brushes.Black, 0, 0);
            g.Restore(state);

            for (var s = 0; s < Series.Count; s++)
            {
                using (var pen = new Pen(Palette[s % Palette.Length], 2))
                {
                    var points = Series[s].Points.Select((p, i) => new PointF(x(i), y(p.YValue))).ToArray();
                    if (points.Length > 1)
                    {
                        g.DrawLines(pen, points);
                    }
                    var legendIndex = legendItems.IndexOf(Series[s]);
                    if (legendIndex >= 0)
                    {
                        var ly = plot.Top + legendIndex * (lineHeight + 4) + lineHeight / 2;
                        g.DrawLine(pen, plot.Right + 8, ly, plot.Right + 24, ly);
                        g.DrawString(Series[s].LegendText ?? Series[s].Name, font, Brushes.Black, plot.Right + 26, ly - lineHeight / 2);
                    }
                }
            }
        }
    }
}
