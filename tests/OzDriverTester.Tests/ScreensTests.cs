/*
 * These tests drive the program's forms without a person at the keyboard. Each test builds a form
 * inside Ui.Run, or inside ConnectTests.InTempDir with T.Run. It reaches controls and private
 * fields by name through Ui.Get, Ui.Set, Ui.Click, Ui.Menu and Ui.Call. Message boxes are answered
 * automatically, and their text is collected in Ui.Messages for the assertions. The last test
 * passes a dialog handler to Ui.Run that fills in the signal options dialog when it opens modally,
 * then checks the files written into a unique temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.Analytical.WS7890.Client;
using Xunit;

namespace OzDriverTester.Tests
{
    public class ScreensTests
    {
        private static ComboBox Combo(Form f, string name)
        {
            return Ui.Get<ComboBox>(f, name);
        }

        [Fact]
        public void SignalOptionsGiveOneDefinitionPerRow()
        {
            Ui.Run(() =>
            {
                frmSignalOptions options = new frmSignalOptions();
                options.Show();
                Combo(options, "cboSource1").SelectedIndex = 1;    // Front Detector at 50 Hz
                Combo(options, "cboFreq1").SelectedIndex = 3;
                Combo(options, "cboSource2").SelectedIndex = 5;    // Oven Temp: the rate is for detectors only
                Combo(options, "cboFreq2").SelectedIndex = 6;
                Combo(options, "cboSource4").SelectedIndex = -1;
                // There is one entry per source row whether or not the row is used; row 3 is left
                // untouched and row 4 is cleared with -1, and both come back as null.
                SignalSourceInfo[] defs = options.GetSignalDefinitions();
                Assert.Equal(4, defs.Length);
                // Assert.Equal on object arrays compares the boxed values, so the rate must be
                // written as 50u; a plain int 50 would not equal the uint field.
                Assert.Equal(new object[] { SignalSourceModuleID.FlameIonizationDetector1, SignalSourceSubSystemID.HighSpeedDataCollection, 50u },
                    new object[] { defs[0].P0, defs[0].P1, defs[0].P3 });
                // For the oven row the signal ID in P2 is checked instead of the subsystem, and
                // its rate stays 0 even though a frequency was picked.
                Assert.Equal(new object[] { SignalSourceModuleID.OvenForColumn, SignalSourceSignalID.CurrentTemp, 0u },
                    new object[] { defs[1].P0, defs[1].P2, defs[1].P3 });
                Assert.Null(defs[2]);
                Assert.Null(defs[3]);
                options.Close();
            });
        }

        [Fact]
        public void SignalTestKeepsItsConfigurationFileAndClosesAfterFailedStarts()
        {
            ConnectTests.InTempDir(dir => T.Run(() =>
            {
                string config = Path.Combine(dir, "OzOhanaConfig.xml");
                // Loading and then saving must leave this marker content unchanged; Trim allows
                // for added surrounding whitespace.
                File.WriteAllText(config, "<Config>1</Config>");
                frmSignalTest test = new frmSignalTest();
                test.Show();
                Ui.Menu(test, "mnuFileLoad");
                Ui.Menu(test, "mnuFileSave");
                Assert.Equal("<Config>1</Config>", File.ReadAllText(config).Trim());

                // Without a GC each start fails, and the form still closes.
                Ui.Set(test, "m_strFilePath", dir);
                Ui.Click(test, "btnCollectSignalData");
                Ui.Click(test, "btnCollectSignalData");
                // Each of the two clicks must report its own failure, so exactly 2 matching
                // messages are expected.
                Assert.Equal(2, Ui.Messages.Count(m => m.Contains("btnCollectSignalData Error")));
                test.Close();
                Assert.True(test.IsDisposed);
            }));
        }

        [Fact]
        public void ConnectOkCreatesTheDriverFromTheProgramsFolder()
        {
            ConnectTests.InTempDir(dir => T.Run(() =>
            {
                frmConnect connect = new frmConnect();
                connect.Show();
                Ui.Click(connect, "btnOK");
                // The failure text joins every message box shown, so a failed connect explains
                // itself.
                Assert.True(connect.GCControlIF != null, string.Join(" | ", Ui.Messages));
                Assert.Equal(DialogResult.OK, connect.DialogResult);
                connect.Close();
            }));
        }

        [Fact]
        public void OhanaConnectionsShowAndUpdateAnyName()
        {
            ConnectTests.InTempDir(dir => T.Run(() =>
            {
                string file = Path.Combine(dir, "OhanaConnect.xml");
                // The file holds two entries; the form shows and updates the first one.
                File.WriteAllText(file, "<OhanaConnections><inst><name>Lab's GC</name><IPAddress>127.0.0.5</IPAddress><location>Bench</location></inst>"
                    + "<inst><name>Other</name><IPAddress>127.0.0.6</IPAddress><location>Shelf</location></inst></OhanaConnections>");
                frmOhanaConnections connections = new frmOhanaConnections();
                connections.Show();
                Assert.Equal("127.0.0.5", ConnectTests.Text(connections, "txtIPAddress"));
                Ui.Get<TextBox>(connections, "txtLocation").Text = "R&D <2>";
                Ui.Click(connections, "btnUpdateGC");
                // The new location contains the XML special characters & and <, and reading it
                // back with XElement proves they round-trip through the file.
                Assert.Equal("R&D <2>", (string)XElement.Load(file).Element("inst").Element("location"));
                Assert.Empty(Ui.Messages);
                connections.Close();
            }));
        }

        [Fact]
        public void SignalTestCollectsIntoTheChosenFolder()
        {
            // The unique folder name keeps parallel or repeated runs apart.
            string dir = Path.Combine(Path.GetTempPath(), "ozsig" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Ui.Run(() =>
                {
                    frmSignalTest test = new frmSignalTest { ConnectionString = "127.0.0.1" };
                    test.Show();
                    Assert.True(test.ConnectToTestGC(), string.Join(" | ", Ui.Messages));
                    try
                    {
                        Assert.Equal("Connected", ConnectTests.Text(test, "lblStatus"));
                        // This opens frmSignalOptions modally; the handler below fills it in and
                        // presses OK, so the label must then show dir.
                        Ui.Click(test, "btnDefineSignalOptions");
                        Assert.Equal(dir, ConnectTests.Text(test, "lblFilePath"));
                        Ui.Click(test, "btnCollectSignalData");
                        Label points = Ui.Get<Label>(test, "lblTotalPoints0");
                        // Waits up to 10 s for at least 20 points; the failure message is the
                        // point count reached.
                        Assert.True(Ui.WaitFor(() => int.Parse(points.Text) >= 20, 10000), points.Text);
                        Assert.Equal("FlameIonizationDetector1", ConnectTests.Text(test, "lblSigDef1"));

                        // A block under a handle the driver never gave out is refused, not written.
                        Ui.Call(test, "GetSignalData", -1, new[] { 123456.5 });
                        Assert.Contains("GetSignalData Exception: Signal Handle / Signal Channel NOT FOUND", Ui.Messages.Last());

                        test.Close();
                        Assert.Contains("Please STOP collecting data", Ui.Messages.Last());
                        Assert.True(test.Visible);
                    }
                    finally
                    {
                        // Collection is stopped first if it is still running, otherwise Close
                        // would be refused and the form would stay undisposed.
                        if (Ui.Get<bool>(test, "m_bCollectingMonitorTraceData"))
                            Ui.Click(test, "btnCollectSignalData");
                        test.Close();
                    }
                    Assert.True(test.IsDisposed);
                }, (form, msg) =>
                {
                    // Returning null leaves other dialogs to the default handling. Returning ""
                    // stops Ui from cancelling this one, since OK is clicked here.
                    if (!(form is frmSignalOptions))
                        return null;
                    Combo(form, "cboSource1").SelectedIndex = 1;
                    Combo(form, "cboFreq1").SelectedIndex = 2;
                    Ui.Set(form, "m_strFilePath", dir);
                    Ui.Click(form, "btnOK");
                    return "";
                });
                // The files are read after Ui.Run returns, when every form has been disposed.
                string[] lines = File.ReadAllLines(Path.Combine(dir, "Signal_1_Data.txt"));
                Assert.Equal("This is Ohana Signal File for Signal #1.", lines[0]);
                Assert.True(lines.Length > 20);
                // Each line after the header must parse as a number.
                Assert.All(lines.Skip(1), l => double.Parse(l));
                Assert.DoesNotContain(123456.5.ToString(), lines);
                Assert.Contains("<Timestamp>", File.ReadAllText(Path.Combine(dir, "Signal_1_Message.txt")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
