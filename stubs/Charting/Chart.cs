// Stand-in for System.Windows.Forms.DataVisualization.Charting: Mono's assembly throws
// NotImplementedException on Chart.Series.Add, and no package serves it for net48. A plain control
// with the members ResultsView calls; it draws each series' points as bars, side by side per
// x position, with the series names as a legend at the bottom.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum Docking { Top, Right, Bottom, Left }

    public class ChartArea
    {
        public string Name { get; set; }
    }

    public class Legend
    {
        /// <summary>
        /// Only stored here: OnPaint always draws the legend along the bottom, whereas the library
        /// places it by this docking.
        /// </summary>
        public Docking Docking { get; set; }
    }

    public class Title
    {
    }

    public class DataPoint
    {
        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValue = yValue;
        }

        /// <summary>
        /// Here the string is parsed as one number in the current culture, while the library's
        /// constructor takes a comma-separated list of Y values.
        /// </summary>
        public DataPoint(double xValue, string yValues)
            : this(xValue, double.Parse(yValues, CultureInfo.CurrentCulture))
        {
        }

        public double XValue { get; set; }
        public double YValue { get; set; }
        public string AxisLabel { get; set; }
    }

    public class Series
    {
        public Series()
        {
            Points = new Collection<DataPoint>();
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public Collection<DataPoint> Points { get; private set; }
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Firebrick, Color.MediumPurple, Color.Goldenrod };

        public Chart()
        {
            ChartAreas = new Collection<ChartArea>();
            Series = new Collection<Series>();
            Legends = new Collection<Legend>();
            Titles = new Collection<Title>();
            BackColor = Color.White;
        }

        public Collection<ChartArea> ChartAreas { get; private set; }
        public Collection<Series> Series { get; private set; }
        public Collection<Legend> Legends { get; private set; }
        public Collection<Title> Titles { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Here this only repaints, while the library resets the chart's automatically calculated
        /// values such as axis ranges.
        /// </summary>
        public void ResetAutoValues()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var points = Series.SelectMany(s => s.Points).ToList();
            if (points.Count == 0)
                return;
            double top = Math.Max(points.Max(p => p.YValue), 0), bottom = Math.Min(points.Min(p => p.YValue), 0);
            double span = top - bottom == 0 ? 1 : top - bottom;
            var xs = points.Select(p => p.XValue).Distinct().OrderBy(x => x).ToList();
            Rectangle area = new Rectangle(30, 10, Width - 40, Height - 60);
            float groupWidth = (float)area.Width / xs.Count, barWidth = groupWidth / (Series.Count + 1);
            float zero = (float)(area.Top + top / span * area.Height);
            Graphics g = e.Graphics;
            g.DrawLine(Pens.Black, area.Left, zero, area.Right, zero);
            for (int s = 0; s < Series.Count; s++)
                using (var brush = new SolidBrush(Palette[s % Palette.Length]))
                {
                    foreach (DataPoint p in Series[s].Points)
                    {
                        float x = area.Left + xs.IndexOf(p.XValue) * groupWidth + (s + 0.5f) * barWidth;
                        float y = (float)(area.Top + (top - p.YValue) / span * area.Height);
                        g.FillRectangle(brush, x, Math.Min(y, zero), barWidth, Math.Abs(zero - y));
                    }
                    g.FillRectangle(brush, 10 + s * 110, Height - 20, 10, 10);
                    g.DrawString(Series[s].Name, Font, Brushes.Black, 24 + s * 110, Height - 22);
                }
            if (Series.Count > 0)
                foreach (DataPoint p in Series[0].Points)
                    g.DrawString(p.AxisLabel, Font, Brushes.Black, area.Left + xs.IndexOf(p.XValue) * groupWidth, area.Bottom + 4);
        }
    }
}
