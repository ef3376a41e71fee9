/*
 * A Windows Forms test window loads a GC driver DLL at run time, connects it to an instrument by
 * address, and records one trace signal to disk. ConnectionString must be set before
 * ConnectToTestGC, because that address is passed to the driver's ConnectForTest. The options
 * dialog supplies the signal definitions and the output folder. Start creates the data and message
 * files for channel 0, calls StartTraceMonitoring with two callbacks, and maps the returned handle
 * to the channel in a dictionary guarded by lock(this). Each data block is appended one value per
 * line, and each message is written as a timestamped raw record. The form refuses to close while
 * collecting; otherwise it terminates the device and disposes the driver.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Agilent.Analytical.WS7890.Client;
using Agilent.Analytical.GC7890.Driver;
using System.Diagnostics;

namespace OzDriverTester
{
    /// <summary>
    /// Holds per-channel state in parallel arrays indexed 0 to MAX_SIGNALS - 1. The same index
    /// picks the file names, writers, point counts, definitions and labels for one channel.
    /// </summary>
    public class frmSignalTest : Form
    {
        #region Private Constants
        /// <summary>
        /// Loaded with Assembly.LoadFrom from the folder of the running executable, not from the
        /// working directory.
        /// </summary>
        private const string m_DRIVERFILENAME = "AgGC7890Drv.dll";      // DLL for AgGC7890Model.
        /// <summary>
        /// Relative name used by both the Load and Save menu items.
        /// </summary>
        private const string m_CONFIGFILENAME = "OzOhanaConfig.xml";
        /// <summary>
        /// Sizes every per-channel array and both label arrays, so channel indices run 0 to 3.
        /// </summary>
        private const int MAX_SIGNALS = 4;
        #endregion

        #region Private Data Members

        // Variables for collection data
        private string[] SIGNAL_FILENAME = new string[MAX_SIGNALS];
        /// <summary>
        /// Filled by CreateFileNameArrays from m_strFilePath on each start, so a folder change
        /// takes effect at the next start.
        /// </summary>
        private string[] MESSAGE_FILENAME = new string[MAX_SIGNALS];
        /// <summary>
        /// Incremented once per data callback for a channel.
        /// </summary>
        private int[] m_iBlockCounter = new int[MAX_SIGNALS];

        // Related to file Handling, Start and Stop collecting ...

        private int[] m_nNumberOfDataPoints = new int[MAX_SIGNALS];
        /// <summary>
        /// A non-null writer marks a started channel. The stop loop calls StopTraceMonitoring only
        /// for these channels and nulls them after closing.
        /// </summary>
        private StreamWriter[] m_swFile = new StreamWriter[MAX_SIGNALS];
        /// <summary>
        /// Receives raw message bytes, each preceded by a timestamp record. GetSignalMessage skips
        /// writing when the entry is null.
        /// </summary>
        private FileStream[] m_strmMessageFile = new FileStream[MAX_SIGNALS];

        // Fully functional for ONE signal.  The Dictionary is for whatever is
        // decided to happen with > 1. 
        // 
        // key = Signal Handle
        // value = channel requested through API.  Includes signals:
        // "Signal Channel" = channelID from GC7890 ... for each of the 4 Signals.
        // ASSUMES SIGNALS AND CHANNELID's are in the "range" of 0 through 3.

        private Dictionary<int, int> m_SignalHandleDict = new Dictionary<int, int>();

        #region Page 1
        #endregion

        #region Page 2
        // For Signal Collection
        private bool m_bFirstDataBlock = true;                            // first call to GetTraceData
        /// <summary>
        /// Folder for both output files. It starts as c:\ in the constructor and is replaced by the
        /// options dialog's path.
        /// </summary>
        private string m_strFilePath = String.Empty;                    // Location of collection file
        #endregion

        #region Page 3
        #endregion

        #endregion

        #region Tracing, Etc.

        /// <summary>
        /// Created with SourceLevels.Off, so the TraceEvent calls produce nothing unless the switch
        /// level is raised elsewhere, such as in application configuration.
        /// </summary>
        private TraceSource tsOZ = new TraceSource("OZ:", SourceLevels.Off);
        #endregion

        #region Private External Driver DLL Members

        // These are for loading the ISAnalysisSystemDriver (aka .GC7890Drv).
        private Assembly m_gc7890DriverAssembly;      // Loaded driver assembly.

        // We'll be using these objects for creating an instance of the Agilent.Analytical.GC7890.Driver.GCController Object.
        private object m_obj7890Control;              // Generic Object for creating instance.
        /// <summary>
        /// After a successful connect, this typed reference points to the same instance as
        /// m_obj7890Control.
        /// </summary>
        private GCController m_gc7890Control;


        // Others relating to Instrument configuration, etc
        private string m_xmlStringConfig;               // Current serialized configuration
        /// <summary>
        /// Read and written through ConnectionString and shown in lblIPAddress once connected.
        /// </summary>
        private string m_strIPAddress;

        // Runtime members

        private int m_nSignalIndex = 0;

        /// <summary>
        /// Maps channel index to the designer's definition labels, whose numbers run 1 to 4 for
        /// indices 0 to 3.
        /// </summary>
        private Label[] lblSigDef;
        /// <summary>
        /// Maps channel index to the designer's point-count labels lblTotalPoints0 to
        /// lblTotalPoints3.
        /// </summary>
        private Label[] lblTotalPoints;

        /// <summary>
        /// Holds the last options dialog, which is disposed once its results are read.
        /// </summary>
        private frmSignalOptions m_frmSignalOptions = null;
        /// <summary>
        /// A null entry at index 0 makes Start fall back to hard-coded source values.
        /// </summary>
        private SignalSourceInfo[] m_sigDef = null;                     // the signal chosen for tracemonitoring signal

        /// <summary>
        /// Encoded once in the constructor and written around the receipt time that opens each
        /// message record.
        /// </summary>
        private byte[] m_arMessageTimestampHeader;
        private byte[] m_arMessageTimestampFooter;

        /// <summary>
        /// Switches the collect button between start and stop, and makes the closing handlers
        /// cancel a close.
        /// </summary>
        private bool m_bCollectingMonitorTraceData = false;


        #endregion

        /// <summary>
        /// InitializeComponent must run first, because the label arrays built here hold the
        /// controls it creates.
        /// </summary>
        public frmSignalTest()
        {
            InitializeComponent();

            // Default path:
            m_strFilePath = "c:\\";

            m_arMessageTimestampHeader = Encoding.ASCII.GetBytes("\r\n<Timestamp>");
            m_arMessageTimestampFooter = Encoding.ASCII.GetBytes("</Timestamp>\r\n");

            lblSigDef = new Label[MAX_SIGNALS] { lblSigDef1, lblSigDef2, lblSigDef3, lblSigDef4 };
            lblTotalPoints = new Label[MAX_SIGNALS] { lblTotalPoints0, lblTotalPoints1, lblTotalPoints2, lblTotalPoints3 };
            m_sigDef = new SignalSourceInfo[MAX_SIGNALS];

            for (int i = 0; i < MAX_SIGNALS; i++)
            {
                lblSigDef[i].Text = "Signal " + (i + 1).ToString();
                lblTotalPoints[i].Text = "0 points";
                m_sigDef[i] = null;
            }
        }

        public string ConnectionString
        {
            get { return m_strIPAddress; }
            set { m_strIPAddress = value; }
        }

        /// <summary>
        /// Returns true only when the driver type was created and ConnectForTest returned without
        /// an exception. Any exception from loading, creating or connecting is shown in a message
        /// box and reported as false.
        /// </summary>
        public bool ConnectToTestGC()
        {
            try
            {
                // Load the driver Assembly from the directory of the executing assembly.
                string strAssemblyPath = Assembly.GetExecutingAssembly().Location;
                string strExecutionPath = System.IO.Path.GetDirectoryName(strAssemblyPath);
                string strDllpath = System.IO.Path.Combine(strExecutionPath, m_DRIVERFILENAME);
                // LoadFrom resolves the DLL next to this executable, so running from another
                // working directory still finds it.
                m_gc7890DriverAssembly = Assembly.LoadFrom(strDllpath);

                // We have a handle to the loaded assembly,  Hopefully loaded and ready to create Objects.
                m_obj7890Control = m_gc7890DriverAssembly.CreateInstance("Agilent.Analytical.GC7890.Driver.GCController");
                // Assembly.CreateInstance returns null when the type name is not found in the
                // loaded assembly; that case returns false without a message.
                if (m_obj7890Control != null)
                {
                    // If we get this far, we have access to the "GCController" Object.  Let's cast it to it's
                    // "real type" right away, GCController".
                    m_gc7890Control = m_obj7890Control as GCController;

                    // Uses the address set through ConnectionString; if it was never set, the
                    // driver receives null.
                    m_gc7890Control.ConnectForTest(m_strIPAddress);

                    OzUtils.SetStatus(lblStatus, "Connected", Color.Blue, Color.White);
                    lblIPAddress.Text = m_strIPAddress;
                    return true;
                }
                return false;

            }
            catch (Exception e)
            {
                // Error trying to load the dll.  Send error message to Status Control.
                MessageBox.Show("Error in ConnectToTestGC(): " + e.Message, "Oz Signal Tester");
                return false;
            }
        }

        #region Menu Event Handler Methods

        /// <summary>
        /// Replaces the held configuration string with the file's contents. Nothing else in this
        /// form assigns it.
        /// </summary>
        private void mnuFileLoad_Click(object sender, EventArgs e)
        {
            m_xmlStringConfig = OzUtils.ReadXmlStringFromFile(m_CONFIGFILENAME);
        }

        /// <summary>
        /// Writes the configuration back only when one is held, which here means a Load has been
        /// done first.
        /// </summary>
        private void mnuFileSave_Click(object sender, EventArgs e)
        {
            string strConfig = m_xmlStringConfig;
            bool res = true;

            if ((res == true) && (strConfig != null))
            {
                OzUtils.WriteXmlStringToFile(strConfig, m_CONFIGFILENAME);
            }
        }

        /// <summary>
        /// Returns DialogResult.OK, while the Exit button returns Ignore, so a caller can tell the
        /// two exits apart.
        /// </summary>
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        // Since this tool only supports one signal configuration, we have a dialog.
        private void btnDefineSignalOptions_Click(object sender, EventArgs e)
        {
            // right now, only one set of options is being shown, and only the 0th (first) set is being configured.

            tsOZ.TraceEvent(TraceEventType.Information, 1, "In btnDefineSignalOptions_Click");

            try
            {
                // A new dialog is built on each click and disposed after its results are read. The
                // file path is taken on Cancel as well as on OK.
                m_frmSignalOptions = new frmSignalOptions();

                DialogResult Result = m_frmSignalOptions.ShowDialog();

                if (Result == DialogResult.Cancel)
                {
                    // Nothing to do
                    tsOZ.TraceEvent(TraceEventType.Information, 1, "Cancel Clicked on frmSignalDef");
                }
                else if (Result == DialogResult.OK)
                {
                    tsOZ.TraceEvent(TraceEventType.Information, 1, "OK Clicked on frmSignalDef");
                    // Replaces the whole definition array with the dialog's array. The trace loop
                    // then logs each entry's P0 or notes a null entry.
                    m_sigDef = m_frmSignalOptions.GetSignalDefinitions();

                    for (int i = 0; i < m_sigDef.Length; i++)
                    {
                        if (m_sigDef[i] != null)
                        {
                            tsOZ.TraceEvent(TraceEventType.Information, 1, "Signal {0} is {1}", i, m_sigDef[i].P0.ToString());
                        }
                        else
                        {
                            tsOZ.TraceEvent(TraceEventType.Information, 1, "Signal {0} is None (null)", i);
                        }
                    }
                }

                // Set up the full path name for the files.
                m_strFilePath = m_frmSignalOptions.GetSignalFilePath();
                lblFilePath.Text = m_strFilePath;
                m_frmSignalOptions.Dispose();
            }
            catch (Exception ex)
            {
                // Something is wrong.  Show that to user.
                this.Visible = true;
                OzUtils.SetStatus(lblStatus, "Error trying to Connect", Color.Red, Color.White);
                MessageBox.Show(ex.ToString(), "Oz Driver Tester Error!");
            }
        }
        #endregion

        #region Start and End Collecting Signal Data

        /// <summary>
        /// Toggles between start and stop by m_bCollectingMonitorTraceData. Start opens files and
        /// monitoring for channel 0 only; stop walks all four channels and closes whatever is open.
        /// The flag and button text change only after a start succeeds, and always after a stop.
        /// </summary>
        private void btnCollectSignalData_Click(object sender, EventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Warning, 1, "In btnCollectSignalData_Click");

            SubscribeToDataRequest sdr = null;

            // The map is cleared on every click, start or stop. That keeps the Add below from
            // throwing on a duplicate handle from an earlier run. Any callback that still arrives
            // after a stop finds no entry: a data block is reported, a message is dropped.
            m_SignalHandleDict.Clear();

            if (m_bCollectingMonitorTraceData == false)
            {
                // Only channel 0 is started, so only its files, counter and labels are touched on
                // start.
                const int I = 0;

                // Create a file name:
                CreateFileNameArrays();

                // ok, it's ugly:
                if (m_swFile[I] == null)
                {
                    // File.CreateText and FileMode.Create both truncate an existing file, so each
                    // start overwrites the previous run's output in the same folder.
                    m_swFile[I] = File.CreateText(SIGNAL_FILENAME[I]);
                    m_strmMessageFile[I] = new FileStream(MESSAGE_FILENAME[I], FileMode.Create);
                    m_swFile[I].WriteLine("This is Ohana Signal File for Signal #{0}.", I + 1);
                }
                else
                {
                    m_swFile[I] = File.CreateText(SIGNAL_FILENAME[I]);
                    m_strmMessageFile[I] = new FileStream(MESSAGE_FILENAME[I], FileMode.Create);
                    m_swFile[I].WriteLine("This is Ohana Signal File for Signal #{0}.", I + 1);
                }

                try
                {
                    // Starting to collect data
                    SignalSourceInfo signalinfo = new SignalSourceInfo();
                    sdr = new SubscribeToDataRequest();

                    // Both start times are zero and no total time is set, so the request carries
                    // no time limit of its own.
                    RunningTime rtZero = new RunningTime();
                    rtZero.TotalMicroseconds = 0;

                    RunningTime rtMin = new RunningTime();
                    rtMin.TotalMicroseconds = 0;

                    sdr.RunStartTime = rtMin;
                    sdr.StartTime = rtMin;
                    sdr.TargetEndPoint = String.Empty;
                    sdr.TotalTimeSpecified = false;



                    // Resets the running total that GetSignalData adds each block's length to.
                    m_nNumberOfDataPoints[I] = 0;

                    lblTotalPoints[I].Text = "0";

                    if (m_sigDef[I] == null)
                    {
                        // Fallback used when no definition was chosen for channel 0 in the options
                        // dialog.
                        signalinfo.P0 = (SignalSourceModuleID)9; // HardCoded for Testing.
                        signalinfo.P1 = (SignalSourceSubSystemID)5;
                        signalinfo.P2 = (SignalSourceSignalID)0;
                        signalinfo.P3 = 50;
                    }
                    else
                    {
                        signalinfo.P0 = m_sigDef[I].P0;
                        signalinfo.P1 = m_sigDef[I].P1;
                        signalinfo.P2 = m_sigDef[I].P2;
                        signalinfo.P3 = m_sigDef[I].P3;
                    }

                    sdr.SignalSource = signalinfo;

                    // debug only
                    lblSigDef[I].Text = signalinfo.P0.ToString();

                    tsOZ.TraceEvent(TraceEventType.Information, 1, "About to enter StartTraceMonitoring/Dictionary lock in btnCollectSignalData");

                    // The driver call and the Add share one lock with both callbacks. A callback
                    // raised on another thread during the start therefore waits until the handle
                    // is in the map.
                    lock (this)
                    {
                        // monitor trace count for each signal starts from zero for each new signaldata collection
                        int iSignalHandle = m_gc7890Control.StartTraceMonitoring(I, sdr, GetSignalData, GetSignalMessage);

                        tsOZ.TraceEvent(TraceEventType.Information, 1, "btnCollectSignalData, adding Key [{0}] with Value [{1}] to Dictionary", iSignalHandle, I);
                        m_SignalHandleDict.Add(iSignalHandle, I);
                    }

                    tsOZ.TraceEvent(TraceEventType.Information, 1, "Exited StartTraceMonitoring/Dictionary lock in btnCollectSignalData");

                    // Now that we have this object, Set the number of points and such to Zero:
                    btnCollectSignalData.Text = "Stop Collecting Signal Data";
                    m_bCollectingMonitorTraceData = true;
                    OzUtils.SetStatus(lblStatus, "Collecting Data", Color.LightGreen, Color.Black);
                }
                catch (Exception ex)
                {
                    // A failed start closes the files it opened, so the next start can create
                    // them again.
                    m_swFile[I].Close();
                    m_swFile[I] = null;
                    m_strmMessageFile[I].Close();
                    m_strmMessageFile[I] = null;
                    MessageBox.Show("btnCollectSignalData Error:\r\n" + ex.ToString(), "OzDriverTester");
                }
            }
            else
            {
                // Stopping collection of data:
                try
                {
                    for (int i = 0; i < MAX_SIGNALS; i++)
                    {
                        if (m_swFile[i] != null)
                        {
                            // A channel the driver fails to stop still has its files closed.
                            try
                            {
                                m_gc7890Control.StopTraceMonitoring(i);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("btnCollectSignalData_Click Error:\r\n" + ex.ToString());
                            }
                            // Closing the StreamWriter flushes its buffered lines to the file.
                            m_swFile[i].Close();
                            m_swFile[i] = null;
                        }
                        if (m_strmMessageFile[i] != null)
                        {
                            m_strmMessageFile[i].Close();
                            m_strmMessageFile[i] = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("btnCollectSignalData_Click Error:\r\n" + ex.ToString());
                }
                finally
                {
                    // Runs even if the loop threw, so the form always returns to the stopped state
                    // and can be closed.
                    OzUtils.SetStatus(lblStatus, "Connected", Color.Blue, Color.White);
                    btnCollectSignalData.Text = "Start Collecting Signal Data";
                    m_bCollectingMonitorTraceData = false;
                }
            }

        }
        
        /// <summary>
        /// Builds both names for every channel from the current folder. For example, with c:\,
        /// index 0 gives c:\Signal_1_Data.txt and c:\Signal_1_Message.txt.
        /// </summary>
        private void CreateFileNameArrays()
        {
            for (int i = 0; i < MAX_SIGNALS; i++)
            {
                SIGNAL_FILENAME[i] = Path.Combine(m_strFilePath, "Signal_" + (i + 1).ToString() + "_Data.txt");
                MESSAGE_FILENAME[i] = Path.Combine(m_strFilePath, "Signal_" + (i + 1).ToString() + "_Message.txt");
            }
        }
        #endregion

        /// <summary>
        /// Returns DialogResult.Ignore, unlike the File menu's OK.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
            this.Close();
        }


        #region Data Delegate Methods

        /// <summary>
        /// Driver callback for a data block. It finds the channel by handle under the lock, adds
        /// the block length to that channel's total, pushes the total to the UI, and appends each
        /// value as a line. An unknown handle throws into its own catch, which shows a message box.
        /// </summary>
        private void GetSignalData(int iSignalHandle, double[] arData)
        {
            tsOZ.TraceEvent(TraceEventType.Verbose, 1, "GetSignalData({0}) called", iSignalHandle); 

            int iSignalChannel;

            try
            {
                tsOZ.TraceEvent(TraceEventType.Information, 1, "About to enter Dictionary lock in GetSignalData");
                lock (this)
                {
                    // The lock guards only the lookup; the file writes after it run outside the
                    // lock.
                    if (m_SignalHandleDict.TryGetValue(iSignalHandle, out iSignalChannel))
                    {
                        tsOZ.TraceEvent(TraceEventType.Information, 1, "frmSignalTest.GetSignalData, iSignalHandle = " + iSignalHandle.ToString() + ", iSignalChannel = " + iSignalChannel.ToString() + ", Number of Points = " + arData.Length.ToString());
                    }
                    else
                    {
                        tsOZ.TraceEvent(TraceEventType.Information, 1, "frmSignalTest.GetSignalData, iSignalHandle = " + iSignalHandle.ToString() + " NOT FOUND in dictionary", "OzSignalTester");
                        throw new Exception("Signal Handle / Signal Channel NOT FOUND in Dictionary");
                    }
                }
                tsOZ.TraceEvent(TraceEventType.Information, 1, "Exited Dictionary lock in GetSignalData");

                // If we get here, we have collected a block of data, increment the data counter by the "number of elements"
                // in the array passed to this method.
                m_nNumberOfDataPoints[iSignalChannel] += arData.Length;		// Simple Double, works for now.

                // Update the displayed number of points.
                PointUpdateDelegate pudPoints = new PointUpdateDelegate(UpdateNumberOfPoints);

                Object[] nParams = { m_nNumberOfDataPoints[iSignalChannel] };
                // Control.Invoke runs UpdateNumberOfPoints on the UI thread and blocks this
                // callback until the label is set. For example, a 50-value block after 100 points
                // shows 150.
                this.Invoke(pudPoints, nParams);

                // Write this block data, value by value:
                for (int i = 0; i < arData.Length; i++)
                {
                    // double.ToString uses the current culture, so the decimal separator in the
                    // file follows the machine's settings.
                    m_swFile[iSignalChannel].WriteLine(arData[i].ToString());
                }

                // Counts blocks, not points, so a 50-value block adds one here and 50 to the point
                // total.
                m_iBlockCounter[iSignalChannel]++;
            }
            catch (Exception e)
            {
                MessageBox.Show("GetSignalData Exception: " + e.Message, "OzSignalTester");
            }

        }

        /// <summary>
        /// Driver callback for a message. It looks up the channel like GetSignalData, then appends
        /// a timestamp record followed by the raw bytes to that channel's message file. Every
        /// exception is traced as a warning instead of shown.
        /// </summary>
        private void GetSignalMessage(int iSignalHandle, Byte[] bytes)
        {
            tsOZ.TraceEvent(TraceEventType.Verbose, 1, "GetSignalMessage({0}) called", iSignalHandle); 

            try
            {
                int iSignalChannel;

                tsOZ.TraceEvent(TraceEventType.Information, 1, "About to enter Dictionary lock in GetSignalMessage");
                lock (this)
                {
                    if (m_SignalHandleDict.TryGetValue(iSignalHandle, out iSignalChannel))
                    {
                        tsOZ.TraceEvent(TraceEventType.Information, 1, "frmSignalTest.GetSignalMessage, iSignalHandle = " + iSignalHandle.ToString() + ", iSignalChannel = " + iSignalChannel.ToString() + ", Number of Points = " + bytes.Length.ToString());
                    }
                    else
                    {
                        tsOZ.TraceEvent(TraceEventType.Information, 1, "frmSignalTest.GetSignalData, iSignalHandle = " + iSignalHandle.ToString() + " NOT FOUND in dictionary", "OzSignalTester");
                        throw new Exception("Signal Handle / Signal Channel NOT FOUND in Dictionary");
                    }
                }
                tsOZ.TraceEvent(TraceEventType.Information, 1, "Exited Dictionary lock in GetSignalMessage");

                // Returns before writing when the channel's stream was never opened or was closed
                // by a stop.
                if (m_strmMessageFile[iSignalChannel] == null)
                {
                    tsOZ.TraceEvent(TraceEventType.Warning, 1, "m_strmMessageFile[{0}] is null!", iSignalChannel);
                    return;
                }

                // Each record is CRLF, <Timestamp>, the time, </Timestamp>, CRLF, then the
                // payload. For example, a message received at 09:05:02.041 is preceded by that
                // time between the tags.
                m_strmMessageFile[iSignalChannel].Write(m_arMessageTimestampHeader, 0, m_arMessageTimestampHeader.Length);

                // The time is the local clock when the callback runs, not a time supplied by the
                // driver.
                string strTimestamp = DateTime.Now.ToString("HH:mm:ss.fff");
                byte[] arTimestamp = Encoding.ASCII.GetBytes(strTimestamp);
                m_strmMessageFile[iSignalChannel].Write(arTimestamp, 0, arTimestamp.Length);

                m_strmMessageFile[iSignalChannel].Write(m_arMessageTimestampFooter, 0, m_arMessageTimestampFooter.Length);

                m_strmMessageFile[iSignalChannel].Write(bytes, 0, bytes.Length);
            }
            catch (Exception e)
            {
                // A message that arrives after a stop cleared the map is dropped here, so the
                // exception does not reach the driver's thread.
                tsOZ.TraceEvent(TraceEventType.Warning, 1, "GetSignalMessage Exception: " + e.Message);
            }
            finally
            {
                // Logged on every path, including the early return and the handled exception.
                tsOZ.TraceEvent(TraceEventType.Verbose, 1, "GetSignalMessage({0}) exiting", iSignalHandle); 
            }
        }


        /// <summary>
        /// Called through Invoke on the UI thread. It always updates lblTotalPoints0, whatever
        /// channel the count came from.
        /// </summary>
        private void UpdateNumberOfPoints(int nPoints)
        {
            tsOZ.TraceEvent(TraceEventType.Verbose, 1, "UpdateNumberOfPoints() called");

            // Need look-up table: Only doing 1st box at this moment.
            lblTotalPoints0.Text = nPoints.ToString();
        }

        private void WriteSignalDataToFile(int nSignalIndex)
        {
        }

        #endregion

        /// <summary>
        /// Acts only on a user close or Application.Exit; other close reasons skip both the check
        /// and the cleanup.
        /// </summary>
        private void frmSignalTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "In frmSignalTest_FormClosing", "OzSignalTester");

            if ((e.CloseReason == CloseReason.UserClosing) || (e.CloseReason == CloseReason.ApplicationExitCall))
            {
                // If we're still collecting data, that's bad:  Tell user we're not gonna shut down if we're collecting data and cancel closing...
                if (m_bCollectingMonitorTraceData == true)
                {
                    MessageBox.Show("Please STOP collecting data before leaving the Land of Oz!!", "OzDriverTester");
                    e.Cancel = true;
                }
                else
                {
                    // The device is terminated before the driver objects are disposed. Without a
                    // connection there is no device to terminate.
                    if (null != m_gc7890Control)
                        m_gc7890Control.TerminateDevice();
                    // Disposes the driver objects after the device has been terminated.
                    CleanUpMyObjects();
                }
            }

        }


        /// <summary>
        /// Does its work only when the event arrives already cancelled. While collecting it keeps
        /// the cancel and warns; otherwise it terminates the device and disposes the driver
        /// objects.
        /// </summary>
        private void frmSignalTest_Closing(object sender, CancelEventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1, "In frmSignalTest_Closing", "OzSignalTester");

            if (e.Cancel)
            {
                // If we're still collecting data, that's bad:  Say Something and cancel closing...
                if (m_bCollectingMonitorTraceData == true)
                {
                    MessageBox.Show("Please STOP collecting data before leaving the Land of Oz!!", "OzDriverTester");
                    e.Cancel = true;
                }
                else
                {
                    m_gc7890Control.TerminateDevice();
                    CleanUpMyObjects();
                }
            }
        }

        /// <summary>
        /// After a successful connect, both fields reference the same driver instance, so that
        /// instance is passed to CleanUpObject twice.
        /// </summary>
        private void CleanUpMyObjects()
        {
            tsOZ.TraceEvent(TraceEventType.Warning, 1, "In frmSignalTest.CleanUpMyObjects", "OzSignalTester");

            CleanUpObject(m_gc7890Control);
            CleanUpObject(m_obj7890Control);

        }

        /// <summary>
        /// Calls Dispose on any disposable object passed in.
        /// </summary>
        public void CleanUpObject(object obj)
        {
            // Casting null yields null, so null input is skipped. A non-null object that does not
            // implement IDisposable makes this cast throw InvalidCastException.
            IDisposable doomed = (IDisposable)obj;

            // Tell it doomed to go away
            if (doomed != null)
            {
                doomed.Dispose();
                obj = null;
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private Label lblStatus;
        private Label lblConnectString;
        private Label label1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuFileLoad;
        private ToolStripMenuItem mnuFileSave;
        private ToolStripMenuItem mnuFileExit;
        private Button btnExit;
        private Button btnCollectSignalData;
        private Label lblIPAddress;
        private Label lblPointsTitle;
        private Label lblTotalPoints0;
        private Button btnDefineSignalOptions;
        private Label lblSig3;
        private Label lblSig2;
        private Label lblSig1;
        private Label lblSig0;
        private Label lblTotalPoints1;
        private Label lblTotalPoints2;
        private Label lblTotalPoints3;
        private Label lblSigDefTitle;
        private Label lblSigDef1;
        private Label lblSigDef2;
        private Label lblSigDef3;
        private Label lblSigDef4;
        private Label lblPath;
        private Label lblFilePath;

        /// <summary>
        /// Disposes the designer's component container; the driver objects are disposed by
        /// CleanUpMyObjects instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out four rows at heights 129, 159, 189 and 219, each pairing a signal's name,
        /// definition and point-count labels. Wires handlers for the three menu items, the three
        /// buttons and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblConnectString = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnCollectSignalData = new System.Windows.Forms.Button();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.lblPointsTitle = new System.Windows.Forms.Label();
            this.lblTotalPoints0 = new System.Windows.Forms.Label();
            this.btnDefineSignalOptions = new System.Windows.Forms.Button();
            this.lblSig3 = new System.Windows.Forms.Label();
            this.lblSig2 = new System.Windows.Forms.Label();
            this.lblSig1 = new System.Windows.Forms.Label();
            this.lblSig0 = new System.Windows.Forms.Label();
            this.lblTotalPoints1 = new System.Windows.Forms.Label();
            this.lblTotalPoints2 = new System.Windows.Forms.Label();
            this.lblTotalPoints3 = new System.Windows.Forms.Label();
            this.lblSigDefTitle = new System.Windows.Forms.Label();
            this.lblSigDef1 = new System.Windows.Forms.Label();
            this.lblSigDef2 = new System.Windows.Forms.Label();
            this.lblSigDef3 = new System.Windows.Forms.Label();
            this.lblSigDef4 = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.lblFilePath = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(323, 64);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(269, 28);
            this.lblStatus.TabIndex = 18;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConnectString
            // 
            this.lblConnectString.AutoSize = true;
            this.lblConnectString.Location = new System.Drawing.Point(28, 72);
            this.lblConnectString.Name = "lblConnectString";
            this.lblConnectString.Size = new System.Drawing.Size(61, 13);
            this.lblConnectString.TabIndex = 17;
            this.lblConnectString.Text = "IP Address:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(50, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 20);
            this.label1.TabIndex = 15;
            this.label1.Text = "OZ - Signal Tester";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(617, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileLoad,
            this.mnuFileSave,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(35, 20);
            this.mnuFile.Text = "File";
            // 
            // mnuFileLoad
            // 
            this.mnuFileLoad.Name = "mnuFileLoad";
            this.mnuFileLoad.Size = new System.Drawing.Size(109, 22);
            this.mnuFileLoad.Text = "Load";
            this.mnuFileLoad.Click += new System.EventHandler(this.mnuFileLoad_Click);
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.Size = new System.Drawing.Size(109, 22);
            this.mnuFileSave.Text = "Save";
            this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Size = new System.Drawing.Size(109, 22);
            this.mnuFileExit.Text = "Exit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(497, 291);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(95, 29);
            this.btnExit.TabIndex = 20;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnCollectSignalData
            // 
            this.btnCollectSignalData.Location = new System.Drawing.Point(238, 291);
            this.btnCollectSignalData.Name = "btnCollectSignalData";
            this.btnCollectSignalData.Size = new System.Drawing.Size(160, 28);
            this.btnCollectSignalData.TabIndex = 22;
            this.btnCollectSignalData.Text = "Start Collecting Signal Data";
            this.btnCollectSignalData.UseVisualStyleBackColor = true;
            this.btnCollectSignalData.Click += new System.EventHandler(this.btnCollectSignalData_Click);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIPAddress.Location = new System.Drawing.Point(95, 72);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(100, 13);
            this.lblIPAddress.TabIndex = 23;
            this.lblIPAddress.Text = "1.2.3.4";
            // 
            // lblPointsTitle
            // 
            this.lblPointsTitle.AutoSize = true;
            this.lblPointsTitle.Location = new System.Drawing.Point(166, 103);
            this.lblPointsTitle.Name = "lblPointsTitle";
            this.lblPointsTitle.Size = new System.Drawing.Size(138, 13);
            this.lblPointsTitle.TabIndex = 24;
            this.lblPointsTitle.Text = "Number of Points Collected:";
            // 
            // lblTotalPoints0
            // 
            this.lblTotalPoints0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalPoints0.Location = new System.Drawing.Point(207, 129);
            this.lblTotalPoints0.Name = "lblTotalPoints0";
            this.lblTotalPoints0.Size = new System.Drawing.Size(75, 13);
            this.lblTotalPoints0.TabIndex = 25;
            this.lblTotalPoints0.Text = "0";
            this.lblTotalPoints0.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnDefineSignalOptions
            // 
            this.btnDefineSignalOptions.Location = new System.Drawing.Point(31, 291);
            this.btnDefineSignalOptions.Name = "btnDefineSignalOptions";
            this.btnDefineSignalOptions.Size = new System.Drawing.Size(129, 28);
            this.btnDefineSignalOptions.TabIndex = 24;
            this.btnDefineSignalOptions.Text = "Define Signal Options";
            this.btnDefineSignalOptions.UseVisualStyleBackColor = true;
            this.btnDefineSignalOptions.Click += new System.EventHandler(this.btnDefineSignalOptions_Click);
            // 
            // lblSig3
            // 
            this.lblSig3.AutoSize = true;
            this.lblSig3.Location = new System.Drawing.Point(28, 219);
            this.lblSig3.Name = "lblSig3";
            this.lblSig3.Size = new System.Drawing.Size(48, 13);
            this.lblSig3.TabIndex = 30;
            this.lblSig3.Text = "Signal 3:";
            // 
            // lblSig2
            // 
            this.lblSig2.AutoSize = true;
            this.lblSig2.Location = new System.Drawing.Point(28, 189);
            this.lblSig2.Name = "lblSig2";
            this.lblSig2.Size = new System.Drawing.Size(48, 13);
            this.lblSig2.TabIndex = 29;
            this.lblSig2.Text = "Signal 2:";
            // 
            // lblSig1
            // 
            this.lblSig1.AutoSize = true;
            this.lblSig1.Location = new System.Drawing.Point(28, 159);
            this.lblSig1.Name = "lblSig1";
            this.lblSig1.Size = new System.Drawing.Size(48, 13);
            this.lblSig1.TabIndex = 28;
            this.lblSig1.Text = "Signal 1:";
            // 
            // lblSig0
            // 
            this.lblSig0.AutoSize = true;
            this.lblSig0.Location = new System.Drawing.Point(28, 129);
            this.lblSig0.Name = "lblSig0";
            this.lblSig0.Size = new System.Drawing.Size(48, 13);
            this.lblSig0.TabIndex = 27;
            this.lblSig0.Text = "Signal 0:";
            // 
            // lblTotalPoints1
            // 
            this.lblTotalPoints1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalPoints1.Location = new System.Drawing.Point(207, 159);
            this.lblTotalPoints1.Name = "lblTotalPoints1";
            this.lblTotalPoints1.Size = new System.Drawing.Size(75, 13);
            this.lblTotalPoints1.TabIndex = 31;
            this.lblTotalPoints1.Text = "0";
            this.lblTotalPoints1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTotalPoints2
            // 
            this.lblTotalPoints2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalPoints2.Location = new System.Drawing.Point(207, 189);
            this.lblTotalPoints2.Name = "lblTotalPoints2";
            this.lblTotalPoints2.Size = new System.Drawing.Size(75, 13);
            this.lblTotalPoints2.TabIndex = 32;
            this.lblTotalPoints2.Text = "0";
            this.lblTotalPoints2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblTotalPoints3
            // 
            this.lblTotalPoints3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalPoints3.Location = new System.Drawing.Point(207, 219);
            this.lblTotalPoints3.Name = "lblTotalPoints3";
            this.lblTotalPoints3.Size = new System.Drawing.Size(75, 13);
            this.lblTotalPoints3.TabIndex = 33;
            this.lblTotalPoints3.Text = "0";
            this.lblTotalPoints3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSigDefTitle
            // 
            this.lblSigDefTitle.AutoSize = true;
            this.lblSigDefTitle.Location = new System.Drawing.Point(28, 103);
            this.lblSigDefTitle.Name = "lblSigDefTitle";
            this.lblSigDefTitle.Size = new System.Drawing.Size(88, 13);
            this.lblSigDefTitle.TabIndex = 34;
            this.lblSigDefTitle.Text = "Signal Definitions";
            // 
            // lblSigDef1
            // 
            this.lblSigDef1.AutoSize = true;
            this.lblSigDef1.Location = new System.Drawing.Point(82, 129);
            this.lblSigDef1.Name = "lblSigDef1";
            this.lblSigDef1.Size = new System.Drawing.Size(28, 13);
            this.lblSigDef1.TabIndex = 35;
            this.lblSigDef1.Text = "Sig0";
            // 
            // lblSigDef2
            // 
            this.lblSigDef2.AutoSize = true;
            this.lblSigDef2.Location = new System.Drawing.Point(82, 159);
            this.lblSigDef2.Name = "lblSigDef2";
            this.lblSigDef2.Size = new System.Drawing.Size(28, 13);
            this.lblSigDef2.TabIndex = 36;
            this.lblSigDef2.Text = "Sig1";
            // 
            // lblSigDef3
            // 
            this.lblSigDef3.AutoSize = true;
            this.lblSigDef3.Location = new System.Drawing.Point(82, 189);
            this.lblSigDef3.Name = "lblSigDef3";
            this.lblSigDef3.Size = new System.Drawing.Size(28, 13);
            this.lblSigDef3.TabIndex = 37;
            this.lblSigDef3.Text = "Sig2";
            // 
            // lblSigDef4
            // 
            this.lblSigDef4.AutoSize = true;
            this.lblSigDef4.Location = new System.Drawing.Point(82, 219);
            this.lblSigDef4.Name = "lblSigDef4";
            this.lblSigDef4.Size = new System.Drawing.Size(28, 13);
            this.lblSigDef4.TabIndex = 38;
            this.lblSigDef4.Text = "Sig3";
            // 
            // lblPath
            // 
            this.lblPath.Location = new System.Drawing.Point(28, 250);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(83, 13);
            this.lblPath.TabIndex = 39;
            this.lblPath.Text = "Signal File Path:";
            // 
            // lblFilePath
            // 
            this.lblFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilePath.Location = new System.Drawing.Point(117, 250);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Size = new System.Drawing.Size(475, 13);
            this.lblFilePath.TabIndex = 40;
            this.lblFilePath.Text = "c:\\";
            // 
            // frmSignalTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 332);
            this.Controls.Add(this.lblFilePath);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.lblSigDef4);
            this.Controls.Add(this.lblSigDef3);
            this.Controls.Add(this.lblSigDef2);
            this.Controls.Add(this.lblSigDef1);
            this.Controls.Add(this.lblSigDefTitle);
            this.Controls.Add(this.lblTotalPoints3);
            this.Controls.Add(this.lblTotalPoints2);
            this.Controls.Add(this.lblTotalPoints1);
            this.Controls.Add(this.lblSig3);
            this.Controls.Add(this.lblSig2);
            this.Controls.Add(this.lblSig1);
            this.Controls.Add(this.lblSig0);
            this.Controls.Add(this.btnDefineSignalOptions);
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.lblTotalPoints0);
            this.Controls.Add(this.lblPointsTitle);
            this.Controls.Add(this.btnCollectSignalData);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblConnectString);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmSignalTest";
            this.Text = "frmSignalTest";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSignalTest_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
