/*
 * Buffers one chromatographic trace, sized from its run info, and turns the raw samples into
 * scaled values, time axes and progress figures. Setting ChromTraceRunInfo must come first: it
 * fixes the expected point count, allocates the buffer and resets the acquired count, and most
 * other members read that info or that buffer. AcquirePoint then fills the buffer in order.
 * RawData, ScaledData, XAxis and ScaledData2D expose only the acquired prefix, while the progress
 * members compare the acquired count against the expected count.
 */
using System;

using Agilent.RapidControl.DataInterfaces;

namespace OzDriverTester
{
    /// <summary>
    /// Once a chromatographic signal has been set up, this class provides methods
    /// for accessing the data points and run time information like elapsed minutes
    /// and expected run time.
    /// </summary>
    public class ChromatographicSignal
    {
        /// <summary>
        /// Allocated to the full expected length by the ChromTraceRunInfo setter; slots past
        /// m_pointsAcquired stay 0 until they are filled.
        /// </summary>
        private double[] m_dataPoints;
        /// <summary>
        /// Count of filled slots, which is also the index of the next write; reset to 0 whenever
        /// run info is set.
        /// </summary>
        private int m_pointsAcquired;
        private int m_pointsExpected;
        private IRCChromTraceRunInfo m_chromTraceRunInfo;
        static System.Diagnostics.TraceSource ts;

        public ChromatographicSignal()
        {
            m_pointsAcquired = 0;
        }

        /// <summary>
        /// Stores the value in the next slot. Once the buffer is full, or before run info is set
        /// (when the expected count is 0), further values are dropped without error.
        /// </summary>
        public void AcquirePoint(double value)
        {
            if (m_pointsAcquired < m_pointsExpected)
            {
                m_dataPoints[m_pointsAcquired++] = value;
            }
        }

        /// <summary>
        /// Exactly the list of points acquired so far.  Until acquisition is complete
        /// this returns a different value with each call.
        /// </summary>
        public double[] RawData
        {
            get
            {
                // While acquisition is incomplete, a fresh copy of the filled prefix is returned.
                // Once it is complete, the internal buffer itself is returned, so writes into that
                // array change the signal.
                if (m_pointsAcquired < m_pointsExpected)
                {
                    double[] tmp = new double[m_pointsAcquired];
                    for (int i = 0; i < m_pointsAcquired; ++i)
                    {
                        tmp[i] = m_dataPoints[i];
                    }
                    return tmp;
                }
                return m_dataPoints;
            }
        }

        /// <summary>
        /// Scale the raw data by the chromatogram Y-Axis.
        /// </summary>
        public double[] ScaledData
        {
            get 
            {
                // Only the acquired prefix is scaled; YAxisMultipler reads the run info, so this
                // needs ChromTraceRunInfo to be set.
                double[] scaledData = new double[m_pointsAcquired];
                for (int i = 0; i < m_pointsAcquired; ++i)
                {
                    scaledData[i] = m_dataPoints[i] * YAxisMultipler;
                }
                return scaledData;
            }
        }


        /// <summary>
        /// Calculate the value of the x-axis indexed by seconds
        /// </summary>
        public double[] Seconds
        {
            get
            {
                if (null == m_chromTraceRunInfo)
                {
                    throw new InvalidOperationException("ChromTraceRunInfo not set");
                }
                if (0 == m_dataPoints.Length)
                {
                    throw new InvalidOperationException("No data has been acquired");
                }

                // Point i lies i / SampleFreq seconds from the start; with SampleFreq 10, point 25
                // is at 2.5 s.
                double[] seconds = new double[m_pointsAcquired];
                for (int i = 0; i < m_pointsAcquired; ++i )
                {
                    seconds[i] = (double)i / m_chromTraceRunInfo.SampleFreq;
                }
                return seconds;
            }
        }

        /// <summary>
        /// Calculate the value of the x-axis indexed by minutes
        /// </summary>
        public double[] XAxis
        {
            get
            {
                if (null == m_chromTraceRunInfo)
                {
                    throw new InvalidOperationException("ChromTraceRunInfo not set");
                }
                if (0 == m_dataPoints.Length)
                {
                    throw new InvalidOperationException("No data has been acquired");
                }

                double[] xData = new double[m_pointsAcquired];
                for (int i = 0; i < m_pointsAcquired; ++i)
                {
                    // With SampleFreq 10, point 300 maps to 300 / 600 = 0.5 minutes.
                    xData[i] = (double)i / (m_chromTraceRunInfo.SampleFreq * 60.0); // convert to minutes
                }
                return xData;
            }
        }

        /// <summary>
        /// Provide the 2D array suitable for plotting
        /// </summary>
        public double[,] ScaledData2D
        {
            get
            {
                // Both arrays have m_pointsAcquired entries, so index i pairs a time with its
                // value; row 0 holds minutes and row 1 holds scaled values.
                double[] yData = ScaledData;
                double[] xAxis = XAxis;
                // Convert to a 2D array so graphing can use the x-axis
                double[,] graphData = new double[2, yData.Length];
                for (int i = 0; i < yData.Length; ++i)
                {
                    graphData[0, i] = xAxis[i];
                    graphData[1, i] = yData[i];
                }

                return graphData;
            }
        }

        public bool AcquisitionComplete
        {
            // Also true before run info is set, when both counts are 0.
            get { return m_pointsAcquired == m_pointsExpected; }
        }
        public bool AcquisitionBegun
        {
            get { return m_pointsAcquired > 0; }
        }
        public int ExpectedPoints
        {
            get { return m_pointsExpected; }
        }
        public int AcquiredPoints
        {
            get { return m_pointsAcquired; }
        }

        /// <summary>
        /// 0-100
        /// </summary>
        public int PercentComplete
        {
            get 
            { 
                // Truncated, not rounded: 1500 of 6000 gives 25, and 59 of 6000 gives 0.
                return (int)(((double)m_pointsAcquired / m_pointsExpected) * 100.0);
            }
        }
        
        public double ExpectedRuntime
        {
            get
            {
                if (null != m_chromTraceRunInfo)
                {
                    // RunTime is divided by 60, so it is taken as seconds and the result is in
                    // minutes.
                    return m_chromTraceRunInfo.RunTime / 60.0;
                }
                throw new ArgumentException("ChromTraceRunInfo not set");
            }
        }
        public double AcquiredRuntime
        {
            get
            {
                if (null != m_chromTraceRunInfo)
                {
                    // Built from the truncated PercentComplete, so it advances in whole-percent
                    // steps: RunTime 600 at 25% gives 10 * 0.25 = 2.5 minutes.
                    return (m_chromTraceRunInfo.RunTime / 60.0) * ((double)PercentComplete / 100.0);
                }
                throw new ArgumentException("ChromTraceRunInfo not set");
            }
        }

        public double YAxisMultipler
        {
            get { return m_chromTraceRunInfo.YAxisMult; }
        }

        public double this[int pointNumber]
        {
            get 
            {
                // Bounds are checked against the full buffer, not the acquired count, so slots not
                // yet acquired can be read (as 0) or written.
                if (pointNumber < 0 || pointNumber >= m_dataPoints.Length)
                {
                    throw new ArgumentOutOfRangeException();
                }
                return m_dataPoints[pointNumber];
            }

            set
            {

                if (pointNumber < 0 || pointNumber >= m_dataPoints.Length)
                {
                    throw new ArgumentOutOfRangeException();
                }
                m_dataPoints[pointNumber] = value;
            }
        }

        public IRCChromTraceRunInfo ChromTraceRunInfo
        {
            get { return m_chromTraceRunInfo; }
            set
            {
                if (null == value)
                {
                    throw new ArgumentNullException();
                }
                m_chromTraceRunInfo = value;
                // Expected points are RunTime times SampleFreq, truncated: RunTime 600 and
                // SampleFreq 10 give 6000 points. Any earlier data is discarded with the old
                // buffer.
                m_pointsExpected = (int)(m_chromTraceRunInfo.RunTime * m_chromTraceRunInfo.SampleFreq);
                m_dataPoints = new double[m_pointsExpected];
                m_pointsAcquired = 0;
            }
        }

        public double MinValue
        {
            get
            {
                if (m_dataPoints.Length == 0)
                {
                    throw new ArgumentException("No data points");
                }
                double min = m_dataPoints[0];
                // Scans the whole buffer, so unfilled slots count as 0 while acquisition is
                // running; MaxValue does the same.
                for (int i = 0; i < m_dataPoints.Length; ++i)
                {
                    if (m_dataPoints[i] < min)
                    {
                        min = m_dataPoints[i];
                    }
                }
                return min;
            }

        }
        public double MaxValue
        {

            get
            {
                if (m_dataPoints.Length == 0)
                {
                    throw new ArgumentException("No data points");
                }
                double max = m_dataPoints[0];
                for (int i = 0; i < m_dataPoints.Length; ++i)
                {
                    if (m_dataPoints[i] > max)
                    {
                        max = m_dataPoints[i];
                    }
                }
                return max;
            }
        }

        public string Summary
        {
            get
            {
                // Null only before run info is set. Otherwise MinValue and MaxValue are used, and
                // they throw on an empty buffer.
                if (null == m_dataPoints) return "No data";

                bool foundOne = false;
                int i = 0;
                // Stops at the first non-zero value. If every value is 0, i ends equal to the
                // length and the reported value is 0.0.
                while (!foundOne && i < m_dataPoints.Length)
                {
                    if (m_dataPoints[i] != 0)
                    {
                        foundOne = true;
                    }
                    else
                    {
                        i++;
                    }
                }

                // Placeholder {5} is the maximum times the Y-axis multiplier, so this also needs
                // run info to be set.
                return String.Format("Number of data points: {0}\n  Minimum value: {1}\n  Maximum value: {2} ({5} scaled)\n  First non-zero point has index {3} and value {4}",
                    m_dataPoints.Length,
                    this.MinValue,
                    this.MaxValue,
                    i,                      // index of first non-zero point
                    i < m_dataPoints.Length ? m_dataPoints[i] : 0.0,
                    this.MaxValue * this.YAxisMultipler);
            }

        }

        public override string ToString()
        {
            // Without run info, the default type-name text is returned.
            if (null == this.ChromTraceRunInfo)
            {
                return base.ToString();
            }
            return this.ChromTraceRunInfo.TraceName;
        }
    }
}
