/*
 * Drives an instrument driver picked from a list: it creates the driver's control, process and
 * generic objects, feeds them the configuration and method XML held in shared fields, and shows
 * what they report. A connection goes through ConnectToGC, which picks a mode from the address
 * text. InitializeDriverObjects then subscribes to the driver's state events, whose handlers
 * marshal onto the UI thread to update labels and record the last known states. Timers poll device
 * status and monitor-trace data once a connection exists. A run is validated on the UI thread,
 * then repeated on a thread-pool thread by RunSequence and PerformRun: download, wait for
 * readiness, inject, collect every signal, and wait for completion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Globalization;
using System.Threading;
using Agilent.Analytical.UIShared;
using Agilent.RapidControl.ControlInterfaces;
using Agilent.RapidControl.ConfigInterfaces;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.GenericInterfaces;
using Agilent.RapidControl.InterfaceAccess;
using Agilent.RapidControl.ProcessInterfaces;
using Agilent.RapidControl.RCObjects;
using Agilent.RapidControl.SequenceInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.ConfigInterfaces;

using OzDriverTester.Properties;
using System.Reflection;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.KeyValueInterfaces;
using Agilent.RapidControl.AutoConfigControlInterfaces;
using Timer = System.Windows.Forms.Timer;

namespace OzDriverTester
{
    public partial class frmMain : Form, IRCInterfaceAccessProvider, IRCResourcesProvider, IRCResources
    {
        #region Class Specific Definitions.
        /// <summary>
        /// Created with SourceLevels.Off, so every trace call in this class emits nothing unless
        /// the level is raised, for example through the application's diagnostics configuration.
        /// </summary>
        private static TraceSource tsOZ = new TraceSource("OZ:", SourceLevels.Off);

        /// <summary>
        /// Plain property bag for the connection details. ConnectToGC fills Address from the
        /// address box, sets Type to "TCPIP", Details to empty and SharedPort to false, and leaves
        /// SubAddress unset. The same instance is passed to the config UI object and to any
        /// temporary control object made in HandleConfigUIRequestResponse.
        /// </summary>
        public class RCConnectionInfo : IRCConnectionInfo
        {
            public string Address { get; set; }
            public string Details { get; set; }
            public bool SharedPort { get; set; }
            public string SubAddress { get; set; }
            public string Type { get; set; }
        }

        /// <summary>
        /// appSettings key under which SaveGCConnectionInfo stores the last address used and from
        /// which LoadLastGCConnectionInfo reads it at start-up.
        /// </summary>
        private const string gcIPAddressKey = "gcLastIPAddress";
        private const string gcNameKey = "gcName";
        private const string gcLocationKey = "gcLocation";
        private const string gcTypeKey = "gcType";

        private const string m_CONFIGFILENAME = "OzOhanaConfig.xml";
        private const string m_METHODFILENAME = "OzOhanaMethod.xml";
        private const string m_STATUSFILENAME = "OzOhanaStatus.xml";

        /// <summary>
        /// Created once in the constructor. The state-event handlers pass them to Control.Invoke
        /// when a driver event arrives on another thread, so the labels are only ever written on
        /// the UI thread.
        /// </summary>
        private frmMain.UpdateLabelContents m_delUpdateConnectionLabel;
        private frmMain.UpdateLabelContents m_delUpdateReadyLabel;
        private frmMain.UpdateLabelContents m_delUpdateRunLabel;
        private frmMain.UpdateLabelContents m_delUpdateErrorLabel;

        /// <summary>
        /// Descriptor of the driver chosen in the GC Type combo, set by
        /// cmbGCType_SelectionChangeCommitted. Every MakeRCObject call in the form goes through it,
        /// so it must be set before any connect, load or editor action.
        /// </summary>
        private RCDriverObjectInfo m_doi = null;

        /// <summary>
        /// Untyped control object from the driver. m_gcRCControl is the same object viewed as
        /// IRCControlRun, and it is only assigned when InitializeDriverObjects finishes without
        /// error, so it can stay null while this field is set.
        /// </summary>
        private object m_objRCControlIF = null;
        private IRCControlRun m_gcRCControl = null;

        /// <summary>
        /// Process object and its chromatographic-trace view. Both are assigned together in
        /// InitializeDriverObjects, and UpdateProcessObj keeps them in step with the current config
        /// and method strings.
        /// </summary>
        private object m_objRCProcessIF = null;
        private IRCProcessIFChromTrace m_gcRCProcess = null;	// Pointer to class

        /// <summary>
        /// Generic interface object. While it is set, SetupGenericMenus builds the "Generic Driver
        /// UI's" menu from the items it reports.
        /// </summary>
        private IRCGenericIF m_genericIF;

        /// <summary>
        /// Exists only while ConnectToGC runs: the finally block there detaches its events and
        /// clears it. Its RequestResponse event calls HandleConfigUIRequestResponse, which answers
        /// through this field, so those replies only work during the connect call.
        /// </summary>
        private IRCUIConfigControl m_gcRCConfigUIControl = null;
        private frmStatus m_frmStatus = null;

        /// <summary>
        /// Plot and text box that stand in the bottom and top areas while monitor-trace collection
        /// is on. They are created by btnCollectMonitorTrace_Click and removed by ClearBottomArea
        /// and ClearTopArea.
        /// </summary>
        private TastyPlot m_myTastyPlot = null;
        private TextBox m_txtDataPoints = null;

        /// <summary>
        /// m_tmrGetData fetches monitor-trace data every 1100 ms while collection is on.
        /// m_tmrGetStatus is created on a successful connect but only runs once StartStatusPolling
        /// enables it.
        /// </summary>
        private Timer m_tmrGetData = null;
        private Timer m_tmrGetStatus = null;

        /// <summary>
        /// m_bOnlineInstanceOfOz is set by ConnectToGC to true for any address other than empty or
        /// "@..." and is reported to the driver as IsInSimulationMode. m_bGCisOnline turns true
        /// when a connection completes and gates status polling and the "Already Online" checks.
        /// </summary>
        private bool m_bOnlineInstanceOfOz = false;
        private bool m_bGCisOnline = false;

        private string m_gcIPAddress;

        private RCConnectionInfo m_objConnectionInfo = null;

        private string m_strFN = String.Empty;

        /// <summary>
        /// Number of chromatographic traces reported by the config on connect. It decides which
        /// signal radio buttons are enabled and how many signals PerformRun allocates and collects.
        /// </summary>
        private int m_maxSignals;

        /// <summary>
        /// Latest arrays returned by GetMonitorTraceData. They hold times and values for the same
        /// points, so GetAndPlotData ignores a block whose lengths differ.
        /// </summary>
        private double[] m_arMonitorTraceData = null;
        private double[] m_arMonitorTraceTime = null;
        private bool m_bCollectingMonitorTraceData = false;
        /// <summary>
        /// True when a plot has just been started or the plotted signal changed. The next data
        /// block then reads the trace name, axis title and scale factor, and is trimmed to its last
        /// 3000 samples.
        /// </summary>
        private bool m_bFirstDataBlock = true;

        /// <summary>
        /// Trace number passed to the driver: 1 to 4 for the signal buttons and 99 for the driver
        /// test plot. The string form is only used in the plot group's caption.
        /// </summary>
        private int m_iTraceNumberToPlot;
		private string m_strTraceNumberToPlot;

        /// <summary>
        /// XML strings shared by every editor, the process object, the control object and the run
        /// code. Each holds the latest value that any of these returned.
        /// </summary>
        private string m_xmlActualConfig = String.Empty;
        private string m_xmlActualMethod = String.Empty;
        private string m_xmlPretreatSettings = string.Empty;
        private string m_xmlStatus = String.Empty;

        /// <summary>
        /// Generic items that accept device status. The list is rebuilt in SetupGenericMenus, and
        /// each status tick passes every item the latest status XML.
        /// </summary>
        private List<IRCGenericItemStatus> m_genericStatusConsumers = new List<IRCGenericItemStatus>();
        /// <summary>
        /// Ordered so that index i maps to trace number i + 1, and the last entry is the test plot
        /// (trace 99). rbSignal_CheckedChanged depends on this order.
        /// </summary>
        private RadioButton[] rbSignal;

        /// <summary>
        /// Number of runs still to do in the current batch, parsed from the runs box. RunSequence
        /// counts it down, and the completion callback in PerformRunAsync restores the value the
        /// batch started with.
        /// </summary>
        private int m_runCount = 1; 
        
        /// <summary>
        /// Set whenever InitializeDevice has been called on the control object. Disconnect and form
        /// closing call TerminateDevice only while it is true, then clear it, so the device is
        /// terminated at most once per initialization.
        /// </summary>
        private bool m_bOKtoTerminateDevice = false;

        /// <summary>
        /// Multiplier taken from the monitor trace's YAxisMult on the first data block.
        /// FormatDataPoints applies it to every point, and GetAndPlotData plots and stores the
        /// points after that, so all three outputs see scaled values.
        /// </summary>
        private double m_signalScaling = 1.0;
        /// <summary>
        /// While true, each monitor-trace block is appended to m_traceDataFile as "time,value"
        /// lines. The flag is toggled from the File menu.
        /// </summary>
        private bool m_bStoringTraceData;
        private string m_traceDataFile = string.Empty;

        /// <summary>
        /// Status XML from the last UpdateStatus call. It is empty when offline or when the status
        /// call failed.
        /// </summary>
        public string xmlStatus
        {
            get { return m_xmlStatus; }
        }

        /// <summary>
        /// Raised on the UI thread on every status tick with the status XML, after UpdateStatus has
        /// refreshed it.
        /// </summary>
        public event EventHandler<RCEventArgs<string>> StatusAvailable;

        /// <summary>
        /// The connection, ready and run states are written by their event handlers and read by
        /// HandleDriverRequests, AbortRun and the readiness checks. These copies can lag the device
        /// until the next event arrives.
        /// </summary>
        private EDeviceErrorStates m_lastKnownErrorState;
        private EDeviceRunStates m_lastKnownRunState;
        private EDeviceReadyStates m_lastKnownReadyState;
        private EDeviceConnectionStates m_lastKnownConnectionState;
        private string m_xmlInjectionInfo = string.Empty; 

        /// <summary>
        /// Longest time PerformRun waits for each of "initialized for run" and "ready for
        /// injection". DoRun sets it to 10 minutes, which PerformRun turns into 600 one-second
        /// polls.
        /// </summary>
        private TimeSpan m_notReadyWait;
        #endregion

        /// <summary>
        /// The designer file wires the buttons and a few menus. The constructor attaches the
        /// remaining handlers, which needs InitializeComponent to have created the controls first.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            // Connect my own event handlers
            mnuDebug.Click += new System.EventHandler(this.mnuDebug_Click);
            mnuDebugSnapshot.Click += new System.EventHandler(this.mnuDebugSnapshot_Click);
            mnuDebugCollectGarbage.Click += new System.EventHandler(this.mnuDebugCollectGarbage_Click);
            mnuDebugAutomateMethodEdit.Click += new System.EventHandler(this.mnuDebugAutomateMethodEdit_Click);
            mnuDebugAutomateConfigEdit.Click += new System.EventHandler(this.mnuDebugAutomateConfigEdit_Click);
            mnuDebugSendConfig.Click += new System.EventHandler(this.mnuDebugSendConfig_Click);
            mnuDebugICFTest.Click += new System.EventHandler(this.mnuDebugICFTest_Click);
            mnuViewSignals.Click += new System.EventHandler(this.mnuViewSignals_Click);
            // Stop only raises a flag that the run loops check once a second, so the run leaves at
            // its next check. Abort calls the driver straight away through AbortRun.
            btnStopRun.Click += (s, e) => m_bStopRequested = true;
            btnAbortRun.Click += (s, e) => AbortRun();

            // Every item of the Edit and Configure drop-downs is cast to ToolStripMenuItem, so
            // these loops depend on each entry being a menu item and not a separator. The item
            // itself then picks the editor tab through its Tag or text.
            foreach (ToolStripMenuItem item in editMenuItem.DropDownItems)
            {
                item.Click += new EventHandler(this.EditMenuItem_Click);
            }
            foreach(ToolStripMenuItem item in this.configureMenuItem.DropDownItems)
            {
                item.Click += new EventHandler(this.ConfigureMenuItem_Click);
            }
            // Checking the first button fires rbSignal_CheckedChanged, which sets trace number 1
            // as the default. The group stays disabled until a connect reports how many traces
            // exist.
            rbSignal = new RadioButton[]{rbSignal1, rbSignal2, rbSignal3, rbSignal4, rbTestPlot};
            rbSignal[0].Checked = true;
            grpSignal.Enabled = false;
    
            m_delUpdateConnectionLabel = new UpdateLabelContents(UpdateConnectionLabel);
            m_delUpdateReadyLabel      = new UpdateLabelContents(UpdateReadyLabel);
            m_delUpdateRunLabel        = new UpdateLabelContents(UpdateRunLabel);
            m_delUpdateErrorLabel      = new UpdateLabelContents(UpdateErrorLabel);

			// Log book filled by HandleLogError and exposed through Logbook.
			m_logBook = new BindingList<string>();

            // Runs on leaving the runs box. Text that is not an integer resets the count to 1, and
            // the box is rewritten with the parsed value. For example "3" gives 3 and "abc" gives
            // 1. Zero or a negative number is kept, but RunSequence's do-while still performs one
            // run.
            txtRuns.Validated += (s,e) =>
            {
                int newValue;
                if (int.TryParse(txtRuns.Text, out newValue))
                    this.m_runCount = newValue;
                else
                    this.m_runCount = 1;
                this.txtRuns.Text = Convert.ToString(m_runCount);
            };
		}

        /// <summary>
        /// Uses Invoke so that RunSequence and the completion callback can call it from worker
        /// threads. Invoke blocks the caller until the UI thread has set the text, and it needs the
        /// window handle, which exists by the time Load runs.
        /// </summary>
        private void SetRunCount(int n)
        {
            string content = Convert.ToString(n);
            this.Invoke(new Action(() =>
            {
                this.txtRuns.Text = content;
            }));
        }

        /// <summary>
        /// Loads a fresh config object with its own default settings and dumps its config options
        /// through Utility.PutToXml.
        /// </summary>
        private void mnuDebugICFTest_Click(object sender, System.EventArgs e)
        {
            string xmlDefaultConfig;
            IRCConfigIFBase cb = m_doi.MakeRCObject<IRCConfigIFBase>();
            cb.GetDefaultConfigSettings(out xmlDefaultConfig);
            cb.SetConfigSettings(xmlDefaultConfig);
            IRCConfigOptions configOptions;
            cb.GetConfigOptions(out configOptions);
            Utility.PutToXml(configOptions);            
        }

        /// <summary>
        /// A non-null Tag switches tmrEditor_Tick into "send config" mode and also serves as its
        /// counter, starting at 0. Clearing it after the editor loop ends restores the abort mode
        /// used by the automate menus.
        /// </summary>
        private void mnuDebugSendConfig_Click(object sender, System.EventArgs e)
        {
            this.mnuDebugSendConfig.Tag = 0;
            RepeatedlyStartMethodEditor();
            this.mnuDebugSendConfig.Tag = null;
        }

		/// <summary>
		/// Shows two reports: first the trace info from a config object loaded with the current
		/// config, then the run info from a process object loaded with config and method. If no
		/// config object can be made, signalCount keeps its value of 4. Any exception is shown and
		/// then rethrown to the caller.
		/// </summary>
		private void mnuViewSignals_Click(object sender, System.EventArgs e)
		{
            try
            {
                int signalCount = 4;
                // Report config
                if (string.IsNullOrEmpty(m_xmlActualConfig))
                {
                    MessageBox.Show("No Configuration available!");
                    return;
                }
                IRCConfigIFChromTrace fConfig = m_doi.MakeRCObject<IRCConfigIFChromTrace>();
                if (null != fConfig)
                {
                    fConfig.SetConfigSettings(m_xmlActualConfig);
                    signalCount = fConfig.GetTotalNumberOfChromTraces();
                    // The driver numbers traces from 1, and the array index is one less.
                    IRCTraceInfoEx[] signals = new IRCTraceInfoEx[signalCount];
                    for (int i = 0; i < signalCount; i++)
                    {
                        IRCChromTraceInfo cti;
                        fConfig.GetChromTraceInfo(i + 1, out cti);
                        signals[i] = cti as IRCTraceInfoEx;
                    }
                    ReportSignals("Config", signals);
                }

                // Report method
                if (string.IsNullOrEmpty(m_xmlActualMethod))
                {
                    MessageBox.Show("No Method available!");
                    return;
                }
                IRCProcessIFChromTrace fProcess = m_doi.MakeRCObject<IRCProcessIFChromTrace>();
                if (null != fProcess)
                {
                    fProcess.SetConfigSettings(m_xmlActualConfig);
                    fProcess.SetMethodSettings(m_xmlActualMethod);
                    IRCTraceInfoEx[] signals = new IRCTraceInfoEx[signalCount];
                    for (int i = 0; i < signalCount; i++)
                    {
                        IRCChromTraceRunInfo ctr;
                        fProcess.GetChromTraceRunInfo(i + 1, out ctr);
                        signals[i] = ctr as IRCTraceInfoEx;
                    }
                    ReportSignals("Method", signals);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "mnuViewSignals Exception");
                throw;
            }
		}

	
		/// <summary>
		/// Builds one block per signal. Each block has a header line, plus the extra lines allowed
		/// by whichever interfaces the entry also implements. The front/back sample appears only
		/// for run info that carries a signal association. A null entry is reported as "#i is null"
		/// and skipped.
		/// </summary>
		private void ReportSignals(string heading, IRCTraceInfoEx[] signals)
		{
            StringBuilder report = new StringBuilder();
            
            for (int i = 0; i < signals.Length; i++)
            {
                if( null == signals[i])
                {
                    report.AppendLine(string.Format("#{0} is null", i));
                    continue;
                }

                report.Append(
                    string.Format(
                        "#{0} Pos: {1}; Dev: {2}; ID: {3}; Index: {4}",
                        i,
                        signals[i].DetectorPositionID,
                        signals[i].DeviceShortName,
                        signals[i].SignalID,
                        signals[i].SignalIndex));
                var MethodSignal = signals[i] as IRCChromTraceRunInfo;
                if (null != MethodSignal && null != MethodSignal.SignalAssociation)
                    report.AppendFormat("; Sample: {0}", MethodSignal.SignalAssociation.SignalAssociation == Agilent.RapidControl.DataCompareInterfaces.ESignalAssociationType.FrontSignal ? "Front" : "Back");
                report.AppendLine();

                var TraceInfo = signals[i] as IRCTraceInfoBase;
                if (null != TraceInfo)
                    report.AppendLine(string.Format(
                        "   DetName: {0}; TraceName: {1}; TraceY: {2}; TraceScale: {3}",
                        TraceInfo.DetectorName,
                        TraceInfo.TraceName,
                        TraceInfo.YAxisTitle,
                        TraceInfo.YAxisMult));

                var RunInfo = signals[i] as IRCTraceRunInfoBase;
                if (null != RunInfo)
                    report.AppendLine(string.Format(
                        "   TraceName: {0}; Freq: {1}; TraceY: {2}; TraceScale: {3}",
                        RunInfo.TraceName,
                        RunInfo.SampleFreq,
                        RunInfo.YAxisTitle,
                        RunInfo.YAxisMult));

                // Derived from RunInfo, so the delay line only appears when the entry is both run
                // info and chromatographic-trace run info.
                var CtRunInfo = RunInfo as IRCChromTraceRunInfo;
                if (null != CtRunInfo)
                    report.AppendLine(string.Format("   Delay Time: {0} sec", CtRunInfo.RunDelayTime));
            }
			MessageBox.Show(report.ToString(), heading);
		}

        private void mnuDebugAutomateConfigEdit_Click(object sender, System.EventArgs e)
        {
            RepeatedlyStartConfigEditor();
        }

        private void mnuDebugAutomateMethodEdit_Click(object sender, System.EventArgs e)
        {
            RepeatedlyStartMethodEditor();
        }
        private void mnuDebugCollectGarbage_Click(object sender, System.EventArgs e)
        {
            // Forces a full garbage collection on demand, so memory can be checked between editor
            // runs.
            GC.Collect();
        }

        /// <summary>
        /// Has no body, so the Snapshot item does nothing. SciTechMenuSetup hides that item each
        /// time the Debug menu opens.
        /// </summary>
        public static void SciTechMemSnapShot()
        {
        }

        /// <summary>
        /// Hide the snapshot menu.
        /// </summary>
        /// <param name="mnu">Debug menu</param>
        public static void SciTechMenuSetup(ToolStripMenuItem mnu)
        {
            mnu.Visible = false;
        }

        private void mnuDebugSnapshot_Click(object sender, System.EventArgs e)
        {
            SciTechMemSnapShot();
        }

        /// <summary>
        /// Runs when the Debug menu is clicked. It hides Snapshot and mirrors the enabled state of
        /// the Edit Method and Edit Config buttons onto the matching automate items.
        /// </summary>
        private void mnuDebug_Click(object sender, System.EventArgs e)
        {
            SciTechMenuSetup(mnuDebugSnapshot);
            mnuDebugAutomateMethodEdit.Enabled = btnEditMethod.Enabled;
            mnuDebugAutomateConfigEdit.Enabled = btnEditConfig.Enabled;
        }

        /// <summary>
        /// The Tag string is preferred and the upper-cased text is the fallback. For example Column
        /// (Tag "CFT") opens the method editor at "CFT", and Oven (no Tag) opens it at "OVEN".
        /// Valve's Tag is an empty string, which is not null, so the empty string is passed as it
        /// is.
        /// </summary>
        private void EditMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!(sender is ToolStripMenuItem)) { return; }
            StartMethodEditor(((ToolStripMenuItem)sender).Tag as string ?? ((ToolStripMenuItem)sender).Text.ToUpper());
        }

        /// <summary>
        /// Auto Configure runs DoAutoConfig. If that produced a config, it marks the instance as
        /// online and calls btnConnect_Click with a sender other than the Connect button. That call
        /// takes the forced path, which skips ConnectToGC. Every other item opens the config editor
        /// at the tab named by its Tag or upper-cased text, for example "CONNECTIVITY".
        /// </summary>
        private void ConfigureMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!(sender is ToolStripMenuItem)) { return; }
            if (sender == this.autoConfigureToolStripMenuItem)
            {
                DoAutoConfig();
                m_bOnlineInstanceOfOz = !string.IsNullOrEmpty(this.m_xmlActualConfig);
                if (!m_bOnlineInstanceOfOz)
                    return;
                btnConnect_Click(sender, e);
                return;
            }
            StartConfigEditor(((ToolStripMenuItem)sender).Tag as string ?? ((ToolStripMenuItem)sender).Text.ToUpper());
        }

        /// <summary>
        /// Start-up order: all buttons are disabled, the driver list is parsed and bound (which
        /// also sets m_doi), the last address is restored, and then the culture combo and runs box
        /// are filled.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            InitializeButtons(false);
            OzUtils.SetStatus(lblStatus, "GC Offline", Color.LightYellow, Color.Black);
            List<RCDriverObjectInfo> rcInstruments = OzUtils.ParseInstConfigXml();
            InitializeGCComboBox(rcInstruments);

            bool bFoundIt = LoadLastGCConnectionInfo();
            if (bFoundIt) txtIPAddress.Text = m_gcIPAddress;
            m_bOKtoTerminateDevice = false;

            InitializeUICultureCombo();
            this.SetRunCount(this.m_runCount);
        }

        /// <summary>
        /// Adds a culture for every name in the settings list, then selects the saved culture by
        /// setting the text to its EnglishName. Because the list is drop-down-only, that text must
        /// match an entry to select it. A selection change also fires
        /// comboUICulture_SelectedIndexChanged, which reapplies and saves the culture.
        /// </summary>
        private void InitializeUICultureCombo()
        {
            foreach (string ci in Settings.Default.UICultureList)
                comboUICulture.Items.Add(new CultureInfo(ci, false));
            {
                CultureInfo ci = Settings.Default.UICulture;
                comboUICulture.Text = ci.EnglishName;
            }
        }

        /// <summary>
        /// Binds the parsed driver list and selects the entry whose ModuleName matches the saved
        /// GCType, falling back to the first entry. Setting index 0 requires the list to hold at
        /// least one driver. SelectionChangeCommitted only fires on user choices, so it is called
        /// once here by hand to set m_doi.
        /// </summary>
        private void InitializeGCComboBox(List<RCDriverObjectInfo> rcInstruments)
        {
            cmbGCType.DataSource = rcInstruments;
            cmbGCType.DisplayMember = "ModuleName";
            cmbGCType.ValueMember = "RCObj";
            String lastSelectedItem = Settings.Default.GCType;
            for (int i = 0; i < cmbGCType.Items.Count; ++i)
            {
                RCDriverObjectInfo inf = (RCDriverObjectInfo)cmbGCType.Items[i];
                if (inf.ModuleName == lastSelectedItem)
                {
                    cmbGCType.SelectedIndex = i;
                    break;
                }
            }
            if (cmbGCType.SelectedIndex < 0) cmbGCType.SelectedIndex = 0;
            cmbGCType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGCType.SelectionChangeCommitted += new EventHandler(this.cmbGCType_SelectionChangeCommitted);
            this.cmbGCType_SelectionChangeCommitted(this.cmbGCType, EventArgs.Empty);
        }

        /// <summary>
        /// Enables or disables every run and editor button together. Load Control and Select GC are
        /// disabled whatever the argument.
        /// </summary>
        private void InitializeButtons(bool bSetting)
        {
            btnConnect.Enabled = bSetting;
            btnDisconnect.Enabled = bSetting;
            btnDriverItems.Enabled = bSetting;
            btnEditConfig.Enabled = bSetting;
            btnEditMethod.Enabled = bSetting;
            btnCollectMonitorTrace.Enabled = bSetting;
            btnDoRun.Enabled = bSetting;
            btnAbortRun.Enabled = bSetting;
            btnStopRun.Enabled = bSetting;
            btnShowStatusForm.Enabled = bSetting;
            btnLoadControl.Enabled = false;
            btnSelectGC.Enabled = false;
        }

        /// <summary>
        /// Creates the process, generic and control objects and subscribes each to the driver data
        /// event store, then deserializes the store. Any exception, or any required object left
        /// null, is reported and makes the method return false. Objects already created stay
        /// assigned. Only on success is the control object cast to IRCControlRun and its state, log
        /// and notification events attached.
        /// </summary>
        private bool InitializeDriverObjects()
        {
            bool bAnyError = false;

            // Create the Process interface object.
            try
            {
                m_objRCProcessIF = m_doi.MakeRCObject<IRCProcessIFChromTrace>();
                m_gcRCProcess = m_objRCProcessIF as IRCProcessIFChromTrace;
                DriverDataEventsStore.dde_Subscribe(m_objRCProcessIF);

                m_genericIF = m_doi.MakeRCObject<IRCGenericIF>();
                if (null != m_genericIF)
                {
                    IRCGenericIFCommonControl genericCommonControl = m_genericIF as IRCGenericIFCommonControl;
                    if (null != genericCommonControl)
                    {
                        genericCommonControl.DriverRequest += new DriverRequestEventHandler(this.HandleDriverRequests);
                        genericCommonControl.RequestResponse += new RequestResponseEventHandler(this.HandleGenericRequestResponse);
                        genericCommonControl.DirectControl += new DirectControlEventHandler(ifcGenericEvents_DirectControl);
                    }
                    DriverDataEventsStore.dde_Subscribe(m_genericIF);
                }

                m_objRCControlIF = m_doi.MakeRCObject<IRCControlIFBase>();
                DriverDataEventsStore.dde_Subscribe(m_objRCControlIF);

   			    // Runs after all three objects have been subscribed to the store.
   			    DriverDataEventsStore.Deserialize();
			}
            catch (Exception ex)
            {
                bAnyError = true;
                MessageBox.Show(ex.ToString());
            }
            if (m_objRCControlIF == null)
            {
                MessageBox.Show("Error creating instance of Control Object from driver", "OzDriverTester");
                bAnyError = true;
            }
            if (m_objRCProcessIF == null)
            {
                MessageBox.Show("Error creating instance of Process Object from driver", "OzDriverTester");
                bAnyError = true;
            }
            if (null == m_gcRCProcess)
            {
                MessageBox.Show("Error creating instance of ProcessIF ChromTrace Interface from driver",
                    "OzDriverTester");
                bAnyError = true;
            }

            if (bAnyError)
                MessageBox.Show("Error creating one or more instances of the necessary RapidControlIF Objects from driver", "OzDriverTester");
            else
            {
                m_gcRCControl = m_objRCControlIF as IRCControlRun;
                if (null == m_gcRCControl)
                {
                    MessageBox.Show(string.Format("Could not cast created class to IRCControlRun;\r\nIts type is {0}",
                        m_objRCControlIF.GetType()));
                    bAnyError = true;
                }
                else
                {
                    m_gcRCControl.SetDeviceConnectionState += new ConnectionStateEventHandler(this.HandleConnectionStateEvent);
                    m_gcRCControl.SetDeviceReadyState += new ReadyStateEventHandler(this.HandleReadyStateEvent);
                    m_gcRCControl.SetDeviceRunState += new RunStateEventHandler(this.HandleRunStateEvent);
                    m_gcRCControl.SetDeviceErrorState += new ErrorStateEventHandler(this.HandleErrorStateEvent);
                    m_gcRCControl.LogError += new LogErrorEventHandler(this.HandleLogError);
                    // LogError2 is attached only when the control object also implements the
                    // extended log interface. CleanUpMyObjects applies the same test when
                    // detaching.
                    if (m_gcRCControl is IRCControlIFExtendedLogInformation)
                    {
                        ((IRCControlIFExtendedLogInformation)m_gcRCControl).LogError2 += new ControlLogError2EventHandler(this.HandleLogError2);
                    }
                    m_gcRCControl.DeviceNotification += new DeviceNotificationEventHandler(this.HandleDriverDeviceNotification);
                    //
                    // catch double-click on output area - shift-control-double is really strange - its a secret!
                    this.lstTopClient.DoubleClick += new System.EventHandler(this.lstTopClient_DoubleClick);
                }
            }

            return (!bAnyError);
        }

        /// <summary>
        /// Requires exactly Shift and Control; an extra modifier such as Alt fails the equality
        /// test. In either case the clicked control is sent to the back of its group, which shows
        /// whatever lies behind it.
        /// </summary>
        private void lstTopClient_DoubleClick(object sender, System.EventArgs e)
        {
            if ((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control) == ModifierKeys)
            {
                SomePoints();
            }
            ((Control)sender).SendToBack();
        }

		/// <summary>
		/// Driver notifications can arrive on other threads, so the call re-enters itself on the UI
		/// thread through Invoke. The list is brought to the front so that a new line stays visible
		/// even if the data text box covers it.
		/// </summary>
		private void HandleDriverDeviceNotification(EDeviceNotification notifyID, string xmlNotify)
		{
            if (this.InvokeRequired)
            {
                Action<EDeviceNotification, string> a = HandleDriverDeviceNotification;
                this.Invoke(a, new object[] { notifyID, xmlNotify });
                return;
            }
            this.lstTopClient.BringToFront();
			this.lstTopClient.Items.Add(
				string.Format("{0:T} {1}: {2}", DateTime.Now, notifyID.ToString(), null == xmlNotify ? "<null>" : xmlNotify));
		}

		/// <summary>
		/// Forwards a generic-interface request to the control object's DoRequestResponse and
		/// passes the reply back through ReturnedRequestResponse. The UI culture is applied before
		/// the call. If the control object cannot handle requests, the request is dropped after a
		/// message.
		/// </summary>
		private void HandleGenericRequestResponse(string xmlData)
		{
            IRCControlDeviceControl deviceControl = this.m_objRCControlIF as IRCControlDeviceControl;
            if (null == deviceControl)
            {
                MessageBox.Show("RCController can't do request response!");
                return;
            }
            OzUtils.SetUICulture();
            string xmlResponse;
            deviceControl.DoRequestResponse(xmlData, out xmlResponse);

            IRCGenericIFCommonControl fGenericCommon = m_genericIF as IRCGenericIFCommonControl;
            if (null != fGenericCommon)
                fGenericCommon.ReturnedRequestResponse(xmlResponse);
		}

        /// <summary>
        /// Passes the current config to the generic object and registers this form as its
        /// interface-access provider. It then removes any earlier "Generic Driver UI's" menu so
        /// that repeated connects do not stack menus, and builds a new one from the items. If the
        /// object is not an access consumer, or has no items, no menu is added.
        /// </summary>
        private void SetupGenericMenus()
        {
            this.m_genericIF.SetConfigSettings(this.m_xmlActualConfig);
            IRCInterfaceAccessConsumer interfaceAccessConsumer = m_genericIF as IRCInterfaceAccessConsumer;
            if (null == interfaceAccessConsumer)
                return;

            interfaceAccessConsumer.SetInterfaceAccessProvider(this);
            foreach (ToolStripItem item in this.menuStrip1.Items)
            {
                if (item.Text == "Generic Driver UI's")
                {
                    this.menuStrip1.Items.Remove(item);
                    break;
                }
            }

            // The status consumers are cleared before the items are read, so an empty item list
            // also stops status updates to the old items.
            m_genericStatusConsumers.Clear();
            IRCGenericItemBase[] genericUIItems;
            this.m_genericIF.GetAllItems(out genericUIItems);
            if (null == genericUIItems || genericUIItems.Length <= 0)
                return;

            ToolStripMenuItem mmi = new ToolStripMenuItem("Generic Driver UI's");
            this.menuStrip1.Items.Add(mmi);
            mmi.Click += GenericMenu_click;

            foreach (IRCGenericItemBase itemBase in genericUIItems)
            {
                var commonControl = itemBase as IRCGenericIFCommonControl;
                if (null != commonControl)
                {
                    commonControl.DriverRequest += new DriverRequestEventHandler(this.HandleDriverRequests);
                    commonControl.DirectControl += new DirectControlEventHandler(ifcGenericEvents_DirectControl);
                }
                var controlEvents = itemBase as IRCGenericIFCommonControlEvents;
                if (null != controlEvents)
                {
                    controlEvents.RequestResponse += new RequestResponseEventHandler(this.HandleGenericRequestResponse);
                }
                var statusItem = itemBase as IRCGenericItemStatus;
                if (null != statusItem)
                {
                    m_genericStatusConsumers.Add(statusItem);
                }

                // Used without a null check, so every item the driver returns must implement
                // IRCGenericItem. The item is kept in the menu entry's Tag for the click handlers.
                IRCGenericItem gen_item = itemBase as IRCGenericItem;
                ToolStripMenuItem tsi = new ToolStripMenuItem(gen_item.Name);
                mmi.DropDown.Items.Add(tsi);
                tsi.Tag = gen_item;
                tsi.CheckOnClick = gen_item.IsCheckStyleItem;
                tsi.CheckState = CheckState.Unchecked;
                tsi.ToolTipText = gen_item.Description;
                tsi.Click += GenericMenuItem_Click;
            }
        }

        /// <summary>
        /// Passes direct-control XML from a generic item straight to the control object. It does
        /// nothing if the object lacks the device-control interface.
        /// </summary>
        void ifcGenericEvents_DirectControl(string xmlData)
		{
            IRCControlDeviceControl deviceControl = this.m_objRCControlIF as IRCControlDeviceControl;
			if (null != deviceControl)
 	           deviceControl.DoDirectControl(xmlData);
		}

        /// <summary>
        /// Disabled items are ignored. A status item also starts status polling. Then the first
        /// matching kind wins: a UI item opens or closes its window, an action runs, and a
        /// pretreatment item is given an empty settings string.
        /// </summary>
        private void GenericMenuItem_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem mmi = sender as ToolStripMenuItem;
            if (mmi == null) return;
            IRCGenericItem item = mmi.Tag as IRCGenericItem;
            if (item == null || item.Enabled == false) { return; }
            if (item is IRCGenericItemStatus) StartStatusPolling();
            IRCGenericItemUI uiItem = item as IRCGenericItemUI;
            if (uiItem != null)
            {
                HandleUiItem(uiItem);
                return;
            }

            IRCGenericItemAction actionItem = item as IRCGenericItemAction;
            if (actionItem != null)
            {
                actionItem.Execute();
                return;
            }

            IRCGenericItemPretreatment ptItem = item as IRCGenericItemPretreatment;
            if (ptItem != null)
            {
                // I assume you manually sent the IRCGenericIFControl.GetLastPretreatmentSettings to fill an editor.
                ptItem.SetPretreatmentSettings(string.Empty);
            }
		}

		/// <summary>
		/// Acts as a toggle keyed by caption: if a form with that name is open it is closed.
		/// Otherwise the item's control is hosted in a bare form sized to the control's preferred
		/// size. Modeless forms are owned by this form. Modal ones are disposed once closed.
		/// </summary>
		private void HandleUiItem(IRCGenericItemUI uiItem)
		{
			Form f = Application.OpenForms[uiItem.Caption];
			if (null != f) { f.Close(); return; }
			UserControl ctrl = uiItem.CreateControl() as UserControl;
			if (ctrl == null) { return; }
			f = new Form();
			f.ShowInTaskbar = false;
			f.ShowIcon = false;
			f.MinimizeBox = false;
			f.MaximizeBox = false;
			f.Controls.Add(ctrl);
			f.Name = uiItem.Caption;
			f.Text = uiItem.Caption;
			f.ClientSize = ctrl.GetPreferredSize(Size.Empty);
			if (uiItem.Mode == EUIMode.Modeless)
			{
				f.Show(this);
			}
			else
			{
				f.ShowDialog(this);
				f.Dispose();
			}            
		}

        /// <summary>
        /// Refreshes enabled and check marks each time the top generic menu is clicked. IsChecked
        /// is called with Indeterminate, so a check-style UI item shows Checked exactly when its
        /// form is open, and any other UI item shows Unchecked.
        /// </summary>
        private void GenericMenu_click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem gmMenu = sender as ToolStripMenuItem;
            if (gmMenu == null) return;
            foreach (ToolStripItem gmItem in gmMenu.DropDown.Items)
            {
                var menuItem = gmItem as ToolStripMenuItem;
                var item = gmItem.Tag as IRCGenericItem;
                if (null != item)
                {
                    menuItem.Enabled = item.Enabled;

                    var uiItem = item as IRCGenericItemUI;
                    if (null != uiItem)
                    {
                        var check = IsChecked(EItemCheckState.Indeterminate);
                        if (check == CheckState.Indeterminate && uiItem.IsCheckStyleItem)
                            check = Application.OpenForms[uiItem.Caption] == null ? CheckState.Unchecked : CheckState.Checked;
                        else if (!uiItem.IsCheckStyleItem)
                            check = CheckState.Unchecked;
                        menuItem.CheckState = check;
                    }
 
                }
            }
        }

        /// <summary>
        /// Maps the driver's check state to the WinForms one. Any value other than Checked or
        /// Unchecked becomes Indeterminate.
        /// </summary>
        private CheckState IsChecked(EItemCheckState check)
        {
            switch (check)
            {
                case EItemCheckState.Checked:
                    return CheckState.Checked;
                case EItemCheckState.Unchecked:
                    return CheckState.Unchecked;
                default:
                    return CheckState.Indeterminate;
            }
        }

        /// <summary>
        /// Turns the enum into label text, with an unexpected value shown as "???" plus its name.
        /// When the event comes from another thread the label is updated through Invoke. This
        /// handler does not record the error state.
        /// </summary>
        private void HandleErrorStateEvent(EDeviceErrorStates eState)
        {
            string status;
            switch (eState)
            { 
                case EDeviceErrorStates.Error: status = "Error"; break;
                case EDeviceErrorStates.NoError: status = "NoError"; break;
                case EDeviceErrorStates.Unknown: status = "Unknown"; break;
                default: status = "???" + eState.ToString(); break;
            }
            if (this.InvokeRequired)
            {
                this.Invoke(m_delUpdateErrorLabel, new Object[] { status });
            }
            else
                m_delUpdateErrorLabel(status);
        }

        private void HandleRunStateEvent(EDeviceRunStates eState)
        {
            string status;
            switch (eState)
            { 
                case EDeviceRunStates.Idle: status = "Idle"; break;
                case EDeviceRunStates.Injecting: status = "Injecting"; break;
                case EDeviceRunStates.PostRun: status = "PostRun"; break;
                case EDeviceRunStates.PreRun: status = "PreRun"; break;
                case EDeviceRunStates.Running: status = "Running"; break;
                case EDeviceRunStates.Standby: status = "Standby"; break;
                case EDeviceRunStates.Unknown: status = "Unknown"; break;
                default: status = "???" + eState.ToString(); break;
            }
            tsOZ.TraceInformation("Run state changed to " + status);
            if (this.InvokeRequired)
            {
                this.Invoke(m_delUpdateRunLabel, new Object[] { status });
            }
            else
                m_delUpdateRunLabel(status);

            // Recorded after the label update and read by HandleDriverRequests for
            // IsMethodRunInProgress and by IsDriverReadyForRun.
            m_lastKnownRunState = eState;
        }

        private void HandleReadyStateEvent(EDeviceReadyStates eState)
        {
            string status;
            switch(eState)
            { 
                case EDeviceReadyStates.NotReady: status = "NotReady"; break;
                case EDeviceReadyStates.Ready: status = "Ready"; break;
                case EDeviceReadyStates.Unknown: status = "Unknown"; break;
                default: status = "???" + eState.ToString(); break;
            }
            if (this.InvokeRequired)
            {
                this.Invoke(m_delUpdateReadyLabel, new Object[] { status });
            }
            else
                m_delUpdateReadyLabel(status);

            m_lastKnownReadyState = eState;
        }

        /// <summary>
        /// A call from anything other than the Connect button (the Auto Configure item) forces the
        /// connected path and skips both the "already online" check and ConnectToGC. Otherwise
        /// ConnectToGC's result chooses the path. The connected path configures and initializes the
        /// device, reads back its method and enables run controls. The other path leaves the form
        /// offline with only the editors enabled.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            bool bForceWSDLofOzToSimulate = (sender != btnConnect);
            
            if (!bForceWSDLofOzToSimulate && m_bGCisOnline == true)
            {
                MessageBox.Show("Already Online! Use 'Disconnect' Button first to remove existing connection.", "WSDL of OZ");
                return;
            }

            cmbGCType.Enabled = false;
            EnableConnectButtons(false);

            // ConnectToGC returns true for a real address that connected, and for "?" or "!" when
            // they produced a config.
            if (!bForceWSDLofOzToSimulate) bForceWSDLofOzToSimulate = ConnectToGC();

            // Driver objects that already exist, such as those the "?" address made for the config
            // editor, are kept rather than made a second time.
            if ((bForceWSDLofOzToSimulate || !m_bOnlineInstanceOfOz) && null == m_objRCControlIF)
                InitializeDriverObjects();

            if (null != this.m_genericIF)
                this.SetupGenericMenus();

            // The control object is initialized with the config before UploadActuals, so the
            // method read back belongs to that config.
            if (bForceWSDLofOzToSimulate == true)
            {
                m_gcRCControl.SetConfigSettings(m_xmlActualConfig);
                m_bOKtoTerminateDevice = true;
                m_gcRCControl.InitializeDevice();
                UploadActuals();

                var cfg2 = m_doi.MakeRCObject<IRCConfigIFChromTrace>();
                InASequenceToolStripMenuItem.Enabled = false;
                if (null == cfg2)
                {
                    MessageBox.Show("Connection: Could not create IRCConfigIFBase object!", "ERROR");
                }
                else
                {
                    try
                    {
                        cfg2.SetConfigSettings(m_xmlActualConfig);
                        IRCConfigOptions configOptions;
                        cfg2.GetConfigOptions(out configOptions);
                        if (configOptions == null)
                            throw new InvalidOperationException("Config returns null ConfigOptions!");
                        // The In A Sequence item is enabled only when the config options request
                        // pre- and post-sequence phases. An exception or null options leaves it
                        // disabled.
                        this.InASequenceToolStripMenuItem.Enabled = configOptions.WantPrePostSequencePhases;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString(), "InitializeDriverObjects: Error getting IRCConfigIFBase.GetConfigOptions()!");
                        this.InASequenceToolStripMenuItem.Enabled = false;
                    }

                    // For example, 2 traces enable Signal 1 and Signal 2 only. The test-plot
                    // button at index 4 needs 5 or more traces to be enabled.
                    m_maxSignals = cfg2.GetTotalNumberOfChromTraces();
                    for (int n = 0; n < rbSignal.Length; n++)
                        rbSignal[n].Enabled = (n < m_maxSignals);

                    OzUtils.SetStatus(lblStatus, "Connected", Color.Blue, Color.White);
                    grpSignal.Enabled = true;
                    m_bGCisOnline = true;
                    InitializeButtons(true);
                    EnableConnectButtons(false);
                    this.btnAbortRun.Enabled = false;

                    // Created with a 1000 ms interval that is copied into the poll box, but not
                    // started. StartStatusPolling starts it when an editor, status item or status
                    // form needs status.
                    m_tmrGetStatus = new Timer();
                    m_tmrGetStatus.Tick += new EventHandler(this.tmrGetStatusEventHandler);
                    m_tmrGetStatus.Interval = 1000;
                    this.txtPoll.Text = Convert.ToString(m_tmrGetStatus.Interval);
                }
            }
            else
            {
                OzUtils.SetStatus(lblStatus, "Offline", Color.Aqua, Color.DeepPink);
                m_bGCisOnline = false;
                btnEditMethod.Enabled = true;
                btnEditConfig.Enabled = true;
                btnDriverItems.Enabled = true;
                btnShowStatusForm.Enabled = true;
            }
            UpdateProcessObj();
        }

        /// <summary>
        /// Loads the process object with the current config and then the method, the same order
        /// used wherever both are set. It does nothing until the process object exists.
        /// </summary>
        private void UpdateProcessObj()
        {
            if (null != m_gcRCProcess)
            {
                m_gcRCProcess.SetConfigSettings(m_xmlActualConfig);
                m_gcRCProcess.SetMethodSettings(m_xmlActualMethod);
            }
        }

        /// <summary>
        /// Replaces the method string with the settings read from the device, when the control
        /// object supports upload. Otherwise the current method string is kept.
        /// </summary>
        private void UploadActuals()
        {
            IRCControlMethodUpload mu = m_objRCControlIF as IRCControlMethodUpload;
            if (null != mu)
                mu.UploadSettings(out m_xmlActualMethod);
        }

        private void SetTitle(string description)
        {
            if (string.IsNullOrEmpty(description))
            {
                this.Text = "OZ";
                return;
            }
            this.Text = "OZ - " + description;
        }

        /// <summary>
        /// Returns the driver's default config after priming a config object with "?". On failure
        /// it shows a message and returns an empty string.
        /// </summary>
        private string GetSynthesizedGC()
        {
            string synthConfig = string.Empty;
            IRCConfigIFBase cfg2 = m_doi.MakeRCObject<IRCConfigIFBase>();
            if (null == cfg2)
            {
                MessageBox.Show("GetSynthesizedGC: Could not create IRCConfigIFBase object!", "ERROR");
            }
            else
            {
                try
                {
                    cfg2.SetConfigSettings("?");
                    cfg2.GetDefaultConfigSettings(out synthConfig);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "GetSynthesizedGC: Error calling IRCConfigIFBase functions!");
                }
            }
            return synthConfig;
        }

        /// <summary>
        /// The address text chooses the mode. Empty or "@..." builds a synthesized config, uses it
        /// as both config and method, and returns false (offline). "?" creates the objects and
        /// opens the config editor. "!" runs auto-configuration. Anything else is a real TCP/IP
        /// connection through the config UI object, and the address is saved. The finally block
        /// always detaches and drops the config UI object.
        /// </summary>
        private bool ConnectToGC()
        {
            try
            {
                tsOZ.TraceEvent(TraceEventType.Information, 1, "In frmMain.ConnectToGC");
                
                m_bOnlineInstanceOfOz = false;
                txtIPAddress.Text = txtIPAddress.Text.Trim();

                // The trimmed text is written back first, so every later comparison and the saved
                // address use it without surrounding spaces.
                if (txtIPAddress.Text == string.Empty || txtIPAddress.Text.StartsWith("@"))
                {
                    SetTitle("Synthesized GC");
                    // no connection!
                    string defaultConfig = GetSynthesizedGC();
                    m_xmlActualConfig = defaultConfig;
                    m_xmlActualMethod = defaultConfig;
                    m_bOnlineInstanceOfOz = false;
                    return false;
                }
                m_bOnlineInstanceOfOz = true;       // It would be easier to rename this but its really IsSomeObjectDifferent

                if (txtIPAddress.Text == "?")
                {
                    // okay we'll create an instance here and let you edit the config, etc.
                    InitializeDriverObjects();
                    btnEditConfig_Click(null, EventArgs.Empty);
                    SetTitle(txtIPAddress.Text);
                    // These modes count as online only when they produced a non-empty config, and
                    // that value is also what gets returned.
                    m_bGCisOnline = !string.IsNullOrEmpty(m_xmlActualConfig);
                    return m_bGCisOnline;
                }
                if (txtIPAddress.Text == "!")
                {
                    DoAutoConfig();
                    m_bGCisOnline = !string.IsNullOrEmpty(m_xmlActualConfig);
                    return m_bGCisOnline;
                }

                SetTitle(txtIPAddress.Text);
                IRCConfigIFBase cfg = m_doi.MakeRCObject<IRCConfigIFBase>();
                if (null == cfg)
                    throw new InvalidOperationException("Cant get valid ConfigIF object.");
                // initialize config with defaults.
                string xmlInitialConfig;
                cfg.GetDefaultConfigSettings(out xmlInitialConfig);

                m_objConnectionInfo = new RCConnectionInfo();
                m_objConnectionInfo.Address = txtIPAddress.Text;
                m_objConnectionInfo.Type = "TCPIP";
                m_objConnectionInfo.Details = String.Empty;
                m_objConnectionInfo.SharedPort = false;

                DriverDataEventsStore.InstrumentIpAddress = txtIPAddress.Text;

                m_gcRCConfigUIControl = m_doi.MakeRCObject<IRCUIConfigControl>();
                if (null == m_gcRCConfigUIControl)
                {
                    throw new InvalidOperationException("Can't get valid ConfigUI object.");
                }

                m_gcRCConfigUIControl.DriverRequest += new DriverRequestEventHandler(this.HandleDriverRequests);
                m_gcRCConfigUIControl.RequestResponse += new RequestResponseEventHandler(this.HandleConfigUIRequestResponse);

                // The default settings are set first. Then the connection info is passed, which
                // can raise request-response events into HandleConfigUIRequestResponse. Then the
                // config is read back after the connection info is set.
                m_gcRCConfigUIControl.SetConfigSettings(xmlInitialConfig);
                m_gcRCConfigUIControl.SetConnectionInfo(m_objConnectionInfo);
                this.m_gcRCConfigUIControl.GetConfigSettings(out this.m_xmlActualConfig);
                if (m_xmlActualConfig == null)
                {
                    throw new InvalidOperationException("ConnectToGC failed in GetConfigSettings!!");
                }
                SaveGCConnectionInfo();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ConnectToGC Error");
                return false;
            }
            finally
            {
                if (null != m_gcRCConfigUIControl)
                {
                    m_gcRCConfigUIControl.DriverRequest -= HandleDriverRequests;
                    m_gcRCConfigUIControl.RequestResponse -= HandleConfigUIRequestResponse;
                    m_gcRCConfigUIControl = null;
                }
            }
        }

        /// <summary>
        /// Stops monitor-trace collection first, so its timer is not polling a device being shut
        /// down. The device is terminated only if this form initialized it. CleanUpMyObjects and
        /// the offline reset run even when termination throws.
        /// </summary>
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_bCollectingMonitorTraceData)
                {
                    btnCollectMonitorTrace_Click(sender, e);
                }
                InitializeButtons(false);
                if (m_bOKtoTerminateDevice)
                {
                    m_gcRCControl.TerminateDevice();
                    m_bOKtoTerminateDevice = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("btnDisconnect Error:\r\n" + ex.ToString(), "OzDriverTester");
            }
            CleanUpMyObjects();
            OzUtils.SetStatus(lblStatus, "GC Offline", Color.LightYellow, Color.Black);
            m_bGCisOnline = false;
            InitializeButtons(false);
            EnableConnectButtons(true);
            cmbGCType.Enabled = true;
        }

        /// <summary>
        /// Toggles collection. Starting builds a new plot and data text box for the selected trace
        /// and starts the 1100 ms fetch timer. Stopping removes the timer but leaves the plot and
        /// text on screen until the next start.
        /// </summary>
        private void btnCollectMonitorTrace_Click(object sender, EventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "In btnCollectMonitorTrace_Click");
            if (m_bCollectingMonitorTraceData == false)
            {
                try
                {
                    ClearBottomArea();
                    m_myTastyPlot = new TastyPlot();
                    m_bFirstDataBlock = true;
                    m_myTastyPlot.Dock = DockStyle.Fill;
                    this.grpBottomArea.Controls.Add(m_myTastyPlot);
                    this.grpBottomArea.Text = "DriverClientArea - Plotting MonitorTrace {" + m_strTraceNumberToPlot + "}";
                    bool bMockTrace = false;
                    if (!bMockTrace)
                    {
                        m_tmrGetData = new Timer();
                        m_tmrGetData.Tick += new EventHandler(this.tmrGetDataEventHandler);
                        m_tmrGetData.Interval = 1100;
                        m_tmrGetData.Start();
                    }

                    btnCollectMonitorTrace.Text = "Stop Monitor Trace";
                    m_bCollectingMonitorTraceData = true;
                    ClearTopArea();
                    if (m_txtDataPoints == null)
                    {
                        m_txtDataPoints = new TextBox();
                        m_txtDataPoints.Font = new Font("Courier New", 8);
                        m_txtDataPoints.Dock = DockStyle.Fill;
                        grpTopArea.Controls.Add(m_txtDataPoints);
                        grpTopArea.Text = "DriverClientArea - Data Points";
                        m_txtDataPoints.DoubleClick += new System.EventHandler(this.lstTopClient_DoubleClick);

                        m_txtDataPoints.BorderStyle = BorderStyle.FixedSingle;
                        m_txtDataPoints.Multiline = true;
                        m_txtDataPoints.ScrollBars = ScrollBars.Vertical;
                        m_txtDataPoints.ReadOnly = true;
                    }
                    else
                    {
                        m_txtDataPoints.Clear();
                    }
                    m_txtDataPoints.Text = String.Format("Signal data:\r\n");
                    OzUtils.SetStatus(lblStatus, "Collecting Data", Color.LightGreen, Color.Black);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("btnCollectMonitorTrace Error:\r\n" + ex.ToString(), "OzDriverTester");
                }
            }
            else
            {
                try
                {
                    try
                    {
                        m_tmrGetData.Stop();
                        // Removing a newly created delegate works because delegates compare equal
                        // by target and method.
                        m_tmrGetData.Tick -= new EventHandler(this.tmrGetDataEventHandler);
                        m_tmrGetData = null;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("btnCollectMonitorTrace_Click Error:\r\n" + ex.ToString());
                    }
                }
                finally
                {
                    OzUtils.SetStatus(lblStatus, "Connected", Color.Blue, Color.White);
                    btnCollectMonitorTrace.Text = "Start Data Collection";
                    m_bCollectingMonitorTraceData = false;
                }
            }
        }

        private void ClearTopArea()
        {
            if (m_txtDataPoints != null)
            {
                grpTopArea.Controls.Remove(m_txtDataPoints);
                m_txtDataPoints = null;
            }
            grpTopArea.Text = "DriverClientArea - Top";
        }

        private void ClearBottomArea()
        {
            if (m_myTastyPlot != null)
            {
                grpBottomArea.Controls.Remove(m_myTastyPlot);
                m_myTastyPlot = null;
            }
            grpBottomArea.Text = "DriverClientArea - Bottom";
        }

        /// <summary>
        /// The timer is stopped while the fetch runs and started again afterwards, so the 1100 ms
        /// interval counts from the end of each fetch and a slow driver call cannot pile up ticks.
        /// </summary>
        private void tmrGetDataEventHandler(Object myObject, EventArgs myEventArgs)
        {
            m_tmrGetData.Stop();
            tsOZ.TraceEvent(TraceEventType.Information, 1, "tmrFakeDataEventHandler Fired");
            GetAndPlotData(m_iTraceNumberToPlot);
            m_tmrGetData.Start();
        }

        /// <summary>
        /// Reads the selected monitor trace and ignores blocks that are empty or whose time and
        /// value arrays differ in length. The first block sets captions, plot info and scale, and
        /// keeps only its last 3000 samples. For example, 5000 points give an offset of 2000 and
        /// copy indices 2000 to 4999. The text box is cleared once it passes 50000 characters.
        /// </summary>
        private void GetAndPlotData(int iTraceNumber)
        {
            IRCControlMonitorTrace monTrace = m_gcRCControl as IRCControlMonitorTrace;
			IRCMonitorTraceDataInfo monTraceInfo;
			monTrace.GetMonitorTraceData(m_iTraceNumberToPlot, out monTraceInfo, 
				out m_arMonitorTraceTime, out m_arMonitorTraceData);
            double[] arDataPoints = m_arMonitorTraceData;
            double[] arTimePoints = m_arMonitorTraceTime;
            if (arDataPoints == null || arTimePoints == null || arDataPoints.Length <= 0 || arDataPoints.Length != arTimePoints.Length)
            { return; }
            if (m_bFirstDataBlock)
            {
				if (monTraceInfo != null)
				{
					grpTopArea.Text = string.Format("{0} - {1}", monTraceInfo.TraceName, monTraceInfo.YAxisTitle);
					grpBottomArea.Text = grpTopArea.Text;
					m_myTastyPlot.SetSignalInfo(monTraceInfo.TraceName, monTraceInfo.YAxisTitle, 1, 1000);
                    m_signalScaling = monTraceInfo.YAxisMult;
				}
                m_bFirstDataBlock = false;
                int iSampleCount = 3000;
                int iOffset = m_arMonitorTraceData.Length - iSampleCount;
                if (iOffset > 0)
                {
                    arDataPoints = new double[iSampleCount];
                    arTimePoints = new double[iSampleCount];
                    System.Array.Copy(m_arMonitorTraceData, iOffset, arDataPoints, 0, iSampleCount);
                    System.Array.Copy(m_arMonitorTraceTime, iOffset, arTimePoints, 0, iSampleCount);
                }
            }
            // FormatDataPoints scales the array in place, so it must run before MorePoints and the
            // file write for those to get scaled values.
            string strFormattedDataPoints = FormatDataPoints(arDataPoints);
            m_myTastyPlot.MorePoints(arDataPoints, arTimePoints);
            if (m_bStoringTraceData)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < arDataPoints.Length; ++i)
                {
                    sb.AppendFormat("{0:G},{1:G}", arTimePoints[i], arDataPoints[i]).AppendLine();
                }

                File.AppendAllText(this.m_traceDataFile, sb.ToString());
            }
            if (m_txtDataPoints.Text.Length > 50000)
                m_txtDataPoints.Clear();
            m_txtDataPoints.Focus();
            m_txtDataPoints.AppendText(String.Format("{1}  Signal Data[{2} - {3}]:{0}", Environment.NewLine, DateTime.Now.ToLongTimeString(), arTimePoints[0], arTimePoints[arTimePoints.Length - 1]));
            m_txtDataPoints.AppendText(strFormattedDataPoints);
            // A start past the end is clamped to the text length, so this puts the caret at the
            // end and scrolls to the newest block.
            m_txtDataPoints.SelectionStart = 60000;
            m_txtDataPoints.SelectionLength = 0;
            m_txtDataPoints.ScrollToCaret();
        }

        /// <summary>
        /// Shows a fixed message when the output area is double-clicked with Shift and Control
        /// held.
        /// </summary>
        private void SomePoints()
        {
            string strPointsMessage = "If I only had some Data\r\n"    // See the Wizard of Oz movie for this innovative frame work. :)
                                            + "I could wile away the hours\r\n"
                                            + "Conferrin' with the flowers\r\n"
                                            + "Consultin' with the rain\r\n"
                                            + "And my plot I'd be viewin'\r\n"
                                            + "While my thoughts were busy stewin'\r\n"
                                            + "If I only had some points.";
            MessageBox.Show(strPointsMessage, "Scarecrow Says...");
        }

        /// <summary>
        /// Does nothing until a connect has created the status timer, so offline callers are
        /// ignored. Enabling a timer that already runs changes nothing.
        /// </summary>
        public void StartStatusPolling()
        {
            if (m_tmrGetStatus == null)
                return;     // For when we are Offline
            this.m_tmrGetStatus.Enabled = true;
        }

        /// <summary>
        /// The timer is disabled while the tick works, so a slow driver cannot queue ticks.
        /// Exceptions from the status call, the event or the consumers are swallowed. The poll box
        /// is read only when it does not have focus, so half-typed text is not applied. "500" sets
        /// 500 ms, while "0" or "abc" keep the current interval.
        /// </summary>
        private void tmrGetStatusEventHandler(Object myObject, EventArgs myEventArgs)
        {
            tsOZ.TraceEvent(TraceEventType.Warning, 1, "tmrGetStatusEventHandler Fired - calling UpdateStatus");
            m_tmrGetStatus.Enabled = false;
			EventHandler<RCEventArgs<string>> ev = StatusAvailable;
			try
			{
				UpdateStatus();
				if (null != ev)
				{
					ev(this, new RCEventArgs<string>(m_xmlStatus));
				}
				foreach (var consumer in this.m_genericStatusConsumers)
					consumer.SetDeviceStatus(m_xmlStatus);
			}
			catch (Exception) { /* Do nothing */}
            if (!this.txtPoll.ContainsFocus)
            {
                this.m_tmrGetStatus.Interval.ToString();
                int n = this.m_tmrGetStatus.Interval; // odd code to save old value
                if (int.TryParse(this.txtPoll.Text, out n) && n > 0)
                    this.m_tmrGetStatus.Interval = n;
            }
			this.m_tmrGetStatus.Enabled = true;
    	}

        /// <summary>
        /// The status is cleared first, so subscribers and consumers get an empty string when
        /// offline or when the call fails. A missing status shows a message each time it happens.
        /// </summary>
        private void UpdateStatus()
        {
            m_xmlStatus = String.Empty;
            if (m_bGCisOnline == false) { return; }
            try
			{
                IRCControlDeviceStatus devStatus = m_gcRCControl as IRCControlDeviceStatus;
                devStatus.GetDeviceStatus(out m_xmlStatus);
                if (string.IsNullOrEmpty(m_xmlStatus))
                {
                    MessageBox.Show("UpdateStatus: GetStatus from GC Failed");
                    return;
                }
            }
            catch(Exception ex)
            {
                tsOZ.TraceEvent(TraceEventType.Information, 1, "UpdateStatus Error: " + ex.ToString());
                MessageBox.Show(ex.Message, "UpdateStatus Error");
            }
        }

        /// <summary>
        /// Prepares the device for a run in steps. It initializes for a run, checks the initialized
        /// flag, downloads with a null method and default download info, then checks readiness for
        /// injection. Each failed check shows a message and returns false, and so does any
        /// exception.
        /// </summary>
        private bool InitializeDataCollection()
        {
            try
            {
                this.m_gcRCControl.InitializeDeviceForRun(new RCDeviceFlags());
                tsOZ.TraceEvent(TraceEventType.Information, 1, "InitializeDataCollection: InitializeDeviceForRun completed successfully");
                bool bInit = this.m_gcRCControl.IsDeviceInitializedForRun();
                if (bInit)
                {
                    tsOZ.TraceEvent(TraceEventType.Information, 1, "InitializeDataCollection: IsDeviceInitializedForRun completed successfully");
                }
                else
                {
                    MessageBox.Show("IsDeviceInitializedForRun failed", "OzDriverTester");
                    tsOZ.TraceEvent(TraceEventType.Verbose, 1, "InitializeDataCollection: IsDeviceInitializedForRun Failed");
                    return false;
                }
                String tempMethod=null;
                this.m_gcRCControl.DownloadSettings(tempMethod, new RCDownloadInfo());
                tsOZ.TraceEvent(TraceEventType.Verbose, 1, "InitializeDataCollection: DownloadSettings completed successfully");
                bInit = this.m_gcRCControl.IsDeviceReadyForInjection() == EDeviceReadyForInjection.DeviceReadyForInjection;
                if (bInit)
                {
                    tsOZ.TraceEvent(TraceEventType.Verbose, 1, "IsDeviceReadyForInjection: IsDeviceInitializedForRun completed successfully");
                }
                else
                {
                    MessageBox.Show("IsDeviceReadyForInjection failed", "OzDriverTester");
                    tsOZ.TraceEvent(TraceEventType.Verbose, 1, "IsDeviceReadyForInjection: IsDeviceInitializedForRun Failed");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("InitializeDataCollection Error: {0}", ex.Message);
                return false;
            }
         }

        private void txtIPAddress_TextChanged(object sender, EventArgs e)
        {
            if ((txtIPAddress.Text.Length > 0) && ValidIPAddress(txtIPAddress.Text))
            {
                btnConnect.Enabled = true;
            }
            else if (txtIPAddress.Text.Length == 0)
            {
                btnConnect.Enabled = true;
            }
            else
            {
                btnConnect.Enabled = false;
            }
        }

        private bool ValidIPAddress(string strIPAddress)
        {
            if (String.Compare(strIPAddress, "1.2.3.4") == 0) { return false; }
            return true;
        }

        /// <summary>
        /// Even when asked to disable, Connect stays enabled for an empty address or one starting
        /// with "@", the modes that end offline. The test-signals button is always disabled.
        /// </summary>
        private void EnableConnectButtons(bool bEnabled)
        {
            bool bConnect = bEnabled || txtIPAddress.Text.Length <= 0 || txtIPAddress.Text.StartsWith("@");
            btnConnect.Enabled = bConnect;
            btnTestSignals.Enabled = false;
        }

        /// <summary>
        /// Calls the autosampler process interface with fixed vial numbers and injection volumes
        /// around range edges. Each out response is overwritten by the next call and never shown,
        /// so only an exception, including one from a failed cast, produces any output.
        /// </summary>
        private void btnLoadControl_Click(object sender, EventArgs e)
        {
            try
            {
                IRCProcessIFAutosampler processRCAutosampler = this.m_objRCProcessIF as IRCProcessIFAutosampler;
                string defaultVial;
                processRCAutosampler.GetDefaultVial("GC_Front", out defaultVial);
                string vialDescLow;
                string vialDescHigh;
                processRCAutosampler.GetValidVialDescription("GC_Back", out vialDescLow, out vialDescHigh);
                string response;

                double injectionVol = 0.2;
                processRCAutosampler.ValidateInjectionVolume("GC_Front", injectionVol, null, out response);

                injectionVol = 0.199;
                processRCAutosampler.ValidateInjectionVolume("GC_Front", injectionVol, null, out response);
                injectionVol = 0.201;
                processRCAutosampler.ValidateInjectionVolume("GC_Front", injectionVol, null, out response);
                injectionVol = 5.0;
                processRCAutosampler.ValidateInjectionVolume("GC_Front", injectionVol, null, out response);

                injectionVol = 5.001;
                processRCAutosampler.ValidateInjectionVolume("GC_Front", injectionVol, null, out response);

                defaultVial = "1";
                processRCAutosampler.IncrementVial("GC_Front", defaultVial, 4, out response);
                defaultVial = "98";
                processRCAutosampler.IncrementVial("GC_Front", defaultVial, 7, out response);
                defaultVial = "101";
                processRCAutosampler.IncrementVial("GC_Front", defaultVial, 5, out response);	// Error - One beyond end except for wraparound vials
                defaultVial = "107";
                processRCAutosampler.IncrementVial("GC_Front", defaultVial, 4, out response);
                defaultVial = "201";
                processRCAutosampler.IncrementVial("GC_Front", defaultVial, 4, out response);	// Error - Too big
                defaultVial = "201";
                processRCAutosampler.IncrementVial("GC_Back", defaultVial, 2, out response);	// Error - Too big
                defaultVial = "203";
                processRCAutosampler.IncrementVial("GC_Back", defaultVial, 8, out response);	// Error - Too big
                defaultVial = "209";
                processRCAutosampler.IncrementVial("GC_Back", defaultVial, 2, out response);	// Error - Way too big
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Stops monitor-trace collection, then closes the form, which runs the device cleanup in
        /// frmMain_FormClosing. If either step throws, the error is traced and the application
        /// exits.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_bCollectingMonitorTraceData)
                {
                    btnCollectMonitorTrace_Click(sender, e);
                }
                Close();
            }
            catch (Exception ex)
            {
				tsOZ.TraceEvent(TraceEventType.Error, 1, ex.Message);
                Application.Exit();
            }
        }

        /// <summary>
        /// Multiplies every point by m_signalScaling in the caller's own array, then lays values
        /// out five per line, each padded to 20 characters. For example, 7 points give one line of
        /// 5 and a line of 2 that still ends with a newline.
        /// </summary>
        private string FormatDataPoints(double[] arDataPoints)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < arDataPoints.Length; i++)
            {
				// adjust for scaling so we get the 'correct' values.
				arDataPoints[i] *= m_signalScaling;
                tsOZ.TraceEvent(TraceEventType.Information, 1, "DataPoint[{0}]   {1}", i, arDataPoints[i]);
                sb.Append(arDataPoints[i].ToString().PadRight(20));
                if (((i + 1) % 5) == 0)
                {
                    sb.AppendLine();
                }
            }
            if (arDataPoints.Length % 5 != 0)
            {
                sb.AppendLine();
            }
            return sb.ToString();
        }

        private void btnEditConfig_Click(object sender, EventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "In btnEditConfig_Click");
            StartConfigEditor();
        }

        /// <summary>
        /// Editor properties are set before Init and the config after it. On OK the edited config
        /// replaces the stored one and is sent to the control object. A tab name, when given,
        /// selects the starting page. Any exception, including one from the send, is shown and the
        /// old config kept.
        /// </summary>
        internal void StartConfigEditor(string tab)
        {
            try
            {
                using (frmConfig myFormConfig = new frmConfig())
                {
                    myFormConfig.GCisOnline = m_bGCisOnline;
                    myFormConfig.OnlineInstanceOfOz = m_bOnlineInstanceOfOz;
                    myFormConfig.GcControlObject    = m_objRCControlIF;
                    myFormConfig.DriverInterfaces   = m_doi;
                    myFormConfig.Init();
                    myFormConfig.Configuration = m_xmlActualConfig;
                    if (!string.IsNullOrEmpty(tab))
                        myFormConfig.SetTab(tab);
                    DialogResult fRetVal = myFormConfig.ShowDialog();
                    if (fRetVal == DialogResult.OK)
                    {
                        m_xmlActualConfig = myFormConfig.Configuration;
                        m_gcRCControl.SetConfigSettings(m_xmlActualConfig);
                        MessageBox.Show("Download Config Completed", "OzDriverTester");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Oz Driver Tester Error!");
            }
        }
        internal void StartConfigEditor()
        {
            StartConfigEditor(null);
        }
        /// <summary>
        /// Reopens the config editor in a loop while it closes with Abort, appending a counter to
        /// each title ("...1", "...2"). A 5 s timer armed for each dialog calls tmrEditor_Tick,
        /// which aborts the editor. A garbage collection follows each dialog, and the edited config
        /// is kept each time.
        /// </summary>
        internal void RepeatedlyStartConfigEditor()
        {
            var kickstart = new System.Windows.Forms.Timer();
            kickstart.Interval = 5000;
            kickstart.Enabled = false;
            kickstart.Tick += tmrEditor_Tick;
            DialogResult result = DialogResult.OK;
            int count = 0;
            do
            {
                using (frmConfig myFormConfig = new frmConfig())
                {
                    this.Refresh();
                    myFormConfig.GCisOnline = m_bGCisOnline;
                    myFormConfig.OnlineInstanceOfOz = m_bOnlineInstanceOfOz;
                    myFormConfig.GcControlObject = m_objRCControlIF;
                    myFormConfig.DriverInterfaces = m_doi;
                    myFormConfig.Init();
                    myFormConfig.Configuration = m_xmlActualConfig;
                    myFormConfig.Text += ++count;
                    kickstart.Tag = myFormConfig;
                    kickstart.Enabled = true;
                    result = myFormConfig.ShowDialog();
                    GC.Collect();
                    m_xmlActualConfig = myFormConfig.Configuration;
                }
            } while (result == DialogResult.Abort);

            kickstart.Tick -= tmrEditor_Tick;
        }

        /// <summary>
        /// Both overloads build the method editor through frmMethod.SetupMethodEditor with the
        /// current state and then hand it to RunMethodEditor. They differ only in whether the start
        /// page is a QueryIds value or a name.
        /// </summary>
        internal void StartMethodEditor(QueryIds startPage)
        {
            using (frmMethod dlg = frmMethod.SetupMethodEditor(m_bOnlineInstanceOfOz, m_bGCisOnline, startPage, m_objRCControlIF, m_doi, m_xmlActualConfig, m_xmlActualMethod,
                string.Empty))
            {
                this.RunMethodEditor(dlg);
            }
        }
        internal void StartMethodEditor(string startPage)
        {
            using (frmMethod dlg = frmMethod.SetupMethodEditor(m_bOnlineInstanceOfOz, m_bGCisOnline, startPage, m_objRCControlIF, m_doi, m_xmlActualConfig, m_xmlActualMethod,
                string.Empty))
            {
                this.RunMethodEditor(dlg);
            }
        }
        /// <summary>
        /// Status polling is started so the editor receives status. After the dialog closes, its
        /// method is taken whatever the dialog result and pushed into the process object.
        /// </summary>
        internal void RunMethodEditor(frmMethod dlg)
        {
            StartStatusPolling();
            dlg.ShowDialog();
            m_xmlActualMethod = dlg.Method;
            IRCProcessIFMethod methodProcessor = m_objRCProcessIF as IRCProcessIFMethod;
            methodProcessor.SetMethodSettings(m_xmlActualMethod);
        }
        /// <summary>
        /// Same loop as RepeatedlyStartConfigEditor but for the method editor, opening at the
        /// previous page. With the Send Config Tag set, the timer sends the config into the open
        /// editor every second instead of aborting it.
        /// </summary>
        internal void RepeatedlyStartMethodEditor()
        {
            var kickstart = new System.Windows.Forms.Timer();
            kickstart.Interval = 5000;
            kickstart.Enabled = false;
            kickstart.Tick += tmrEditor_Tick;
            DialogResult result = DialogResult.OK;
            int count = 0;
            do
            {
                using (frmMethod dlg = frmMethod.SetupMethodEditor(m_bOnlineInstanceOfOz, m_bGCisOnline, QueryIds.QIMEPrevious, m_objRCControlIF, m_doi, m_xmlActualConfig, m_xmlActualMethod,
                    string.Empty))
                {
                    this.Refresh();
                    dlg.Text += ++count;
                    this.StartStatusPolling();
                    kickstart.Tag = dlg;
                    kickstart.Enabled = true;
                    result = dlg.ShowDialog();
                    GC.Collect();
                    m_xmlActualMethod = dlg.Method;
                }
            } while (result == DialogResult.Abort);

            kickstart.Tick -= tmrEditor_Tick;
        }
        /// <summary>
        /// Runs once per arming: it disables itself and takes the editor from its Tag. In abort
        /// mode it aborts the editor. In send-config mode it stops once the dialog has a result.
        /// Otherwise it increments the counter, for example 0 to 1 titled "Sending config string #
        /// 1", sends the config, and re-arms for one second.
        /// </summary>
        void tmrEditor_Tick(object sender, EventArgs e)
		{
			Timer tmr = sender as Timer;
			tmr.Enabled = false;
			Form edit = tmr.Tag as Form;
			tmr.Tag = null;
			if (null == edit)
				return;
			if (mnuDebugSendConfig.Tag == null)
			{
				if (edit is frmMethod)
					((frmMethod)edit).Abort();
				else
					if (edit is frmConfig)
						((frmConfig)edit).Abort();
			}
			else
			{
				frmMethod dlg = edit as frmMethod;
				if (null == dlg || dlg.DialogResult != DialogResult.None)
				{
					mnuDebugSendConfig.Tag = null;
					return;
				}
				mnuDebugSendConfig.Tag = ((int)mnuDebugSendConfig.Tag + 1);
				dlg.Text = "Sending config string # " + mnuDebugSendConfig.Tag;

				dlg.Config = this.m_xmlActualConfig;
				tmr.Interval = 1000;
				tmr.Enabled = true;
				tmr.Tag = edit;
			}
        }
        /// <summary>
        /// The button is disabled while the editor is open, so it cannot be opened twice, and the
        /// finally block re-enables it even if the editor throws.
        /// </summary>
        private void btnEditMethod_Click(object sender, EventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "In btnEditMethod_Click");
            try
            {
                btnEditMethod.Enabled = false;
                StartMethodEditor(QueryIds.QIMEPrevious);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Oz Driver Tester Error!");
            }
            finally
            {
                btnEditMethod.Enabled = true;
            }
        }

        /// <summary>
        /// Checks the menu item first, so it shows the form as open. Properties are set before Init
        /// and the config after it. Then the form's own status timer is started, the form is shown
        /// owned by this one, and the main status polling begins, which does nothing when offline.
        /// </summary>
        private void ShowStatusForm()
        {
            this.statusFormToolStripMenuItem.Checked = true;
            try
            {
                m_frmStatus = new frmStatus();
                m_frmStatus.GCisOnline = m_bGCisOnline;
                m_frmStatus.OnlineInstanceOfOz = m_bOnlineInstanceOfOz;
                m_frmStatus.DriverInterfaces = m_doi;
                this.m_frmStatus.Init();
                m_frmStatus.FormClosed += new FormClosedEventHandler(this.StatusFormClosed);
                m_frmStatus.Configuration = m_xmlActualConfig;
                this.m_frmStatus.StartStatusTimer();
                m_frmStatus.Show(this);
                this.StartStatusPolling();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Oz Driver Tester Error!");
            }
        }
        private void btnShowStatusForm_Click(object sender, EventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "In btnEditShowStatusForm_Click");
            // Only one status form can be open; the button does nothing while one exists.
            if (this.m_frmStatus != null) return;
            ShowStatusForm();
        }

        /// <summary>
        /// Detaches itself, unchecks the menu item, and disposes the form. CleanUpObject also
        /// clears the field because a form is IDisposable, which lets the button open a new one.
        /// </summary>
        private void StatusFormClosed(object sender, FormClosedEventArgs e)
        {
            m_frmStatus.FormClosed -= new System.Windows.Forms.FormClosedEventHandler(this.StatusFormClosed);
            this.statusFormToolStripMenuItem.Checked = false;
            CleanUpObject(ref m_frmStatus);
        }

        /// <summary>
        /// The process object is refreshed before the dialog so it sees the current config and
        /// method. On OK the method is read back from the process object and pushed again, so the
        /// process object and the stored string match.
        /// </summary>
        private void btnDriverItems_Click(object sender, EventArgs e)
        {
            this.UpdateProcessObj();
            using (dlgDriverItems dlg = new dlgDriverItems(m_objRCProcessIF, m_objRCControlIF))
            if (DialogResult.OK == dlg.ShowDialog())
            {
                IRCProcessIFMethod methodProcessor = m_objRCProcessIF as IRCProcessIFMethod;
                if (null != methodProcessor)
                {
                    methodProcessor.GetMethodSettings(out m_xmlActualMethod);
                    this.UpdateProcessObj();
                }
            }
        }

        /// <summary>
        /// The run-info dialog returns null when no injection info is produced, and then no run
        /// starts.
        /// </summary>
        private void btnDoRun_Click(object sender, EventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "In btnDoRun_Click");
            try
            {
                IRCInjectionInfo injectInfo = frmRunInfo.GetRunInfo(m_objRCProcessIF);
                if (null != injectInfo)
                {
                    DoRun(injectInfo, m_xmlActualMethod);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Oz Driver Tester Error!");
            }

        }

        /// <summary>
        /// Fires for both the button being cleared and the one being checked; only the checked one
        /// acts. For example, Signal 3 has i = 2 and plots trace 3, while the last button plots
        /// trace 99. During collection it retitles the plot and sets the first-block flag, so the
        /// next fetch reads the new trace's info and scale.
        /// </summary>
        private void rbSignal_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            int n = rbSignal.Length;
            if (rb.Checked)
                for (int i = 0; i < n; i++)
                    if (rbSignal[i].Checked)
                    {
                        if (i + 1 == n)
                        {
                            this.m_iTraceNumberToPlot = 99;
                            this.m_strTraceNumberToPlot = "DriverTestPlot";
                        }
                        else
                        {
                            this.m_iTraceNumberToPlot = i + 1;
                            this.m_strTraceNumberToPlot = this.m_iTraceNumberToPlot.ToString();
                        }
                        if (this.m_bCollectingMonitorTraceData == false) break;
                        this.grpBottomArea.Text = "DriverClientArea - Plotting MonitorTrace {" + this.m_strTraceNumberToPlot + "}";
                        this.m_bFirstDataBlock = true;
                        return;
                    }
        }



        /// <summary>
        /// Also records the state for AbortRun, IsGCDriverConnected and IsDriverReadyForRun.
        /// </summary>
        private void HandleConnectionStateEvent(EDeviceConnectionStates newState)
        {
            string status;
            switch (newState)
            {
                case EDeviceConnectionStates.NotInit: status = "NotInit"; break;
                case EDeviceConnectionStates.Offline: status = "Offline"; break;
                case EDeviceConnectionStates.Online: status = "Online"; break;
                case EDeviceConnectionStates.Monitor: status = "Monitor"; break;
                default: status = "???" + newState.ToString(); break;
            }
            if (this.InvokeRequired)
            {
                this.Invoke(m_delUpdateConnectionLabel, new Object[] { status });
            }
            else
                m_delUpdateConnectionLabel(status);

            m_lastKnownConnectionState = newState;
        }

        /// <summary>
        /// The four label updaters run on the UI thread only, either called directly or through
        /// Invoke from the state handlers.
        /// </summary>
        private void UpdateConnectionLabel(string strNewText)
        {
            lblConnectionState.Text = strNewText;
        }

        private void UpdateReadyLabel(string strNewText)
        {
            lblReadyState.Text = strNewText;
        }

        private void UpdateRunLabel(string strNewText)
        {
            lblRunState.Text = strNewText;
        }

        private void UpdateErrorLabel(string strNewText)
        {
            lblErrorState.Text = strNewText;
        }
        
        /// <summary>
        /// Answers the driver's questions about this host. Only the first identifier is read, and a
        /// single boolean reply is returned with OK and false as defaults. Known items are matched
        /// against the decimal string of their enum value. Identifiers starting "QIME" open an
        /// editor. Anything else is NotSupported, and an exception gives Error.
        /// </summary>
        public void HandleDriverRequests(String[] identifiers, ref IRCDriverRequest[] DriverRequestList)
        {
            if (Utility.IsNullOrEmpty(identifiers))
            {
                tsOZ.TraceEvent(TraceEventType.Information, 1, "frmMain Received HandleDriverRequests event for an empty item list!");
                return;
            }
            string identifier = identifiers[0];
            tsOZ.TraceEvent(TraceEventType.Information, 1, "frmMain Received HandleDriverRequests event for item {{{0}}}", identifier);

            RCRequestBoolean rvBool = new RCRequestBoolean(identifier, EDriverRequestReturnValue.OK, false);
            DriverRequestList = new IRCDriverRequest[] { rvBool };
            try
            {
                if (identifier == ((int)EDriverRequestedItem.IsInSimulationMode).ToString())
                {
                    rvBool.RequestValue = this.m_bOnlineInstanceOfOz;
                }
                else if (identifier == ((int)EDriverRequestedItem.IsReady).ToString())
                {
                    rvBool.RequestValue = m_bGCisOnline;
                }
                else if (identifier == ((int)EDriverRequestedItem.CanEditMethod).ToString())
                {
                    // True unless the box is fully Checked. The designer starts both boxes
                    // Indeterminate, so edits are allowed until the user checks one.
                    rvBool.RequestValue = chkForbidMethodEdits.CheckState != CheckState.Checked;
                }
                else if (identifier == ((int)EDriverRequestedItem.CanEditConfiguration).ToString())
                {
                    rvBool.RequestValue = chkForbidConfigChanges.CheckState != CheckState.Checked;
                }
                else if (identifier == ((int)EDriverRequestedItem.IsMethodRunInProgress).ToString())
                {
                    // Only PreRun, Injecting and Running count as a run in progress, and these
                    // come from the last run-state event.
                    switch (m_lastKnownRunState)
                    {
                        case EDeviceRunStates.PreRun:
                        case EDeviceRunStates.Injecting:
                        case EDeviceRunStates.Running:
                            rvBool.RequestValue = true;
                            break;
                        default:    // Don't disturb for the following conditions: Unknown, Idle, Standby, PostRun
                            rvBool.RequestValue = false;
                            break;
                    }
                }
                else if (identifier.StartsWith("QIME"))
                {
                    int queryID;
                    if (m_bGCisOnline && identifier.StartsWith("QIMECfg"))
                    {
                        using (frmConfig frmConfig = new frmConfig())
                        {
                            tsOZ.TraceEvent(TraceEventType.Information, 1, "...DriverRequest for item {{{0}}}. Display config editor.", identifier);
                            frmConfig.DriverInterfaces = m_doi;
                            frmConfig.GCisOnline = m_bGCisOnline;
                            frmConfig.OnlineInstanceOfOz = m_bOnlineInstanceOfOz;
                            frmConfig.GcControlObject = this.m_objRCControlIF;
                            frmConfig.Init();
                            frmConfig.Configuration = m_xmlActualConfig;
                            frmConfig.ShowDialog();
                            m_xmlActualConfig = frmConfig.Configuration;
                        }
                    }
                    else
                    {
                        // Skips the first seven characters and parses the rest as a query id. For
                        // example, "QIMECfg3" while offline gives 3, and text that does not parse
                        // gives 99. An identifier shorter than seven characters makes Substring
                        // throw, which the catch turns into Error.
                        if (!int.TryParse(identifier.Substring(7), out queryID))
                            queryID = 99;
                        tsOZ.TraceEvent(TraceEventType.Information, 1, "...DriverRequest for item {{{0}}}. Display method editor.", identifier);
                        this.StartMethodEditor((QueryIds)queryID);
                    }
                }
                else
                {
                    tsOZ.TraceEvent(TraceEventType.Information, 1, "...DriverRequest for item {{{0}}} not handled, returning not supported", identifier);
                    rvBool.ReturnValue = EDriverRequestReturnValue.NotSupported;
                }
            }
            catch (Exception ex)
            {
                tsOZ.TraceEvent(TraceEventType.Error, 1, string.Format("frmMain.HandleDriverRequests Exception: {{{0}}}", ex.Message));
                MessageBox.Show(string.Format("frmMain.HandleDriverRequests Exception: {{{0}}}", ex.Message));
                rvBool.ReturnValue = EDriverRequestReturnValue.Error;
            }
        }

        /// <summary>
        /// Called by the config UI object during ConnectToGC. When no control object exists yet, a
        /// temporary one is created, given the connection info and initialized, used for the
        /// request, and then terminated and disposed in finally. When the form's control object
        /// exists, it is used as is and left running.
        /// </summary>
        private void HandleConfigUIRequestResponse(string xmlRequest)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "In HandleConfigUIRequestResponse, xmlRequest={{{0}}}", xmlRequest);
            // If we want to simulate a connection then we really need a ControlIF. Create one if we haven't already.
            IRCControlRun gcRCControl = this.m_gcRCControl;
            if (null == gcRCControl)
                gcRCControl = m_doi.MakeRCObject<IRCControlRun>();
            if (null != gcRCControl)
            {
                try
                {
                    OzUtils.SetUICulture();
                    if (null == m_gcRCControl)
                    {
                        gcRCControl.SetConnectionInfo(this.m_objConnectionInfo);
                        gcRCControl.InitializeDevice();
                    }
                    m_bOKtoTerminateDevice = true;
                    IRCControlDeviceControl rd = gcRCControl as IRCControlDeviceControl;
                    string xmlResponse;
                    rd.DoRequestResponse(xmlRequest, out xmlResponse);
                    tsOZ.TraceEvent(TraceEventType.Information, 1, "In HandleConfigUIRequestResponse, xmlResponse={{{0}}}", xmlResponse);
                    this.m_gcRCConfigUIControl.ReturnedRequestResponse(xmlResponse);
                }
                finally
                {
                    if (null == m_gcRCControl)
                    {
                        gcRCControl.TerminateDevice();
                        CleanUpObject(ref gcRCControl);
                        m_bOKtoTerminateDevice = false;
                    }
                }
            }
            else
                MessageBox.Show("ControlIF is null!!", "OzDriverTester::HandleConfigUIRequestResponse");
        }

        /// <summary>
        /// Only traces the XML it receives.
        /// </summary>
        private void MethodDirectControl(string xmlData)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "MethodDirectControl: xmlData={{{0}}}", xmlData);
        }

        /// <summary>
        /// Adds a setting named "AppStg" plus the current setting count, for example "AppStg3" when
        /// three exist, with the current time as its value. It saves the executable's config and
        /// refreshes the appSettings section so ConfigurationManager reads the new value straight
        /// away.
        /// </summary>
        private void GetAppDotConfigSettings()
        {
            tsOZ.TraceInformation("Application Settings Before:");
            ShowAppSettings();
            tsOZ.TraceInformation("Add an Application Setting.");
            int i = ConfigurationManager.AppSettings.Count;
            string key = "AppStg" + i.ToString();

            // Get the configuration file.
 
            Configuration configuration = ConfigurationManager.
                OpenExeConfiguration(ConfigurationUserLevel.None);
            configuration.AppSettings.Settings.Add(key, DateTime.Now.ToLongDateString() +
                " " + DateTime.Now.ToLongTimeString());
            configuration.Save(ConfigurationSaveMode.Modified);
            // Force a reload of the changed section.

            ConfigurationManager.RefreshSection("appSettings");
            tsOZ.TraceInformation("Application Settings After:");
            ShowAppSettings();
            tsOZ.TraceInformation(string.Format("The value of application setting {0} is '{1}'.",
                key, ConfigurationManager.AppSettings[key]));
        }
        //
        // Method to get last connection info from xxx.config file
        //
        private bool LoadLastGCConnectionInfo()
        {
            // An empty or missing value shows a message and returns false, and Load then leaves
            // the address box unchanged.
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            m_gcIPAddress = appSettings[gcIPAddressKey];
            if (string.IsNullOrEmpty(m_gcIPAddress))
            {
                MessageBox.Show("No Previous Connection IP Address saved in the .config file", "OzDriverTester", MessageBoxButtons.OK);
                return false;
            }
            return true;
        }
        //
        // Method to save last connection info to xxx.config file
        //
        private bool SaveGCConnectionInfo()
        {
            // Saves the address box as the last address. The key is removed before being added, so
            // the stored value is replaced and not joined to the old one. A read-only attribute on
            // the config file is cleared first so the save can write it.
            m_gcIPAddress = txtIPAddress.Text;
            if (string.IsNullOrEmpty(m_gcIPAddress))
            {
                MessageBox.Show("No Previous Connection IP Address saved in the .config file", "OzDriverTester", MessageBoxButtons.OK);
                return false;
            }
            // Get the configuration file.
            Configuration appConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Update setting
            appConfig.AppSettings.Settings.Remove(gcIPAddressKey);
            appConfig.AppSettings.Settings.Add(gcIPAddressKey, m_gcIPAddress);
            // Make sure we remove that read-only attribute. Official extra special trick!
            String filePath = appConfig.FilePath;
            if (!String.IsNullOrEmpty(filePath))
            {
                if ((File.GetAttributes(filePath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    File.SetAttributes(filePath, FileAttributes.Normal);
                }
            }
            appConfig.Save(ConfigurationSaveMode.Modified);
            return true;
        }

        /// <summary>
        /// aKey is assigned inside the argument list. Arguments are evaluated left to right, so
        /// appSettings[aKey] reads the key just assigned.
        /// </summary>
        private void ShowAppSettings()
        {
            string aKey = "";
            string[] aAttrs = ConfigurationManager.AppSettings.AllKeys;
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            for (int i = 0; i < appSettings.Count; i++)
            {
                tsOZ.TraceInformation(string.Format(
                    "#{0} Name: {1} Value: {2}",
                    i, aKey = aAttrs[i], appSettings[aKey]));
            }
        }

        /// <summary>
        /// Device cleanup runs only for a user close or Application.Exit. The settings are saved
        /// for every close reason, which persists the chosen GC type and culture.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "frmMain_FormClosing event, CloseReason = " + e.CloseReason.ToString());
            if (e.CloseReason == CloseReason.UserClosing ||
                e.CloseReason == CloseReason.ApplicationExitCall)
            {
                if (m_bCollectingMonitorTraceData)
                {
                    btnCollectMonitorTrace_Click(sender, e);
                }
                if (m_bOKtoTerminateDevice)
                {
                    m_gcRCControl.TerminateDevice();
                    m_bOKtoTerminateDevice = false;
                }
                CleanUpMyObjects();
            }
            Settings.Default.Save();
        }

        /// <summary>
        /// Does the same cleanup as FormClosing, but only when e.Cancel is already true.
        /// </summary>
        private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "In frmMain_Closing event");
            if (e.Cancel)
            {
                if (m_bCollectingMonitorTraceData)
                {
                    btnCollectMonitorTrace_Click(sender, e);
                }
                if (m_bOKtoTerminateDevice)
                {
                    m_gcRCControl.TerminateDevice();
                    m_bOKtoTerminateDevice = false;
                }
                CleanUpMyObjects();
            }
        }

        /// <summary>
        /// Releases driver objects in a fixed order: timers and the status form first, then the
        /// generic object, then the control object's events, its store subscription and the object
        /// itself, then the process object and the plot widgets. DoEvents processes pending window
        /// messages before the control object is dropped. Any exception stops the remaining steps
        /// and is only traced.
        /// </summary>
        private void CleanUpMyObjects()
        {
            tsOZ.TraceEvent(TraceEventType.Warning, 1, "In CleanUpMyObjects", "OzDriverTester");
            try
            {
				if (null != m_tmrGetData)
					m_tmrGetData.Stop();
				if (null != m_tmrGetStatus)
					m_tmrGetStatus.Stop();
				if (null != m_frmStatus)
                {
                    m_frmStatus.StopStatusTimer();
                    m_frmStatus.Dispose();
                    m_frmStatus = null;
                }

                if (null != this.m_genericIF)
                {
                    IRCGenericIFCommonControl genericCommonControl = m_genericIF as IRCGenericIFCommonControl;
                    if (null != genericCommonControl)
                    {
                        genericCommonControl.DriverRequest -= new DriverRequestEventHandler(this.HandleDriverRequests);
                        genericCommonControl.RequestResponse -= new RequestResponseEventHandler(this.HandleGenericRequestResponse);
                        genericCommonControl.DirectControl -= new DirectControlEventHandler(ifcGenericEvents_DirectControl);
                        genericCommonControl = null;
                    }
                    DriverDataEventsStore.dde_UnSubscribe(m_genericIF);
                    m_genericIF = null;
                }

                if (null != m_gcRCControl)
                {
                    m_gcRCControl.SetDeviceConnectionState -= new ConnectionStateEventHandler(this.HandleConnectionStateEvent);
                    m_gcRCControl.SetDeviceReadyState -= new ReadyStateEventHandler(this.HandleReadyStateEvent);
                    m_gcRCControl.SetDeviceRunState -= new RunStateEventHandler(this.HandleRunStateEvent);
                    m_gcRCControl.SetDeviceErrorState -= new ErrorStateEventHandler(this.HandleErrorStateEvent);
                    m_gcRCControl.LogError -= new LogErrorEventHandler(this.HandleLogError);
                    m_gcRCControl.DeviceNotification -= new DeviceNotificationEventHandler(this.HandleDriverDeviceNotification);
                    this.lstTopClient.DoubleClick -= new System.EventHandler(this.lstTopClient_DoubleClick);
                    {
                        if (m_gcRCControl is IRCControlIFExtendedLogInformation)
                        {
                            ((IRCControlIFExtendedLogInformation)m_gcRCControl).LogError2 -= new ControlLogError2EventHandler(this.HandleLogError2);
                        }
                    }
                }
                DriverDataEventsStore.dde_UnSubscribe(m_objRCControlIF);
                System.Windows.Forms.Application.DoEvents();
                this.m_gcRCControl = null;
                CleanUpObject(ref m_objRCControlIF);

                DriverDataEventsStore.dde_UnSubscribe(m_objRCProcessIF);
                CleanUpObject(ref m_objRCProcessIF);

                CleanUpObject(ref m_gcRCConfigUIControl);
                CleanUpObject(ref m_myTastyPlot);
                CleanUpObject(ref m_txtDataPoints);
                CleanUpObject(ref m_tmrGetData);
                CleanUpObject(ref m_tmrGetStatus);
            }
            catch (Exception ex)
            {
                tsOZ.TraceEvent(TraceEventType.Error, 1, "Error reported in frmMain.CleanUpMyObjects: " + ex.Message);
            }
        }

        /// <summary>
        /// Disposes the object and clears the reference only when it implements IDisposable; any
        /// other reference is left as it is. An exception from Dispose is traced and the reference
        /// is kept.
        /// </summary>
        internal static void CleanUpObject<T>(ref T obj) where T : class
        {
            try
            {
                var disposable = obj as IDisposable;
                if (null != disposable)
                {
                    disposable.Dispose();
                    obj = null;
                }

            }
            catch (Exception ex)
            {
                tsOZ.TraceEvent(TraceEventType.Error, 1, "Error reported in frmMain.CleanUpObject: " + ex.Message);
            }
        }

        /// <summary>
        /// Stores and applies the chosen culture right away. The settings copy is written to disk
        /// by Settings.Default.Save when the form closes.
        /// </summary>
        private void comboUICulture_SelectedIndexChanged(object sender, EventArgs e)
        {
            CultureInfo ci = (CultureInfo)comboUICulture.SelectedItem;
            OzUtils.SaveUICulture(ci);
            OzUtils.SetUICulture();
            Settings.Default.UICulture = ci;
        }

        /// <summary>
        /// Remembers the module name for the next start and switches m_doi, which decides the
        /// objects created by the next connect or load.
        /// </summary>
        private void cmbGCType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Settings.Default.GCType = cmbGCType.Text;
            m_doi = cmbGCType.SelectedItem as RCDriverObjectInfo;
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Runs when the File menu is clicked. Save GC to Files is enabled only when both config
        /// and method exist. Save Trace Data is enabled only while collecting, and its check shows
        /// whether storing is on.
        /// </summary>
        private void fileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            {
                this.saveGCToFilesToolStripMenuItem.Enabled = !(string.IsNullOrEmpty(m_xmlActualConfig) || string.IsNullOrEmpty(m_xmlActualMethod));
                saveTraceDataToolStripMenuItem.Enabled = m_bCollectingMonitorTraceData;
                saveTraceDataToolStripMenuItem.Checked = m_bStoringTraceData;
            }
        }

        /// <summary>
        /// Toggles storing. When storing is on, answering Yes stops it and No keeps it. When off,
        /// an open dialog with CheckFileExists false accepts a new file name, and OK turns storing
        /// on, with GetAndPlotData appending to that file.
        /// </summary>
        private void saveTraceDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_bStoringTraceData)
                m_bStoringTraceData = (DialogResult.No == MessageBox.Show("Stop data storage to " + m_traceDataFile + "?", "Trace Data", System.Windows.Forms.MessageBoxButtons.YesNo));
            else
            {
                using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                {
                    openFileDialog1.CheckFileExists = false;
                    openFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
                    openFileDialog1.FilterIndex = 1;
                    openFileDialog1.Title = "Data File to use";
                    openFileDialog1.RestoreDirectory = true;
                    openFileDialog1.FileName = m_traceDataFile;
                    m_bStoringTraceData = openFileDialog1.ShowDialog() == DialogResult.OK;
                    if (m_bStoringTraceData)
                        m_traceDataFile = openFileDialog1.FileName;
                }             
 
            }
        }

        /// <summary>
        /// Always saves the method. The config is saved as well unless the module name contains
        /// "7890".
        /// </summary>
        private void saveGCToFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OzUtils.SaveFile("Save Method File For " + m_doi.ModuleName, m_xmlActualMethod);
            if (!m_doi.ModuleName.Contains("7890"))
                OzUtils.SaveFile("Save Config File For " + m_doi.ModuleName, m_xmlActualConfig);
        }

        /// <summary>
        /// Load a method from file as-is with no facilities to prevent errors in the sequence.
        /// </summary>
        private void LoadMethod()
        {
            string dirName = string.Empty;
            if (!m_doi.ModuleName.Contains("7890"))
            {
                MessageBox.Show("Already Online! Use 'Disconnect' Button first to remove existing connection.", "WSDL of OZ");
                return;
            }
            string methodContent = OzUtils.GetFile("Enter method file for " + m_doi.ModuleName, ref dirName, false);
            if (methodContent.Length > 0)
            {
                IRCControlRun control = m_objRCControlIF as IRCControlRun;
                IRCProcessIFMethod process = m_objRCProcessIF as IRCProcessIFMethod;
                if (null != control && null != process)
                {
                    control.DownloadSettings(methodContent, new RCDownloadInfo());
                    process.SetMethodSettings(methodContent);
                    this.m_xmlActualMethod = methodContent;
                }
            }
        }

        private void compareMethodToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CompareMethods();
        }

        /// <summary>
        /// Only for modules whose name contains "7890". A new process object is loaded with the
        /// current config and the chosen file's method, and its formatted listing is shown, leaving
        /// the form's own process object and method untouched.
        /// </summary>
        private void printOtherMethodToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!m_doi.ModuleName.Contains("7890"))
            {
                MessageBox.Show("This item only supported for 7890!", "WSDL of OZ");
                return;
            }
            string dirName = string.Empty;
            string methodContent = OzUtils.GetFile("Enter Method File to Compare", ref dirName, false);
            if (methodContent.Length <= 0)
                return;
            IRCProcessIFFormatMethodSettings pem7890 = m_doi.MakeRCObject<IRCProcessIFChromTrace>() as IRCProcessIFFormatMethodSettings;
            pem7890.SetConfigSettings(m_xmlActualConfig);
            pem7890.SetMethodSettings(methodContent);

            frmShowListing.ShowText(pem7890.FormatMethodSettings(), dirName);
        }

        /// <summary>
        /// Same module check as above. The process object's audit-trail XML compares the current
        /// method with the method read from the chosen file.
        /// </summary>
        private void CompareMethods()
        {
            if (!m_doi.ModuleName.Contains("7890"))
            {
                MessageBox.Show("This item only supported for 7890!", "WSDL of OZ");
                return;
            }
            string dirName = string.Empty;
            string methodContent = OzUtils.GetFile("Enter Method File to Compare", ref dirName, false);
            if (methodContent.Length <= 0)
            { return; }
            else
            {
                IRCProcessIFMethodSettingsAuditTrailXML processMethodSAX = m_objRCProcessIF as IRCProcessIFMethodSettingsAuditTrailXML;
                frmShowListing.ShowText(processMethodSAX.GetMethodSettingsAuditTrailXML(m_xmlActualMethod, methodContent), "Compare with " + dirName);
            }
        }

        /// <summary>
        /// When online this only loads a method. Offline, a config file is read, and the method is
        /// either a copy of that content (for modules whose name contains "7890") or a second file.
        /// Only when both contents are non-empty and the driver objects build does the form enter
        /// the offline-with-files state, which enables the editors.
        /// </summary>
        private void SetGCFromFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_bGCisOnline == true)
                {
                    LoadMethod();
                    return;
                }
                string dirName1 = string.Empty;
                string dirName2 = string.Empty;
                string configFileContent = OzUtils.GetFile("Enter config file for " + m_doi.ModuleName, ref dirName1, false);
                if (configFileContent.Length <= 0)
                { return; }

                string methodFileContent = m_doi.ModuleName.Contains("7890") ? string.Copy(configFileContent) : OzUtils.GetFile("Enter method file for " + m_doi.ModuleName, ref dirName2, false);
                if (methodFileContent.Length > 0)
                {
                    cmbGCType.Enabled = false;
                    EnableConnectButtons(false);
                    bool bBuildSuccessful = InitializeDriverObjects();
                    if (bBuildSuccessful == true)
                    {
                        SetTitle(dirName1 + " " + dirName2);
                        OzUtils.SetStatus(lblStatus, "Attempting Connection to Instrument", Color.Red, Color.White);
                        m_xmlActualConfig = string.Copy(configFileContent);
                        m_xmlActualMethod = string.Copy(methodFileContent);
                        if (null != this.m_genericIF)
                            this.SetupGenericMenus();
                        OzUtils.SetStatus(lblStatus, "Offline", Color.Aqua, Color.DeepPink);
                        m_bGCisOnline = false;
                        btnEditMethod.Enabled = true;
                        btnEditConfig.Enabled = true;
                        btnDriverItems.Enabled = true;
                        btnShowStatusForm.Enabled = true;
                        UpdateProcessObj();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Define GC Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Shows the process object's formatted method. A missing interface or any other error is
        /// reported by the catch.
        /// </summary>
        private void printMethodToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                IRCProcessIFFormatMethodSettings pem7890 = m_objRCProcessIF as IRCProcessIFFormatMethodSettings;
                frmShowListing.ShowText(pem7890.FormatMethodSettings(), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Print Method Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
        }

        private void printXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                IRCProcessIFFormatMethodSettingsXML pem7890 = m_objRCProcessIF as IRCProcessIFFormatMethodSettingsXML;
                frmShowListing.ShowText(pem7890.FormatMethodSettingsXML(), "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Print Method Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
        }
        /// <summary>
        /// Uses the process object's default pretreatment settings when none exist yet and keeps
        /// them for later calls, then shows the formatted listing.
        /// </summary>
        private void printSamplePrepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                IRCProcessIFFormatPretreatSettings processPretreat = m_objRCProcessIF as IRCProcessIFFormatPretreatSettings;
                if (string.IsNullOrEmpty(this.m_xmlPretreatSettings))
                {
                    processPretreat.GetDefaultPretreatSettings(out this.m_xmlPretreatSettings);
                }
                processPretreat.SetPretreatSettings(this.m_xmlPretreatSettings);
                string SPP = processPretreat.FormatPretreatSettings();

                // For a Chinese UI culture the UTF-16 text is reinterpreted in the GB2312 code page.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh")
                {
                    UnicodeEncoding ue = new UnicodeEncoding();
                    byte[] utf16 = ue.GetBytes(SPP);
                    Encoding encoding = Encoding.GetEncoding("gb2312");
                    string china = encoding.GetString(utf16);
                    frmShowListing.ShowText(china, "");
                }
                else
                {
                    frmShowListing.ShowText(SPP, "");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Print Method Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }
        /// <summary>
        /// Acts as a toggle: if the status form is open the item is unchecked and the form closed,
        /// and StatusFormClosed clears the field. Otherwise the form is opened.
        /// </summary>
        private void statusFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "statusFormToolStripMenuItem_Click");
            if (this.m_frmStatus != null)
            {
                this.statusFormToolStripMenuItem.Checked = false;
                this.m_frmStatus.Close();
                return;
            }
            ShowStatusForm();
        }

        /// <summary>
        /// The editor type name comes from the driver's "PretreatUI" entry, or is empty if the
        /// driver has none. On OK the program is kept for runs, printing and resource reservation.
        /// </summary>
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_doi == null)
            {
                MessageBox.Show("You must connect before using this menu!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (frmPretreatEditor dlg = new frmPretreatEditor())
            {
                string pretreateUi;
                dlg.EditorAQN = m_doi.RCObj.TryGetValue("PretreatUI", out pretreateUi) ? pretreateUi : string.Empty;
                dlg.ConfigXml = this.m_xmlActualConfig;
                dlg.PretreatmentProgram = this.m_xmlPretreatSettings;
                if (dlg.ShowDialog() == DialogResult.OK)
                    this.m_xmlPretreatSettings = dlg.PretreatmentProgram;
            }
        }

        #region Resources Iface and Methods
        /// <summary>
        /// Only the identifier "DefaultResources", compared without regard to case, returns this
        /// form; any other identifier returns null.
        /// </summary>
        public void GetResourceInterface(string identifier, out IRCResources resources)
        {
            resources = null;
            if (0 == string.Compare(identifier, "DefaultResources", true))
                resources = this;
        }

        /// <summary>
        /// Reads the first entry of the input parameters as a string key-value, so an empty
        /// collection or another entry type ends in RESOURCEEXCEPTION with the error message.
        /// "OpenMethodUI" opens the method editor at the given query id, and "OpenConfigUI" opens
        /// the config editor and ignores it. Any other id returns RESOURCENOTFOUND with the id as
        /// the result string.
        /// </summary>
        public IRCResourceResult ExecuteResourceAction(string resourceID, IRCKeyValueCollection inParameters, out IRCKeyValueCollection outParameters)
        {
            outParameters = null;
            var result = new OzResourceResult(string.Empty, EResourceResult.RESOURCEOK);
            try
            {
                var p1 = inParameters.Entries[0] as IRCKeyValueString;
                string queryId = p1.Value;
                switch (resourceID)
                {
                    case "OpenMethodUI": StartMethodEditor(queryId); break;
                    case "OpenConfigUI": StartConfigEditor(); break;
                    default:
                        {
                            result.ResultString = resourceID;
                            result.ResourceResult = EResourceResult.RESOURCENOTFOUND;
                        } break;
                }
            }
            catch (Exception ex)
            {
                result.ResultString = ex.Message;
                result.ResourceResult = EResourceResult.RESOURCEEXCEPTION;
            }
            return result;
        }

        /// <summary>
        /// Mutable result returned by ExecuteResourceAction, which starts it at RESOURCEOK and
        /// changes it on failure.
        /// </summary>
        public class OzResourceResult : IRCResourceResult
        {
            public OzResourceResult(string description, EResourceResult value)
            {
                this.ResultString = description;
                this.ResourceResult = value;
            }

            #region IRCResourceResult Members

            public EResourceResult ResourceResult
            {
                get;
                set;
            }

            public string ResultString
            {
                get;
                set;
            }

            #endregion
        }
        #endregion

        private void sequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the action on the calling thread, then checks the condition once a second with a
        /// beep. For example, secToWait 2 allows two checks and two sleeps before the timeout
        /// exception, which is caught, shown, and returns false. The caller's thread, here the UI
        /// thread, is blocked for the whole wait.
        /// </summary>
        bool BlockForCompletion(System.Action mission, Func<bool> accomplished, int secToWait)
        {
            try
            {
                mission();
                while (true)
                {
                    if (accomplished())
                        return true;
                    System.Threading.Thread.Sleep(1000);
                    System.Console.Beep();
                    if (--secToWait <= 0)
                        throw new Exception("Timeout occurred.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Wait Function Failed!");
            }
            return false;
        }

        /// <summary>
        /// When checked, it runs the post-sequence phase. The item becomes unchecked only if both
        /// steps succeed, and the || skips the second step when initialization fails. When
        /// unchecked, it asks first, then runs the pre-sequence phase, checking the item only if
        /// both steps succeed, with &amp;&amp; skipping the second on failure.
        /// </summary>
        private void InASequenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (InASequenceToolStripMenuItem.Checked)
            {
                var cps = this.m_objRCControlIF as IRCControlPostSequencePhase;
                InASequenceToolStripMenuItem.Checked
                     = !BlockForCompletion(cps.InitializeDeviceForPostSequencePhase, cps.IsDeviceInitializedForPostSequencePhase, 2)
                    || !BlockForCompletion(cps.PerformPostSequencePhase, cps.IsPostSequencePhaseComplete, 2);
                return;
            }
            if (DialogResult.Yes == MessageBox.Show("Do Pre-Sequence Events?", "Test", System.Windows.Forms.MessageBoxButtons.YesNo))
            {
                var cps = this.m_objRCControlIF as IRCControlPreSequencePhase;
                InASequenceToolStripMenuItem.Checked
                    = BlockForCompletion(cps.InitializeDeviceForPreSequencePhase, cps.IsDeviceInitializedForPreSequencePhase, 2)
                      && BlockForCompletion(cps.PerformPreSequencePhase, cps.IsPreSequencePhaseComplete, 2);
            }
        }

        /// <summary>
        /// Needs a driver and a pretreatment program. The sequence dialog gets the program, the
        /// control object viewed as a full-sequence resources interface (null if it lacks one), and
        /// the generic object.
        /// </summary>
        private void reserveResourcesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (null == m_doi)
            {
                MessageBox.Show("Please connect to the instrument before selecting this menu item.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrEmpty(this.m_xmlPretreatSettings))
            {
                MessageBox.Show("There is no sample prep program.  Cannot reserve resources.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (var frm = new frmSequence())
            {
                frm.XmlPretreatSettings = this.m_xmlPretreatSettings;
                frm.Driver = this.m_gcRCControl as IRCControlFullSequenceResources;
                frm.GenericIF = this.m_genericIF;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Refused while online. The settings string from the dialog goes to the driver's
        /// auto-config object under a wait cursor. Exactly one device with one XML entry is
        /// accepted, and a config object turns that XML into the current config. A cancelled or
        /// empty dialog result changes nothing.
        /// </summary>
        private void DoAutoConfig()
        {
            if (m_bGCisOnline == true)
            {
                MessageBox.Show("Already Online! Use 'Disconnect' Button first to remove existing connection.", "WSDL of OZ");
                return;
            }
            string autoSetup = dlgAutoConfig.GetAutoConfigSettings(this.m_doi);
            if (String.IsNullOrEmpty(autoSetup))
                return; // User canceled or config didn't change
            var config = m_doi.MakeRCObject<IRCAutoConfigControlIF>();
            if (null == config)
                return;
            string[] devList, xmlList;
            using (new WaitCursor())
            {
                config.SetAutoConfigInfo(autoSetup);
                config.GetDeviceInformation(out devList, out xmlList);
            }
            if (devList == null || xmlList == null || devList.Length != xmlList.Length || devList.Length != 1)
            { MessageBox.Show("Invalid return from IRCAutoConfigControlIF", "Error"); return; }
            var cfLst = m_doi.MakeRCObject<IRCConfigIFAutoCFGBase>();
            cfLst.SetAutoConfigSettings(xmlList[0]);
            cfLst.GetConfigSettings(out this.m_xmlActualConfig);
        }

        /// <summary>
        /// Shows the data collected for the signals of the last run.
        /// </summary>
        private void mnuViewData_Click(object sender, EventArgs e)
        {
            if (null == this.m_signals)
                return;
            frmRunData.ShowData(this.m_signals);
        }
        #region GC Acquisition

        #region Class level Variables
        /// <summary>
        /// Backing field for IsRunInProgress; HandleLogError reads it to decide whether to offer an
        /// abort.
        /// </summary>
        private bool m_isRunInProgress = false;
        private enum GCRunPhase { Unknown, Initializing, MethodDownloaded, StartRunRequest, Running, RunComplete, TimeoutExceeded }
        private enum LogErrorSeverity { Unknown, LogAndAbortSequence, LogAndAbortCurrentRunOnly, LogAndAbortSequenceAfterRunCompletes, LogWarningMessage, LogInformationMessage, LogDataAuditTrailEntry }
        private enum InjectionSource { GC_Front = 0, GC_Back = 1 }
        private enum EInjectionLocation{ Unknown, Front, Back, Dual }
        private enum EInjectionType { Unknown, Injector, Manual, Valve }

        /// <summary>
        /// Raised at each phase of PerformRun and by HandleLogError, with a null check before every
        /// call.
        /// </summary>
        EventHandler<GCRunStatusEventArgs> RunStatusEvent;
        EventHandler<LogErrorEventArgs> LogErrorEvent;

        private BindingList<string> m_logBook;

        /// <summary>
        /// Set by the Stop button and checked once a second by every wait loop in PerformRun.
        /// PerformRun clears it after InitializeDeviceForRun, so a Stop pressed before that point
        /// in a run has no effect.
        /// </summary>
        private bool m_bStopRequested;
        /// <summary>
        /// One accumulator per signal from the latest run; View &gt; Data shows them.
        /// </summary>
        private ChromatographicSignal[] m_signals;
        #endregion

        /// <summary>
        /// Checks on the UI thread that at least one injector is given and the method is non-empty,
        /// sets the 10-minute readiness limit, then starts the batch asynchronously. Only these
        /// checks report here; errors during the run happen on the worker thread.
        /// </summary>
        public void DoRun(IRCInjectionInfo injectionInfo, string xmlMethod)
        {
            tsOZ.TraceInformation("DoRun constructor, strInjectionInfo={{{0}}}", "fake inj info!");
            try
            {
                if ((null == injectionInfo) || null == injectionInfo.Injectors || injectionInfo.Injectors.Length <= 0)
                    throw new ArgumentNullException("Bad Injection Information. No run possible.");

                this.m_notReadyWait = new TimeSpan(0, 10, 0);

                if (!string.IsNullOrEmpty(xmlMethod))
                {
                    this.CurrentMethod = xmlMethod;
                }
                else
                {
                    throw new ArgumentNullException("7890 MethodXML passed in is null or empty.");
                }
                this.PerformRunAsync(xmlMethod, injectionInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Oz Driver Tester Error!");
            }
         }
        /// <summary>
        /// Downloads the current method with the External trigger.
        /// </summary>
        private void Prepare()
        {
            DownloadMethod(this.CurrentMethod, RCDownloadInfo.TriggerType.External);
        }
        private string CurrentMethod { get; set; }
        /// <summary>
        /// Downloads the current method as settings only, with no trigger, and refuses an empty
        /// method.
        /// </summary>
        private void DownloadMethod()
        {
            if (string.IsNullOrEmpty(this.CurrentMethod))
                throw new InvalidOperationException("Cannot download method " +
                    "with null GC object");
            DownloadMethod(this.CurrentMethod, RCDownloadInfo.TriggerType.DownloadSettingsOnly);
        }
        /// <summary>
        /// Requires both the control and process objects. The process object gets the method first,
        /// then the control object downloads it with the given trigger. A driver RCControlException
        /// is wrapped in InvalidOperationException; other exceptions pass through unchanged.
        /// </summary>
        private void DownloadMethod(String xmlMethod, RCDownloadInfo.TriggerType triggerType)
        {
            if (null == m_gcRCControl || null == this.m_gcRCProcess)
                throw new InvalidOperationException("Driver not initialized");
            m_gcRCProcess.SetMethodSettings(xmlMethod);
            try
            {
                RCDownloadInfo dlInfo = new RCDownloadInfo();
                dlInfo.SetTriggerType(triggerType);
               
                this.m_gcRCControl.DownloadSettings(xmlMethod, dlInfo);
			}
            catch (RCControlException ex)
            {
                throw new InvalidOperationException("Download method failed", ex);
            }
        }

        /// <summary>
        /// Sends the abort only when the last connection state is Online; in any other state the
        /// request is traced and dropped.
        /// </summary>
        private void AbortRun()
        {
            if (null != m_gcRCControl)
            {
                if (this.m_lastKnownConnectionState == EDeviceConnectionStates.Online)
                {
                    tsOZ.TraceInformation("AbortRun: Current state is {0}, sending abort request",
                        this.m_lastKnownConnectionState.ToString());
                    m_gcRCControl.AbortRun();
                }
                else
                {
                    tsOZ.TraceInformation("AbortRun: Current state is {0}, ignoring abort request",
                        this.m_lastKnownRunState.ToString());
                }
            }
        }
     
        /// <summary>
        /// Runs RunSequence on a thread-pool thread through the delegate's BeginInvoke. The
        /// callback marks the run finished and restores the starting count, so the next batch
        /// repeats it. For example, a count of 3 shows 3, 2, 1 during the runs and 3 again
        /// afterwards.
        /// </summary>
        private void PerformRunAsync(string xmlActualMethod, IRCInjectionInfo injectionInfo)
        {
            tsOZ.TraceInformation("PerformRunAsync");
            this.IsRunInProgress = true;
            int startRunCount = this.m_runCount;
            new Action<string, IRCInjectionInfo>(this.RunSequence).BeginInvoke(xmlActualMethod, injectionInfo,
                x => { this.IsRunInProgress = false; this.m_runCount = startRunCount; this.SetRunCount(startRunCount); },
                null
                );
        }

        /// <summary>
        /// The setter updates the Run button through Invoke, so it blocks the calling thread until
        /// the UI thread has applied the change.
        /// </summary>
        private bool IsRunInProgress
        {
            get { return this.m_isRunInProgress; }
            set
            {
                this.m_isRunInProgress = value;
                Action f = () =>
                {
                    btnDoRun.Enabled = !value;
                };
                this.Invoke(f);
            }
        }

        /// <summary>
        /// The do-while performs at least one run, and the pre-decrement stops after the last one.
        /// For example, 2 runs with the box showing 2, then 1. An exception from PerformRun ends
        /// the batch.
        /// </summary>
        private void RunSequence(string xmlActualMethod, IRCInjectionInfo injectionInfo)
        {
            do
            {
                this.SetRunCount(m_runCount);
                PerformRun(xmlActualMethod, injectionInfo);
            }
            while (0 < --m_runCount);
        }

        /// <summary>
        /// One full run: download with a trigger chosen from the first injector, prepare the signal
        /// accumulators, wait for initialization and readiness, start or inject, collect every
        /// signal, and wait for completion. A stop request makes any wait loop return quietly.
        /// Errors are shown and rethrown so the batch ends.
        /// </summary>
        private void PerformRun(string xmlActualMethod, IRCInjectionInfo injectInfo)
        {
            try
            {
                if (RunStatusEvent != null)
                    RunStatusEvent(this, new GCRunStatusEventArgs(GCRunPhase.Initializing));


                // All three interfaces come from the same control object; if any is missing, the
                // run ends with a message before anything is sent.
                var anSampler = m_objRCControlIF as IRCControlAutosampler;
                var trigger = m_objRCControlIF as IRCControlRun;
                var traces = m_objRCControlIF as IRCControlChromTraces;

                if (null == anSampler || null == trigger || null == traces)
                {
                    MessageBox.Show("Failed to get required interfaces of control object.");
                    return;
                }

                RCDownloadInfo.TriggerType triggerType;
                // Only the first injector decides. For example, "GC_Front" and "GC_Back" give
                // Injector, any id containing "Valve" gives Valve, and any other unknown id gives
                // External.
                switch (injectInfo.Injectors[0].InjectorTypeID)
                {
                    case "GC_Front":
                    case "GC_Back":
                        triggerType = RCDownloadInfo.TriggerType.Injector;
                        break;
                    case "Immediate":
                        triggerType = RCDownloadInfo.TriggerType.Immediate;
                        break;
                    case "MiniSampleStation":
                        triggerType = RCDownloadInfo.TriggerType.MiniSampleStation;
                        break;
                    default:
                        triggerType = injectInfo.Injectors[0].InjectorTypeID.Contains("Valve") ? RCDownloadInfo.TriggerType.Valve
                            : RCDownloadInfo.TriggerType.External;
                        break;
                }
                this.DownloadMethod(xmlActualMethod, triggerType);

                // Pretreatment settings are downloaded only when a program exists; the injection
                // step below uses the same test.
                if( !string.IsNullOrEmpty(this.m_xmlPretreatSettings) )
                    anSampler.DownloadPretreatSettings( this.m_xmlPretreatSettings);
                
                if (RunStatusEvent != null)
                    RunStatusEvent(this, new GCRunStatusEventArgs(GCRunPhase.MethodDownloaded));

                // One accumulator per configured trace, numbered from 1 for the driver. A missing
                // run info stops the run with an exception.
                int signalCount = this.m_maxSignals;
                m_signals = new ChromatographicSignal[signalCount];
                for (int i = 0; i < signalCount; i++)
                {
                    m_signals[i] = new ChromatographicSignal();
                    IRCChromTraceRunInfo runTrace;
                    int iSignalNumber = i + 1;
                    m_gcRCProcess.GetChromTraceRunInfo(iSignalNumber, out runTrace);
                    if (null == runTrace)
                        throw new InvalidOperationException("GetChromTraceRunInfo didn't return a valid object");
                    m_signals[i].ChromTraceRunInfo = runTrace;
                }
                m_gcRCControl.InitializeDeviceForRun(new RCDeviceFlags(false,false,false));
                m_bStopRequested = false;

                // Wait for initialized state
                int sec = (int)(this.m_notReadyWait.TotalSeconds);
                while (!m_gcRCControl.IsDeviceInitializedForRun())
                {
                    if (0 >= --sec)
                    {
                        if (RunStatusEvent != null)
                            RunStatusEvent(this, new GCRunStatusEventArgs(GCRunPhase.TimeoutExceeded));
                        throw new InvalidOperationException("ERROR_DeviceNotInitialized"
                            + this.m_notReadyWait.ToString());
                    }
                    if (m_bStopRequested) return;
                    Thread.Sleep(1000);
                }
                // The readiness wait gets a fresh budget of the same length.
                sec = (int)(this.m_notReadyWait.TotalSeconds);
                while (EDeviceReadyForInjection.DeviceNotReadyForInjection == m_gcRCControl.IsDeviceReadyForInjection())
                {
                    if (0 >= --sec)
                    {
                        if (RunStatusEvent != null)
                            RunStatusEvent(this, new GCRunStatusEventArgs(GCRunPhase.TimeoutExceeded));
                        throw new InvalidOperationException("ERROR_DeviceNotReady"
                            + this.m_notReadyWait.ToString());
                    }
                    if (m_bStopRequested) return;
                    Thread.Sleep(1000);
                }
                if (m_bStopRequested) return;

                // Called once both waits pass, just before the run is started or triggered.
                m_gcRCControl.SystemIsReadyForRun();

                if (null != RunStatusEvent)
                    RunStatusEvent(this, new GCRunStatusEventArgs(GCRunPhase.StartRunRequest));

                // Immediate starts the run directly. Injector and Valve use a pretreatment
                // injection when a program exists, and a plain injection otherwise. External and
                // MiniSampleStation use a plain injection.
                switch (triggerType)
                {
                    case RCDownloadInfo.TriggerType.Immediate:
                        m_gcRCControl.StartRun();
                        break;
                    case RCDownloadInfo.TriggerType.Injector:
                    case RCDownloadInfo.TriggerType.Valve:
                        if (String.IsNullOrEmpty(this.m_xmlPretreatSettings))
                            anSampler.PerformInjection(injectInfo);
                        else
                            anSampler.PerformPretreatInjection(injectInfo);
                        break;
                    case RCDownloadInfo.TriggerType.External:
                        anSampler.PerformInjection(injectInfo);
                        break;
                    case RCDownloadInfo.TriggerType.MiniSampleStation:
                        anSampler.PerformInjection(injectInfo);
                        break;
                }

                // Collect the trace data of all signals until each acquisition is complete.
                int signalsInProcess = signalCount;
                bool runHasBeenTriggered = false;
                while(true)
                {
                    for (int i = 0; i < signalCount; i++)
                    {
                        if (!m_signals[i].AcquisitionComplete)
                        {
                            double[] arTimePoints;
                            double[] arDataPoints = null;
                            IRCChromTraceDataInfo dataInfo;
                            try
                            {
                                int signalNumber = (i + 1);
                                traces.GetChromTraceData(signalNumber,
                                    out arTimePoints, out arDataPoints, out dataInfo);
                            }
                            catch (Exception exp)
                            {
                                tsOZ.TraceInformation(string.Format(
                                    "Oz had problem getting trace data for signal {1}{0}" +
                                    "{2}", Environment.NewLine, i + 1, exp.ToString()));
                            }
                            if (null != arDataPoints && arDataPoints.Length > 0)
                            {
                                if (!runHasBeenTriggered)
                                {
                                    runHasBeenTriggered = true;
                                    this.m_gcRCControl.RunHasBeenTriggered();
                                }
                                for (int j = 0; j < arDataPoints.Length; j++)
                                    m_signals[i].AcquirePoint(arDataPoints[j]);
                                if (m_signals[i].AcquisitionComplete)
                                    --signalsInProcess;
                            }
                        }
                    }
                    if (0 >= signalsInProcess)
                        break;
                    if (RunStatusEvent != null)
                        RunStatusEvent(this, new GCRunStatusEventArgs(GCRunPhase.Running, m_signals[0].PercentComplete));
                    if (m_bStopRequested) return;
                    Thread.Sleep(1000);
                }

                // Acquisition is declared complete before the completion wait. That wait has no
                // timeout and ends only when the device reports the run complete or a stop is
                // requested.
                m_gcRCControl.AcquisitionIsComplete();

                if (RunStatusEvent != null)
                    RunStatusEvent(this, new GCRunStatusEventArgs(GCRunPhase.RunComplete));

                // now see if run is complete
                while (!m_gcRCControl.IsDeviceRunComplete())
                {
                    if (m_bStopRequested) return;
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Caught exception during the run.");
                throw;
            }
        }
        /// <summary>
        /// General information with setting and reporting accuracy dependent on prompting, polling or event trapping. 
        /// </summary>
        /// <returns>Ready to inject</returns>
        public bool IsDriverReadyForRun()
        {
            if (this.m_lastKnownConnectionState != EDeviceConnectionStates.Online)
            {
                tsOZ.TraceInformation("Not ready for run - connection state is {0}",
                    this.m_lastKnownConnectionState.ToString());
                return false;
            }
            if (this.m_lastKnownReadyState != EDeviceReadyStates.Ready)
            {
                tsOZ.TraceInformation("Not ready for run - ready state is {0}",
                    this.m_lastKnownReadyState.ToString());
                return false;
            }
            if (this.m_lastKnownRunState != EDeviceRunStates.Idle ||
                this.m_lastKnownRunState == EDeviceRunStates.PreRun)
            {
                tsOZ.TraceInformation("Not ready for run - run state is {0}",
                    this.m_lastKnownRunState.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Wait for the instrument to become ready.
        /// </summary>
        /// <returns></returns>
        public bool WaitForInstrumentReady(TimeSpan maxTimeToWait)
        {
            if (IsDriverReadyForRun())
                return true;
            DateTime startTime = DateTime.Now;
            while ((DateTime.Now < (startTime + maxTimeToWait))
                && !IsDriverReadyForRun())
            {
                System.Threading.Thread.Sleep(1000);
                if (m_bStopRequested)
                    return true;
            }
            if (IsDriverReadyForRun())
                return true;
            return false;
        }

        /// <summary>
        /// Counts both Monitor and Online as connected.
        /// </summary>
        private bool IsGCDriverConnected()
        {
            if (this.m_lastKnownConnectionState == EDeviceConnectionStates.Monitor ||
                this.m_lastKnownConnectionState == EDeviceConnectionStates.Online)
            {
                return true;
            }
            return false;
        }
       
        /// <summary>
        /// The injector enum's name is the location string, for example GC_Back becomes "GC_Back".
        /// An invalid vial throws with the driver's response, and a process object without the
        /// autosampler interface throws "Driver not initialized".
        /// </summary>
        private void ValidateSampleLocation(InjectionSource injector, int vialNumber)
        {
            IRCProcessIFAutosampler processRCAutosampler = this.m_gcRCProcess as IRCProcessIFAutosampler;
            if (null != processRCAutosampler)
            {
                string response;
                if (!processRCAutosampler.ValidateVial(
                    injector.ToString(), vialNumber.ToString(), out response))
                {
                    throw new ArgumentOutOfRangeException("Vial number", response);
                }
            }
            else
            {
                throw new InvalidOperationException("Driver not initialized");
            }
        }

        #endregion
        /// <summary>
        /// Both read the last reported connection state: Monitor for this one, Online for the next.
        /// </summary>
        private bool DriverStateConnectedMonitor
        {
            get { return this.m_lastKnownConnectionState == EDeviceConnectionStates.Monitor; }
        }
        private bool DriveStateConnectedControl
        {
            get { return this.m_lastKnownConnectionState == EDeviceConnectionStates.Online; }
        }

        /// <summary>
        /// Always reports simulation mode as true. IsReady is true when connected in Monitor or
        /// Online. Any other item leaves the value the caller passed in.
        /// </summary>
        private void QueryInformationHandler(Int32 nItem, ref Boolean bReturnValue)
        {
            if (nItem == (Int32)EDriverRequestedItem.IsInSimulationMode) { bReturnValue = true; }
            if (nItem == (Int32)EDriverRequestedItem.IsReady)
            {
                if (IsGCDriverConnected()) { bReturnValue = true; return; }
                else { bReturnValue = false; }
            }
        }



        /// <summary>
        /// Renders the whole event argument as the details text and forwards it, with a mapped
        /// code, to HandleLogError.
        /// </summary>
        private void HandleLogError2(object sender, ExtendedLogEventArg eventArgs)
        {
            string strDetails = Utility.ShowObject(eventArgs);
            HandleLogError(ConvertLogError2ToLogErrorAction(eventArgs), eventArgs.Message, strDetails);

        }

        /// <summary>
        /// Message maps to information and Event to warning. An Error with ReInject aborts only the
        /// current run, and one with Abort aborts the sequence. Any other reaction or category
        /// falls through to abort the sequence.
        /// </summary>
        private ELogErrorCodes ConvertLogError2ToLogErrorAction(ExtendedLogEventArg errorInfo)
        {
            switch (errorInfo.Category)
            {
                case ExtendedLogEventArg.LogCategory.Message:
                    return ELogErrorCodes.LogInformationMessage;
                case ExtendedLogEventArg.LogCategory.Event:
                    return ELogErrorCodes.LogWarningMessage;
                case ExtendedLogEventArg.LogCategory.Error:
                    switch(errorInfo.Reaction)
                    {
                        case ExtendedLogEventArg.Action.ReInject:
                            return ELogErrorCodes.LogAndAbortCurrentRunOnly;
                        case ExtendedLogEventArg.Action.Abort:
                            return ELogErrorCodes.LogAndAbortSequence;
                    }
                    break;
            }
            return ELogErrorCodes.LogAndAbortSequence;
        }

        /// <summary>
        /// Maps the driver code to the local severity, adds the entry, and adds the details as a
        /// separate entry when they differ from the message. It then raises LogErrorEvent. For the
        /// three abort severities during a run, the user chooses Retry to carry on or Cancel to
        /// abort the run.
        /// </summary>
        private void HandleLogError(ELogErrorCodes nErrorCode, string strErrorMessage, string strDetails)
        {
            tsOZ.TraceEvent(TraceEventType.Error, 0, "LogError: " + strErrorMessage);
            LogErrorSeverity severity;
            switch (nErrorCode)
            {
                case ELogErrorCodes.LogAndAbortSequence: severity = LogErrorSeverity.LogAndAbortSequence; break;
                case ELogErrorCodes.LogAndAbortCurrentRunOnly: severity = LogErrorSeverity.LogAndAbortCurrentRunOnly; break;
                case ELogErrorCodes.LogAndAbortSequenceAfterRunCompletes: severity = LogErrorSeverity.LogAndAbortSequenceAfterRunCompletes; break;

                case ELogErrorCodes.LogWarningMessage: severity = LogErrorSeverity.LogWarningMessage; break;
                case ELogErrorCodes.LogInformationMessage: severity = LogErrorSeverity.LogInformationMessage; break;
                case ELogErrorCodes.LogDataAuditTrailEntry: severity = LogErrorSeverity.LogDataAuditTrailEntry; break;
                default: severity = LogErrorSeverity.Unknown; break;
            }
            // The time comes first, for example "<time>: Oven fault (LogWarningMessage)".
            string entry = string.Format("{2}: {0} ({1})", strErrorMessage, severity.ToString(), DateTime.Now);
            this.m_logBook.Add(entry);
            if (string.Compare(strErrorMessage, strDetails) != 0)
                m_logBook.Add(strDetails);
            LogErrorEventArgs errArg = new LogErrorEventArgs(severity, strErrorMessage);
            if (LogErrorEvent != null)
                LogErrorEvent(this, errArg);
            switch (severity)
            {
                case LogErrorSeverity.LogAndAbortSequence:
                case LogErrorSeverity.LogAndAbortCurrentRunOnly:
                case LogErrorSeverity.LogAndAbortSequenceAfterRunCompletes:
                    if (IsRunInProgress)
                        if (MessageBox.Show(severity.ToString() + ": " + strErrorMessage,
                            "Retry (manual operation) or Cancel/Abort?",
                            MessageBoxButtons.RetryCancel, MessageBoxIcon.Stop) == DialogResult.Cancel)
                            this.m_gcRCControl.AbortRun();
                    break;
            }
        }

        /// <summary>
        /// The same list that HandleLogError fills.
        /// </summary>
        public BindingList<string> Logbook { get { return this.m_logBook; } }
        #region Event related classes.
        /// <summary>
        /// Signature of the label-update delegates passed to Invoke by the state handlers.
        /// </summary>
        public delegate void UpdateLabelContents(string strNewContents);
        #endregion
        /// <summary>
        /// Carries a run phase and a percentage. PercentComplete is 0 unless the two-argument
        /// constructor is used, and only the Running report in PerformRun passes one.
        /// </summary>
        private class GCRunStatusEventArgs : EventArgs
        {
            GCRunPhase m_runPhase;
            int m_percentComplete;
            public GCRunStatusEventArgs(GCRunPhase runPhase)
            {
                m_runPhase = runPhase;
            }
            public GCRunStatusEventArgs(GCRunPhase runPhase, int percentComplete)
            {
                m_runPhase = runPhase;
                m_percentComplete = percentComplete;
            }
            public GCRunPhase RunPhase { get { return m_runPhase; } }
            public int PercentComplete { get { return m_percentComplete; } }
        }

        /// <summary>
        /// Carries the mapped severity and the raw message for LogErrorEvent subscribers.
        /// </summary>
        private class LogErrorEventArgs : EventArgs
        {
            LogErrorSeverity m_severity;
            string m_errorMessage;
            public LogErrorEventArgs(LogErrorSeverity severity, string errorMessage)
            {
                m_severity = severity;
                m_errorMessage = errorMessage;
            }
            public LogErrorSeverity Severity { get { return m_severity; } }
            public string Message { get { return m_errorMessage; } }
        }
    }
} 
