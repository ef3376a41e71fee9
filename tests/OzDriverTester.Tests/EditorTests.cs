/*
 * UI tests for the driver tester's main window and its method and configuration editors, with the
 * shared steps in the static helper T. Each test passes a body to T.Run and usually a dialog
 * callback as well; Ui.Run calls that callback with each form and a text, and the callback returns
 * a string. Editors are scripted through T.Drive, which queues the script on the editor's own
 * message loop, so dialogs the script opens also reach the callback. Results are collected into
 * captured locals and checked, together with Ui.Messages, after the editor or the run has
 * finished. A failure inside a driven script is stored in the static s_error and rethrown by
 * T.Run, so both that field and Ui.Messages are shared by every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.KeyValueInterfaces;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;
using Xunit;

namespace OzDriverTester.Tests
{
    /// <summary>Shared steps of the editor, run and forms tests.</summary>
    internal static class T
    {
        /// <summary>A main window connected to address ("" = synthesized GC, offline).</summary>
        public static frmMain Connect(string address)
        {
            frmMain main = Ui.NewMain();
            Connect(main, address);
            Ui.Pump(300);
            return main;
        }

        /// <summary>Types the address as a user would (the box may already hold it) and presses Connect, if enabled.</summary>
        public static void Connect(frmMain main, string address)
        {
            // Assigning a TextBox the text it already holds raises no TextChanged, so a different
            // value is set first; the address then always arrives as a real change, as if typed.
            Ui.Get<TextBox>(main, "txtIPAddress").Text = "@";
            Ui.Get<TextBox>(main, "txtIPAddress").Text = address;
            Ui.Get<Button>(main, "btnConnect").PerformClick();
        }

        /// <summary>
        /// Holds the first exception thrown by a script run through Drive. Run clears it before
        /// each run and rethrows it afterwards, because the script runs in a queued callback where
        /// a failed assertion would otherwise not fail the test.
        /// </summary>
        private static Exception s_error;

        /// <summary>Ui.Run with the messages cleared first and failures of driven dialogs rethrown.</summary>
        public static void Run(Action body, Func<Form, string, string> onDialog = null, int timeoutMs = 90000)
        {
            // Cleared first so that a failure left over from an earlier test is not rethrown here.
            s_error = null;
            Ui.Messages.Clear();
            Ui.Run(body, onDialog, timeoutMs);
            // The stored exception is wrapped with its own message and kept as the inner
            // exception, so the original stack trace stays available.
            if (s_error != null)
                throw new Exception(s_error.Message, s_error);
        }

        /// <summary>Runs body on a main window connected to address (null: not connected), closing it afterwards
        /// so that no driver object outlives the test.</summary>
        public static void Run(string address, Action<frmMain> body, Func<Form, string, string> onDialog = null)
        {
            Run(() =>
            {
                // Null leaves the window unconnected, while "" still goes through Connect and
                // gives the offline synthesized GC.
                frmMain main = address == null ? Ui.NewMain() : Connect(address);
                // The window is closed in finally, so it is closed even when an assertion in body
                // throws.
                try { body(main); }
                finally { main.Close(); }
            }, onDialog);
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each child before that child's own
        /// descendants. A form holding a panel that contains a grid yields the panel and then the
        /// grid.
        /// </summary>
        public static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }

        /// <summary>Runs script on dialog f once, from its message loop (so the dialogs it opens are answered).</summary>
        public static string Drive(Form f, Action script)
        {
            // Tag marks a form as already driven, so the script is queued only once even if the
            // callback sees the same form again. Both paths return "busy".
            if (f.Tag != null) return "busy";
            f.Tag = "driven";
            // BeginInvoke defers the script until the form's message loop processes it. Modal
            // dialogs the script opens are therefore shown from that loop and are passed to the
            // dialog callback.
            f.BeginInvoke(new Action(() =>
            {
                try { script(); }
                catch (Exception ex) { s_error = s_error ?? ex; f.Close(); }
            }));
            return "busy";
        }

        public static DataGridView Grid(Control c)
        {
            // Returns the first grid found in depth-first order, or null if there is none; Row and
            // Set then fail with a NullReferenceException.
            return Descendants(c).OfType<DataGridView>().FirstOrDefault();
        }

        public static DataGridViewRow Row(Control c, string item)
        {
            // Column 0 holds the item name and is compared as a string. First throws
            // InvalidOperationException when no row matches.
            return Grid(c).Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[0].Value) == item);
        }

        public static void Set(Control c, string item, string value)
        {
            // Column 1 holds the value. Setting it here goes through the grid, so the editor sees
            // the change as it would see a user edit.
            Row(c, item).Cells[1].Value = value;
        }

        public static string Page(Control f)
        {
            // Uses the first label starting with "Page:" and strips the suffix, so "Page: OVEN (no
            // items)" becomes "Page: OVEN".
            return Descendants(f).OfType<Label>().First(l => l.Text.StartsWith("Page:")).Text.Replace(" (no items)", "");
        }

        /// <summary>Records each editor that opens ("method Page: ..." or "config"), leaving it to be closed.</summary>
        public static Func<Form, string, string> Editors(List<string> editors)
        {
            // Returns null for every form. It only records which editors open and otherwise leaves
            // them alone.
            return (f, t) =>
            {
                if (f is frmMethod) editors.Add("method " + Page(f));
                if (f is frmConfig) editors.Add("config");
                return null;
            };
        }

        public static void Press(Control c, string text)
        {
            Descendants(c).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>Answers a file dialog with path (null: cancel); false if f is no file dialog.</summary>
        public static bool PickFile(Form f, string path)
        {
            // File dialogs are recognized by a type name containing "CommonDialog". Any other form
            // returns false so the caller can handle it.
            if (!f.GetType().FullName.Contains("CommonDialog")) return false;
            f.Tag = "answered";
            // The file name box is the first combo box that is neither the directory combo nor the
            // filter list, whose entries contain "files (".
            ComboBox name = f.Controls.OfType<ComboBox>().First(cb => !(cb.GetType().Name == "DirComboBox") && !cb.Text.Contains("files ("));
            // A null path presses Cancel and still returns true, because the dialog has been
            // answered.
            if (path == null) { f.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick(); return true; }
            name.Text = path;
            f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            return true;
        }

        public static string TempFile(string content)
        {
            // The Guid in "N" format gives 32 hex digits without hyphens, so each call writes a
            // new .xml file in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), "oz" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>The main window's method with RunTime (minutes) set.</summary>
        public static string Method(frmMain main, string runTime)
        {
            // Reads the private m_xmlActualMethod field, parses it and sets RunTime under its
            // Method element, creating RunTime if absent. The whole document is returned, so a
            // saved copy loads like the window's own method.
            System.Xml.Linq.XElement doc = System.Xml.Linq.XElement.Parse(Ui.Get<string>(main, "m_xmlActualMethod"));
            doc.Element("Method").SetElementValue("RunTime", runTime);
            return doc.ToString();
        }

        /// <summary>Records the title and text of each listing shown; true if f was one.</summary>
        public static bool Listing(Form f, List<string> listings)
        {
            // Only listing windows are recorded, as "title|text", so tests can check the title
            // with StartsWith and the body with Contains.
            if (!(f is frmShowListing)) return false;
            listings.Add(f.Text + "|" + Ui.Get<RichTextBox>(f, "rtbMethodPrint").Text);
            return true;
        }
    }

    /// <summary>
    /// Minimal key/value argument object for ExecuteResourceAction. With no arguments, params gives
    /// an empty Entries array, while Of(value) returns a collection holding one entry whose Value
    /// is that string.
    /// </summary>
    public class KeyValues : IRCKeyValueCollection, IRCKeyValueString
    {
        public KeyValues(params object[] entries) { Entries = entries; }
        public object[] Entries { get; private set; }
        public string Value { get; set; }
        public static KeyValues Of(string value) { return new KeyValues(new KeyValues { Value = value }); }
    }

    /// <summary>
    /// The "UI" collection stops xUnit from running these tests in parallel with each other, which
    /// matters because s_error and Ui.Messages are shared.
    /// </summary>
    [Collection("UI")]
    public class EditorTests
    {
        [Fact]
        public void EditConfigOkSendsTheValidatedConfigurationOn()
        {
            // Records how far the editor script got. Asserting 2 after the click proves that the
            // second OK was reached before Ui.Click returned.
            int step = 0;
            T.Run(() =>
            {
                frmMain main = T.Connect("127.0.0.3");
                Ui.Click(main, "btnEditConfig");
                Assert.Equal(2, step);
                Assert.Contains(Ui.Messages, m => m.StartsWith("GC Configuration:") && m.Contains("(200)"));
                Assert.Contains("Oz: Configuration Settings failed validation.\n\nNo Download Attempted!", Ui.Messages);
                Assert.Contains("OzDriverTester: Download Config Completed", Ui.Messages);
                ListBox top = Ui.Get<ListBox>(main, "lstTopClient");
                Assert.Contains("ConfigurationChanged: <Configuration address=\"127.0.0.9\"", top.Items[top.Items.Count - 1].ToString());
                main.Close();
            }, (f, t) =>
            {
                if (!(f is frmConfig)) return null;
                return T.Drive(f, () =>
                {
                    step = 1;
                    // A first vial of 200 fails validation, so the first OK must leave the editor
                    // open with a message containing "(200)".
                    T.Set(f, "Autosampler/Tray@firstVial", "200");
                    Ui.Click(f, "btnOk");
                    Assert.True(f.Visible);
                    T.Set(f, "Autosampler/Tray@firstVial", "1");
                    // After valid values and a new address, the second OK downloads the
                    // configuration, and the top client list's last entry must show address
                    // 127.0.0.9.
                    T.Set(f, "Address", "127.0.0.9");
                    step = 2;
                    Ui.Click(f, "btnOk");
                });
            });
        }

        /// <summary>
        /// Connected, an upload replaces the edited Address with the GC's 127.0.0.3. Offline, the
        /// upload fails with the "not connected" message and the edited text stays.
        /// </summary>
        [Theory]
        [InlineData("127.0.0.3", "127.0.0.3")]
        [InlineData("", "edited")]
        public void ConnectivityOpensTheConfigEditorAtItsPageAndUploadsOnlyFromAConnectedGC(string address, string uploaded)
        {
            string page = null, caption = null, after = null;
            T.Run(() =>
            {
                frmMain main = T.Connect(address);
                Ui.Menu(main, "connectivityToolStripMenuItem");
                Assert.Equal("Address", page);
                Assert.Equal(uploaded, after);
                Assert.Equal(address == "" ? "Edit Config: Synthesized-Config" : "Edit Config: Online GC", caption);
                Assert.Equal(address == "", Ui.Messages.Contains(": frmConfig.HandleRequestResponse Exception: {The GC is not connected: InitializeDevice first.}"));
                Assert.DoesNotContain("OzDriverTester: Download Config Completed", Ui.Messages);
                main.Close();
            }, (f, t) =>
            {
                if (!(f is frmConfig)) return null;
                return T.Drive(f, () =>
                {
                    DataGridView g = T.Grid(f);
                    // The selected row when the editor opens shows which page the Connectivity
                    // menu targeted; the test expects "Address".
                    page = Convert.ToString(g.SelectedRows[0].Cells[0].Value);
                    T.Set(f, "Address", "edited");
                    T.Press(f, "Upload Config");
                    after = Convert.ToString(T.Row(f, "Address").Cells[1].Value);
                    caption = Ui.Get<GroupBox>(f, "grpConfig").Text;
                    // The editor is left with Exit, so no configuration download may be reported.
                    Ui.Click(f, "btnExit");
                });
            });
        }

        [Fact]
        public void EditMethodRefusesAnInvalidMethodAndBringsTheChangeBack()
        {
            List<string> titles = new List<string>(), listings = new List<string>();
            T.Run(() =>
            {
                frmMain main = T.Connect("");
                Ui.Click(main, "btnEditMethod");
                Assert.Contains("Request Refused: Method not valid!", Ui.Messages);
                Assert.Contains("OzDriverTester: Download Method Completed", Ui.Messages);
                Ui.Menu(main, "printMethodToolStripMenuItem");
                Assert.Contains("Run time 0.1 min", listings.Single());
                main.Close();
            }, (f, t) =>
            {
                if (T.Listing(f, listings)) return null;
                if (!(f is frmMethod)) return null;
                return T.Drive(f, () =>
                {
                    titles.Add(f.Text);
                    // A RunTime of 0 makes the method invalid. The title gains " *" on the edit,
                    // and the refused OK leaves the editor open with the title unchanged.
                    T.Set(f, "RunTime", "0");
                    titles.Add(f.Text);
                    Ui.Click(f, "btnOK");
                    Assert.True(f.Visible);
                    // 0.1 is accepted, so the second OK downloads, and the printed method must
                    // show the new run time.
                    T.Set(f, "RunTime", "0.1");
                    titles.Add(f.Text);
                    Ui.Click(f, "btnOK");
                });
            });
            Assert.False(titles[0].EndsWith("*"));
            Assert.Equal(titles[0] + " *", titles[1]);
            Assert.Equal(titles[1], titles[2]);
        }

        [Theory]
        [InlineData("ovenToolStripMenuItem", "Page: OVEN")]
        [InlineData("injectorToolStripMenuItem", "Page: INJ")]
        public void EditMenuOpensTheMethodEditorAtTheItemsPage(string item, string page)
        {
            string shown = null;
            T.Run(() =>
            {
                frmMain main = T.Connect("");
                Ui.Menu(main, item);
                main.Close();
            }, (f, t) =>
            {
                // Only records the page the editor opened at. Returning null leaves the editor to
                // be closed by the rest of the run.
                if (f is frmMethod) shown = T.Page(f);
                return null;
            });
            Assert.StartsWith(page, shown);
        }

        [Fact]
        public void MethodEditorMarksItselfDirtyOnceAndLoadsReadOnly()
        {
            List<string> seen = new List<string>();
            string file = null;
            T.Run(() =>
            {
                frmMain main = T.Connect("");
                file = T.TempFile(T.Method(main, "0.3"));
                Ui.Click(main, "btnEditMethod");
                main.Close();
            }, (f, t) =>
            {
                // The file dialog is answered first, so the read-only load gets the temp file
                // whose RunTime is 0.3.
                if (T.PickFile(f, file)) return "done";
                if (!(f is frmMethod)) return null;
                return T.Drive(f, () =>
                {
                    string title = f.Text;
                    T.Set(f, "SampleRate", "10");
                    // Two edits must add the " *" marker only once. Substring keeps only what was
                    // appended to the original title.
                    T.Set(f, "SampleRate", "15");
                    seen.Add(f.Text.Substring(title.Length));
                    Ui.Menu(f, "mnuFileIsMethodDirty");
                    // Reload must restore SampleRate to 20 and remove the marker, which is why
                    // seen[1] is "|20". The dirty queries before and after produce the "Dirty" and
                    // "Not Dirty" messages.
                    Ui.Menu(f, "mnuDebugReload");
                    seen.Add(f.Text.Substring(title.Length) + "|" + Convert.ToString(T.Row(f, "SampleRate").Cells[1].Value));
                    Ui.Menu(f, "mnuFileIsMethodDirty");
                    // After a read-only load the grid is read only, RunTime is 0.3 and the group
                    // box names the file.
                    Ui.Menu(f, "mnuFileLoadReadOnly");
                    seen.Add(Convert.ToString(T.Row(f, "RunTime").Cells[1].Value) + "|" + T.Grid(f).ReadOnly + "|" + Ui.Get<GroupBox>(f, "grpMethod").Text);
                    Ui.Click(f, "btnExit");
                });
            });
            Assert.Equal(" *", seen[0]);
            Assert.Equal("|20", seen[1]);
            Assert.Equal("0.3|True|Edit Method: Filename " + file, seen[2]);
            Assert.Contains("Oz Method UI: Method currently being edited by the Method UI is  Dirty", Ui.Messages);
            Assert.Contains("Oz Method UI: Method currently being edited by the Method UI is Not Dirty", Ui.Messages);
        }

        [Fact]
        public void LoadingAnInconsistentMethodAsksThenResolves()
        {
            string file = null, answer = "Cancel";
            List<string> runTimes = new List<string>();
            T.Run(() =>
            {
                frmMain main = T.Connect("");
                // RunTime is set to 0 and the first signal is removed, giving a file that the
                // editor reports as inconsistent.
                System.Xml.Linq.XElement doc = System.Xml.Linq.XElement.Parse(T.Method(main, "0"));
                doc.Element("Method").Element("Signals").Elements().First().Remove();
                file = T.TempFile(doc.ToString());
                Ui.Click(main, "btnEditMethod");
                main.Close();
            }, (f, t) =>
            {
                if (T.PickFile(f, file)) return "done";
                // The answer to the inconsistency prompt is read when the prompt appears, so
                // changing answer in the script changes the reply to the second load.
                if (t != null && t.StartsWith("OzDriverTester: Method Settings are Inconsistent")) return answer;
                if (!(f is frmMethod)) return null;
                return T.Drive(f, () =>
                {
                    runTimes.Add(Convert.ToString(T.Row(f, "RunTime").Cells[1].Value));
                    Ui.Menu(f, "mnuFileLoad");
                    runTimes.Add(Convert.ToString(T.Row(f, "RunTime").Cells[1].Value));
                    // The first load is cancelled. After OK both reads still give RunTime 0.2, and
                    // the grid then holds five rows ending in "@detector".
                    answer = "OK";
                    Ui.Menu(f, "mnuFileLoad");
                    runTimes.Add(Convert.ToString(T.Row(f, "RunTime").Cells[1].Value));
                    runTimes.Add(T.Grid(f).Rows.Cast<DataGridViewRow>().Count(r => Convert.ToString(r.Cells[0].Value).EndsWith("@detector")).ToString());
                    Ui.Click(f, "btnExit");
                });
            });
            Assert.Equal(new[] { "0.2", "0.2", "0.2", "5" }, runTimes);
            Assert.Contains(Ui.Messages, m => m.Contains("The method has no settings for the configured detector 'Front G2614A'."));
        }

        [Fact]
        public void FileMenuSetsPrintsAndComparesMethodsFromFiles()
        {
            List<string> listings = new List<string>();
            string cfgFile = null, otherFile = null, next = null;
            T.Run(() =>
            {
                // No connection is made; the GC is set from the files instead, and the status must
                // then read "Offline".
                frmMain main = Ui.NewMain();
                string doc = Agilent.Analytical.GC7890.Driver.GCSettings.DefaultDocument();
                // These Replace calls depend on the default document holding exactly
                // "<RunTime>0.2</RunTime>"; otherwise both files keep 0.2.
                cfgFile = T.TempFile(doc.Replace("<RunTime>0.2</RunTime>", "<RunTime>0.5</RunTime>"));
                otherFile = T.TempFile(doc.Replace("<RunTime>0.2</RunTime>", "<RunTime>0.7</RunTime>"));
                // next chooses what each file dialog receives: cfgFile sets the GC, otherFile is
                // compared and printed, and null cancels the last compare.
                next = cfgFile;
                Ui.Menu(main, "setGCFromFilesToolStripMenuItem");
                Assert.Equal("Offline", Ui.Get<Label>(main, "lblStatus").Text);
                Assert.True(Ui.Get<Button>(main, "btnEditMethod").Enabled);
                Ui.Menu(main, "printMethodToolStripMenuItem");
                Ui.Menu(main, "printXMLToolStripMenuItem");
                next = otherFile;
                Ui.Menu(main, "compareMethodToolStripMenuItem");
                Ui.Menu(main, "printOtherMethodToolStripMenuItem");
                next = null;
                Ui.Menu(main, "compareMethodToolStripMenuItem");
                main.Close();
            }, (f, t) => T.PickFile(f, next) ? "done" : T.Listing(f, listings) ? null : (string)null);
            Assert.Equal(4, listings.Count);
            Assert.Contains("Run time 0.5 min", listings[0]);
            Assert.Contains("<RunTime>0.5</RunTime>", listings[1]);
            Assert.StartsWith("Compare with " + otherFile + "|", listings[2]);
            Assert.Contains("item=\"Method/RunTime\" old=\"0.5\" new=\"0.7\"", listings[2]);
            Assert.StartsWith(otherFile + "|", listings[3]);
            Assert.Contains("Run time 0.7 min", listings[3]);
        }

        [Fact]
        public void ForbidBoxesMakeTheDriversEditorsRefuseEdits()
        {
            List<bool> began = new List<bool>();
            T.Run(() =>
            {
                frmMain main = T.Connect("");
                // Both forbid boxes are checked before the editors open, so the first BeginEdit in
                // each editor must be refused.
                Ui.Get<CheckBox>(main, "chkForbidMethodEdits").CheckState = CheckState.Checked;
                Ui.Get<CheckBox>(main, "chkForbidConfigChanges").CheckState = CheckState.Checked;
                Ui.Click(main, "btnEditMethod");
                Ui.Click(main, "btnEditConfig");
                main.Close();
            }, (f, t) =>
            {
                if (!(f is frmMethod || f is frmConfig)) return null;
                return T.Drive(f, () =>
                {
                    DataGridView g = T.Grid(f);
                    // The main window is looked up by name because the script runs inside the
                    // editor, outside the body's scope.
                    frmMain main = (frmMain)Application.OpenForms["frmMain"];
                    CheckBox box = Ui.Get<CheckBox>(main, f is frmMethod ? "chkForbidMethodEdits" : "chkForbidConfigChanges");
                    g.CurrentCell = T.Row(f, f is frmMethod ? "RunTime" : "Address").Cells[1];
                    began.Add(g.BeginEdit(true));
                    // Unchecking the matching box lets the next BeginEdit succeed. For the method
                    // editor and then the config editor, this gives false, true, false, true.
                    box.CheckState = CheckState.Unchecked;
                    began.Add(g.BeginEdit(true));
                    g.CancelEdit();
                    Ui.Click(f, "btnExit");
                });
            });
            Assert.Equal(new[] { false, true, false, true }, began);
            Assert.Contains("GC Driver: The host does not allow method edits now.", Ui.Messages);
            Assert.Contains("GC Driver: The host does not allow configuration edits now.", Ui.Messages);
        }

        [Fact]
        public void HandleDriverRequestsAnswersEachIdentifier()
        {
            List<string> editors = new List<string>();
            T.Run(() =>
            {
                frmMain main = T.Connect("127.0.0.3");
                // Sends a single identifier with a null list, which must come back filled with
                // exactly one request.
                Func<string, IRCDriverRequest> ask = id =>
                {
                    IRCDriverRequest[] list = null;
                    main.HandleDriverRequests(new[] { id }, ref list);
                    Assert.Single(list);
                    return list[0];
                };
                Func<string, bool> value = id => ((IRCDriverRequestBoolean)ask(id)).RequestValue;
                Assert.True(value("1"));
                Assert.True(value("2"));
                CheckBox method = Ui.Get<CheckBox>(main, "chkForbidMethodEdits"), config = Ui.Get<CheckBox>(main, "chkForbidConfigChanges");
                // Request "3" answers true unless the method box is Checked, Indeterminate
                // included. Request "4" follows the config box the same way.
                method.CheckState = CheckState.Indeterminate;
                config.CheckState = CheckState.Checked;
                Assert.True(value("3"));
                Assert.False(value("4"));
                method.CheckState = CheckState.Checked;
                config.CheckState = CheckState.Unchecked;
                Assert.False(value("3"));
                Assert.True(value("4"));
                // Request "5" is true only while the run state set through HandleRunStateEvent is
                // PreRun, Injecting or Running.
                foreach (EDeviceRunStates s in Enum.GetValues(typeof(EDeviceRunStates)))
                {
                    Ui.Call(main, "HandleRunStateEvent", s);
                    Assert.Equal(s == EDeviceRunStates.PreRun || s == EDeviceRunStates.Injecting || s == EDeviceRunStates.Running, value("5"));
                }
                // An unknown identifier is NotSupported, and the bare "QIME" prefix gives Error
                // with an exception message. Over all these requests, only the method editor at
                // DETECTOR and then the config editor open.
                Assert.Equal(EDriverRequestReturnValue.NotSupported, ask("6").ReturnValue);
                Assert.Equal(EDriverRequestReturnValue.OK, ask("QIMEabc5").ReturnValue);
                Assert.Equal(EDriverRequestReturnValue.OK, ask("QIMECfgX").ReturnValue);
                Assert.Equal(EDriverRequestReturnValue.Error, ask("QIME").ReturnValue);
                Assert.Contains(Ui.Messages, m => m.StartsWith(": frmMain.HandleDriverRequests Exception: {"));
                IRCDriverRequest[] kept = new IRCDriverRequest[0];
                // An empty identifier list must leave the supplied array empty.
                main.HandleDriverRequests(new string[0], ref kept);
                Assert.Empty(kept);
                main.Close();
            }, T.Editors(editors));
            Assert.Equal(new[] { "method Page: DETECTOR", "config" }, editors);
        }

        [Fact]
        public void DriverRunsTheHostsResourceActionsKnownOnesOnly()
        {
            List<string> editors = new List<string>();
            T.Run(() =>
            {
                frmMain main = T.Connect("127.0.0.3");
                // The "Generic Driver UI's" menu opens the method editor at OVEN and then the
                // config editor, in that order.
                ToolStripMenuItem generic = Ui.Get<MenuStrip>(main, "menuStrip1").Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Generic Driver UI's");
                foreach (string name in new[] { "Open Method Editor (OVEN)", "Open Config Editor" })
                    generic.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == name).PerformClick();
                IRCResources res;
                main.GetResourceInterface("OtherResources", out res);
                Assert.Null(res);
                IRCKeyValueCollection outs;
                // An unknown action fails with RESOURCENOTFOUND and its name as the result string.
                // OpenConfigUI given empty entries fails with RESOURCEEXCEPTION.
                IRCResourceResult r = main.ExecuteResourceAction("OpenPrinter", KeyValues.Of(""), out outs);
                Assert.Equal(EResourceResult.RESOURCENOTFOUND + "|OpenPrinter", r.ResourceResult + "|" + r.ResultString);
                r = main.ExecuteResourceAction("OpenConfigUI", new KeyValues(), out outs);
                Assert.Equal(EResourceResult.RESOURCEEXCEPTION, r.ResourceResult);
                main.Close();
            }, T.Editors(editors));
            Assert.Equal(new[] { "method Page: OVEN", "config" }, editors);
        }

        [Fact]
        public void ViewSignalsReportsTheConfigurationsAndTheMethodsTraces()
        {
            T.Run(() =>
            {
                frmMain main = Ui.NewMain();
                Ui.Menu(main, "mnuViewSignals");
                // Without a configuration, viewing signals only reports that none is available.
                Assert.Equal(": No Configuration available!", Ui.Messages.Last());
                Ui.Get<TextBox>(main, "txtIPAddress").Text = "127.0.0.3";
                Ui.Click(main, "btnConnect");
                // Counting the messages first lets the test check only the two produced by the
                // second view, one for the configuration and one for the method.
                int before = Ui.Messages.Count;
                Ui.Menu(main, "mnuViewSignals");
                List<string> shown = Ui.Messages.Skip(before).ToList();
                Assert.Equal(2, shown.Count);
                Assert.StartsWith("Config: #0 Pos: Front; Dev: G2614A; ID: FrontSignal; Index: 1", shown[0]);
                Assert.Contains("#4 Pos: Aux3", shown[0]);
                Assert.StartsWith("Method: #0 Pos: Front", shown[1]);
                Assert.Contains("; Sample: Back", shown[1]);
                Assert.Contains("TraceName: Front G2614A; Freq: 20; TraceY: pA; TraceScale: 1", shown[1]);
                main.Close();
            });
        }

        [Fact]
        public void DebugMenuAutomatesTheEditorsAndRunsItsChecks()
        {
            List<string> titles = new List<string>();
            T.Run(() =>
            {
                frmMain main = T.Connect("");
                Ui.Menu(main, "mnuDebugAutomateMethodEdit");
                Ui.Menu(main, "mnuDebugAutomateConfigEdit");
                Ui.Menu(main, "mnuDebugSendConfig");
                Ui.Menu(main, "mnuDebugAutomateMethodEdit");
                main.Close();
            }, (f, t) =>
            {
                if (!(f is frmMethod || f is frmConfig)) return null;
                // Titles are recorded once per change. The automated editors number their windows
                // 1 and 2, and the trims derive each base title from its window 1.
                if (titles.LastOrDefault() != f.Text) titles.Add(f.Text);
                // A window whose title ends in "2" is closed once through Exit, with Tag guarding
                // against a second click; every editor form answers "wait".
                if (f.Text.EndsWith("2") && f.Tag == null)
                {
                    f.Tag = "closing";
                    Ui.Click(f, "btnExit");
                }
                return "wait";
            }, 90000);
            string m = titles[0].TrimEnd('1'), c = titles[2].TrimEnd('1');
            // The expected order is method windows 1 and 2, config windows 1 and 2, method 1, two
            // sent config strings, then method 1 and 2 again.
            Assert.Equal(new[] { m + "1", m + "2", c + "1", c + "2", m + "1", "Sending config string # 1", "Sending config string # 2", m + "1", m + "2" }, titles);
        }
    }
}
