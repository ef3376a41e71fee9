/*
 * xUnit tests that drive the tester's main form through connecting, disconnecting, auto
 * configuration, status polling and driver data storage. After each step they check the form's
 * labels, buttons and named fields. Small helpers read a control's text, join the four state
 * labels into one string, and wait until that string shows a fully connected device. The
 * driver-data tests run in a fresh temporary current folder, because the store's XML file is read
 * and written relative to it. The store object is static, so those tests clear or reset its state
 * themselves rather than relying on test order.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.Analytical.GC7890.Driver;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.DriverStorageInterfaces;
using Agilent.RapidControl.GenericInterfaces;
using Agilent.RapidControl.UI.ConfigInterfaces;
using Xunit;

namespace OzDriverTester.Tests
{
    public class ConnectTests
    {
        internal static string Text(Control form, string label)
        {
            return Ui.Get<Control>(form, label).Text;
        }

        /// <summary>
        /// Joins the connection, ready, run and error labels in that order with single spaces, e.g.
        /// "Online Ready Idle NoError" once connected. Online compares against exactly that text,
        /// so changing the label order or wording breaks every test that waits for it.
        /// </summary>
        internal static string States(frmMain main)
        {
            return string.Join(" ", new[] { "lblConnectionState", "lblReadyState", "lblRunState", "lblErrorState" }.Select(l => Text(main, l)));
        }

        /// <summary>
        /// Returns whether the state string reached the connected text before the wait gave up.
        /// Callers pass States(main) as the assertion message, so a failure shows the states that
        /// were last seen.
        /// </summary>
        internal static bool Online(frmMain main)
        {
            return Ui.WaitFor(() => States(main) == "Online Ready Idle NoError");
        }

        /// <summary>Runs body with a fresh temporary folder as current folder (DriverDataEventsStore.xml lives there).</summary>
        internal static void InTempDir(Action<string> body)
        {
            // The folder name is "oz" plus the GUID's 32 hex digits, so every call gets a folder
            // of its own.
            string old = Environment.CurrentDirectory, dir = Path.Combine(Path.GetTempPath(), "oz" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            // The finally block restores the old current folder before deleting the temporary one
            // with all its contents. It runs even when body throws.
            try { body(dir); }
            finally { Environment.CurrentDirectory = old; Directory.Delete(dir, true); }
        }

        [Fact]
        public void ConnectWithoutAddressSynthesizesAnOfflineGC()
        {
            T.Run("", main =>
            {
                Assert.Equal("OZ - Synthesized GC", main.Text);
                Assert.Equal("Offline", Text(main, "lblStatus"));
                foreach (string b in new[] { "btnEditConfig", "btnEditMethod", "btnDriverItems", "btnShowStatusForm" })
                    Assert.True(Ui.Get<Button>(main, b).Enabled, b);
                Assert.False(Ui.Get<Button>(main, "btnCollectMonitorTrace").Enabled);
                Assert.Equal(GCSettings.DefaultDocument(), Ui.Get<string>(main, "m_xmlActualConfig"));
                Assert.Equal(GCSettings.DefaultDocument(), Ui.Get<string>(main, "m_xmlActualMethod"));
            });
        }

        [Fact]
        public void ConnectWithAddressGoesOnlineAndSavesTheAddress()
        {
            T.Run(" 127.0.0.1 ", main =>
            {
                Assert.True(Online(main), States(main));
                Assert.Equal("Connected", Text(main, "lblStatus"));
                Assert.Equal("OZ - 127.0.0.1", main.Text);
                XElement cfg = XElement.Parse(Ui.Get<string>(main, "m_xmlActualConfig")).Element("Configuration");
                Assert.Equal("127.0.0.1", (string)cfg.Element("Address"));
                // Counts Detector elements anywhere under Configuration. With 2 detectors,
                // rbSignal[0] and rbSignal[1] must be enabled and every later radio button
                // disabled.
                int traces = cfg.Descendants("Detector").Count();
                RadioButton[] rb = Ui.Get<RadioButton[]>(main, "rbSignal");
                for (int n = 0; n < rb.Length; n++)
                    Assert.Equal(n < traces, rb[n].Enabled);
                // The next start reads it from here (Mono's RefreshSection does not reload it in this process).
                Assert.Equal("127.0.0.1", ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings["gcLastIPAddress"].Value);
            });
        }

        [Theory]
        [InlineData("?")]
        [InlineData("!")]
        [InlineData("Auto Configure")]
        public void ConfigEditorAndAutoConfigurationConnect(string how)
        {
            T.Run(null, main =>
            {
                if (how == "Auto Configure")
                    Ui.Menu(main, "autoConfigureToolStripMenuItem");
                else
                    T.Connect(main, how);
                Assert.True(Online(main), States(main));
                Assert.Equal("Connected", Text(main, "lblStatus"));
                // Takes the first Address element anywhere in the actual config. With "?" it must
                // be empty, and with the other two it must be the address typed into the
                // auto-config dialog.
                string address = (string)XElement.Parse(Ui.Get<string>(main, "m_xmlActualConfig")).Descendants("Address").First();
                Assert.Equal(how == "?" ? "" : "127.0.0.3", address);
            }, (form, text) =>
            {
                // Returns "" after pressing OK on one of the two handled dialogs, and null for any
                // other form.
                if (form is frmConfig)
                    Ui.Click(form, "btnOk");
                else if (form is dlgAutoConfig)
                {
                    T.Descendants(form).OfType<TextBox>().First().Text = "127.0.0.3";
                    Ui.Click(form, "btnOk");
                }
                else
                    return null;
                return "";
            });
        }

        [Fact]
        public void DisconnectGoesOfflineAndConnectingAgainWorks()
        {
            T.Run("127.0.0.1", main =>
            {
                Assert.True(Online(main), States(main));
                // Connecting while already online only reports "Already Online!" in the last
                // message and leaves the status at Connected.
                T.Connect(main, "");
                Assert.Contains("WSDL of OZ: Already Online!", Ui.Messages.Last());
                Assert.Equal("Connected", Text(main, "lblStatus"));

                // After a disconnect, every device button is disabled and the GC type can be
                // chosen again. The reconnect that follows must reach the full connected state.
                Ui.Click(main, "btnDisconnect");
                Assert.Equal("Offline", Text(main, "lblConnectionState"));
                Assert.Equal("GC Offline", Text(main, "lblStatus"));
                foreach (string b in new[] { "btnDisconnect", "btnEditConfig", "btnEditMethod", "btnCollectMonitorTrace", "btnDoRun", "btnShowStatusForm" })
                    Assert.False(Ui.Get<Button>(main, b).Enabled, b);
                Assert.True(Ui.Get<ComboBox>(main, "cmbGCType").Enabled);

                T.Connect(main, "127.0.0.1");
                Assert.True(Online(main), States(main));
                Assert.Equal("Connected", Text(main, "lblStatus"));
            });
        }

        [Fact]
        public void ConfigUIRequestDuringAConnectLeavesNoDeviceToTerminate()
        {
            T.Run(null, main =>
            {
                Ui.Set(main, "m_objConnectionInfo", new frmMain.RCConnectionInfo { Address = "127.0.0.1" });
                Ui.Set(main, "m_gcRCConfigUIControl", Ui.Get<RCDriverObjectInfo>(main, "m_doi").MakeRCObject<IRCUIConfigControl>());
                Ui.Call(main, "HandleConfigUIRequestResponse", "<Request>UploadConfig</Request>");
                Assert.False(Ui.Get<bool>(main, "m_bOKtoTerminateDevice"));
            });
        }

        /// <summary>
        /// Records every status XML it is given, so the test can compare the last one with the last
        /// item raised by StatusAvailable.
        /// </summary>
        private class StatusConsumer : IRCGenericItemStatus
        {
            public List<string> Got = new List<string>();
            public string Name { get { return "test"; } }
            public string Description { get { return ""; } }
            public bool Enabled { get { return true; } }
            public bool IsCheckStyleItem { get { return false; } }
            public void SetDeviceStatus(string xmlStatus) { Got.Add(xmlStatus); }
        }

        [Fact]
        public void StatusPollingHandsTheDeviceStatusOn()
        {
            T.Run("127.0.0.1", main =>
            {
                List<string> available = new List<string>();
                main.StatusAvailable += (s, e) => available.Add(e.item);
                StatusConsumer consumer = new StatusConsumer();
                Ui.Get<List<IRCGenericItemStatus>>(main, "m_genericStatusConsumers").Add(consumer);
                // A poll text of 200 must become a 200 ms timer interval. The test then waits up
                // to 10000 ms for at least three StatusAvailable events.
                Ui.Get<TextBox>(main, "txtPoll").Text = "200";
                main.StartStatusPolling();
                Assert.True(Ui.WaitFor(() => available.Count >= 3, 10000));
                Assert.Equal(200, Ui.Get<Timer>(main, "m_tmrGetStatus").Interval);
                XElement status = XElement.Parse(main.xmlStatus);
                Assert.Equal("127.0.0.1", (string)status.Element("Address"));
                Assert.Equal(available.Last(), consumer.Got.Last());
            });
            // With an empty address there is no device: polling for 1300 ms must leave xmlStatus
            // as the empty string.
            T.Run("", offline =>
            {
                offline.StartStatusPolling();
                Ui.Pump(1300);
                Assert.Equal("", offline.xmlStatus);
            });
        }

        [Fact]
        public void DriverDataIsStoredAndReadBackOnTheNextConnect()
        {
            InTempDir(dir =>
            {
                // A fresh program start: the store is empty and the file holds a count from an earlier run.
                Ui.Get<KeyedDriverData>(DriverDataEventsStore.DDEStore, "dataField").Clear();
                // Seeds the count 41 under the key "GC7890.Connections" plus the address. One
                // connect must then log connection 42 and save 42, showing one increment per
                // connect.
                File.WriteAllText("DriverDataEventsStore.xml", "<DriverData><DriverDatum><Name>GC7890.Connections127.0.0.1</Name>" +
                    "<Data>41</Data><IsLocked>true</IsLocked><Cookie>7</Cookie></DriverDatum></DriverData>");
                T.Run("127.0.0.1", main =>
                {
                    Assert.True(Online(main), States(main));
                    Assert.Contains(main.Logbook, l => l.Contains("Connected to 7890 GC at '127.0.0.1' (connection 42)"));
                });
                XElement saved = XElement.Load(Path.Combine(dir, "DriverDataEventsStore.xml"));
                XElement datum = saved.Elements("DriverDatum").Single(d => (string)d.Element("Name") == "GC7890.Connections127.0.0.1");
                Assert.Equal("42", (string)datum.Element("Data"));
            });
        }

        [Theory]
        [InlineData("?", "OZ - ?", "Offline")]
        [InlineData("!", "OZ (Ohana Driver Test Data System)", "Offline")]
        [InlineData("1.2.3.4", "OZ (Ohana Driver Test Data System)", "GC Offline")]
        public void AddressModesWithoutAConfiguration(string address, string title, string status)
        {
            T.Run(address, main =>
            {
                Assert.Equal(title, main.Text);
                Assert.Equal(status, Text(main, "lblStatus"));
                Assert.Equal("n/a", Text(main, "lblConnectionState"));
            });
        }

        /// <summary>
        /// One class serves as request options, as data to store and as the buffer that a request
        /// fills, since it implements both interfaces.
        /// </summary>
        private class Options : IRCDriverData, IRCDriverDataOptions
        {
            public string DriverData { get; set; }
            public EDriverDataScope Scope { get; set; }
            public EDriverDataMode Mode { get; set; }
        }

        [Fact]
        public void DriverDataStoreScopeCookieAndLockRules()
        {
            InTempDir(dir =>
            {
                string id = Guid.NewGuid().ToString("N");
                Options inst = new Options { Scope = EDriverDataScope.DDScopeInstance, Mode = EDriverDataMode.DDModeRead };
                Options global = new Options { Scope = EDriverDataScope.DDScopeGlobal, Mode = EDriverDataMode.DDModeReadNoLock };
                // Always reads with DDModeReadNoLock in the given scope and checks that the cookie
                // stays -5. So a no-lock read must neither issue nor change a cookie.
                Func<Options, string> read = o =>
                {
                    IRCDriverData d = new Options(); int c = -5;
                    DriverDataEventsStore.dde_RequestDriverData(id, new Options { Scope = o.Scope, Mode = EDriverDataMode.DDModeReadNoLock }, ref d, ref c);
                    Assert.Equal(-5, c);
                    return d.DriverData;
                };
                // A DDModeRead request in instance scope, started from cookie 0, locks the entry
                // and returns the cookie the store issued.
                Func<int> lockIt = () => { IRCDriverData d = new Options(); int c = 0; DriverDataEventsStore.dde_RequestDriverData(id, inst, ref d, ref c); return c; };
                Action<string, int> store = (v, c) => DriverDataEventsStore.dde_StoreDriverData(id, inst, new Options { DriverData = v }, c);

                // Instance scope keeps one entry per instrument address; global scope ignores it.
                DriverDataEventsStore.InstrumentIpAddress = "127.0.0.21";
                // A new entry is created even though nothing is locked and 99 was never issued.
                store("a", 99);
                DriverDataEventsStore.dde_StoreDriverData(id, global, new Options { DriverData = "g" }, 0);
                Assert.Equal("a", read(inst));
                Assert.Equal("g", read(global));
                // Under another address the instance entry does not exist, so read gives null,
                // while the global entry is still found.
                DriverDataEventsStore.InstrumentIpAddress = "127.0.0.22";
                Assert.Null(read(inst));
                Assert.Equal("g", read(global));
                DriverDataEventsStore.InstrumentIpAddress = "127.0.0.21";

                // An existing entry changes only while locked and only with the current cookie.
                store("unlocked", 0);
                Assert.Equal("a", read(inst));
                // The lock cookie must differ from the rejected cookie 0.
                int c1 = lockIt();
                Assert.NotEqual(0, c1);
                store("wrong", c1 + 1);
                Assert.Equal("a", read(inst));
                // Storing does not release the lock: the same cookie is accepted twice, leaving
                // "c".
                store("b", c1);
                store("c", c1);
                Assert.Equal("c", read(inst));
                // Locking again issues a new cookie, and after that the older c1 is refused.
                int c2 = lockIt();
                Assert.NotEqual(c1, c2);
                store("old cookie", c1);
                Assert.Equal("c", read(inst));
                // Unlocking with the stale c1 leaves the c2 lock in place, since the next store
                // with c2 succeeds.
                DriverDataEventsStore.dde_UnlockDriverData(id, inst, c1);
                store("d", c2);
                Assert.Equal("d", read(inst));
                // Once unlocked, even the last valid cookie is refused, and "d" stays.
                DriverDataEventsStore.dde_UnlockDriverData(id, inst, c2);
                store("after unlock", c2);
                Assert.Equal("d", read(inst));
                // Accepted stores reach DriverDataEventsStore.xml in the current folder.
                Assert.Contains("<Data>d</Data>", File.ReadAllText(Path.Combine(dir, "DriverDataEventsStore.xml")));

                // Unknown IDs give null and keep the cookie; cookie 0 is never issued.
                IRCDriverData none = new Options { DriverData = "x" };
                int keep = 3;
                DriverDataEventsStore.dde_RequestDriverData("no such " + id, inst, ref none, ref keep);
                Assert.Null(none.DriverData);
                Assert.Equal(3, keep);
                // With nextCookie forced to -1, the first lock returns -1 and the next returns 1.
                // This shows cookies count upward from nextCookie and skip 0.
                Ui.Set(DriverDataEventsStore.DDEStore, "nextCookie", -1);
                Assert.Equal(-1, lockIt());
                Assert.Equal(1, lockIt());
            });
        }
    }
}
