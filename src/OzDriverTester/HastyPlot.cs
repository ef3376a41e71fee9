using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace OzDriverTester
{
    /// <summary>
    /// Draws detector readings as a log-scaled trace inside a framed area. Samples go into a buffer
    /// sized for two minutes at SampleFrequency, and only the first m_nNbrValidPoints entries are
    /// plotted.
    /// </summary>
    public class HastyPlot : UserControl
    {
        /// <summary>
        /// Ceiling on a point's height before it is scaled to pixels, so the full inner height of
        /// the plot spans 10 height units.
        /// </summary>
        public const int PlotDecades = 10;

        /// <summary>
        /// Off by default. Raising the level logs every paint and plot call.
        /// </summary>
        public static System.Diagnostics.TraceSource tracer
            = new System.Diagnostics.TraceSource("HastyPlot", SourceLevels.Off);

        /// <summary>
        /// Margin in pixels between the control's edge and the drawn frame.
        /// </summary>
        public const int RectangleBorder = 10;

        private System.ComponentModel.IContainer components = null;

        double[] m_arDataPoints;
        /// <summary>
        /// Stays 0 until SetNewFrequency accepts a value.
        /// </summary>
        int m_nFrequency;
        int m_nNbrValidPoints;


        /// <summary>
        /// Data points per pixel and height units per pixel. Only PlotNewPoints sets them, from the
        /// current client size.
        /// </summary>
        double m_dblXScale;
        double m_dblYScale;
        bool m_bScalesDefined;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HastyPlot
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HastyPlot";
            this.Size = new System.Drawing.Size(80, 60);
            this.Resize += new System.EventHandler(this.HastyPlot_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.HastyPlot_Paint);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// SampleFrequency is the number of data points per second.
        /// </summary>
        public int SampleFrequency
        {
            // Returns 0 before any frequency has been set.
            get
            {
                return m_nFrequency;
            }
        }

        /// <summary>
        /// SetNewFrequency resets this plot for a different frequency
        /// </summary>
        /// <param name="SamplesPerSecond">The number of samples per second to which 
        /// the plot will be tuned.</param>
        public void SetNewFrequency(int SamplesPerSecond)
        {
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                "SetNewFrequency({0})", SamplesPerSecond);
            if (SamplesPerSecond < 1)
            {
                throw new ArgumentOutOfRangeException("SamplesPerSecond",
                    "must be greater than 0");
            }

            // The same frequency keeps the existing buffer and points untouched.
            if (m_nFrequency == SamplesPerSecond)
            {
                // No change needed.
                return;
            }

            // At 50 samples per second the buffer holds 50 * 60 * 2 = 6000 points.
            m_nFrequency = SamplesPerSecond;

            // Allocate sufficient space for a two-minute run. The new buffer starts empty.
            m_arDataPoints = new double[m_nFrequency * 60 * 2/*minutes*/];
            m_nNbrValidPoints = 0;
            this.Invalidate();
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                "SetNewFrequency() exiting");
        }

        /// <summary>
        /// No buffer is allocated here. It is created by SetNewFrequency, or by the first AddPoints
        /// call.
        /// </summary>
        public HastyPlot()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Init restores this plot to its initially-empty state.
        /// </summary>
        public void Init()
        {
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                "Init() called");
            // The frequency is kept. Scales must be recomputed before the next plot.
            m_arDataPoints = null;
            m_nNbrValidPoints = 0;
            m_bScalesDefined = false;
            this.Invalidate();

            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                "Init() exiting");
        }

        /// <summary>
        /// HastyPlot_Paint draws all points that're in the array of results
        /// </summary>
        /// <param name="sender">standard Event parameter</param>
        /// <param name="e">standard Event parameter</param>
        private void HastyPlot_Paint(object sender, PaintEventArgs e)
        {
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                "HastyPlot_Paint() called");
            // Clearing wipes the trace, so every valid point has to be drawn again below.
            e.Graphics.Clear(Color.FromKnownColor(KnownColor.Control));
            Rectangle rcClientRectangle = ClientRectangle;
            rcClientRectangle.Inflate(-RectangleBorder, -RectangleBorder);
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                "HastyPlot rectangle now {0}", rcClientRectangle);
            using (Pen p = new Pen(Color.Black))
            {
                e.Graphics.DrawRectangle(p, rcClientRectangle);
            }

            // Starting from 0 redraws all valid points, not just the new ones.
            PlotNewPoints(e.Graphics, 0);
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                "HastyPlot_Paint() done");
        }


        /// <summary>
        /// ComputePlotHeight computes the plot height for the specified point
        /// in the sequence of results. 
        /// <para>
        /// The maximum plot height is the maximum number of decades in the results.
        /// </para><para>
        /// The scale of the A/D converter is converted to log10 by pushing the bottom
        /// of the scale up by 2 to avoid an infinite log. If the result is 0, then
        /// the plot height is 0.
        /// </para>
        /// </summary>
        private int ComputePlotHeight(int nPointIndex)
        {
            double dataPoint = m_arDataPoints[nPointIndex];

            // Zero and negative readings sit on the axis instead of going through the log.
            if (dataPoint <= 0)
            {
                return 0;
            }

            const double ADConverterPlusOne = 2.0;

            // Here, we shift the value up by 2.0, then compute
            // Log10 of the result. We do this so that the smallest non-zero
            // value is a little above the axis.
            double height = 6.0/*Full-scale of A/D*/ * Math.Log10(dataPoint + ADConverterPlusOne);
            if (height > PlotDecades)
            {
                height = PlotDecades;
            }

            // Relies on m_dblYScale, which PlotNewPoints sets before calling this. With a
            // 200-pixel inner height the scale is 0.05, so 2.86 maps to 57 pixels.
            return (int)Math.Round(height / m_dblYScale);
        }

        /// <summary>
        /// ComputeXLocation computes the pixel X-location for the specified point
        /// in the sequence of results. 
        /// </summary>
        private int ComputeXLocation(int nPointIndex)
        {
            if (!m_bScalesDefined)
            {
                throw new InvalidOperationException("ComputeXLocation called when scales are undefined");
            }

            // With 6000 points over 600 pixels, point 123 maps to pixel 12. Math.Round rounds
            // halves to even.
            return (int)Math.Round(nPointIndex / m_dblXScale);
        }

        /// <summary>
        /// PlotTheLines draws a line between the minima of the two ranges,
        /// then, if the ranges are not flat, a line between their maxima.
        /// </summary>
        /// <param name="g">The area of the screen on which the line is to be
        /// drawn</param>
        /// <param name="drawingPen">The pen to be used to draw both 
        /// lines</param>
        /// <param name="nXPlotLeft">The X-coordinate, in pixels, of the
        /// range at the left.</param>
        /// <param name="nYPlotMinLeft">The number of pixels from the bottom
        /// of the plot range at which to end</param>
        /// <param name="nYPlotMaxLeft">The number of pixels from the bottom
        /// of the plot range at which to end</param>
        /// <param name="nXPlotRight">The X-coordinate, in pixels, of the
        /// range at the right.</param>
        /// <param name="nYPlotMinRight">The number of pixels from the bottom
        /// of the plot range at which to end</param>
        /// <param name="nYPlotMaxRight">The number of pixels from the bottom
        /// of the plot range at which to end</param>
        public void PlotTheLines(Graphics g, Pen drawingPen,
            int nXPlotLeft, int nYPlotMinLeft, int nYPlotMaxLeft,
            int nXPlotRight, int nYPlotMinRight, int nYPlotMaxRight)
        {
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                "PlotTheLines(g, drawingPen, {0}, {1}, {2}, {3}, {4}, {5})",
                nXPlotLeft, nYPlotMinLeft, nYPlotMaxLeft, nXPlotRight, nYPlotMinRight, nYPlotMaxRight);
            // Offsets are relative to the inner area, so the border and one pixel are added. Y is
            // flipped because screen Y grows downward.
            g.DrawLine(drawingPen,
                nXPlotLeft + RectangleBorder + 1, ClientRectangle.Height - RectangleBorder - 1 - nYPlotMinLeft,
                nXPlotRight + RectangleBorder + 1, ClientRectangle.Height - RectangleBorder - 1 - nYPlotMinRight);
            // When both columns are single heights, a second line would only retrace the first.
            if (nYPlotMinLeft != nYPlotMaxLeft || nYPlotMinRight != nYPlotMaxRight)
            {
                g.DrawLine(drawingPen,
                    nXPlotLeft + RectangleBorder + 1, ClientRectangle.Height - RectangleBorder - 1 - nYPlotMaxLeft,
                    nXPlotRight + RectangleBorder + 1, ClientRectangle.Height - RectangleBorder - 1 - nYPlotMaxRight);
            }
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                "PlotTheLines() exiting");
        }


        /// <summary>
        /// PlotNewPoints works with an existing plot area to draw new points into
        /// that plot area.
        /// </summary>
        public void PlotNewPoints(Graphics drawPane,
            int pointsPlottedCount)
        {
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                "PlotNewPoints(drawPane, {0}) called", pointsPlottedCount);
            // Starting beyond the valid points would read stale buffer contents.
            if (pointsPlottedCount > m_nNbrValidPoints)
            {
                tracer.TraceEvent(TraceEventType.Error,
                    (int)Trace.Points, "Number of points plotted ({0}) is greater than number of valid points ({1})",
                    pointsPlottedCount, m_nNbrValidPoints);
                throw new ArgumentException(
                    string.Format("PlotNewPoints({0}) called, but there are only {1} valid points",
                    pointsPlottedCount, m_nNbrValidPoints));
            }

            if (m_arDataPoints == null)
            {
                tracer.TraceEvent(TraceEventType.Warning, (int)Trace.Points,
                    "PlotNewPoints() returning because m_arDataPoints is null");
                return;
            }

            // This also returns early for an empty plot, before point 0 is read.
            if (pointsPlottedCount == m_nNbrValidPoints)
            {
                tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                    "PlotNewPoints() returning because all valid points are plotted");

                return;
            }


            Rectangle rcClientRectangle = ClientRectangle;
            // One pixel inside the frame, so the trace never overwrites the border.
            rcClientRectangle.Inflate(-(RectangleBorder + 1), -(RectangleBorder + 1));

            // Uses the buffer length, not the valid count, so the trace reaches the right edge
            // only when the buffer is full. For example, 6000 points over 600 pixels gives 10
            // points per pixel.
            m_dblXScale = m_arDataPoints.Length / (double)rcClientRectangle.Width;

            // PlotDecades decades from maximum Y to minimum Y. We're plotting from the 
            // minimum to the maximum, so that's the scale we want.
            m_dblYScale = (double)PlotDecades / rcClientRectangle.Height;

            m_bScalesDefined = true;

            // The range of data points which map to the same X-pixel coordinate.
            int nLeftRangePoint = 0;
            int nRightXCoordPoint = 0;

            // Min/Max for this range.
            int nMinRange = 0;
            int nMaxRange = 0;
            int nMinVertMapPos = 0, nMaxVertMapPos = 0;


            int iThisPoint;

            bool bFirstNewPointFound = false;

            // Locate the min and max values of the first point to be plotted
            if (pointsPlottedCount > 0)
            {
                // When resuming, this rebuilds the min and max of the pixel column that holds the
                // last plotted point. It scans back while earlier points map to the same X, so new
                // lines start from that column's full extent.
                iThisPoint = pointsPlottedCount - 1;
                nLeftRangePoint = ComputeXLocation(iThisPoint);
                nMaxRange = ComputePlotHeight(iThisPoint);
                nMinRange = nMaxRange;

                iThisPoint--;
                for (; iThisPoint >= 0; iThisPoint--)
                {
                    int nXLocation = ComputeXLocation(iThisPoint);
                    if (nXLocation != nLeftRangePoint)
                    {
                        break;
                    }
                    int pointHeight = ComputePlotHeight(iThisPoint);
                    nMinRange = Math.Min(pointHeight, nMinRange);
                    nMaxRange = Math.Max(pointHeight, nMaxRange);
                }
                // Scanning forward resumes at the first unplotted point.
                iThisPoint = pointsPlottedCount;
            }
            else
            {
                // A fresh plot takes point 0 as the first left column.
                iThisPoint = pointsPlottedCount;
                nLeftRangePoint = ComputeXLocation(iThisPoint);
                nMaxRange = ComputePlotHeight(iThisPoint);
                nMinRange = nMaxRange;
                iThisPoint++;
            }

            // Use black for our lines
            using (Pen drawingPen = new Pen(Color.Black))
            {
                // The left range is the column already finished. The right range accumulates
                // points until X changes, then a line joins the two and the right column becomes
                // the left.
                for (; iThisPoint < m_nNbrValidPoints; iThisPoint++)
                {
                    // Get the plot range for this point
                    int nXLocation = ComputeXLocation(iThisPoint);

                    if (bFirstNewPointFound)
                    {
                        if (nXLocation != nRightXCoordPoint)
                        {
                            // We're done mapping all points to the same pixel address.
                            // just plot it and set up for the next range.
                            PlotTheLines(drawPane, drawingPen, nLeftRangePoint,
                                nMinRange, nMaxRange,
                                nRightXCoordPoint, nMinVertMapPos, nMaxVertMapPos);
                            nLeftRangePoint = nRightXCoordPoint;
                            nMinRange = nMinVertMapPos;
                            nMaxRange = nMaxVertMapPos;
                            nRightXCoordPoint = nXLocation;
                            nMinVertMapPos = ComputePlotHeight(iThisPoint);
                            nMaxVertMapPos = nMinVertMapPos;
                        }
                        else
                        {
                            int testPosition = ComputePlotHeight(iThisPoint);
                            nMinVertMapPos = Math.Min(nMinVertMapPos, testPosition);
                            nMaxVertMapPos = Math.Max(nMaxVertMapPos, testPosition);
                        }
                    }
                    else
                    {
                        // Until a new pixel column appears, points that fall in the left column
                        // widen its range.
                        int testPosition = ComputePlotHeight(iThisPoint);
                        if (nXLocation == nLeftRangePoint)
                        {
                            // Tack this on to the previous range.
                            nMinRange = Math.Min(nMinRange, testPosition);
                            nMaxRange = Math.Max(nMaxRange, testPosition);
                        }
                        else
                        {
                            // This as the start of our range.
                            bFirstNewPointFound = true;
                            nRightXCoordPoint = nXLocation;
                            nMinVertMapPos = testPosition;
                            nMaxVertMapPos = testPosition;
                        }
                    }
                }

                // Plot the last range, when the new points reached a new pixel column.
                if (bFirstNewPointFound)
                    PlotTheLines(drawPane, drawingPen, nLeftRangePoint,
                        nMinRange, nMaxRange,
                        nRightXCoordPoint, nMinVertMapPos, nMaxVertMapPos);

            }   // using Pen.
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                "PlotNewPoints() exiting.");
        }


        /// <summary>
        /// AddPoints adds a sequence of new points to the plot. They will have
        /// been computed at the current sampling frequency, given by 
        /// SampleFrequency.
        /// </summary>
        /// <param name="newPoints">The new points to add to the existing sequence
        /// of points.</param>
        public void AddPoints(double[] newPoints)
        {
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                 "AddPoints() called");
            // Null and empty batches are rejected rather than ignored.
            if (newPoints == null)
            {
                throw new ArgumentNullException("newPoints", "AddPoints");
            }

            tracer.TraceEvent(TraceEventType.Information,
                (int)Trace.Points, "{0} points to add with {1} valid points.",
                newPoints.Length, m_nNbrValidPoints);

            if (newPoints.Length == 0)
            {
                throw new ArgumentException("AddPoints called with empty array of points");
            }

            // Without a buffer, one is made at the kept frequency, or at a default of 50 samples
            // per second.
            if (m_arDataPoints == null)
            {
                tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                    "Frequency not found; setting default frequency");
                int frequency = m_nFrequency > 0 ? m_nFrequency : 50;
                m_nFrequency = 0;
                SetNewFrequency(frequency);
            }

            // If we're near the end of our buffer, shift left.
            if (newPoints.Length + m_nNbrValidPoints >= m_arDataPoints.Length)
            {
                // Keeps at most half the buffer, less the incoming batch. This also triggers when
                // the batch would exactly fill the buffer. For example, with 6000 slots, 5990
                // valid points and 20 new ones, the newest 2980 are kept and 3000 are valid
                // afterward.
                int nReuseCount = m_arDataPoints.Length / 2 - newPoints.Length;
                // Cannot keep more points than are valid.
                nReuseCount = Math.Min(nReuseCount, m_nNbrValidPoints);

                // A batch larger than half the buffer keeps nothing.
                if (nReuseCount < 0)
                {
                    nReuseCount = 0;
                }

                // If this condition occurs, we have to allocate a larger
                // buffer.
                if (nReuseCount + newPoints.Length > m_arDataPoints.Length)
                {
                    // The batch alone is larger than the whole buffer.
                    throw new InvalidOperationException(
                        string.Format("AddPoints called to add {0} points to array having only {1} locations available",
                        newPoints.Length, m_arDataPoints.Length));
                }

                if (nReuseCount == 0)
                {
                    // We just appended some new points off the end
                    // and have no points left to use.
                    m_arDataPoints.Initialize();
                    // Resetting the count makes the new batch start at index 0.
                    m_nNbrValidPoints = 0;
                }
                else
                {
                    // Copies the newest nReuseCount valid points to the front of a fresh buffer.
                    double[] arPoints = new double[m_arDataPoints.Length];

                    // Second parameter is index of first element to copy;
                    // Third parameter is index of array at which to start copying results.
                    Array.Copy(m_arDataPoints, m_nNbrValidPoints - nReuseCount,
                        arPoints, 0, nReuseCount);

                    m_arDataPoints = arPoints;

                    // Account for the points preserved. Newly-added
                    // results will be added at the end.
                    m_nNbrValidPoints = nReuseCount;
                }

                // Now add the new points and then Invalidate.
                Array.Copy(newPoints, 0, m_arDataPoints, m_nNbrValidPoints, newPoints.Length);

                m_nNbrValidPoints += newPoints.Length;
                // Every point moved left, so the whole control is repainted.
                this.Invalidate();
            }

            else    /// Simple case - no need to reuse any of the plotted points.
            {
                // Only the new points are drawn, directly on the control, without a full repaint.
                int nPreviousNbrValidPoints = m_nNbrValidPoints;

                // Now add the new points and plot them.
                Array.Copy(newPoints, 0, m_arDataPoints, m_nNbrValidPoints, newPoints.Length);

                m_nNbrValidPoints += newPoints.Length;
                using (Graphics graph = this.CreateGraphics())
                {
                    // Passing the previous count continues the trace from the last drawn column.
                    PlotNewPoints(graph, nPreviousNbrValidPoints);
                }
            }
            tracer.TraceEvent(TraceEventType.Information, (int)Trace.Points,
                 "AddPoints() exiting");
        }

        /// <summary>
        /// Scales come from the client size, so the whole trace must be redrawn at the new size.
        /// </summary>
        private void HastyPlot_Resize(object sender, EventArgs e)
        {
            // Since more area is now visible, invalidate so the events are 
            // applied properly.
            Invalidate();
        }
    }
}
