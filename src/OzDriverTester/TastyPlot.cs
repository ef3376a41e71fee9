/*
 * Plots a streaming signal on the chart's single line series, thinning each incoming batch into
 * averaged points and keeping a sliding window of recent time. SetSignalInfo sets the y-axis title
 * and the y multiplier and clears the plot, so it should run before MorePoints. MorePoints takes
 * matching x and y arrays and groups samples that lie within m_tPlot of a group's first x. It then
 * drops old points and appends the new ones. Stored arguments are x times m_xScale, so they are
 * divided by m_xScale again before being compared with raw x.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraCharts;

namespace OzDriverTester
{
    public partial class TastyPlot : UserControl
    {
        /// <summary>
        /// Group width in raw x units, which also scales the window length in BufferSize.
        /// </summary>
        private double m_tPlot = 0.2;
        private double m_xScale = 1.0 / 60;
        private double m_tSpan;
        private List<SeriesPoint> m_xy;
        private double m_yScale;
        private int m_bufferSize;

        public TastyPlot()
        {
            InitializeComponent();

            BufferSize = 1000;
            m_xy = new List<SeriesPoint>(BufferSize);
        }

        public int BufferSize
        {
            get { return m_bufferSize; }
            set
            {
                // Non-positive sizes are ignored, so the previous window stays in place.
                if (value <= 0)
                    return;

                m_bufferSize = value;
                // The window length is in raw x units: 1000 times 0.2 gives 200.
                m_tSpan = value * m_tPlot;
            }
        }

        public void SetSignalInfo(string traceName, string traceUnits, double yScale, int bufferSize = 1000) 
        {
            XYDiagram diagram = (rtPlot.Diagram as XYDiagram);
            diagram.AxisY.Title.Text = traceUnits;

            m_yScale = yScale;

            rtPlot.Series[0].Points.Clear();
            
            BufferSize = bufferSize;
        }

        public void MorePoints(double[] y, double[] x)
        {
            if (y == null || y.Length <= 0 || x == null || x.Length != y.Length)
                return;

            m_xy.Clear();

            double xmax = x[x.Length - 1];

            SeriesPointCollection points = rtPlot.Series[0].Points;

            if (points.Count > 0)
            {
                double t0 = (points.GetElementByIndex(points.Count - 1)
                    as SeriesPoint).NumericalArgument / m_xScale;

                // An x earlier than the last plotted point clears the old trace, so the line does
                // not double back.
                if (x[0] < t0)
                    points.Clear();
            }

            int n = 0;
            double tm = x[0];
            double ym = y[0];
            for (int i = 1; i < x.Length; ++i)
            {
                if ((x[i] - tm) < m_tPlot)
                {
                    ++n;
                    ym += y[i];
                }
                else
                {
                    // With m_tPlot 0.2, x of 0, 0.1, 0.25 and y of 1, 3, 5, the first group closes
                    // at 0.25 and gives a point at 0.05 with mean 2. The tail then gives 0.25, 5.
                    AddPoint(m_xy, (x[i - 1] + tm) / 2, ym / (n + 1));

                    n = 0;
                    tm = x[i];
                    ym = y[i];
                }
            }
            AddPoint(m_xy, (xmax + tm) / 2, ym / (n + 1));

            // Older points are removed from the front up to this cutoff before the new points are
            // appended, so the new ones are never trimmed here.
            xmax -= m_tSpan;

            while (points.Count > 0)
            {
                SeriesPoint point = points.GetElementByIndex(0) as SeriesPoint;

                if (point.NumericalArgument / m_xScale >= xmax)
                    break;

                points.RemoveAt(0);
            }

            points.AddRange(m_xy.ToArray());
        }

        private SeriesPoint NewPoint(double x, double y)
        {
            SeriesPoint point = new SeriesPoint(x * m_xScale);

            // NaN becomes an empty point, which leaves a gap in the line.
            if (double.IsNaN(y))
            {
                point.IsEmpty = true;
            }
            else
            {
                point.Values = new double[] { y * m_yScale };
            }

            return point;
        }

        private void AddPoint(List<SeriesPoint> xylist, double x, double y)
        {
            xylist.Add(NewPoint(x, y));
        }
    }
}
