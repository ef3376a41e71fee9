/*
 * Hosts a config editor control, created through DriverInterfaces, inside grpConfig and moves its
 * config XML between that control, files on disk, a formatter, the main form and the object in
 * GcControlObject. The caller sets DriverInterfaces, GCisOnline and GcControlObject, then calls
 * Init, and only then sets Configuration, because the setter uses the control that Init creates.
 * Init subscribes to the control's events, and CleanUp or File > Exit unsubscribes before the
 * dialog closes. OK validates the edits and copies them into the field that the Configuration
 * getter returns. Download shows an audit trail in the modal DisplayBox before it sends the XML.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Agilent.RapidControl.ConfigInterfaces;
using Agilent.RapidControl.ControlInterfaces;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.Common;
using Agilent.RapidControl.UI.ConfigInterfaces;

namespace OzDriverTester
{
    //=================================================================
    public partial class frmConfig : Form
    {
        //=================================================================
        private const string m_CONFIGFILENAME = "OzOhanaConfig.xml";
        /// <summary>
        /// Caption for grpConfig when GCisOnline was true at Init, or after an upload through
        /// HandleRequestResponse; the next constant is used otherwise.
        /// </summary>
        private const string m_ONLINECONFIG = "Edit Config: Online GC";
        private const string m_SYNTHESIZEDCONFIG = "Edit Config: Synthesized-Config";

        /// <summary>
        /// Key in the executable's appSettings that holds the folder of the last loaded or saved
        /// file; both file handlers read it to set the dialog's start folder.
        /// </summary>
        private const string m_LASTFILEPATHKEY = "gcLastMethodAndConfigPath";

        /// <summary>
        /// Editor control, which must also be a UserControl; it stays null until Init succeeds, and
        /// most handlers use it without a null check.
        /// </summary>
        private IRCUIConfigControl m_configUI;
        /// <summary>
        /// Formatter for the config listing; Compare also casts it to the audit-trail interface.
        /// </summary>
        private IRCConfigIFFormatConfigSettings m_configIF;

        /// <summary>
        /// Last XML given to Configuration or accepted by OK; it is the baseline for Compare and
        /// the XML the help-button timer reloads.
        /// </summary>
        private string m_xmlConfig;
        private string m_strConfigFileName;
        private string m_strFilePath;

        private bool m_bOnlineInstanceOfOz;
        /// <summary>
        /// Read only by Init to pick the caption, so it must be set before Init.
        /// </summary>
        private bool m_bGCisOnline;

        /// <summary>
        /// Created with SourceLevels.Off, so the TraceEvent calls produce output only if the
        /// application configuration gives this source a switch level.
        /// </summary>
        private TraceSource tsOZ = new TraceSource("OZ:", SourceLevels.Off);

        public string Configuration
        {
            get { return m_xmlConfig; }
            // Setter pushes the XML into the control, so Init must have run first. Setting
            // MinimumSize to zero lets the Fill-docked control shrink with the group box.
            set
            {
                m_xmlConfig = value;
                m_configUI.SetConfigSettings(value);
                (m_configUI as UserControl).MinimumSize = new Size(0, 0);
            }
        }

        /// <summary>
        /// Cast to IRCControlIFBase for download and to IRCControlDeviceControl for
        /// request/response; HandleRequestResponse treats null as no GC present.
        /// </summary>
        public object GcControlObject { get; set; }

        /// <summary>
        /// Write-only; Init reads the stored value.
        /// </summary>
        public bool GCisOnline { set { m_bGCisOnline = value; } }
        public bool OnlineInstanceOfOz { set { m_bOnlineInstanceOfOz = value; } }

        /// <summary>
        /// Factory for both driver objects. If it is null, Init's NullReferenceException is caught
        /// and only shown in a message box.
        /// </summary>
        public RCDriverObjectInfo DriverInterfaces { get; set; }

        //---------------------------
        //  c' tor
        //---------------------------
        public frmConfig()
        {
            InitializeComponent();

            // F1 runs the Help button handler, so F1 with exactly Shift+Ctrl held also toggles the
            // reload test.
            HelpRequested += new HelpEventHandler(frmConfig_HelpRequested);

            // Debug menu handlers are attached here instead of in InitializeComponent.
            this.mnuDebug.Click += new EventHandler(mnuDebug_Click);
            this.mnuDebugSnapshot.Click += new EventHandler(mnuDebugSnapshot_Click);
            this.mnuDebugCollectGarbage.Click += new EventHandler(mnuDebugCollectGarbage_Click);
        }

        private void mnuDebugCollectGarbage_Click(object sender, EventArgs e)
        {
            // Forces a full collection and waits for finalizers, so memory held only by objects
            // awaiting finalization is released.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }
        private void mnuDebugSnapshot_Click(object sender, EventArgs e)
        {
            frmMain.SciTechMemSnapShot();

        }
        private void mnuDebug_Click(object sender, EventArgs e)
        {
            // Runs each time the Debug menu is clicked, letting frmMain set up the Snapshot item
            // before it is shown.
            frmMain.SciTechMenuSetup(this.mnuDebugSnapshot);
        }
        private void frmConfig_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            btnHelp_Click(this, EventArgs.Empty);
        }

        //-----------------------------------------------
        //  Create the UI and put it on the Dialog box
        //-----------------------------------------------
        public void Init()
        {
            // Any failure in either factory call or in the cast is reported in a message box,
            // which can leave m_configUI or m_configIF null.
            try
            {
                m_configIF = DriverInterfaces.MakeRCObject<IRCConfigIFFormatConfigSettings>();
                m_configUI = DriverInterfaces.MakeRCObject<IRCUIConfigControl>();
                
                if (m_configUI != null)
                {
                    // This cast throws InvalidCastException, caught below, if the driver object is
                    // not a UserControl.
                    var configControl = (UserControl)m_configUI;
                    configControl.Left = 15;
                    configControl.Top = 15;
                    grpConfig.Controls.Add(configControl);
                    // Fill docking takes over from the Left/Top values set above once the control
                    // is in the group box.
                    configControl.Dock = DockStyle.Fill;
                    
                    if (m_bGCisOnline)
                    {
                        grpConfig.Text = m_ONLINECONFIG;
                    }
                    else
                    {
                        grpConfig.Text = m_SYNTHESIZEDCONFIG;
                    }

                    // subscribe to events
                    m_configUI.RequestResponse += HandleRequestResponse;
                    // These handlers are removed in CleanUp and File > Exit; leaving them attached
                    // keeps this form reachable from the control.
                    m_configUI.DriverRequest += HandleDriverRequest;

                    //// subscribe to all the above events.  only unsubscribe on dialog closing (if needed).
                    DriverDataEventsStore.dde_Subscribe(m_configUI);
                }
                else
                {
                    // The factory returned null, so every later handler that uses m_configUI would
                    // fail.
                    MessageBox.Show("Could not create an instance of the Config UI!");
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error creating an instance of the Config UI:  " + exc.Message);
            }
        }

        /// <summary>
        /// Does nothing if Init has not created the control or if the control does not implement
        /// IRCBookmark.
        /// </summary>
        public void SetTab(string bookmark) {
            IRCBookmark bookmarkable = m_configUI as IRCBookmark;
            if(bookmarkable != null)
                bookmarkable.NavigateTo(bookmark);
        }

        //------------------------
        //  mnuFileLoad_Click
        //------------------------
        private void mnuFileLoad_Click(object sender, EventArgs e)
        {
            // get the last used path, if there is one
            NameValueCollection appSettings = ConfigurationManager.AppSettings;
            // The stored folder replaces m_strFilePath only if it still exists; otherwise the
            // folder from this session is kept, and the first time it is null.
            string lastUsedPath = appSettings[m_LASTFILEPATHKEY];
            if (!String.IsNullOrEmpty(lastUsedPath) && Directory.Exists(lastUsedPath))
                m_strFilePath = lastUsedPath;

            OpenFileDialog theDialog = new OpenFileDialog();
            theDialog.InitialDirectory = m_strFilePath;
            theDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
            theDialog.FilterIndex = 1;
            theDialog.Title = "Load Config File";
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            theDialog.RestoreDirectory = true;
            theDialog.FileName = m_CONFIGFILENAME;
            if (theDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                        // The setter pushes the file's XML into the control. The caption then
                        // shows the name in literal braces, e.g. "Edit Config: Filename
                        // {folder\OzOhanaConfig.xml}".
                        m_strConfigFileName = theDialog.FileName;
                        m_strFilePath = Path.GetDirectoryName(m_strConfigFileName);
                        Configuration = OzUtils.ReadXmlStringFromFile(m_strConfigFileName);
                        grpConfig.Text = string.Format("Edit Config: Filename {{{0}}}", m_strConfigFileName);

                    // store this path for later use
                    System.Configuration.Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    // Remove before Add leaves the key holding only the new folder.
                    cfg.AppSettings.Settings.Remove(m_LASTFILEPATHKEY);
                    cfg.AppSettings.Settings.Add(m_LASTFILEPATHKEY, m_strFilePath);
                    // Save writes the modified settings to the executable's config file, and
                    // RefreshSection drops the cached appSettings so the next read sees the new
                    // folder.
                    cfg.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection("appSettings");
                }
                catch (Exception exc)
                {
                    // Covers both the file read and the settings save; if the save fails, the
                    // loaded XML remains in the control.
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + exc.Message);
                }
            }
        }

        //------------------------
        //  mnuFileSave_Click
        //------------------------
        private void mnuFileSave_Click(object sender, EventArgs e)
        {
            // Reads the XML straight from the control. If it returns null, no dialog is shown and
            // nothing is written.
            m_configUI.ValidateConfigSettings();
            string newXml;
            m_configUI.GetConfigSettings(out newXml);

            if (newXml != null)
            {
                // get the last used path, if there is one
                NameValueCollection appSettings = ConfigurationManager.AppSettings;
                string lastUsedPath = appSettings[m_LASTFILEPATHKEY];
                if (!String.IsNullOrEmpty(lastUsedPath) && Directory.Exists(lastUsedPath))
                    m_strFilePath = lastUsedPath;

                SaveFileDialog theDialog = new SaveFileDialog();
                theDialog.InitialDirectory = m_strFilePath;
                theDialog.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
                theDialog.FilterIndex = 1;
                theDialog.RestoreDirectory = true;
                theDialog.FileName = m_CONFIGFILENAME;
                if (theDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        m_strConfigFileName = theDialog.FileName;
                        m_strFilePath = Path.GetDirectoryName(m_strConfigFileName);
                        // The caption and stored folder are updated only after the write returns
                        // without an exception.
                        OzUtils.WriteXmlStringToFile(newXml, m_strConfigFileName);
                        grpConfig.Text = string.Format("Edit Config: Filename {{{0}}}", m_strConfigFileName);

                        // store this path for later use
                        System.Configuration.Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                        cfg.AppSettings.Settings.Remove(m_LASTFILEPATHKEY);
                        cfg.AppSettings.Settings.Add(m_LASTFILEPATHKEY, m_strFilePath);
                        cfg.Save(ConfigurationSaveMode.Modified);
                        ConfigurationManager.RefreshSection("appSettings");
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show("Error: Could not write file to disk. Original error: " + exc.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Needs m_configIF and a non-empty m_xmlConfig, but the listing is built from the
        /// control's current values, not from m_xmlConfig.
        /// </summary>
        private void mnuFileShowConfigListing_Click(object sender, EventArgs e)
        {

            tsOZ.TraceEvent(TraceEventType.Information, 1, "In mnuFilePrintConfig");

            if (m_configIF == null)
            {
                MessageBox.Show("Can't create instance of ConfigIF! (m_configIF == null)");
                return;
            }

            if (String.IsNullOrEmpty(m_xmlConfig))
            {
                MessageBox.Show("Can't format Config Settings - current m_xmlConfig is null or empty!");
                return;
            }

            string newConfigValues;
            m_configUI.GetConfigSettings(out newConfigValues);

            if (newConfigValues != null)
            {
                // The formatter must receive the settings before FormatConfigSettings, which works
                // on what was last set.
                m_configIF.SetConfigSettings(newConfigValues);
                string output = m_configIF.FormatConfigSettings();

                frmShowListing.ShowText(output, "");
            }
            else
            {
                MessageBox.Show(@"Error trying to print config", @"Oz Print Config");
            }
        }

        //------------------------
        //  mnuFileExit_Click
        //------------------------
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            // unhook the events.
            m_configUI.RequestResponse -= HandleRequestResponse;
            // Closes with OK but leaves m_xmlConfig unchanged, so the Configuration getter still
            // returns the XML held before any edits.
            m_configUI.DriverRequest -= HandleDriverRequest;
            DriverDataEventsStore.dde_UnSubscribe(m_configUI);

            DialogResult = DialogResult.OK;
            Close();
        }

        //------------------------
        //  btnExit_Click
        //------------------------
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Cancel reports Ignore, so callers can tell it apart from OK and Abort.
            CleanUp();
            DialogResult = DialogResult.Ignore;
            Close();
        }

        //------------------------
        //  CleanUp
        //------------------------
        private void CleanUp()
        {
            // The null check lets CleanUp run after a failed Init.
            if (m_configUI != null)
            {
                // unhook the events.
                m_configUI.RequestResponse -= HandleRequestResponse;
                m_configUI.DriverRequest -= HandleDriverRequest;

                DriverDataEventsStore.dde_UnSubscribe(m_configUI);
            }
        }

        //------------------------
        //  btnOK_Click
        //------------------------
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (m_configUI != null)
            {
                // annoyingly, there is no way to force validation in the UI
                // so we have to call it here and validate ourselves
                if (m_configUI.ValidateConfigSettings())
                {
                    string xmlCfgSettings;
                    m_configUI.GetConfigSettings(out xmlCfgSettings);
                    // After DialogResult.OK the caller reads this accepted XML through the
                    // Configuration getter.
                    m_xmlConfig = xmlCfgSettings;

                    CleanUp();

                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                    MessageBox.Show("Configuration Settings failed validation.\n\nNo Download Attempted!", "Oz");
            }
        }

        //------------------------
        //  Abort
        //------------------------
        public void Abort()
        {
            // Lets outside code close the dialog with the Abort result after unhooking the
            // control's events.
            CleanUp();
            DialogResult = DialogResult.Abort;
            Close();
        }
        //------------------------
        //  btnHelp_Click
        //------------------------
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Only exactly Shift+Ctrl toggles the reload test; no modifiers, Shift alone or
            // Shift+Ctrl+Alt all show the control's help.
            if (ModifierKeys != (Keys.Shift | Keys.Control))
            {
                m_configUI.ShowHelp();
                return;
            }

            if (timer1.Enabled)
            {
                timer1.Enabled = false;
                btnHelp.Text = "Help";
            }
            else
            {
                // Resets the counter and runs the first tick at once instead of after the 3000 ms
                // interval.
                timer1.Tag = 0;
                timer1_Tick(sender, e);
            }
        }
        //------------------------
        //  timer1_Tick
        //------------------------
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Stopped while it works and restarted only after a successful reload, so ticks never
            // overlap and each reload starts 3 s after the last one ends.
            timer1.Enabled = false;
            int iTag = (int)timer1.Tag;
            // Post-increment shows the count before the increment: the first tick shows "0" and
            // stores 1 in Tag.
            btnHelp.Text = string.Format((iTag++).ToString());
            timer1.Tag = iTag;

            try
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Reloads the same XML into the control on every tick.
                Configuration = m_xmlConfig;

                timer1.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());

                // After the message the timer stays disabled, and the wrapped exception leaves the
                // Tick handler.
                throw new Exception("Repetitive Configuration Loading Test Failure", ex);
            }
        }

        //------------------------
        //  btnSaveToGC_Click
        //------------------------
        private void btnSaveToGC_Click(object sender, EventArgs e)
        {
            try
            {
                string xmlCfgSettings;

                // An invalid config stops the download before the audit trail is shown.
                bool bIsValid = m_configUI.ValidateConfigSettings();
                if (!bIsValid)
                {
                    MessageBox.Show("Configuration Settings failed validation.\n\nNo Download Attempted!", "Oz");
                    return;
                }
                m_configUI.GetConfigSettings(out xmlCfgSettings);
                // The modal audit trail appears before the download and blocks it until closed.
                Compare(m_xmlConfig, xmlCfgSettings);

                // Only non-null XML is sent. A null GcControlObject gives a
                // NullReferenceException, caught below.
                if (xmlCfgSettings != null)
                {
                    ((IRCControlIFBase)GcControlObject).SetConfigSettings(xmlCfgSettings);

                    MessageBox.Show("Download Config Completed", "OzDriverTester");
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show(string.Format("btnSaveToGC Exception: {0}", msg.Message));
            }
        }

        /// <summary>
        /// Builds the audit trail from m_configIF; with Shift+Ctrl held, the field-by-field diff
        /// from GetComparison is appended after a blank line.
        /// </summary>
        private void Compare(string xmlCfgInitial, string xmlCfgNew)
        {
            try
            {
                string sDetailedAudit = string.Empty;
                if (ModifierKeys == (Keys.Shift | Keys.Control))
                {
                    sDetailedAudit = GetComparison(xmlCfgInitial, xmlCfgNew);
                }

                // A null m_configIF gives the NullReferenceException reported as an auditor error;
                // an object without this interface gives InvalidCastException, caught by the
                // general handler.
                string auditTrail = ((IRCConfigIFConfigAuditTrail)m_configIF).GetConfigAuditTrail(xmlCfgInitial, xmlCfgNew);
                DisplayBox.Show(string.Format("{0}\r\n\r\n{1}", auditTrail, sDetailedAudit), "Configuration Audit Trail");
            }
            catch (NullReferenceException msg)
            {
                MessageBox.Show(msg.ToString(), "Couldn't Create Configuration Auditor");
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.ToString(), "Error creating Configuration Audit Trail");
            }
        }

        /// <summary>
        /// Deserializes both XML strings to objects and returns the difference text from AreEqual,
        /// dropping its boolean result; on any error it returns an empty string so Compare can
        /// still show the audit trail.
        /// </summary>
        private string GetComparison(string xmlCfgInitial, string xmlCfgNew)
        {
            try
            {
                object objInitConfig;
                object objNewConfig;

                objInitConfig = Agilent.Analytical.UIShared.Utility.GetFromXml<System.Object>(xmlCfgInitial);
                objNewConfig = Agilent.Analytical.UIShared.Utility.GetFromXml<System.Object>(xmlCfgNew);

                string asDiffs;
                Agilent.Analytical.UIShared.Utility.AreEqual(objInitConfig, objNewConfig, out asDiffs);
                return asDiffs;
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.ToString(), "Error creating Comparison string");
                return string.Empty;
            }
        }

        /// <summary>
        /// Forwards the control's driver requests to the open form named "frmMain"; the ref array
        /// lets that form replace the request list the control gets back.
        /// </summary>
        private void HandleDriverRequest(string[] identifiers, ref IRCDriverRequest[] DriverRequestList)
        {
            try
            {
                // OpenForms returns null if no form has that name, and the NullReferenceException
                // from the next line is traced and shown below.
                var mainForm = Application.OpenForms["frmMain"] as frmMain;
                mainForm.HandleDriverRequests(identifiers, ref DriverRequestList);
            }
            catch (Exception exception)
            {
                tsOZ.TraceEvent(TraceEventType.Error, 1, string.Format("frmConfig.HandleDriverRequest Exception: {{{0}}}", exception.Message));
                MessageBox.Show(string.Format("frmConfig.HandleDriverRequest Exception: {{{0}}}", exception.Message));
            }
        }

        /// <summary>
        /// Sends the control's XML request to GcControlObject and hands the returned XML back to
        /// the control.
        /// </summary>
        private void HandleRequestResponse(string xmlRequest)
        {
            // called when "UploadConfig" button pressed in ConfigUI

            tsOZ.TraceEvent(TraceEventType.Information, 1, @"frmConfig Received RequestResponse event with request {{{0}}}", xmlRequest);

            try
            {

                if (GcControlObject != null)    // if null, then not on instrument bench
                {
                    // SetUICulture is called before the device call.
                    OzUtils.SetUICulture();
                    string returnedXml;
                    // Get the current running state from the GC    
                    ((IRCControlDeviceControl)GcControlObject).DoRequestResponse(xmlRequest, out returnedXml);

                    tsOZ.TraceEvent(TraceEventType.Verbose, 1, @"Returning to Confi UI the uploaded config: {{{0}}}", returnedXml);
                    // The control gets the device's reply, and the caption switches to the online
                    // text because the settings now come from the GC.
                    m_configUI.ReturnedRequestResponse(returnedXml);
                    grpConfig.Text = m_ONLINECONFIG;
                }
                else
                {
                    // Without a GcControlObject the control gets no reply for this request.
                    MessageBox.Show(@"User requested ConfigUpload, but GC Object in ConfigUI is null!");
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(string.Format(@"frmConfig.HandleRequestResponse Exception: {{{0}}}", exception.Message));
            }
        }
    }

    //////////////////////////////////////////////////
    // DisplayBox
    /////////////////////////////////////////////////

    public class DisplayBox : Form
    {
        private System.ComponentModel.IContainer components;
        private TextBox txtDisplay;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtDisplay = new TextBox();
            this.SuspendLayout();
            // 
            // txtDisplay
            //
            this.txtDisplay.Dock = DockStyle.Fill;
            this.txtDisplay.Location = new System.Drawing.Point(0, 0);
            this.txtDisplay.Multiline = true;
            this.txtDisplay.Name = "txtDisplay";
            this.txtDisplay.ScrollBars = ScrollBars.Both;
            this.txtDisplay.Size = new System.Drawing.Size(731, 762);
            this.txtDisplay.TabIndex = 0;
            // 
            // DisplayBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(731, 762);
            this.Controls.Add(this.txtDisplay);
            this.Name = "DisplayBox";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Caption";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Both constructors are private, so the static Show methods create every instance.
        /// </summary>
        private DisplayBox()
        {
            InitializeComponent();
        }

        private DisplayBox(string display, string caption)
        {
            InitializeComponent();

            // An empty caption is replaced by the current date and time.
            this.Text = caption.Length == 0 ? DateTime.Now.ToString() : caption;

            txtDisplay.Text = display;
        }

        /// <summary>
        /// Uses an empty caption, so the title becomes the current date and time.
        /// </summary>
        public static void Show(string display)
        {
            Show(display, string.Empty);
        }

        public static void Show(string display, string caption)
        {
            // Blocks until the user closes the window, then disposes the form.
            using (DisplayBox dialog = new DisplayBox(display, caption))
                dialog.ShowDialog();
        }
    }

}
