/*
 * Drives the run side of frmMain: starting runs from Do Run, stopping and aborting them, the
 * run-info dialog, trigger mapping, run counts, run-data viewing, readiness and the handling of
 * logged errors. Most tests start from Ready, which connects, installs a method of a given run
 * time, sets the Runs box and waits for the Ready state. StartRun then answers frmRunInfo with a
 * vial and expected ID so the run can begin. Stopped calls a run step directly while a timer keeps
 * setting the stop flag. Downloads reads the MethodChanged lines of lstTopClient, so a test can
 * count method downloads and read their trigger without running a whole sequence.
 * ChromatographicSignal is checked on its own, without a window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.RapidControl.ControlInterfaces;
using Agilent.RapidControl.DataCompareInterfaces;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.ProcessInterfaces;
using Agilent.RapidControl.RCObjects;
using Agilent.RapidControl.Types;
using Xunit;

namespace OzDriverTester.Tests
{
    [Collection("UI")]
    public class RunTests
    {
        /// <summary>Connected main window with a method of runTime minutes, ready, Runs box set to runs.</summary>
        private static frmMain Ready(string runTime, string runs)
        {
            frmMain main = T.Connect("127.0.0.3");
            // The method XML in m_xmlActualMethod is replaced directly with one of the given run
            // time in minutes.
            Ui.Set(main, "m_xmlActualMethod", T.Method(main, runTime));
            SetRuns(main, runs);
            Assert.True(Ui.WaitFor(() => Ui.Get<Label>(main, "lblReadyState").Text == "Ready", 10000));
            return main;
        }

        private static void SetRuns(frmMain main, string runs)
        {
            // Control.OnValidated raises the Validated event, so the box's handlers run as if
            // focus had left it; setting Text does not raise that event.
            TextBox box = Ui.Get<TextBox>(main, "txtRuns");
            box.Text = runs;
            Ui.Call(box, "OnValidated", EventArgs.Empty);
        }

        private static Func<Form, string, string> StartRun(string vial, string id = "")
        {
            // Only frmRunInfo is filled in and started; every other form gets null.
            return (f, t) => f is frmRunInfo ? T.Drive(f, () =>
            {
                Ui.Get<TextBox>(f, "txtFrontVialNumber").Text = vial;
                Ui.Get<TextBox>(f, "txtExpectedID").Text = id;
                Ui.Click(f, "btnStartRun");
            }) : null;
        }

        private static List<string> Log(frmMain main, string part)
        {
            // Entries are matched by substring, so the count includes every logbook entry that
            // contains part anywhere.
            return main.Logbook.Where(e => e.Contains(part)).ToList();
        }

        private static RCInjectionInfo Injection(string id)
        {
            // The vial is always "3"; only the injector id differs between calls.
            return new RCInjectionInfo(new RCInjectorType { InjectorTypeID = id, Injection = new RCInjectionType { InjectionVial = "3" } });
        }

        /// <summary>Calls a run step on the UI thread while the stop flag is kept set, so it ends at its first wait.</summary>
        private static void Stopped(frmMain main, string step, params object[] args)
        {
            Ui.Set(main, "m_notReadyWait", TimeSpan.FromMinutes(1));
            // The timer fires at once and then every 20 ms on a pool thread, so the flag is set
            // again even if the step clears it. Disposing the timer at the end of the using stops
            // the firing.
            using (new System.Threading.Timer(o => Ui.Set(main, "m_bStopRequested", true), null, 0, 20))
            {
                Ui.Call(main, step, args);
                // AbortRun follows every step while the flag is still being set.
                Ui.Call(main, "AbortRun");
            }
        }

        private static List<string> Downloads(frmMain main)
        {
            // Each line of lstTopClient that contains MethodChanged counts as one method download.
            return Ui.Get<ListBox>(main, "lstTopClient").Items.Cast<object>().Select(o => o.ToString()).Where(s => s.Contains("MethodChanged")).ToList();
        }

        [Fact]
        public void DoRunRunsTheSequenceAsOftenAsTheRunsBoxSays()
        {
            // states and counts gather each distinct run-state and Runs-box text seen while the
            // sequence runs.
            List<string> states = new List<string>(), counts = new List<string>();
            T.Run(() =>
            {
                frmMain main = Ready("0.02", "2");
                Button run = Ui.Get<Button>(main, "btnDoRun");
                Label state = Ui.Get<Label>(main, "lblRunState");
                TextBox runs = Ui.Get<TextBox>(main, "txtRuns");
                // Do Run is disabled while the sequence runs; its return to enabled ends the wait,
                // which may take up to 60 s.
                Ui.Click(main, "btnDoRun");
                Assert.False(run.Enabled);
                Assert.True(Ui.WaitFor(() =>
                {
                    if (!states.Contains(state.Text)) states.Add(state.Text);
                    if (!counts.Contains(runs.Text)) counts.Add(runs.Text);
                    return run.Enabled;
                }, 60000));
                // The Runs box ends back at 2 and the state at Idle; the "1" recorded in counts
                // shows the box stepped down during the sequence.
                Assert.True(Ui.WaitFor(() => runs.Text == "2", 3000));
                Assert.True(Ui.WaitFor(() => state.Text == "Idle", 3000));
                // Two runs mean two completion audit entries, two downloads at 0.02 min and 20 Hz,
                // and two acquisition messages.
                Assert.Equal(2, Log(main, "Run complete: GC_Front vial 3").Count(e => e.EndsWith("(LogDataAuditTrailEntry)")));
                Assert.Equal(2, Log(main, "Method downloaded: run time 0.02 min, 20 Hz, trigger Injector. (LogInformationMessage)").Count);
                Assert.Equal(2, Log(main, "Data acquisition complete.").Count);
                Assert.Contains(Downloads(main), s => s.Contains("trigger=\"Injector\""));
                main.Close();
            }, StartRun("3"));
            Assert.Contains("1", counts);
            Assert.Contains("Running", states);
            Assert.Contains("PostRun", states);
        }

        [Fact]
        public void StopRunEndsTheSequenceAndAbortRunAbortsTheDevicesRun()
        {
            T.Run(() =>
            {
                frmMain main = Ready("1", "1");
                Button run = Ui.Get<Button>(main, "btnDoRun"), abort = Ui.Get<Button>(main, "btnAbortRun");
                Label state = Ui.Get<Label>(main, "lblRunState");
                // Stop ends the sequence: Do Run comes back while the device still reports Running
                // and no abort is logged. Only Abort Run brings the state to Idle, with one abort
                // entry.
                Ui.Click(main, "btnDoRun");
                Assert.True(Ui.WaitFor(() => state.Text == "Running", 20000));
                Ui.Click(main, "btnStopRun");
                Assert.True(Ui.WaitFor(() => run.Enabled, 5000));
                Assert.Equal("Running", state.Text);
                Assert.Empty(Log(main, "Run aborted"));
                // Connect leaves Abort Run disabled; it is enabled here to reach its handler.
                abort.Enabled = true;
                Ui.Click(main, "btnAbortRun");
                Assert.True(Ui.WaitFor(() => state.Text == "Idle", 5000));
                Assert.Single(Log(main, "Run aborted at"));
                main.Close();
            }, StartRun("4"));
        }

        [Fact]
        public void AbortLevelErrorDuringARunAsksAndCancelAbortsTheRun()
        {
            T.Run(() =>
            {
                frmMain main = Ready("1", "1");
                Ui.Click(main, "btnDoRun");
                Assert.True(Ui.WaitFor(() => Ui.Get<Button>(main, "btnDoRun").Enabled, 30000));
                // Expected ID XY differs from the ID read at vial 5, which raises an abort-level
                // error. The handler answers Retry prompts with Cancel and passes every other form
                // to the vial-5 run-info handler, so only this run is aborted, and it is logged
                // once as LogAndAbortCurrentRunOnly.
                Assert.Contains(Ui.Messages, m => m == "Retry (manual operation) or Cancel/Abort?: LogAndAbortCurrentRunOnly: Sample ID mismatch at vial 5: expected 'XY', read 'Vial5'.");
                Assert.Single(Log(main, "Run aborted at"));
                Assert.Single(Log(main, "Sample ID mismatch at vial 5"), e => e.EndsWith("(LogAndAbortCurrentRunOnly)"));
                main.Close();
            }, (f, t) => t != null && t.StartsWith("Retry") ? "Cancel" : StartRun("5", "XY")(f, t));
        }

        [Fact]
        public void ViewDataShowsTheSignalsOfTheLastRun()
        {
            List<string> shown = new List<string>();
            T.Run(() =>
            {
                frmMain main = Ready("0.01", "1");
                // View Data before any run must yield no frmRunData: each such form adds three
                // entries, and only three are expected in all.
                Ui.Menu(main, "mnuViewData");
                Ui.Click(main, "btnDoRun");
                Assert.True(Ui.WaitFor(() => Ui.Get<Button>(main, "btnDoRun").Enabled, 30000));
                Ui.Menu(main, "mnuViewData");
                main.Close();
            }, (f, t) =>
            {
                // Records the signal list, the summary text and "row count|time|value" of the
                // second data row.
                if (!(f is frmRunData)) return StartRun("6")(f, t);
                ListBox signals = Ui.Get<ListBox>(f, "lstSignals");
                DataGridView points = Ui.Get<DataGridView>(f, "dgvPoints");
                shown.Add(string.Join(",", signals.Items.Cast<object>()));
                shown.Add(Ui.Get<TextBox>(f, "txtSummary").Text);
                shown.Add(points.RowCount + "|" + points.Rows[1].Cells[0].Value + "|" + points.Rows[1].Cells[1].Value);
                return null;
            });
            Assert.Equal(3, shown.Count);
            Assert.Equal("Front G2614A,Back G2755A,Aux1 G2617A,Aux2 G2618A,Aux3 G3306B", shown[0]);
            Assert.StartsWith("Number of data points: 12" + Environment.NewLine + "  Minimum value: ", shown[1]);
            // 0.01 min is 0.6 s, which at 20 Hz gives 12 points; the second point's time, 1/20 s,
            // is 1/1200 min.
            Assert.StartsWith("12|" + (1 / 1200.0) + "|", shown[2]);
        }

        [Theory]
        [InlineData("rbFrontInjector", "3", "", "", "", "GC_Front|3|False|0|")]
        [InlineData("rbFrontInjector", "200", "", "", "", "refused: Vial 200 is outside the tray of GC_Front")]
        [InlineData("rbFrontInjector", "5", "", "", "AB", "GC_Front|5|False|0|AB")]
        [InlineData("rbFrontInjector", "120", "", "", "AB", "GC_Front|120|False|0|")]
        [InlineData("rbBackInjector", "", "5", "2", "", "GC_Back|5|True|2|")]
        [InlineData("rbBackInjector", "", "5", "9", "", "refused: Injection volume 9 uL is outside the syringe range")]
        [InlineData("rbValve", "0", "1", "", "", "GC_Valve1|0|False|0|")]
        [InlineData("rbImmediate", "", "", "", "", "Immediate|0|False|0|")]
        [InlineData("rbMSS", "", "", "", "", "MiniSampleStation|0|False|0|")]
        public void RunInfoValidatesEachInjectionTypeThroughTheDriver(string type, string front, string back, string volume, string id, string expected)
        {
            string got = null;
            T.Run(() =>
            {
                object process = OzUtils.FindInstInConfigXml("7890 GC").MakeRCObject<IRCProcessIFChromTrace>();
                RCInjectionInfo info = frmRunInfo.GetRunInfo(process);
                // got is overwritten only when GetRunInfo returns info, so a refusal text set by
                // the dialog lambda stays in place.
                if (info != null)
                {
                    IRCInjectionType inj = info.Injectors[0].Injection;
                    // Joined as injector|vial|volume given|volume|sample id, the layout of every
                    // expected string.
                    got = string.Join("|", info.Injectors[0].InjectorTypeID, inj.InjectionVial, inj.VolumeSpecified, inj.InjectionVolume, inj.SampleID);
                }
            }, (f, t) => f is frmRunInfo ? T.Drive(f, () =>
            {
                Ui.Get<RadioButton>(f, type).Checked = true;
                Ui.Get<TextBox>(f, "txtFrontVialNumber").Text = front;
                Ui.Get<TextBox>(f, "txtBackVialNumber").Text = back;
                Ui.Get<TextBox>(f, "txtMethodVolumeOverride").Text = volume;
                Ui.Get<TextBox>(f, "txtExpectedID").Text = id;
                Ui.Click(f, "btnStartRun");
                // A form still visible after Start Run has refused the entry: the last message,
                // stripped of its fixed prefix, is recorded and the dialog is cancelled.
                if (f.Visible)
                {
                    got = "refused: " + Ui.Messages.Last().Replace("OZ Injection Source: Invalid Vial/Volume Specified: ", "");
                    Ui.Click(f, "btnCancel");
                }
            }) : null);
            // StartsWith lets a refusal case match only the start of its message.
            Assert.StartsWith(expected, got);
        }

        [Fact]
        public void PerformRunDownloadsWithTheTriggerTheInjectorMapsTo()
        {
            List<string> triggers = new List<string>();
            T.Run(() =>
            {
                frmMain main = Ready("0.01", "1");
                string method = Ui.Get<string>(main, "m_xmlActualMethod");
                // Each injector id goes through PerformRun once with the stop flag kept set. The
                // newest download line is cut from "trigger=" and its quoted value taken: for
                // example, GC_Valve2 maps to Valve and EXTERNAL to External.
                foreach (string id in new[] { "GC_Front", "Immediate", "MiniSampleStation", "GC_Valve2", "EXTERNAL" })
                {
                    Stopped(main, "PerformRun", method, Injection(id));
                    string last = Downloads(main).Last();
                    triggers.Add(last.Substring(last.IndexOf("trigger=")));
                }
                main.Close();
            });
            Assert.Equal(new[] { "Injector", "Immediate", "MiniSampleStation", "Valve", "External" },
                triggers.Select(s => s.Split('"')[1]));
        }

        [Fact]
        public void RunSequenceRunsAsOftenAsTheCountSaysAndAtLeastOnce()
        {
            List<int> runs = new List<int>();
            T.Run(() =>
            {
                frmMain main = Ready("0.01", "3");
                string method = Ui.Get<string>(main, "m_xmlActualMethod");
                TextBox box = Ui.Get<TextBox>(main, "txtRuns");
                // For each Runs text, the test records the box value after validation and the
                // downloads from one RunSequence call. "3" stays 3 and downloads 3 times, "0"
                // stays 0 yet downloads once, and "many" becomes 1 and downloads once.
                foreach (string count in new[] { "3", "0", "many" })
                {
                    SetRuns(main, count);
                    runs.Add(int.Parse(box.Text));
                    int before = Downloads(main).Count;
                    Stopped(main, "RunSequence", method, Injection("EXTERNAL"));
                    runs.Add(Downloads(main).Count - before);
                }
                main.Close();
            });
            Assert.Equal(new[] { 3, 3, 0, 1, 1, 1 }, runs);
        }

        [Fact]
        public void ChromatographicSignalCollectsTheExpectedPoints()
        {
            ChromatographicSignal s = new ChromatographicSignal();
            // Seconds throws until run info is set, and null run info is refused.
            Assert.Throws<InvalidOperationException>(() => s.Seconds);
            Assert.Throws<ArgumentNullException>(() => s.ChromTraceRunInfo = null);
            s.ChromTraceRunInfo = new Agilent.Analytical.GC7890.Driver.GCTraceInfo { TraceName = "FID", RunTime = 2.5, SampleFreq = 10, YAxisMult = 2 };
            // Run time 2.5 × sample frequency 10 = 25 expected points.
            Assert.Equal(25, s.ExpectedPoints);
            Assert.False(s.AcquisitionComplete);
            // Ten points from −3 to 6 make 10 / 25 = 40 percent, and each scaled value is doubled.
            // Point 6 sits at 6 / 10 = 0.6 on Seconds and 0.6 / 60 = 0.01 on XAxis, and an index
            // not yet acquired, up to 24, reads 0.
            for (int i = 0; i < 10; i++)
                s.AcquirePoint(i - 3);
            Assert.Equal(40, s.PercentComplete);
            Assert.Equal(new double[] { -6, -4, -2, 0, 2, 4, 6, 8, 10, 12 }, s.ScaledData);
            Assert.Equal(0.6, s.Seconds[6], 10);
            Assert.Equal(0.01, s.XAxis[6], 10);
            Assert.Equal(10, s.XAxis.Length);
            Assert.Equal(-3, s.MinValue);
            Assert.Equal(6, s.MaxValue);
            Assert.Equal(0, s[24]);
            Assert.Throws<ArgumentOutOfRangeException>(() => s[25]);
            Assert.Throws<ArgumentOutOfRangeException>(() => s[-1]);
            // Twenty more points would pass the 25 expected; only 15 are taken, so the count stops
            // at 25 and −9 becomes the minimum.
            for (int i = 0; i < 20; i++)
                s.AcquirePoint(-9);
            Assert.True(s.AcquisitionComplete);
            Assert.Equal(100, s.PercentComplete);
            Assert.Equal(25, s.AcquiredPoints);
            Assert.Equal("Number of data points: 25\n  Minimum value: -9\n  Maximum value: 6 (12 scaled)\n  First non-zero point has index 0 and value -3", s.Summary);
            Assert.Equal("FID", s.ToString());

            // New run info starts the signal over.
            s.ChromTraceRunInfo = new Agilent.Analytical.GC7890.Driver.GCTraceInfo { TraceName = "FID", RunTime = 1, SampleFreq = 10, YAxisMult = 2 };
            Assert.Equal(0, s.AcquiredPoints);
            Assert.Empty(s.ScaledData);
        }

        [Fact]
        public void DriverIsReadyForARunOnlyOnlineReadyAndIdle()
        {
            T.Run(() =>
            {
                frmMain main = Ui.NewMain();
                // Sets the three states through their event handlers and then asks the window;
                // each false case below changes just one of Online, Ready and Idle.
                Func<EDeviceConnectionStates, EDeviceReadyStates, EDeviceRunStates, bool> ready = (c, r, s) =>
                {
                    Ui.Call(main, "HandleConnectionStateEvent", c);
                    Ui.Call(main, "HandleReadyStateEvent", r);
                    Ui.Call(main, "HandleRunStateEvent", s);
                    return main.IsDriverReadyForRun();
                };
                Assert.True(ready(EDeviceConnectionStates.Online, EDeviceReadyStates.Ready, EDeviceRunStates.Idle));
                // The handlers also write the states into the three labels.
                Assert.Equal("Online|Ready|Idle", string.Join("|", new[] { "lblConnectionState", "lblReadyState", "lblRunState" }.Select(n => Ui.Get<Label>(main, n).Text)));
                Assert.False(ready(EDeviceConnectionStates.Monitor, EDeviceReadyStates.Ready, EDeviceRunStates.Idle));
                Assert.False(ready(EDeviceConnectionStates.Online, EDeviceReadyStates.NotReady, EDeviceRunStates.Idle));
                Assert.False(ready(EDeviceConnectionStates.Online, EDeviceReadyStates.Ready, EDeviceRunStates.PreRun));
                Assert.False(ready(EDeviceConnectionStates.Online, EDeviceReadyStates.Ready, EDeviceRunStates.Standby));
                main.Close();
            });
        }

        [Fact]
        public void LogErrorsGoToTheLogBookWithTheirSeverityAndAbortLevelOnesAskDuringARun()
        {
            T.Run(() =>
            {
                frmMain main = T.Connect("127.0.0.3");
                // Every error code must end the newest logbook entry as ": message (code)".
                foreach (ELogErrorCodes code in Enum.GetValues(typeof(ELogErrorCodes)))
                {
                    Ui.Call(main, "HandleLogError", code, "m" + code, "m" + code);
                    Assert.EndsWith(": m" + code + " (" + code + ")", main.Logbook.Last());
                }
                // When message and detail differ, the detail alone becomes the entry.
                Ui.Call(main, "HandleLogError", ELogErrorCodes.LogWarningMessage, "msg", "detail");
                Assert.Equal("detail", main.Logbook.Last());
                // Outside a run, no code prompts for Retry.
                Assert.DoesNotContain(Ui.Messages, m => m.StartsWith("Retry"));
                // With m_isRunInProgress set, both abort-level codes prompt. The first prompt gets
                // null and aborts nothing; the second is answered Cancel and leads to exactly one
                // abort entry, of either accepted wording.
                Ui.Set(main, "m_isRunInProgress", true);
                Ui.Call(main, "HandleLogError", ELogErrorCodes.LogAndAbortSequence, "first", "first");
                Func<int> aborts = () => main.Logbook.Count(e => e.Contains("AbortRun: no run in progress.") || e.Contains("Run aborted at"));
                Assert.Equal(0, aborts());
                Ui.Call(main, "HandleLogError", ELogErrorCodes.LogAndAbortSequenceAfterRunCompletes, "second", "second");
                Assert.Equal(1, aborts());
                Assert.Equal(2, Ui.Messages.Count(m => m.StartsWith("Retry (manual operation) or Cancel/Abort?: ")));
                Ui.Set(main, "m_isRunInProgress", false);
                main.Close();
            }, (f, t) => t != null && t.Contains("second") ? "Cancel" : null);
        }

        [Theory]
        [InlineData(ExtendedLogEventArg.LogCategory.Message, ExtendedLogEventArg.Action.Abort, "LogInformationMessage")]
        [InlineData(ExtendedLogEventArg.LogCategory.Event, ExtendedLogEventArg.Action.ReInject, "LogWarningMessage")]
        [InlineData(ExtendedLogEventArg.LogCategory.Error, ExtendedLogEventArg.Action.ReInject, "LogAndAbortCurrentRunOnly")]
        [InlineData(ExtendedLogEventArg.LogCategory.Error, ExtendedLogEventArg.Action.Abort, "LogAndAbortSequence")]
        [InlineData(ExtendedLogEventArg.LogCategory.Error, ExtendedLogEventArg.Action.None, "LogAndAbortSequence")]
        public void LogError2IsLoggedWithTheSeverityItsCategoryAndReactionMapTo(ExtendedLogEventArg.LogCategory category, ExtendedLogEventArg.Action reaction, string severity)
        {
            T.Run(() =>
            {
                frmMain main = Ui.NewMain();
                // Category and requested action map to a severity. Messages become
                // LogInformationMessage even with Abort, and events LogWarningMessage. Errors
                // become LogAndAbortCurrentRunOnly for ReInject and LogAndAbortSequence for Abort
                // or None.
                Ui.Call(main, "HandleLogError2", null, new ExtendedLogEventArg(category, reaction, "note"));
                Assert.Single(main.Logbook, e => e.EndsWith(": note (" + severity + ")"));
                main.Close();
            });
        }

        [Fact]
        public void DoRunRefusesARunWithoutInjectorOrMethod()
        {
            T.Run(() =>
            {
                frmMain main = T.Connect("127.0.0.3");
                // An injection with an empty injector array counts as bad, just like a null one;
                // an empty method string has its own error.
                RCInjectionInfo none = Injection("GC_Front");
                none.Injectors = new IRCInjectorType[0];
                main.DoRun(null, "<GCSettings/>");
                main.DoRun(none, "<GCSettings/>");
                main.DoRun(Injection("GC_Front"), "");
                Assert.Equal(2, Ui.Messages.Count(m => m.StartsWith("Oz Driver Tester Error!: ") && m.Contains("Bad Injection Information. No run possible.")));
                Assert.Single(Ui.Messages, m => m.StartsWith("Oz Driver Tester Error!: ") && m.Contains("7890 MethodXML passed in is null or empty."));
                // None of the refused calls leaves Do Run disabled or downloads a method.
                Assert.True(Ui.Get<Button>(main, "btnDoRun").Enabled);
                Assert.Empty(Downloads(main));
                main.Close();
            });
        }
    }
}
