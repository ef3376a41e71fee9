/*
 * Hosts a method-editor control supplied by the driver inside a group box, and links it to an
 * instrument control object and a driver process object. SetupMethodEditor builds the form in a
 * fixed order: it assigns the control object and the driver interfaces, calls Init to create the
 * editor and process objects and subscribe their events, then pushes Config and then Method.
 * Events from the editor are routed onward: driver requests go to the main form, request/response
 * traffic goes to the control object with the reply handed back, and dirty notices mark the
 * caption. Menu items load, resolve, save, list and audit the method. The buttons validate and
 * download, upload, or close with a dialog result, and the close paths detach the editor events
 * first. m_xmlMethod holds the last method that was assigned or downloaded, and it serves as the
 * baseline for audit trails and reloads.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Agilent.Analytical.UIShared;
using Agilent.RapidControl.ControlInterfaces;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.ProcessInterfaces;
using Agilent.RapidControl.RCObjects;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.Common;
using Agilent.RapidControl.UI.MethodInterfaces;

namespace OzDriverTester
{
    public partial class frmMethod : Form
    {
        #region Private Data
        private const string m_DRIVERFILENAME = @"AgGC7890Drv.dll";
        /// <summary>
        /// Default file name that the save dialog offers.
        /// </summary>
        private const string m_METHODFILENAME = "OzOhanaMethod.xml";
        private const string m_CONFIGFILENAME = "OzOhanaConfig.xml";
        private const string m_SIGNALFILENAME = "OzOhanaSignals.txt";
        /// <summary>
        /// Group box captions. Init picks one depending on whether the GC is online, and
        /// HandleRequestResponse switches back to the online caption after each reply.
        /// </summary>
        private const string m_ONLINEMETHOD = "Edit Method: Online GC";
        private const string m_SYNTHESIZEDMETHOD = "Edit Method: Synthesized-Method";
        /// <summary>
        /// Application-settings key under which the last save folder is written by a save and read
        /// back by the next one.
        /// </summary>
        private const string m_LASTFILEPATHKEY = "gcLastMethodAndConfigPath";
        private Assembly m_gc7890DriverAssembly = null;
        /// <summary>
        /// Driver objects are held as plain object and cast to whichever interface an operation
        /// needs. The control object comes from the GC7890ControlObject setter; the editor and
        /// process objects are created in Init.
        /// </summary>
        private object m_obj7890Control = null;
        private object m_obj7890MethodUI = null;
        private object m_obj7890ProcessIF = null;
        /// <summary>
        /// Same instance as m_obj7890MethodUI, typed as the editor base interface. It stays null if
        /// Init could not create the editor, and most handlers dereference it directly, so Init
        /// must have succeeded before they run.
        /// </summary>
        private IRCUIMethodBase m_gc7890MethodUI = null;
        /// <summary>
        /// Baseline method XML. It is set through Method and replaced after each download in
        /// btnOK_Click. Audit trails compare the editor's current settings against it, and the
        /// reload paths push it back into the editor.
        /// </summary>
        private string m_xmlMethod = null;
        private string m_xmlConfig = null;
        /// <summary>
        /// Last file saved or loaded, and the folder the save dialog starts in.
        /// </summary>
        private string m_strMethodFileName = null;
        private string m_strFilePath = null;
        private bool m_bOnlineInstanceOfOz;
        private bool m_bGCisOnline;
        /// <summary>
        /// Set by HandleDirtyEvent on the first edit and cleared whenever Method is assigned, so
        /// the caption marker is added at most once per baseline.
        /// </summary>
        private bool m_bMethodDirty;
        /// <summary>
        /// The source starts at SourceLevels.Off, so its trace events produce no output unless its
        /// switch level is changed.
        /// </summary>
        private TraceSource tsOZ = new TraceSource("OZ:", SourceLevels.Off);
        #endregion

        #region Constructor, Destructor and Dispose

        /// <summary>
        /// Constructor
        /// </summary>
        private frmMethod()
        {
            // Designer wiring comes first because the handlers below attach to menu items that
            // InitializeComponent has just created.
            InitializeComponent();
            // F1 help goes to the same handler as the Help button, including its Ctrl+Shift test
            // mode.
            HelpRequested += new HelpEventHandler(frmMethod_HelpRequested);
            mnuDebug.Click += new EventHandler(mnuDebug_Click);
            mnuDebugReload.Click += new EventHandler(mnuDebugReload_Click);
            mnuDebugSnapshot.Click += new EventHandler(mnuDebugSnapshot_Click);
            mnuDebugCollectGarbage.Click += new EventHandler(mnuDebugCollectGarbage_Click);
            // The Read Only item only ever passes true, so nothing in this form turns read-only
            // mode off again.
            mnuFileReadOnly.Click += delegate(object o, EventArgs s) { MakeMethodReadonly(); };
        }
        private void mnuDebugCollectGarbage_Click(object sender, EventArgs e)
        {
            // Forces an immediate full garbage collection on demand.
            GC.Collect();
        }
        private void mnuDebugSnapshot_Click(object sender, EventArgs e)
        {
            // The memory snapshot is delegated to the main form.
            frmMain.SciTechMemSnapShot();
        }
        private void mnuDebugReload_Click(object sender, EventArgs e)
        {
            // Reassigning Method pushes the baseline XML back into the editor, clears the dirty
            // flag and caption marker, and discards edits not yet downloaded.
            this.Method = m_xmlMethod;
        }
        private void mnuDebug_Click(object sender, EventArgs e)
        {
            // The main form prepares the snapshot item each time the Debug menu is opened.
            frmMain.SciTechMenuSetup(mnuDebugSnapshot);
        }

        /// <summary>
        /// HelpEventHandler
        /// </summary>
        private void frmMethod_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            btnHelp_Click(this, EventArgs.Empty);
        }
        /// <summary>
        /// framework status updates go here...
        /// </summary>
        private void frmMethod_StatusAvailable(object sender, RCEventArgs<string> e)
        {
            // Status text is forwarded only when the editor supports the control interface.
            // SetupMethodEditor attaches this handler only when the GC is online.
            var s = m_gc7890MethodUI as IRCUIMethodControl;
            if ((sender != null) && (s != null))
                s.SetDeviceStatus(e.item);
        }
        /// <summary>
        /// Utility function to call individual release handlers.
        /// </summary>
        private void Shutdown()
        {
            // Called from Dispose, this undoes the subscriptions made in Init and
            // SetupMethodEditor. The close paths may already have removed some of these editor
            // handlers; removing a delegate that is not attached has no effect in C#.
            if (m_gc7890MethodUI != null)
            {
                DriverDataEventsStore.dde_UnSubscribe(m_gc7890MethodUI);
                m_gc7890MethodUI.DriverRequest -= HandleDriverRequest;
                ((IRCUIMethodControl)m_gc7890MethodUI).RequestResponse -= HandleRequestResponse;
                ((IRCUIMethodModifyState)m_gc7890MethodUI).DirtyEvent -= HandleDirtyEvent;
                // The main form is found by name among the open forms. Removing StatusAvailable is
                // a no-op when this form was never attached, as happens with an offline GC.
                frmMain main = Application.OpenForms["frmMain"] as frmMain;
                main.StatusAvailable -= frmMethod_StatusAvailable;
            }
            if (m_obj7890ProcessIF != null)
            {
                // The process object's request/response handler is removed only when that object
                // supports the control interface, which mirrors the subscription in Init.
                IRCProcessIFControl ctl = (m_obj7890ProcessIF as IRCProcessIFControl);
                if (ctl != null)
                {
                    ctl.RequestResponse -= this.procControl_RequestResponse;
                }
                DriverDataEventsStore.dde_UnSubscribe(m_obj7890ProcessIF);
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Stores the configuration XML and pushes it to the editor, so Init must have created the
        /// editor first. LoadMethod later uses the stored copy when it resets the editor for
        /// resolution.
        /// </summary>
        public String Config
        {
            set
            {
                Debug.Assert(value != null);
                Debug.Assert(value != String.Empty);
                m_xmlConfig = value;
                m_gc7890MethodUI.SetConfigSettings(value);
            }
        }
        public String Method
        {
            get { return m_xmlMethod; }
            set
            {
                // Assigning a method sets a clean baseline: the stored XML is replaced and the
                // dirty flag cleared before the editor reloads.
                m_xmlMethod = value;
                m_bMethodDirty = false;
                // Strips both markers that HandleDirtyEvent can add. " * (Invoke)" is removed
                // first; for "Method Dialog * (Invoke)", replacing " *" first would leave "Method
                // Dialog (Invoke)" behind.
                this.Text = this.Text.Replace(" * (Invoke)", String.Empty).Replace(" *", String.Empty);

                m_gc7890MethodUI.SetMethodSettings(value);

                UserControl uiPanel = m_gc7890MethodUI as UserControl;
                // Clears any minimum size on the hosted panel after each load, so it imposes no
                // lower size bound.
                uiPanel.MinimumSize = new Size(0, 0);
            }
        }
        public String MethodName
        {
            // Overrides the caption that Init chose.
            set { grpMethod.Text = value; }
        }
        public Object GC7890ControlObject
        {
            set
            {
                // A null control object is rejected here, so the later casts of m_obj7890Control
                // depend only on which interfaces the object implements.
                if (value != null)
                {
                    m_obj7890Control = value;
                }
                else
                {
                    throw new ArgumentNullException("7890 Control Object passed in is null.");
                }
            }
        }
        public bool GCisOnline { set { m_bGCisOnline = value; } }
        public bool OnlineInstanceOfOz { set { m_bOnlineInstanceOfOz = value; } }
        /// <summary>
        /// Factory for driver objects, used by Init, Compare and LoadMethod. It must be assigned
        /// before Init runs.
        /// </summary>
        public RCDriverObjectInfo DriverInterfaces { get; set; }
        #endregion

        #region Public Members
        /// <summary>
        /// Creates driver's gc7890MethodUI object.  The method editor requires a doi to be set before
        /// calling this function.
        /// </summary>
        public void Init()
        {
            try
            {
                // The editor and process objects both come from the same driver factory. If the
                // editor object is null, the panel and event steps are skipped and a message is
                // shown instead.
                m_obj7890MethodUI = DriverInterfaces.MakeRCObject<IRCUIMethodBase>();
                m_obj7890ProcessIF = DriverInterfaces.MakeRCObject<IRCProcessIFBase>();

                if (m_obj7890MethodUI != null)
                {
                    // The direct cast requires the editor object to be a UserControl; if it is
                    // not, the exception lands in the catch below.
                    UserControl uiPanel = (UserControl)m_obj7890MethodUI;
                    uiPanel.Left = 15;
                    uiPanel.Top = 15;
                    grpMethod.Controls.Add(uiPanel);

                    // The caption reflects the online flag, which SetupMethodEditor sets before
                    // calling Init.
                    if (m_bGCisOnline == true)
                        grpMethod.Text = m_ONLINEMETHOD; // online method
                    else
                        grpMethod.Text = m_SYNTHESIZEDMETHOD;
                }

                m_gc7890MethodUI = m_obj7890MethodUI as IRCUIMethodBase;

                if (m_gc7890MethodUI != null)
                {
                    m_gc7890MethodUI.DriverRequest += new DriverRequestEventHandler(HandleDriverRequest);
                    ((IRCUIMethodControl)m_gc7890MethodUI).RequestResponse += new RequestResponseEventHandler(HandleRequestResponse);
                    // Both driver objects are registered with the shared driver-data event store,
                    // and Shutdown unregisters both.
                    DriverDataEventsStore.dde_Subscribe(m_obj7890MethodUI);
                    DriverDataEventsStore.dde_Subscribe(m_obj7890ProcessIF);
                    ((IRCUIMethodModifyState)m_gc7890MethodUI).DirtyEvent += new DirtyEventHandler(HandleDirtyEvent);
                }
                else
                {
                    MessageBox.Show("Could not create an instance of the Method UI!");
                }

                // Request/response from the process object is handled by
                // procControl_RequestResponse, which answers through the process interface rather
                // than through the editor.
                IRCProcessIFControl ctl = (m_obj7890ProcessIF as IRCProcessIFControl);
                if (ctl != null)
                    ctl.RequestResponse += this.procControl_RequestResponse;
            }
            catch (Exception e)
            {
                // Errors are reported but not rethrown, so SetupMethodEditor carries on with a
                // form whose editor may be null.
                MessageBox.Show("Error creating an instance of the Method UI:  " + e.Message);
            }
        }
        /// <summary>
        /// Sets initial tab within the method editor to bring up when
        /// edit method first begins
        /// </summary>
        public void SetInitialEditorTab(int tab)
        {
            // Activates the tab by index, with zero as the second argument. It is skipped when
            // Init left no editor.
            if (m_gc7890MethodUI != null)
                m_gc7890MethodUI.ActivateTab(tab, 0);
        }
        /// <summary>
        /// Sets initial tab within the method editor to bring up when
        /// edit method first begins
        /// </summary>
        public void SetInitialEditorTab(string tab)
        {
            // This overload navigates by bookmark name, and only when the editor supports
            // bookmarks.
            IRCBookmark bookmark = m_gc7890MethodUI as IRCBookmark;
            if (bookmark != null)
                bookmark.NavigateTo(tab);
        }
        #endregion

        #region Public User Interface Entry Points
        private void mnuFileLoad_Click(object sender, EventArgs e)
        {
            // Plain load: the consistency test uses the form's current configuration and method.
            LoadMethod(false);
        }

        private void mnuFileLoadMethRes_Click(object sender, EventArgs e)
        {
            // Load with resolution: when the GC is offline, the user is also asked for a
            // configuration file.
            LoadMethod(true);
        }

        private void mnuFileLoadReadOnly_Click(object sender, EventArgs e)
        {
            LoadMethod(false);
            // Read-only mode is applied even when the load was cancelled or failed the consistency
            // prompt, because LoadMethod just returns in those cases.
            MakeMethodReadonly();
        }

        private void mnuFileIsMethodDirty_Click(object sender, EventArgs e)
        {
            try
            {
                IRCUIMethodModifyState mods = m_obj7890MethodUI as IRCUIMethodModifyState;
                // For a clean method the message reads "is Not Dirty"; for a dirty one the empty
                // string leaves "is  Dirty". A missing interface ends up in the catch.
                bool b = mods.IsDirty();
                string no = (b ? "" : "Not");
                MessageBox.Show(string.Format("Method currently being edited by the Method UI is {0} Dirty", no), "Oz Method UI");
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Exception raised when testing for MethodIsDirty: {{{0}}}", ex.Message), "!! Oz Error !!");
            }
        }

        private void mnuFileSave_Click(object sender, EventArgs e)
        {
            String xmlMethod = null;

            // Saves the editor's current settings rather than m_xmlMethod, so edits not yet
            // downloaded are included.
            m_gc7890MethodUI.GetMethodSettings(out xmlMethod);
            if (xmlMethod != null)
            {

                //
                // Check to see if directory from saved settings exists
                //
                NameValueCollection settings = ConfigurationManager.AppSettings;
                // The stored folder is used only if it still exists; otherwise the previous
                // m_strFilePath, which may be null, remains the starting folder.
                string path = settings[m_LASTFILEPATHKEY];
                if (string.IsNullOrEmpty(path) == false)
                {
                    if (Directory.Exists(path))
                    {
                        m_strFilePath = path;
                    }
                }
                //
                // Run File Dialog to Save the New Method to Disk
                //
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.InitialDirectory = m_strFilePath;
                dialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                dialog.FilterIndex = 1;
                // RestoreDirectory makes the dialog restore the process's current directory when
                // it closes.
                dialog.RestoreDirectory = true;
                dialog.FileName = m_METHODFILENAME;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    m_strMethodFileName = dialog.FileName;
                    // Remembers the chosen folder so the settings write below can persist it.
                    m_strFilePath = Path.GetDirectoryName(m_strMethodFileName);
                    OzUtils.WriteXmlStringToFile(xmlMethod, m_strMethodFileName);
                    // Doubled braces print literal braces around the name, e.g. "Edit Method:
                    // Filename {m.xml}".
                    grpMethod.Text = string.Format("Edit Method: Filename {{{0}}}", m_strMethodFileName);

                    //
                    // Write Settings Here
                    //
                    Configuration my_config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    // Removing the key and then adding it leaves a single entry holding the new
                    // folder.
                    my_config.AppSettings.Settings.Remove(m_LASTFILEPATHKEY);
                    my_config.AppSettings.Settings.Add(m_LASTFILEPATHKEY, m_strFilePath);
                    //
                    // Save Settings Here
                    //
                    my_config.Save(ConfigurationSaveMode.Modified);
                    //
                    // Update the AppSettings section in memory
                    //
                    ConfigurationManager.RefreshSection("appSettings");
                }
            }
        }

        private void ShowMethodListing(bool showAsXML)
        {
            String xmlMethod = null;
            // The listing comes from the process object: the editor's current XML is copied into
            // it first, then formatted either as XML or as text.
            IRCProcessIFMethod ProcessIFMethod = m_obj7890ProcessIF as IRCProcessIFMethod;
            m_gc7890MethodUI.GetMethodSettings(out xmlMethod);
            if (xmlMethod != null)
            {
                string s;
                ProcessIFMethod.SetMethodSettings(xmlMethod);

                if (showAsXML)
                    s = ((IRCProcessIFFormatMethodSettingsXML)m_obj7890ProcessIF).FormatMethodSettingsXML();
                else
                    s = ((IRCProcessIFFormatMethodSettings)m_obj7890ProcessIF).FormatMethodSettings();

                // Shows the formatted text with an empty second argument.
                frmShowListing.ShowText(s, "");
            }
            else
            {
                MessageBox.Show("Error trying to print method", "Oz Print Method");
            }
        }

        private void mnuFileShowMethodListing_Click(object sender, EventArgs e)
        {
            ShowMethodListing(false);
        }
        private void mnuFileShowXML_Click(object sender, EventArgs e)
        {
            ShowMethodListing(true);
        }

        private void ShowAuditTrail(bool showAsXML)
        {
            String xmlMethod = null;
            // Both audit interfaces are taken from the form's own process object. Only the one
            // matching showAsXML is used.
            IRCProcessIFMethodSettingsAuditTrail ifAuditTrail = m_obj7890ProcessIF as IRCProcessIFMethodSettingsAuditTrail;
            IRCProcessIFMethodSettingsAuditTrailXML ifAuditTrailXML = m_obj7890ProcessIF as IRCProcessIFMethodSettingsAuditTrailXML;
            m_gc7890MethodUI.GetMethodSettings(out xmlMethod);
            // The audit compares the baseline m_xmlMethod with the editor's current settings, so
            // both must be non-null; a form whose Method was never set shows the error box.
            if ((xmlMethod != null) && (m_xmlMethod != null))
            {
                string s;
                if (showAsXML)
                    s = ifAuditTrailXML.GetMethodSettingsAuditTrailXML(m_xmlMethod, xmlMethod);
                else
                    s = ifAuditTrail.GetMethodSettingsAuditTrail(m_xmlMethod, xmlMethod);

                frmShowListing.ShowText(s, "");
            }
            else
            {
                MessageBox.Show("Error trying to print audit trail", "Oz Print Audit Trail");
            }
        }

        private void mnuFileShowAuditTrail_Click(object sender, EventArgs e)
        {
            ShowAuditTrail(false);
        }
        private void mnuFileShowXmlAuditTrail_Click(object sender, EventArgs e)
        {
            ShowAuditTrail(true);
        }

        /// <summary>
        /// File &gt; Exit closes with OK, and detaches the editor events first so nothing reaches
        /// the form while it closes.
        /// </summary>
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            ((IRCUIMethodControl)m_gc7890MethodUI).RequestResponse -= HandleRequestResponse;
            m_gc7890MethodUI.DriverRequest -= HandleDriverRequest;
            ((IRCUIMethodModifyState)m_gc7890MethodUI).DirtyEvent -= HandleDirtyEvent;
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Done closes with Ignore, using the same detach-then-close sequence as File &gt; Exit and
        /// Shutdown(DialogResult).
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            ((IRCUIMethodControl)m_gc7890MethodUI).RequestResponse -= HandleRequestResponse;
            m_gc7890MethodUI.DriverRequest -= HandleDriverRequest;
            ((IRCUIMethodModifyState)m_gc7890MethodUI).DirtyEvent -= HandleDirtyEvent;

            DialogResult = DialogResult.Ignore;
            Close();
        }
        /// <summary>
        /// Shared by the Apply, Download with Audit Trail and OK buttons. The sender decides
        /// whether an audit is shown and whether the form closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A method that fails validation stops here, before any audit, download or close.
                if (m_gc7890MethodUI.ValidateMethodSettings() == false)
                {
                    MessageBox.Show("Method not valid!", "Request Refused", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                String xmlMethod;
                m_gc7890MethodUI.GetMethodSettings(out xmlMethod);
                // Compare reads the old baseline, so it must run before m_xmlMethod is replaced
                // below.
                if (sender == btnDownloadWithAuditTrail)
                {
                    Compare(m_xmlMethod, xmlMethod);
                }
                if (xmlMethod != null)
                {
                    // The baseline advances to the downloaded XML, and later audit trails compare
                    // against it.
                    m_xmlMethod = xmlMethod;
                    IRCControlRun runctl = m_obj7890Control as IRCControlRun;
                    if (runctl != null)
                        runctl.DownloadSettings(xmlMethod, new RCDownloadInfo());
                }
                // This message is shown whether or not the control object supported the run
                // interface.
                MessageBox.Show("Download Method Completed", "OzDriverTester");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "OzDriverTester - Download Exception");
            }
            // Only the OK button closes the form, and it closes even after a download exception.
            if (sender == btnOK)
            {
                Shutdown(DialogResult.OK);
             }
        }
        /// <summary>
        /// Detaches the editor events, then closes with the given result.
        /// </summary>
        private void Shutdown(DialogResult result)
        {
            ((IRCUIMethodControl)m_gc7890MethodUI).RequestResponse -= HandleRequestResponse;
            m_gc7890MethodUI.DriverRequest -= HandleDriverRequest;
            ((IRCUIMethodModifyState)m_gc7890MethodUI).DirtyEvent -= HandleDirtyEvent;

            DialogResult = result;
            Close();
        }
        /// <summary>
        /// Lets the owner close the editor from outside with DialogResult.Abort.
        /// </summary>
        public void Abort()
        {
            Shutdown(DialogResult.Abort);
        }
        /// <summary>
        /// Display GC7890 method help text
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Ctrl+Shift with Help toggles a repeated reload test. Starting it sets the counter to
            // 0 and runs one tick at once; clicking again stops the timer and restores the
            // caption.
            if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
            {
                if (timer1.Enabled)
                {
                    timer1.Enabled = false;
                    btnHelp.Text = "Help";
                }
                else
                {
                    timer1.Tag = 0;
                    timer1_Tick(sender, e);
                }
            }
            else
                m_gc7890MethodUI.ShowHelp();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while reloading and restarted only on success, so ticks never
            // overlap and a failure ends the loop.
            timer1.Enabled = false;
            int count = (int)timer1.Tag;
            // Post-increment shows the old count. With Tag 0 the button reads "0" and Tag becomes
            // 1; the next tick, 5000 ms later, shows "1".
            btnHelp.Text = count++.ToString();
            timer1.Tag = count;
            try
            {
                GC.Collect();
                this.Method = m_xmlMethod;
                timer1.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                // After the details are shown, the failure is rethrown out of the tick handler,
                // which leaves the timer stopped.
                throw new Exception("Repetitive Method Loading Test Failure", ex);
            }
        }
        /// <summary>
        /// The user has requested a method upload from the instrument.
        /// Call the driver's compliance method uploader.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                String xmlMethod;
                // Uploading needs the control object to support the upload interface; otherwise a
                // connection error is shown.
                IRCControlMethodUpload runctl = m_obj7890Control as IRCControlMethodUpload;
                if (runctl != null)
                {
                    runctl.UploadSettings(out xmlMethod);
                    if (xmlMethod != null)
                    {
                        // Uploaded XML goes into the editor only. m_xmlMethod and the dirty flag
                        // are left unchanged, so audit trails still compare against the previous
                        // baseline.
                        m_gc7890MethodUI.SetMethodSettings(xmlMethod);
                        MessageBox.Show("Upload Method Completed", "OzDriverTester");
                    }
                    else
                    {
                        MessageBox.Show("Upload Method Error:  Method is null!!", "OzDriverTester");
                    }
                }
                else
                {
                    MessageBox.Show("Upload Method Error:  Unable to connect to GC!!", "OzDriverTester");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "OzDriverTester - btnUpload Exception");
            }
        }
        private void btnGetSignalInfo_Click(object sender, EventArgs e)
        {
            // Only writes a trace event, which produces no output at the source's starting Off
            // level.
            tsOZ.TraceEvent(TraceEventType.Information, 1, "btnGetSignalInfo_Click");
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Shows the audit trail for a download. The XML audit interface is preferred, and the
        /// plain one is tried only when the XML object could not be created.
        /// </summary>
        private void Compare(string xmlMethodInitial, string xmlMethodNew)
        {
            try
            {
                string sDetailedAudit = string.Empty;
                // Holding Ctrl+Shift during the download appends a detailed object comparison
                // after the audit text.
                if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
                {
                    sDetailedAudit = GetComparison(xmlMethodInitial, xmlMethodNew);
                }
                // A null from the factory falls through to the plain interface. If both are null,
                // no audit box is shown.
                var ifAuditTrailXML = DriverInterfaces.MakeRCObject<IRCProcessIFMethodSettingsAuditTrailXML>();
                if (ifAuditTrailXML != null)
                {
                    string sAuditTrailXML = ifAuditTrailXML.GetMethodSettingsAuditTrailXML(xmlMethodInitial, xmlMethodNew);
                    DisplayBox.Show(string.Format("{0}\r\n\r\n{1}", sAuditTrailXML, sDetailedAudit), "Method XML Audit Trail");
                    return ;
                }
                var ifAuditTrail = DriverInterfaces.MakeRCObject<IRCProcessIFMethodSettingsAuditTrail>();
                if (ifAuditTrail != null)
                {
                    string sAuditTrail = ifAuditTrail.GetMethodSettingsAuditTrail(xmlMethodInitial, xmlMethodNew);
                    DisplayBox.Show(string.Format("{0}\r\n\r\n{1}", sAuditTrail, sDetailedAudit), "Method Audit Trail");
                }
            }
            catch (NullReferenceException nre)
            {
                MessageBox.Show(nre.ToString(), "Couldn't Create Method Auditor");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error creating Method Audit Trail");
            }
        }

        private string GetComparison(string xmlMethodInitial, string xmlMethodNew)
        {
            try
            {
                // Both XML strings are deserialized to objects and compared, and difference
                // receives the comparison text, which may be null.
                var o1 = Utility.GetFromXml<object>(xmlMethodInitial);
                var o2 = Utility.GetFromXml<object>(xmlMethodNew);
                string difference = null;
                Utility.AreEqual(o1, o2, out difference);
                return difference;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error creating Comparison string");
                // A failed comparison yields an empty string, so Compare still shows the audit
                // trail.
                return string.Empty;
            }
        }

        private void HandleDirtyEvent()
        {
            // The marker is added once per baseline; Method clears both the flag and the marker.
            if (m_bMethodDirty) // idempotent
                return;
            m_bMethodDirty = true;
            // When the event is raised off the UI thread, the caption is set through Invoke, which
            // waits for the UI thread and adds the " * (Invoke)" form instead of " *".
            if (this.InvokeRequired)
            {
                SetTextCallback st = new SetTextCallback(SetFormText);
                this.Invoke(st, this.Text + " * (Invoke)");
            }
            else
            {
                this.Text += " *";
            }
        }
        private delegate void SetTextCallback(string text);
        /// <summary>
        /// Target of the Invoke call in HandleDirtyEvent; it runs on the UI thread.
        /// </summary>
        private void SetFormText(string text){ this.Text = text; }

        /// <summary>
        /// Handles DriverRequest events that we may receive from our
        /// Method UI Core Logic.
        /// </summary>
        private void HandleDriverRequest(String[] identifiers, ref IRCDriverRequest[] DriverRequestList)
        {
            try
            {
                // Driver requests are answered by the main form, which can fill DriverRequestList
                // in place through the ref parameter.
                var frm = Application.OpenForms["frmMain"] as frmMain;
                frm.HandleDriverRequests(identifiers, ref DriverRequestList);
            }
            catch (Exception e)
            {
                tsOZ.TraceEvent(TraceEventType.Error, 1, string.Format("frmMethod.HandleDriverRequest Exception: {{{0}}}", e.Message));
                MessageBox.Show(string.Format("frmMethod.HandleDriverRequest Exception: {{{0}}}", e.Message));
            }
        }

        /// <summary>
        /// Handles RequestResponse events from the driver's process core logic.
        /// </summary>
        private void procControl_RequestResponse(String xmlRequest)
        {
            // Round trip for the process object: the request XML goes to the instrument control
            // object, and its response is handed back to the process object. Both objects must be
            // present.
            tsOZ.TraceEvent(TraceEventType.Information, 1, "frmMethod Received RequestResponse event from proc with request {{{0}}}", xmlRequest);
            IRCControlDeviceControl runctl = null;
            IRCProcessIFControl procControl = m_obj7890ProcessIF as IRCProcessIFControl;
            try
            {
                if ((m_obj7890Control != null) && (procControl != null))
                {
                    OzUtils.SetUICulture();
                    runctl = (m_obj7890Control as IRCControlDeviceControl);
                    String xmlResponse;
                    //
                    // First call the driver.
                    //
                    runctl.DoRequestResponse(xmlRequest, out xmlResponse);
                    // Hands the driver's reply back through the process interface, not the editor.
                    tsOZ.TraceEvent(TraceEventType.Verbose, 1, "Returning to Method UI the RequestResponse: {{{0}}}", xmlResponse);
                    //
                    // Now send method IF the xmlResponse
                    //
                    procControl.ReturnedRequestResponse(xmlResponse);
                }
                else
                {
                    MessageBox.Show("Actual Method requested by procIF failed!");
                }
            }
            catch (Exception e)
            {
                tsOZ.TraceEvent(TraceEventType.Error, 1, string.Format("frmMethod.HandleRequestResponse Exception: {{{0}}}", e.Message));
                MessageBox.Show(string.Format("frmMethod.HandleRequestResponse Exception: {{{0}}}", e.Message));
            }
        }

        /// <summary>
        /// Handles RequestResponse events that we may receive from our
        /// Method UI Core Logic.
        /// </summary>
        private void HandleRequestResponse(String xmlRequest)
        {
            // Round trip for the editor: the request goes to the control object, and the response
            // returns to the editor through ReturnedRequestResponse.
            tsOZ.TraceEvent(TraceEventType.Information, 1, "frmMethod Received RequestResponse event with request {{{0}}}", xmlRequest);
            IRCControlDeviceControl runctl = null;
            IRCUIMethodControl ifMethodControl = null;

            try
            {
                if (m_obj7890Control != null)
                {
                    OzUtils.SetUICulture();
                    runctl = (m_obj7890Control as IRCControlDeviceControl);
                    String xmlResponse;
                    //
                    // First call the driver.
                    //
                    runctl.DoRequestResponse(xmlRequest, out xmlResponse);
                    tsOZ.TraceEvent(TraceEventType.Verbose, 1, "Returning to Method UI the RequestResponse: {{{0}}}", xmlResponse);
                    //
                    // Now send method IF the xmlResponse
                    //
                    ifMethodControl = (m_gc7890MethodUI as IRCUIMethodControl);
                    ifMethodControl.ReturnedRequestResponse(xmlResponse);
                    // After a reply, the caption is reset to the online label, replacing any file
                    // name shown there.
                    grpMethod.Text = m_ONLINEMETHOD;
                }
                else
                {
                    MessageBox.Show("User requested MethodUpload, but GC Object in MethodUI is null!");
                }
            }
            catch (Exception e)
            {
                tsOZ.TraceEvent(TraceEventType.Error, 1, string.Format("frmMethod.HandleRequestResponse Exception: {{{0}}}", e.Message));
                MessageBox.Show(string.Format("frmMethod.HandleRequestResponse Exception: {{{0}}}", e.Message));
            }
        }

        /// <summary>
        /// Put the method editor into readonly mode.
        /// This is normally done before printing / viewing a method.
        /// </summary>
        private void MakeMethodReadonly()
        {
            ((IRCUIMethodModifyState)m_obj7890MethodUI).SetReadOnlyMode(true);	// 'true' means 'Read Only'
        }

        /// <summary>
        /// Reads a method file and tests it against a configuration on a separate process object.
        /// If the test fails, the user may resolve it in the editor before it is assigned as the
        /// new baseline through Method. A cancelled dialog or an empty file leaves everything
        /// unchanged.
        /// </summary>
        private void LoadMethod(bool bUseMethodResolution)
        {
            string sConfigFile = null, sMethodfile = null;
            // By default the consistency test uses the form's current configuration and baseline
            // method.
            string xmlConfigToUse = m_xmlConfig;
            string xmlMethodToUse = m_xmlMethod;

            //
            // Now Load Parameters for the Method Resolution
            //		
            string methodFileContent = OzUtils.GetFile("Load Method File", ref sMethodfile, false); // xml files
            if (string.IsNullOrEmpty(methodFileContent))
                return;
            //
            // Replace Method Resolution Files with those from the Loaded Method
            //
            if (bUseMethodResolution)
            {
                // With resolution requested and the GC offline, the configuration comes from a
                // second chosen file, and the same text is passed as the test object's method
                // settings. An empty or cancelled choice stops the load.
                if (m_bGCisOnline == false)
                {
                    xmlConfigToUse = OzUtils.GetFile("Load Configuration File", ref sConfigFile, false); // xml files
                    if (string.IsNullOrEmpty(xmlConfigToUse))
                        return;
                    xmlMethodToUse = xmlConfigToUse;
                }
            }
            //
            // Test the Consistency of our Newly Loaded Method
            //			
            IRCProcessIFMethodResolution ifTestMethodResolution = DriverInterfaces.MakeRCObject<IRCProcessIFBase>() as IRCProcessIFMethodResolution;
            ((IRCProcessIFBase)ifTestMethodResolution).SetConfigSettings(xmlConfigToUse);
            ((IRCProcessIFMethod)ifTestMethodResolution).SetMethodSettings(xmlMethodToUse);
            string sMsgOut;
            EConsistentMethod methodInconsistency =
                ifTestMethodResolution.IsConsistentMethod(methodFileContent, out sMsgOut);
            if (methodInconsistency != EConsistentMethod.Consistent)
            {
                // A null message is replaced with an empty string so the prompt text can still be
                // built.
                if (sMsgOut == null)
                    sMsgOut = String.Empty;
                DialogResult result = MessageBox.Show("Method Settings are Inconsistent with GC Configuration."
                    + Environment.NewLine + sMsgOut + Environment.NewLine
                    + "Click OK to continue with MethodResolution, Cancel to NOT Load Method", "OzDriverTester",
                    MessageBoxButtons.OKCancel);
                // Cancel keeps the current method, and OK goes on to resolution.
                if (result == DialogResult.Cancel)
                    return;
                //
                // Activate Method Resolution if the Method is Inconsistent
                //
                grpMethod.Text =
                    string.Format("Edit Method: Resolving Method from Filename {0}", sMethodfile);
                IRCUIMethodResolution ifMethodResolution = m_obj7890MethodUI as IRCUIMethodResolution;
                // The editor is reset to the stored configuration and baseline before
                // ResolveMethod. The resolved XML read back then replaces the file content.
                m_gc7890MethodUI.SetConfigSettings(m_xmlConfig);
                m_gc7890MethodUI.SetMethodSettings(m_xmlMethod);
                ifMethodResolution.ResolveMethod(methodFileContent);
                string xmlResolvedMethod = null;
                m_gc7890MethodUI.GetMethodSettings(out xmlResolvedMethod);
                methodFileContent = xmlResolvedMethod;
            }
            // Assigning Method makes the loaded or resolved XML the new baseline and clears the
            // dirty marker.
            Method = methodFileContent;
            m_strMethodFileName = sMethodfile;
            // Unlike the save caption, this one shows the file name without braces.
            grpMethod.Text = string.Format("Edit Method: Filename {0}", m_strMethodFileName);
        }
        /// <summary>
        /// The order of steps matters. The control object and DriverInterfaces must be set before
        /// Init creates the editor, and Init must come before the tab, Config and Method calls that
        /// use it. MethodName is set last, so its caption replaces the one Init chose.
        /// </summary>
        internal static frmMethod SetupMethodEditor(bool isOzOnline, bool isGCOnline, QueryIds qTab, object gc7890Control, RCDriverObjectInfo doi
            , string xmlConfig, string xmlMethod, string methodName)
        {
            var frm = new frmMethod();
            //
            // Setup OzDriverTester Globals
            //
            frm.OnlineInstanceOfOz = isOzOnline;
            frm.GCisOnline = isGCOnline;
            frm.GC7890ControlObject = gc7890Control;
            frm.DriverInterfaces = doi;
            frm.Init();
            
            // The query value is cast to its integer tab index.
            frm.SetInitialEditorTab((int)qTab);   // reset method might set this too
            if (isGCOnline)
            {
                //
                // Setup Method Editor for Online Method
                //
                frmMain main = Application.OpenForms["frmMain"] as frmMain;
                // Status forwarding is attached only for an online GC; Shutdown detaches it.
                main.StatusAvailable += frm.frmMethod_StatusAvailable;
            }
            frm.Config = xmlConfig;
            frm.Method = xmlMethod;
            frm.MethodName = methodName;
            
            return frm;
        }
        /// <summary>
        /// Same sequence as the overload above, except that the starting tab is chosen by bookmark
        /// name.
        /// </summary>
        internal static frmMethod SetupMethodEditor(bool isOzOnline, bool isGCOnline, string qTab, object gc7890Control, RCDriverObjectInfo doi
            , string xmlConfig, string xmlMethod, string methodName)
        {
            var frm = new frmMethod();
            //
            // Setup OzDriverTester Globals
            //
            frm.OnlineInstanceOfOz = isOzOnline;
            frm.GCisOnline = isGCOnline;
            frm.GC7890ControlObject = gc7890Control;
            frm.DriverInterfaces = doi;
            frm.Init();
            
            frm.SetInitialEditorTab(qTab);   // reset method might set this too
            if (isGCOnline)
            {
                //
                // Setup Method Editor for Online Method
                //
                frmMain main = Application.OpenForms["frmMain"] as frmMain;
                main.StatusAvailable += frm.frmMethod_StatusAvailable;
            }
            frm.Config = xmlConfig;
            frm.Method = xmlMethod;
            frm.MethodName = methodName;
            
            return frm;
        }
        #endregion
    }
}
