/*
 * Checks monitor-trace plotting in three layers: the whole main window collecting from a connected
 * device, the TastyPlot and HastyPlot controls fed directly, and the frmMain methods
 * GetAndPlotData and FormatDataPoints fed by FixedTrace. Each test sets FixedTrace's times and
 * data itself. Points and All read the first series of a plot's chart control; All copies it to an
 * array so arguments and values can be compared in order. Header builds the expected group title
 * from the actual configuration XML. Monitor data reaches the window through m_gcRCControl, which
 * the FixedTrace test fills and then clears at its end.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.Analytical.GC7890.Driver;
using Agilent.RapidControl.ControlInterfaces;
using Agilent.RapidControl.DataInterfaces;
using DevExpress.XtraCharts;
using Xunit;

namespace OzDriverTester.Tests
{
    public class MonitorTraceTests
    {
        private static SeriesPointCollection Points(TastyPlot plot)
        {
            return Ui.Get<ChartControl>(plot, "rtPlot").Series[0].Points;
        }

        private static SeriesPoint[] All(TastyPlot plot)
        {
            SeriesPointCollection p = Points(plot);
            return Enumerable.Range(0, p.Count).Select(i => (SeriesPoint)p.GetElementByIndex(i)).ToArray();
        }

        private static string Header(frmMain main, int trace)
        {
            // Takes the trace-th Detector element, counting from 1, of m_xmlActualConfig; the
            // title is expected as "name - units".
            XElement det = XElement.Parse(Ui.Get<string>(main, "m_xmlActualConfig")).Descendants("Detector").ElementAt(trace - 1);
            return (string)det.Attribute("name") + " - " + (string)det.Attribute("units");
        }

        [Fact]
        public void MonitorTraceGrowsSwitchesTracesAndSavesData()
        {
            // A fresh file name in the temp folder. It is seeded with one line so the test can
            // show that saving appends rather than overwrites, and finally deletes it even when an
            // assertion fails.
            string csv = Path.Combine(Path.GetTempPath(), "oztrace" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(csv, "earlier" + Environment.NewLine);
            try
            {
                T.Run("127.0.0.1", main =>
                {
                    // Starting collection flips the button to its stop caption, and the bottom
                    // group names the plotted trace.
                    Ui.Click(main, "btnCollectMonitorTrace");
                    Control top = Ui.Get<Control>(main, "grpTopArea"), bottom = Ui.Get<Control>(main, "grpBottomArea");
                    Assert.Equal("Stop Monitor Trace", ConnectTests.Text(main, "btnCollectMonitorTrace"));
                    Assert.Equal("DriverClientArea - Plotting MonitorTrace {1}", bottom.Text);
                    TastyPlot plot = Ui.Get<TastyPlot>(main, "m_myTastyPlot");
                    TextBox text = Ui.Get<TextBox>(main, "m_txtDataPoints");
                    Assert.True(Ui.WaitFor(() => Points(plot).Count > 0, 5000));
                    Assert.Equal(Header(main, 1), top.Text);
                    // Two snapshots, so the wait below proves that both the text box and the plot
                    // keep growing on later polls.
                    int length = text.Text.Length;
                    double last = All(plot).Last().NumericalArgument;
                    Assert.True(Ui.WaitFor(() => text.Text.Length > length && All(plot).Last().NumericalArgument > last, 5000));
                    Assert.Contains("Signal Data[", text.Text);

                    // Choosing another radio button changes the bottom title at once; the top
                    // title follows within the next polls.
                    Ui.Get<RadioButton>(main, "rbSignal2").Checked = true;
                    Assert.Equal("DriverClientArea - Plotting MonitorTrace {2}", bottom.Text);
                    Assert.True(Ui.WaitFor(() => top.Text == Header(main, 2), 5000), top.Text);
                    Ui.Get<RadioButton>(main, "rbTestPlot").Checked = true;
                    Assert.Equal("DriverClientArea - Plotting MonitorTrace {DriverTestPlot}", bottom.Text);
                    Assert.True(Ui.WaitFor(() => top.Text != Header(main, 2) && top.Text.Contains(" - "), 5000), top.Text);

                    // Saving brings up a file dialog that the second lambda answers; the file must
                    // then gain at least two lines beyond the seeded one.
                    Ui.Menu(main, "fileToolStripMenuItem");
                    Ui.Menu(main, "saveTraceDataToolStripMenuItem");
                    Assert.True(Ui.WaitFor(() => File.ReadAllLines(csv).Length > 2, 5000));
                    Ui.Click(main, "btnCollectMonitorTrace");
                    Assert.Equal("Connected", ConnectTests.Text(main, "lblStatus"));
                    // Stopping returns the status to Connected. The seeded line stays first, and
                    // every saved line is "time,value" in the current culture, with times in
                    // ascending order.
                    Assert.Equal("earlier", File.ReadLines(csv).First());
                    string[] lines = File.ReadAllLines(csv).Skip(1).ToArray();
                    double[] times = lines.Select(l => double.Parse(l.Split(',')[0], CultureInfo.CurrentCulture)).ToArray();
                    Assert.All(lines, l => double.Parse(l.Split(',')[1], CultureInfo.CurrentCulture));
                    Assert.Equal(times.OrderBy(t => t), times);
                    // After another 1.5 s the file must not have grown, so saving ended with the
                    // stop; the + 1 is the seeded line.
                    Ui.Pump(1500);
                    Assert.Equal(lines.Length + 1, File.ReadAllLines(csv).Length);
                }, (form, msg) =>
                {
                    // Only a form without message text whose type name contains DialogForm is
                    // handled: the path goes into its editable combo box, Open is pressed and an
                    // empty answer is returned.
                    if (msg != null || !(form.GetType().FullName ?? "").Contains("DialogForm"))
                        return null;
                    T.Descendants(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = csv;
                    T.Descendants(form).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    return "";
                });
            }
            finally
            {
                File.Delete(csv);
            }
        }

        [Fact]
        public void MorePointsAveragesBinsAndKeepsATimeWindow()
        {
            Ui.Run(() =>
            {
                TastyPlot plot = new TastyPlot();
                plot.SetSignalInfo("trace", "pA", 2, 10);   // y doubled; a window of 10 x 0.2 = 2 s
                // Samples closer than 0.2 s to the first of their bin share it: {0, 0.1}, {0.3, 0.35}, {1}, {1.5 NaN}.
                plot.MorePoints(new double[] { 1, 3, 5, 7, 9, double.NaN }, new double[] { 0, 0.1, 0.3, 0.35, 1, 1.5 });
                // The test reads arguments × 60 as seconds: {0, 0.1} averages to 0.05 and {0.3,
                // 0.35} to 0.325. Values are averaged and doubled: (1 + 3) / 2 × 2 = 4, (5 + 7) /
                // 2 × 2 = 12 and 9 × 2 = 18. The NaN bin gives an empty point.
                SeriesPoint[] p = All(plot);
                Assert.Equal(new[] { 0.05, 0.325, 1, 1.5 }, p.Select(s => Math.Round(s.NumericalArgument * 60, 6)));
                Assert.Equal(new[] { 4.0, 12, 18 }, p.Take(3).Select(s => s.Values[0]));
                Assert.True(p[3].IsEmpty);

                // Points older than the newest time less the window go; the new block is kept whole.
                plot.MorePoints(new double[] { 1, 2 }, new double[] { 1.6, 3.1 });
                // The newest time is 3.1 s, so everything before 3.1 − 2 = 1.1 s goes: 0.05, 0.325
                // and 1 drop, and 1.5 stays.
                Assert.Equal(new[] { 1.5, 1.6, 3.1 }, All(plot).Select(s => Math.Round(s.NumericalArgument * 60, 6)));

                // Mismatched blocks are ignored; a block starting before the last point restarts the plot.
                plot.MorePoints(new double[] { 1, 2 }, new double[] { 4 });
                // Two values against one time leave the three points as they were; the block at
                // 0.5 s, earlier than 3.1 s, then clears the plot and leaves only 6 × 2 = 12.
                Assert.Equal(3, Points(plot).Count);
                plot.MorePoints(new double[] { 6 }, new double[] { 0.5 });
                Assert.Equal(new[] { 12.0 }, All(plot).Select(s => s.Values[0]));
            });
        }

        [Fact]
        public void HastyPlotKeepsItsFrequencyAcrossInit()
        {
            Ui.Run(() =>
            {
                HastyPlot plot = new HastyPlot();
                plot.SetNewFrequency(10);
                plot.Init();
                plot.AddPoints(new double[] { 1, 2 });
                // Init must keep the frequency set before it; the buffer length 1200 is 10 × 120,
                // in line with 6000 = 50 × 120 below.
                Assert.Equal(10, plot.SampleFrequency);
                Assert.Equal(1200, Ui.Get<double[]>(plot, "m_arDataPoints").Length);
            });
        }

        [Fact]
        public void HastyPlotEmptiesAtANewFrequencyAndDrawsOnlyIntoNewColumns()
        {
            Ui.Run(() =>
            {
                HastyPlot plot = new HastyPlot { Size = new Size(220, 120) };
                plot.SetNewFrequency(50);   // 6000 points over 198 pixels: 30 points a column
                plot.AddPoints(Enumerable.Repeat(100.0, 100).ToArray());
                plot.AddPoints(new[] { 100.0 });
                // A new Bitmap starts fully transparent, so an alpha of 0 at every pixel proves
                // PlotNewPoints drew nothing.
                using (Bitmap drawn = new Bitmap(220, 120))
                {
                    using (Graphics g = Graphics.FromImage(drawn))
                        plot.PlotNewPoints(g, 100);
                    // The last point stays in the last drawn column, so nothing is drawn.
                    for (int x = 0; x < drawn.Width; x++)
                        for (int y = 0; y < drawn.Height; y++)
                            Assert.Equal(0, drawn.GetPixel(x, y).A);
                }

                // Changing the frequency empties the buffer, so one new point leaves exactly one
                // valid point.
                plot.SetNewFrequency(1);
                plot.AddPoints(new[] { 5.0 });
                Assert.Equal(1, Ui.Get<int>(plot, "m_nNbrValidPoints"));
            });
        }

        /// <summary>The stand-in controller with monitor data set by the test.</summary>
        private class FixedTrace : GCController, IRCControlMonitorTrace
        {
            /// <summary>
            /// Times and Data are handed out as they stand on every call; tests set them through
            /// Block, or directly to make the lengths differ.
            /// </summary>
            public double[] Times, Data;
            public string Name = "T";

            void IRCControlMonitorTrace.GetMonitorTraceData(int traceNumber, out IRCMonitorTraceDataInfo info, out double[] timePoints, out double[] dataPoints)
            {
                // The trace name is Name followed by the trace number, "T1" for trace 1, and the y
                // multiplier 2 doubles every plotted and listed value.
                info = new GCTraceInfo { TraceName = Name + traceNumber, YAxisTitle = "U", YAxisMult = 2 };
                timePoints = Times;
                dataPoints = Data;
            }
        }

        private static void Block(FixedTrace gc, int from, int count)
        {
            // Sample i sits at time i × 0.5 with value i, so Block(gc, 0, 5000) spans times 0 to
            // 2499.5 with values 0 to 4999.
            gc.Times = Enumerable.Range(from, count).Select(i => i * 0.5).ToArray();
            gc.Data = Enumerable.Range(from, count).Select(i => (double)i).ToArray();
        }

        private static string Span(double from, double to)
        {
            // The header line the data text box must contain for a block running from from to to.
            return string.Format("Signal Data[{0} - {1}]:", from, to);
        }

        [Fact]
        public void FirstBlockIsTrimmedAndEveryBlockScaled()
        {
            T.Run(null, main =>
            {
                FixedTrace gc = new FixedTrace();
                Ui.Set(main, "m_gcRCControl", gc);
                Action start = () =>
                {
                    // Calls the collect button's handler and then stops m_tmrGetData, so data is
                    // fetched only by the test's own GetAndPlotData calls.
                    Ui.Call(main, "btnCollectMonitorTrace_Click", main, EventArgs.Empty);
                    Ui.Get<Timer>(main, "m_tmrGetData").Stop();
                };
                Func<TastyPlot> plot = () => Ui.Get<TastyPlot>(main, "m_myTastyPlot");
                Func<string> text = () => Ui.Get<TextBox>(main, "m_txtDataPoints").Text;
                start();

                // First block: the last 3000 of 5000 samples, scaled by the trace's y multiplier.
                Block(gc, 0, 5000);
                // Only the last 3000 samples, i = 2000 to 4999, are kept: times 1000 to 2499.5.
                // The first scaled value, 2000 × 2 = 4000, opens the third text line, and the last
                // is 4999 × 2 = 9998.
                Ui.Call(main, "GetAndPlotData", 1);
                Assert.Equal("T1 - U", ConnectTests.Text(main, "grpTopArea"));
                Assert.Contains(Span(1000, 2499.5), text());
                Assert.StartsWith("4000 ", text().Split('\n')[2]);
                Assert.Equal(3000, Points(plot()).Count);
                Assert.Equal(9998, All(plot()).Last().Values[0]);

                // Later blocks are kept whole; broken blocks are dropped.
                Block(gc, 5000, 4000);
                // The whole second block, i = 5000 to 8999, is used: times 2500 to 4499.5, and the
                // last value is 8999 × 2 = 17998.
                Ui.Call(main, "GetAndPlotData", 1);
                Assert.Contains(Span(2500, 4499.5), text());
                Assert.Equal(17998, All(plot()).Last().Values[0]);
                int length = text().Length;
                // One time against 4000 values makes the block broken, and the text must keep its
                // length.
                gc.Times = new double[] { 5000 };
                Ui.Call(main, "GetAndPlotData", 1);
                Assert.Equal(length, text().Length);

                // Collecting again after a stop starts from a first block again.
                Ui.Call(main, "btnCollectMonitorTrace_Click", main, EventArgs.Empty);
                // The click above stopped collection, and start begins a new one, so this block is
                // trimmed again: i = 11000 to 13999, times 5500 to 6999.5, last value 13999 × 2 =
                // 27998, titled Again1.
                gc.Name = "Again";
                start();
                Block(gc, 9000, 5000);
                Ui.Call(main, "GetAndPlotData", 1);
                Assert.Equal("Again1 - U", ConnectTests.Text(main, "grpTopArea"));
                Assert.Contains(Span(5500, 6999.5), text());
                Assert.Equal(27998, All(plot()).Last().Values[0]);
                Ui.Call(main, "btnCollectMonitorTrace_Click", main, EventArgs.Empty);
                Ui.Set(main, "m_gcRCControl", null);
            });
        }

        [Fact]
        public void FormatDataPointsScalesInPlaceFiveToALine()
        {
            T.Run(null, main =>
            {
                // With m_signalScaling at 10, values are multiplied in place in the caller's
                // array, so 1 becomes 10 and 12 becomes 120.
                Ui.Set(main, "m_signalScaling", 10.0);
                double[] twelve = Enumerable.Range(1, 12).Select(i => (double)i).ToArray();
                string[] lines = ((string)Ui.Call(main, "FormatDataPoints", twelve)).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                Assert.Equal(10, twelve[0]);
                Assert.Equal(120, twelve[11]);
                // Each value is padded to 20 characters, five to a line, and each line ends in a
                // newline. Twelve values give lines of 100, 100 and 40 characters, and the final
                // newline leaves an empty fourth piece after the split.
                Assert.Equal(new[] { 100, 100, 40, 0 }, lines.Select(l => l.Length));
                Assert.Equal("10".PadRight(20) + "20".PadRight(20), lines[0].Substring(0, 40));
                Assert.Equal("110".PadRight(20) + "120".PadRight(20), lines[2]);
                // Exactly five values make one full line with its newline; no values give an empty
                // string.
                Assert.Equal(string.Concat(new[] { "10", "20", "30", "40", "50" }.Select(v => v.PadRight(20))) + Environment.NewLine,
                    Ui.Call(main, "FormatDataPoints", new double[] { 1, 2, 3, 4, 5 }));
                Assert.Equal("", Ui.Call(main, "FormatDataPoints", new double[0]));
            });
        }
    }
}
