// Stand-in for System.Windows.Forms.DataVisualization.Charting, whose Mono assembly throws and
// which no registry serves for net48. Only the members the main window uses are here; it paints
// plainly: the title, one line per series scaled to the control, and the series' names.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        /// <summary>
        /// Spline is drawn by this stub as straight segments through the points, while the library
        /// draws a smoothed curve through them.
        /// </summary>
        Spline
    }

    public class ChartArea
    {
        public string Name { get; set; }
    }

    public class Legend
    {
        public string Name { get; set; }
    }

    public class Title
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class DataPointCollection
    {
        internal readonly List<KeyValuePair<object, double>> Points = new List<KeyValuePair<object, double>>();

        public void AddXY(object xValue, double yValue)
        {
            Points.Add(new KeyValuePair<object, double>(xValue, yValue));
        }
    }

    public class Series
    {
        public Series(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Control _Owner;

        internal SeriesCollection(Control owner)
        {
            _Owner = owner;
        }

        public Series Add(string name)
        {
            Series series = new Series(name);
            Add(series);
            return series;
        }

        // Painting waits for the message loop, so the points added after this are drawn too.
        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            _Owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _Owner.Invalidate();
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] _Palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkOrchid, Color.Goldenrod, Color.Teal };

        public Chart()
        {
            Series = new SeriesCollection(this);
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public Collection<Legend> Legends { get; } = new Collection<Legend>();
        public Collection<Title> Titles { get; } = new Collection<Title>();
        public SeriesCollection Series { get; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            float top = 2;
            foreach (Title title in Titles)
            {
                SizeF size = g.MeasureString(title.Text ?? "", Font);
                g.DrawString(title.Text ?? "", Font, Brushes.Black, (Width - size.Width) / 2, top);
                top += size.Height;
            }
            double min = double.MaxValue, max = double.MinValue;
            foreach (Series series in Series)
            {
                foreach (KeyValuePair<object, double> point in series.Points.Points)
                {
                    min = Math.Min(min, point.Value);
                    max = Math.Max(max, point.Value);
                }
            }
            RectangleF plot = new RectangleF(4, top + 2, Width * 0.8f - 8, Height - top - 8);
            g.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
            float legendY = top + 2;
            for (int s = 0; s < Series.Count; s++)
            {
                Color color = _Palette[s % _Palette.Length];
                List<KeyValuePair<object, double>> points = Series[s].Points.Points;
                if (points.Count > 1 && max > min)
                {
                    PointF[] line = new PointF[points.Count];
                    for (int i = 0; i < points.Count; i++)
                    {
                        // Points are spaced evenly by their index across the plot, and the x value
                        // given to AddXY is not used. The library instead places numeric and date
                        // x values along its axis.
                        line[i] = new PointF(plot.X + plot.Width * i / (points.Count - 1),
                            plot.Bottom - (float)((points[i].Value - min) / (max - min)) * plot.Height);
                    }
                    using (Pen pen = new Pen(color, 2))
                    {
                        g.DrawLines(pen, line);
                    }
                }
                using (Brush brush = new SolidBrush(color))
                {
                    g.DrawString(Series[s].Name, Font, brush, plot.Right + 6, legendY);
                }
                legendY += Font.Height;
            }
        }
    }
}
