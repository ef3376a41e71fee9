// Stand-in for the DevExpress.XtraCharts chart control, a renderer that cannot be had here: only the
// members TastyPlot and its designer touch. ChartControl draws Series[0]'s points as a line with the
// axis titles; empty points leave a gap.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public enum ScaleType { Numerical }

    public class ChartControl : Control, ISupportInitialize
    {
        private readonly SeriesCollection m_series;

        public ChartControl()
        {
            m_series = new SeriesCollection(this);
            Legend = new Legend();
            SeriesTemplate = new SeriesTemplate();
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public Diagram Diagram { get; set; }
        public Legend Legend { get; private set; }
        public SeriesTemplate SeriesTemplate { get; private set; }
        public SeriesCollection Series { get { return m_series; } }
        public Series[] SeriesSerializable { set { m_series.Set(value); } }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        /// <summary>
        /// Only Series[0] is drawn, as one blue polyline inside a plot rectangle with fixed
        /// margins, and only the two axis titles and the min/max numbers are written beside it.
        /// Legend, series views, markers, labels and grid spacing are never read here, whereas the
        /// DevExpress control renders every series in its collection according to its view and
        /// these settings.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            XYDiagram diagram = Diagram as XYDiagram;
            Rectangle plot = new Rectangle(60, 10, Math.Max(1, Width - 80), Math.Max(1, Height - 50));
            g.DrawRectangle(Pens.Gray, plot);
            if (diagram != null)
            {
                g.DrawString(diagram.AxisX.Title.Text, Font, Brushes.Black, plot.Left + plot.Width / 2 - 40, plot.Bottom + 20);
                g.DrawString(diagram.AxisY.Title.Text, Font, Brushes.Black, 2, plot.Top + plot.Height / 2);
            }
            if (m_series.Count == 0) return;
            List<SeriesPoint> pts = m_series[0].Points.All.Where(p => !p.IsEmpty && p.Values != null).ToList();
            if (pts.Count == 0) return;
            double x0 = pts.Min(p => p.NumericalArgument), x1 = pts.Max(p => p.NumericalArgument);
            double y0 = pts.Min(p => p.Values[0]), y1 = pts.Max(p => p.Values[0]);
            if (x1 <= x0) x1 = x0 + 1;
            if (y1 <= y0) { y1 += 0.5; y0 -= 0.5; }
            g.DrawString(y1.ToString("G4"), Font, Brushes.Black, 2, plot.Top);
            g.DrawString(y0.ToString("G4"), Font, Brushes.Black, 2, plot.Bottom - 12);
            g.DrawString(x0.ToString("G4"), Font, Brushes.Black, plot.Left, plot.Bottom + 2);
            g.DrawString(x1.ToString("G4"), Font, Brushes.Black, plot.Right - 40, plot.Bottom + 2);
            PointF? last = null;
            foreach (SeriesPoint p in m_series[0].Points.All)
            {
                if (p.IsEmpty || p.Values == null) { last = null; continue; }
                PointF pt = new PointF(
                    plot.Left + (float)((p.NumericalArgument - x0) / (x1 - x0) * plot.Width),
                    plot.Bottom - (float)((p.Values[0] - y0) / (y1 - y0) * plot.Height));
                if (last.HasValue) g.DrawLine(Pens.Blue, last.Value, pt);
                last = pt;
            }
        }
    }

    public class Diagram { }

    public class XYDiagram : Diagram, ISupportInitialize
    {
        public XYDiagram() { AxisX = new Axis(); AxisY = new Axis(); }
        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Axis
    {
        public Axis() { Title = new AxisTitle(); Range = new AxisRange(); }
        public AxisTitle Title { get; private set; }
        public double GridSpacing { get; set; }
        public bool GridSpacingAuto { get; set; }
        public AxisRange Range { get; private set; }
    }

    public class AxisTitle
    {
        public string Text { get; set; }
        public bool Visible { get; set; }
    }

    public class AxisRange
    {
        public bool SideMarginsEnabled { get; set; }
        public bool AlwaysShowZeroLevel { get; set; }
    }

    public class Legend { public bool Visible { get; set; } }

    public class SeriesTemplate { public SeriesViewBase View { get; set; } }

    public class SeriesCollection
    {
        private readonly ChartControl m_owner;
        private readonly List<Series> m_list = new List<Series>();

        internal SeriesCollection(ChartControl owner) { m_owner = owner; }

        internal void Set(Series[] series)
        {
            m_list.Clear();
            foreach (Series s in series) { s.Points.Owner = m_owner; m_list.Add(s); }
        }

        public int Count { get { return m_list.Count; } }
        public Series this[int index] { get { return m_list[index]; } }
    }

    public class Series : ISupportInitialize
    {
        public Series() { Points = new SeriesPointCollection(); }
        public string Name { get; set; }
        public SeriesViewBase View { get; set; }
        public ScaleType ArgumentScaleType { get; set; }
        public SeriesLabelBase Label { get; set; }
        public SeriesPointCollection Points { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SeriesViewBase { }

    public class LineSeriesView : SeriesViewBase, ISupportInitialize
    {
        public LineSeriesView() { LineMarkerOptions = new MarkerOptions(); }
        public MarkerOptions LineMarkerOptions { get; private set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class MarkerOptions { public bool Visible { get; set; } }

    public class SeriesLabelBase { }

    public class PointSeriesLabel : SeriesLabelBase, ISupportInitialize
    {
        public bool Visible { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The points of a series; every change repaints the chart that shows it.</summary>
    public class SeriesPointCollection
    {
        private readonly List<SeriesPoint> m_points = new List<SeriesPoint>();

        internal Control Owner { get; set; }
        internal IEnumerable<SeriesPoint> All { get { return m_points; } }

        public int Count { get { return m_points.Count; } }
        public object GetElementByIndex(int index) { return m_points[index]; }
        public void Clear() { m_points.Clear(); Changed(); }
        public void RemoveAt(int index) { m_points.RemoveAt(index); Changed(); }
        public void AddRange(SeriesPoint[] points) { m_points.AddRange(points); Changed(); }

        private void Changed()
        {
            if (Owner != null) Owner.Invalidate();
        }
    }

    public class SeriesPoint
    {
        public SeriesPoint(double argument) { NumericalArgument = argument; }
        public double NumericalArgument { get; private set; }
        public bool IsEmpty { get; set; }
        public double[] Values { get; set; }
    }
}
