/*
 * Exercises the main window's extra forms and menus end to end: the status form, the driver-items
 * and pretreatment editors, resource reservation, the in-a-sequence toggle, the generic driver
 * menu and the UI culture choice. Each test drives frmMain from a body lambda. Where a dialog or
 * question appears, a second lambda returns null for what it does not handle, and otherwise a
 * T.Drive result or an answer string. The dialog lambdas read captured variables such as the
 * method value or the button name, and the body changes them between passes, so one handler can
 * press OK the first time and Cancel the second. The class sits in the xUnit "UI" collection, so
 * it never runs in parallel with other classes of that collection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OzDriverTester.Tests
{
    [Collection("UI")]
    public class FormsTests
    {
        /// <summary>
        /// True when the form's grid has a row whose first cell reads item and whose second reads
        /// value; a form without a grid gives false. Convert.ToString turns a null cell into an
        /// empty string, so blank cells fail to match instead of throwing.
        /// </summary>
        private static bool Shows(Control f, string item, string value)
        {
            DataGridView g = T.Grid(f);
            return g != null && g.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells[0].Value) == item && Convert.ToString(r.Cells[1].Value) == value);
        }

        private static ToolStripMenuItem GenericMenu(frmMain main)
        {
            // Single throws unless exactly one top-level menu item has this text, so a doubled or
            // missing generic menu fails the calling test right here.
            return Ui.Get<MenuStrip>(main, "menuStrip1").Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Generic Driver UI's");
        }

        [Fact]
        public void StatusFormOpensOnceShowsThePolledStatusAndClosesFromTheMenu()
        {
            T.Run(() =>
            {
                frmMain main = T.Connect("127.0.0.3");
                ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(main, "statusFormToolStripMenuItem");
                Func<int> open = () => Application.OpenForms.OfType<frmStatus>().Count();
                // Two clicks must still leave exactly one frmStatus among the open forms, and the
                // menu item's check mark follows whether that form is open.
                Ui.Click(main, "btnShowStatusForm");
                Ui.Click(main, "btnShowStatusForm");
                Assert.Equal(1, open());
                Assert.True(item.Checked);
                frmStatus status = Application.OpenForms.OfType<frmStatus>().Single();
                // Waits up to 8 s for the polled status to put a Connection/Online row into the
                // status grid.
                Assert.True(Ui.WaitFor(() => Shows(status, "Connection", "Online"), 8000));
                // The menu item toggles the form: this click must close it and clear the check,
                // and the next click must reopen it and check it again.
                item.PerformClick();
                Ui.Pump();
                Assert.Equal(0, open());
                Assert.False(item.Checked);
                item.PerformClick();
                Assert.Equal(1, open());
                Assert.True(item.Checked);
                main.Close();
            });
        }

        [Fact]
        public void TestDriverItemsOkChangesTheMethodAndCancelDoesNot()
        {
            List<string> listings = new List<string>();
            // The dialog lambda reads value and button only when the dialog appears, so the first
            // pass types 0.4 and presses OK, and the second types 0.6 and presses Cancel.
            string value = "0.4", button = "btnOk";
            T.Run(() =>
            {
                frmMain main = T.Connect("");
                Ui.Click(main, "btnDriverItems");
                Ui.Menu(main, "printMethodToolStripMenuItem");
                value = "0.6";
                button = "btnCancel";
                Ui.Click(main, "btnDriverItems");
                Ui.Menu(main, "printMethodToolStripMenuItem");
                main.Close();
            }, (f, t) => T.Listing(f, listings) || !(f is dlgDriverItems) ? null : T.Drive(f, () =>
            {
                // Reached only for dlgDriverItems forms after T.Listing has been tried; it types
                // the current value into Method/RunTime and presses the current button.
                T.Set(f, "Method/RunTime", value);
                Ui.Click(f, button);
            }));
            // Both printed listings must still say 0.4 min: the OK pass stored 0.4 and the
            // cancelled 0.6 was dropped.
            Assert.Equal(2, listings.Count);
            Assert.All(listings, l => Assert.Contains("Run time 0.4 min", l));
        }

        [Fact]
        public void PretreatmentEditOkKeepsTheProgramAndCancelDoesNot()
        {
            List<string> listings = new List<string>();
            // The first edit presses OK with volume 1 and the second presses Cancel with volume 3;
            // the three listings come before any edit, after OK and after Cancel.
            string volume = "1", button = "btnOk";
            T.Run(() =>
            {
                frmMain main = T.Connect("");
                Ui.Menu(main, "printSamplePrepToolStripMenuItem");
                Ui.Menu(main, "editToolStripMenuItem");
                Ui.Menu(main, "printSamplePrepToolStripMenuItem");
                volume = "3";
                button = "btnCancel";
                Ui.Menu(main, "editToolStripMenuItem");
                Ui.Menu(main, "printSamplePrepToolStripMenuItem");
                main.Close();
            }, (f, t) => T.Listing(f, listings) || !(f is frmPretreatEditor) ? null : T.Drive(f, () =>
            {
                DataGridViewRow first = T.Grid(f).Rows[0];
                first.Cells[2].Value = volume;
                // On the OK pass, vial 500 is tried first: OK must leave the form open and raise
                // the range message; vial 1 is then put back and OK is pressed again below.
                if (button == "btnOk")
                {
                    first.Cells[1].Value = "500";
                    Ui.Click(f, button);
                    Assert.True(f.Visible);
                    first.Cells[1].Value = "1";
                }
                Ui.Click(f, button);
            }));
            // listings[0] is the program before editing, with 2.5 uL; listings[1] shows the
            // accepted 1 uL; the cancelled 3 uL leaves listings[2] identical to listings[1].
            Assert.Contains("GC Sample Prep: Step 1: vial 500 is outside 1 to 150.", Ui.Messages);
            Assert.Equal(3, listings.Count);
            Assert.Contains("1. Draw 2.5 uL vial 1", listings[0]);
            Assert.Contains("1. Draw 1 uL vial 1", listings[1]);
            Assert.Equal(listings[1], listings[2]);
        }

        [Fact]
        public void ReserveResourcesNeedsAProgramAndRefusesASecondReservation()
        {
            List<string> results = new List<string>();
            T.Run(() =>
            {
                frmMain main = T.Connect("");
                // Before the editor has been confirmed there is no program, so reserving only
                // warns; pressing OK in the editor supplies a program for the second attempt.
                Ui.Menu(main, "reserveResourcesToolStripMenuItem");
                Assert.Equal("Warning: There is no sample prep program.  Cannot reserve resources.", Ui.Messages.Last());
                Ui.Menu(main, "editToolStripMenuItem");
                Ui.Menu(main, "reserveResourcesToolStripMenuItem");
                main.Close();
            }, (f, t) =>
            {
                if (f is frmPretreatEditor) return T.Drive(f, () => Ui.Click(f, "btnOk"));
                if (!(f is frmSequence)) return null;
                return T.Drive(f, () =>
                {
                    // Order matters: a release before any reservation finds nothing, the first
                    // reserve succeeds, the second is refused as already reserved, and the final
                    // release frees the resources. The four results are recorded in that order.
                    foreach (string b in new[] { "btnRelease", "btnReserve", "btnReserve", "btnRelease" })
                        Ui.Click(f, b);
                    results.AddRange(Ui.Get<ListBox>(f, "lstResults").Items.Cast<object>().Select(o => o.ToString()));
                    Ui.Click(f, "btnClose");
                });
            });
            Assert.Equal(new[]
            {
                "Release: RESOURCENOTFOUND  Not reserved: Vial 1, Vial 2, Syringe",
                "Reserve: RESOURCEOK  Reserved: Vial 1, Vial 2, Syringe",
                "Reserve: RESOURCEEXCEPTION  Already reserved: Vial 1, Vial 2, Syringe",
                "Release: RESOURCEOK  Released: Vial 1, Vial 2, Syringe"
            }, results);
        }

        [Fact]
        public void InASequenceRunsThePreAndPostSequencePhases()
        {
            List<bool> checks = new List<bool>();
            // asked counts every time the pre-sequence question is posed; only its second
            // occurrence is answered No, and all others get null.
            int asked = 0;
            T.Run(() =>
            {
                frmMain main = T.Connect("127.0.0.3");
                ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(main, "InASequenceToolStripMenuItem");
                Assert.True(item.Enabled);
                for (int i = 0; i < 4; i++)
                {
                    item.PerformClick();
                    checks.Add(item.Checked);
                    // After the second click the run state must settle to Standby before the next
                    // click.
                    if (i == 1)
                        Assert.True(Ui.WaitFor(() => Ui.Get<Label>(main, "lblRunState").Text == "Standby", 5000));
                }
                main.Close();
            }, (f, t) => t == "Test: Do Pre-Sequence Events?" && ++asked == 2 ? "No" : null);
            Assert.Equal(new[] { true, false, false, true }, checks);
            Assert.Equal(3, asked);
        }

        [Fact]
        public void GenericDriverMenuOpensClosesAndRunsTheDriversItems()
        {
            T.Run(() =>
            {
                frmMain main = T.Connect("127.0.0.3");
                ToolStripMenuItem generic = GenericMenu(main);
                // Looks up a generic drop-down entry by its text; Single makes a missing or
                // doubled entry fail here.
                Func<string, ToolStripMenuItem> item = n => generic.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == n);
                // The first Device Status click must open a form titled "Device Status" and check
                // the entry; the second must close it and clear the check.
                item("Device Status").PerformClick();
                generic.PerformClick();
                Form status = Application.OpenForms["Device Status"];
                Assert.NotNull(status);
                Assert.Equal(CheckState.Checked, item("Device Status").CheckState);
                Assert.True(Ui.WaitFor(() => Shows(status, "Connection", "Online"), 8000));
                item("Device Status").PerformClick();
                generic.PerformClick();
                Assert.Null(Application.OpenForms["Device Status"]);
                Assert.Equal(CheckState.Unchecked, item("Device Status").CheckState);
                // Flush must appear as the newest line of lstTopClient and drive the ready state
                // to NotReady within 3 s.
                item("Flush").PerformClick();
                ListBox top = Ui.Get<ListBox>(main, "lstTopClient");
                Assert.Contains("Flush", top.Items[top.Items.Count - 1].ToString());
                Assert.True(Ui.WaitFor(() => Ui.Get<Label>(main, "lblReadyState").Text == "NotReady", 3000));
                item("Sample Prep").PerformClick();
                // The entry's Tag is cast to the generic item interface; after the click its
                // Description reports the sample-prep program it was handed, here with 0 steps.
                Assert.Equal("Took a sample-prep program of 0 step(s)", ((Agilent.RapidControl.GenericInterfaces.IRCGenericItem)item("Sample Prep").Tag).Description);
                main.Close();
            });
        }

        [Fact]
        public void GenericItemsAskTheHostToOpenEditorsAndForTheGCsAnswer()
        {
            List<string> editors = new List<string>();
            T.Run(() =>
            {
                frmMain main = T.Connect("127.0.0.3");
                // The two editor entries must leave their requests in editors in click order, and
                // Upload Config must yield a message carrying the settings XML with this address.
                foreach (string name in new[] { "Method Editor at INLET", "Config Editor", "Upload Config" })
                    GenericMenu(main).DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == name).PerformClick();
                Assert.Contains(Ui.Messages, m => m.StartsWith("GC Response: <GCSettings>") && m.Contains("<Address>127.0.0.3</Address>"));
                main.Close();
            }, T.Editors(editors));
            Assert.Equal(new[] { "method Page: INLET", "config" }, editors);
        }

        [Fact]
        public void GenericMenuIsRebuiltWithoutDoubling()
        {
            T.Run(() =>
            {
                frmMain main = T.Connect("127.0.0.3");
                // Setting the menus up twice and then reconnecting must still leave exactly 8
                // entries and one status consumer, so each rebuild replaces the entries rather
                // than adding to them.
                Ui.Call(main, "SetupGenericMenus");
                Ui.Call(main, "SetupGenericMenus");
                Ui.Click(main, "btnDisconnect");
                Ui.Click(main, "btnConnect");
                Assert.Equal(8, GenericMenu(main).DropDownItems.Count);
                Assert.Single(Ui.Get<List<Agilent.RapidControl.GenericInterfaces.IRCGenericItemStatus>>(main, "m_genericStatusConsumers"));
                main.Close();
            });
        }

        [Fact]
        public void UICultureIsSavedPutInForceAndShownAtTheNextStart()
        {
            CultureInfo chosen = null, inForce = null;
            string shown = null;
            T.Run(() =>
            {
                // start is the culture name shown at first; chosen is the first listed culture
                // with a different English name.
                frmMain main = Ui.NewMain();
                ComboBox combo = Ui.Get<ComboBox>(main, "comboUICulture");
                string start = combo.Text;
                chosen = combo.Items.Cast<CultureInfo>().First(c => c.EnglishName != start);
                combo.SelectedItem = chosen;
                // SetUICulture runs on a fresh thread and the UI culture is read there, so the
                // test thread's own culture is left as it was.
                System.Threading.Thread th = new System.Threading.Thread(() => { OzUtils.SetUICulture(); inForce = System.Threading.Thread.CurrentThread.CurrentUICulture; });
                th.Start();
                th.Join();
                main.Close();
                // A second main window must show the chosen culture; the start culture is then
                // selected again, or the current selection is kept if the start culture is not
                // listed.
                main = Ui.NewMain();
                combo = Ui.Get<ComboBox>(main, "comboUICulture");
                shown = combo.Text;
                combo.SelectedItem = combo.Items.Cast<CultureInfo>().FirstOrDefault(c => c.EnglishName == start) ?? combo.SelectedItem;
                main.Close();
            });
            Assert.Equal(chosen, inForce);
            Assert.Equal(chosen.EnglishName, shown);
        }
    }
}
