/*
 * Shows a modal dialog where the user picks an injection source, vial number, optional volume and
 * expected barcode ID, and returns them as an RCInjectionInfo. GetRunInfo binds the dialog to an
 * autosampler process interface, Init seeds the controls, and ShowDialog blocks until Start Run or
 * Cancel. The Start Run handler checks the vial and volume through that interface, builds
 * m_injector and closes with OK. GetRunInfo then reads m_injector before the form is disposed. The
 * last vial used is kept in a static field, so it carries over to the next dialog in the same
 * process.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Agilent.RapidControl.RCObjects;

using Agilent.RapidControl.ProcessInterfaces;

using Agilent.Analytical.UIShared;

namespace OzDriverTester
{
    #region RCEventArgs
    /// <summary>
    /// Generic EventArgs that carries one reference-type payload in its item property.
    /// </summary>
    public class RCEventArgs<T> : EventArgs where T:class
    {
        public T item { get; set; }
        public RCEventArgs(T item)
        {
            this.item = item;
        }
    }
    #endregion

    /// <summary>
    /// This form is the main interface
    /// </summary>
    public partial class frmRunInfo : Form
    {

        #region Data Members
        /// <summary>
        /// Created at level Off, so the constructor's trace event is filtered out unless the
        /// source's level is raised elsewhere.
        /// </summary>
        private static System.Diagnostics.TraceSource tsOZ = new System.Diagnostics.TraceSource("OZ:", System.Diagnostics.SourceLevels.Off);
        private IRCProcessIFAutosampler m_gcRCProcessIFAutosampler;
        RCInjectorType m_injector = null;
        /// <summary>
        /// Static, so it outlives each dialog instance; Init copies it into the front vial box.
        /// After a run with vial 0 (valve, immediate, manual or MSS), the next dialog shows "0".
        /// </summary>
        private static string s_lastVial = string.Empty;
        /// <summary>
        /// Member names are turned into strings with ToString and passed to the autosampler as
        /// injector type IDs.
        /// </summary>
        private enum InjectionSource { GC_Front, GC_Back, GC_Valve, Immediate, EXTERNAL, MiniSampleStation };
        #endregion

        #region Construction/Initialization

        /// <summary>
        /// Returns null if processObject does not implement IRCProcessIFAutosampler or the dialog
        /// ends with anything but OK. The using block disposes the form only after m_injector has
        /// been read.
        /// </summary>
        public static RCInjectionInfo GetRunInfo(object processObject)
        {
            using (frmRunInfo frmReq = new frmRunInfo())
            {
                frmReq.m_gcRCProcessIFAutosampler = processObject as IRCProcessIFAutosampler;
                if (frmReq.m_gcRCProcessIFAutosampler == null)
                    return null;

                frmReq.Init();

                DialogResult dr = frmReq.ShowDialog();

                if (dr != DialogResult.OK)
                    return null;

                return new RCInjectionInfo(frmReq.m_injector);
            }
        }

        private frmRunInfo()
        {
            tsOZ.TraceEvent(TraceEventType.Information, 0x1, "frmDoRun Constructor");
            InitializeComponent();
        }

        /// <summary>
        /// Must run before ShowDialog. It selects the front injector by default and disables Dual,
        /// so the Start Run handler has no branch for Dual.
        /// </summary>
        private void Init()
        {
            rbFrontInjector.Checked = true;
            rbManual.Enabled = true;
            rbDual.Enabled = false;
            txtFrontVialNumber.Text = s_lastVial;
        }
        #endregion

        #region Events

        private void btnStartRun_Click(object sender, EventArgs e)
        {
            try
            {
                System.String strErr = string.Empty;
                System.String strSrc = InjectionSource.GC_Front.ToString();
                int nVial = 0;
                bool bValidated = false;

                // The radio buttons share one panel, so at most one is checked. If none is, the
                // defaults (GC_Front, vial 0, not yet validated) are sent to ValidateVial.
                if (rbValve.Checked)
                {
                    // The valve ID gets the back box's text appended, e.g. back "2" gives
                    // "GC_Valve2". The vial number comes from the front box, with 0 as the
                    // fallback, and a vial of 0 counts as valid here.
                    strSrc = InjectionSource.GC_Valve.ToString() + txtBackVialNumber.Text.Trim();
                    nVial = Utility.TryParseDefault<int>(txtFrontVialNumber.Text, 0);
                    bValidated = (nVial == 0);// is manual
                }
                else if (rbImmediate.Checked)
                {
                    strSrc = InjectionSource.Immediate.ToString();
                    bValidated = true;
                }
                else if (rbManual.Checked)
                {
                    strSrc = InjectionSource.EXTERNAL.ToString();// External Source for manual runs
                    bValidated = true;
                }
                else if (rbFrontInjector.Checked)
                {
                    // A missing or unreadable number falls back to 1, and the box is rewritten so
                    // the user sees the value sent.
                    nVial = Utility.TryParseDefault<int>(txtFrontVialNumber.Text, 1);
                    txtFrontVialNumber.Text = nVial.ToString(); // ensure text box has what we are using in case defaulted to 1"
                }
                else if (rbBackInjector.Checked)
                {
                    strSrc = InjectionSource.GC_Back.ToString();
                    nVial = Utility.TryParseDefault<int>(txtBackVialNumber.Text, 1);
                    txtBackVialNumber.Text = nVial.ToString(); // ensure text box has what we are using in case defaulted to 1"
                }
                else if (rbMSS.Checked)
                {
                    strSrc = InjectionSource.MiniSampleStation.ToString();
                    bValidated = true;
                }

                // ValidateVial is always called, which fills strErr. Because of |=, a source
                // already marked valid stays valid whatever it returns.
                bValidated |= m_gcRCProcessIFAutosampler.ValidateVial(strSrc, nVial.ToString(), out strErr);

                double dInjectVol = 0;
                if (bValidated)
                {
                    // An empty or non-numeric volume skips the volume check and leaves dInjectVol
                    // at 0, so VolumeSpecified is false and the method's volume applies.
                    if (Double.TryParse(txtMethodVolumeOverride.Text, out dInjectVol))
                        bValidated = m_gcRCProcessIFAutosampler.ValidateInjectionVolume(strSrc, dInjectVol, nVial.ToString(), out strErr);
                }

                if (bValidated)
                {
                    RCInjectionType injection = new RCInjectionType();
                    s_lastVial = nVial.ToString();
                    injection.InjectionVial = nVial.ToString();
                    injection.VolumeSpecified = dInjectVol > 0;
                    injection.InjectionVolume = dInjectVol;
                    // Barcode settings are attached only for vial numbers below 100, which
                    // includes the 0 used by the non-vial sources.
                    if (nVial < 100)
                    {
                        string strBCReaderID = txtExpectedID.Text.Trim();
                        if (strBCReaderID.Length > 0)
                        {
                            injection.SampleID = strBCReaderID;
                            if (chkInjAlways.Checked)
                            {
                                injection.OnSampleIDMismatch = "Inject";
                            }
                        }
                    }

                    m_injector = new RCInjectorType();
                    m_injector.Injection = injection;
                    m_injector.InjectorTypeID = strSrc;

                    m_injector.NextInjection = null;

                    // Setting DialogResult on a modal form ends ShowDialog with OK, returning
                    // control to GetRunInfo.
                    this.DialogResult = DialogResult.OK;
                    this.Hide();
                }
                else
                {
                    // Invalid input keeps the dialog open so the user can correct it.
                    MessageBox.Show(strErr, "OZ Injection Source: Invalid Vial/Volume Specified");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing or the autosampler calls are shown, and the dialog stays
                // open.
                MessageBox.Show(ex.ToString(), "Oz Driver Tester Error!");
            }
        }

        /// <summary>
        /// btnCancel is also the form's CancelButton with DialogResult Cancel, so Esc has the same
        /// effect and GetRunInfo returns null.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDoRun = new System.Windows.Forms.GroupBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.txtMethodVolumeOverride = new System.Windows.Forms.TextBox();
            this.lblMethodVolume = new System.Windows.Forms.Label();
            this.grpBarCode = new System.Windows.Forms.GroupBox();
            this.txtExpectedID = new System.Windows.Forms.TextBox();
            this.chkInjAlways = new System.Windows.Forms.CheckBox();
            this.txtBackVialNumber = new System.Windows.Forms.TextBox();
            this.lblBackVialNumber = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbImmediate = new System.Windows.Forms.RadioButton();
            this.rbDual = new System.Windows.Forms.RadioButton();
            this.rbBackInjector = new System.Windows.Forms.RadioButton();
            this.rbManual = new System.Windows.Forms.RadioButton();
            this.rbValve = new System.Windows.Forms.RadioButton();
            this.rbFrontInjector = new System.Windows.Forms.RadioButton();
            this.lblInjType = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnStartRun = new System.Windows.Forms.Button();
            this.txtFrontVialNumber = new System.Windows.Forms.TextBox();
            this.lblFrontVialNumber = new System.Windows.Forms.Label();
            this.rbMSS = new System.Windows.Forms.RadioButton();
            this.grpDoRun.SuspendLayout();
            this.grpBarCode.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDoRun
            // 
            this.grpDoRun.Controls.Add(this.lblInfo);
            this.grpDoRun.Controls.Add(this.txtMethodVolumeOverride);
            this.grpDoRun.Controls.Add(this.lblMethodVolume);
            this.grpDoRun.Controls.Add(this.grpBarCode);
            this.grpDoRun.Controls.Add(this.txtBackVialNumber);
            this.grpDoRun.Controls.Add(this.lblBackVialNumber);
            this.grpDoRun.Controls.Add(this.panel1);
            this.grpDoRun.Controls.Add(this.lblInjType);
            this.grpDoRun.Controls.Add(this.btnCancel);
            this.grpDoRun.Controls.Add(this.btnStartRun);
            this.grpDoRun.Controls.Add(this.txtFrontVialNumber);
            this.grpDoRun.Controls.Add(this.lblFrontVialNumber);
            this.grpDoRun.Location = new System.Drawing.Point(11, 13);
            this.grpDoRun.Name = "grpDoRun";
            this.grpDoRun.Size = new System.Drawing.Size(362, 291);
            this.grpDoRun.TabIndex = 0;
            this.grpDoRun.TabStop = false;
            this.grpDoRun.Text = "Do Run";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(202, 202);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(159, 13);
            this.lblInfo.TabIndex = 9;
            this.lblInfo.Text = "(Empty => use method\'s volume)";
            // 
            // txtMethodVolumeOverride
            // 
            this.txtMethodVolumeOverride.Location = new System.Drawing.Point(140, 199);
            this.txtMethodVolumeOverride.Name = "txtMethodVolumeOverride";
            this.txtMethodVolumeOverride.Size = new System.Drawing.Size(49, 20);
            this.txtMethodVolumeOverride.TabIndex = 8;
            // 
            // lblMethodVolume
            // 
            this.lblMethodVolume.AutoSize = true;
            this.lblMethodVolume.Location = new System.Drawing.Point(34, 202);
            this.lblMethodVolume.Name = "lblMethodVolume";
            this.lblMethodVolume.Size = new System.Drawing.Size(101, 13);
            this.lblMethodVolume.TabIndex = 7;
            this.lblMethodVolume.Text = "Sample Volume, µL:";
            // 
            // grpBarCode
            // 
            this.grpBarCode.Controls.Add(this.txtExpectedID);
            this.grpBarCode.Controls.Add(this.chkInjAlways);
            this.grpBarCode.Location = new System.Drawing.Point(205, 123);
            this.grpBarCode.Name = "grpBarCode";
            this.grpBarCode.Size = new System.Drawing.Size(133, 71);
            this.grpBarCode.TabIndex = 6;
            this.grpBarCode.TabStop = false;
            this.grpBarCode.Text = "Bar Code Reader";
            // 
            // txtExpectedID
            // 
            this.txtExpectedID.Location = new System.Drawing.Point(25, 43);
            this.txtExpectedID.Name = "txtExpectedID";
            this.txtExpectedID.Size = new System.Drawing.Size(100, 20);
            this.txtExpectedID.TabIndex = 1;
            // 
            // chkInjAlways
            // 
            this.chkInjAlways.AutoSize = true;
            this.chkInjAlways.Location = new System.Drawing.Point(7, 20);
            this.chkInjAlways.Name = "chkInjAlways";
            this.chkInjAlways.Size = new System.Drawing.Size(118, 17);
            this.chkInjAlways.TabIndex = 0;
            this.chkInjAlways.Text = "Ignore ID Mismatch";
            this.chkInjAlways.UseVisualStyleBackColor = true;
            // 
            // txtBackVialNumber
            // 
            this.txtBackVialNumber.Location = new System.Drawing.Point(140, 165);
            this.txtBackVialNumber.Name = "txtBackVialNumber";
            this.txtBackVialNumber.Size = new System.Drawing.Size(49, 20);
            this.txtBackVialNumber.TabIndex = 5;
            // 
            // lblBackVialNumber
            // 
            this.lblBackVialNumber.Location = new System.Drawing.Point(6, 168);
            this.lblBackVialNumber.Name = "lblBackVialNumber";
            this.lblBackVialNumber.Size = new System.Drawing.Size(128, 19);
            this.lblBackVialNumber.TabIndex = 4;
            this.lblBackVialNumber.Text = "Back Vial/GSV Number:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbImmediate);
            this.panel1.Controls.Add(this.rbDual);
            this.panel1.Controls.Add(this.rbBackInjector);
            this.panel1.Controls.Add(this.rbManual);
            this.panel1.Controls.Add(this.rbMSS);
            this.panel1.Controls.Add(this.rbValve);
            this.panel1.Controls.Add(this.rbFrontInjector);
            this.panel1.Location = new System.Drawing.Point(110, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(228, 91);
            this.panel1.TabIndex = 1;
            // 
            // rbImmediate
            // 
            this.rbImmediate.AutoSize = true;
            this.rbImmediate.Location = new System.Drawing.Point(134, 26);
            this.rbImmediate.Name = "rbImmediate";
            this.rbImmediate.Size = new System.Drawing.Size(73, 17);
            this.rbImmediate.TabIndex = 3;
            this.rbImmediate.TabStop = true;
            this.rbImmediate.Text = "Immediate";
            this.rbImmediate.UseVisualStyleBackColor = true;
            // 
            // rbDual
            // 
            this.rbDual.AutoSize = true;
            this.rbDual.Location = new System.Drawing.Point(9, 49);
            this.rbDual.Name = "rbDual";
            this.rbDual.Size = new System.Drawing.Size(47, 17);
            this.rbDual.TabIndex = 4;
            this.rbDual.TabStop = true;
            this.rbDual.Text = "Dual";
            this.rbDual.UseVisualStyleBackColor = true;
            // 
            // rbBackInjector
            // 
            this.rbBackInjector.AutoSize = true;
            this.rbBackInjector.Location = new System.Drawing.Point(9, 26);
            this.rbBackInjector.Name = "rbBackInjector";
            this.rbBackInjector.Size = new System.Drawing.Size(88, 17);
            this.rbBackInjector.TabIndex = 2;
            this.rbBackInjector.TabStop = true;
            this.rbBackInjector.Text = "Back Injector";
            this.rbBackInjector.UseVisualStyleBackColor = true;
            // 
            // rbManual
            // 
            this.rbManual.AutoSize = true;
            this.rbManual.Location = new System.Drawing.Point(134, 49);
            this.rbManual.Name = "rbManual";
            this.rbManual.Size = new System.Drawing.Size(60, 17);
            this.rbManual.TabIndex = 5;
            this.rbManual.TabStop = true;
            this.rbManual.Text = "Manual";
            this.rbManual.UseVisualStyleBackColor = true;
            // 
            // rbValve
            // 
            this.rbValve.AutoSize = true;
            this.rbValve.Location = new System.Drawing.Point(134, 3);
            this.rbValve.Name = "rbValve";
            this.rbValve.Size = new System.Drawing.Size(52, 17);
            this.rbValve.TabIndex = 1;
            this.rbValve.TabStop = true;
            this.rbValve.Text = "Valve";
            this.rbValve.UseVisualStyleBackColor = true;
            // 
            // rbFrontInjector
            // 
            this.rbFrontInjector.AutoSize = true;
            this.rbFrontInjector.Location = new System.Drawing.Point(9, 3);
            this.rbFrontInjector.Name = "rbFrontInjector";
            this.rbFrontInjector.Size = new System.Drawing.Size(87, 17);
            this.rbFrontInjector.TabIndex = 0;
            this.rbFrontInjector.TabStop = true;
            this.rbFrontInjector.Text = "Front Injector";
            this.rbFrontInjector.UseVisualStyleBackColor = true;
            // 
            // lblInjType
            // 
            this.lblInjType.Location = new System.Drawing.Point(34, 27);
            this.lblInjType.Name = "lblInjType";
            this.lblInjType.Size = new System.Drawing.Size(82, 19);
            this.lblInjType.TabIndex = 0;
            this.lblInjType.Text = "Injection Type:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(232, 236);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 37);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnStartRun
            // 
            this.btnStartRun.Location = new System.Drawing.Point(37, 236);
            this.btnStartRun.Name = "btnStartRun";
            this.btnStartRun.Size = new System.Drawing.Size(89, 37);
            this.btnStartRun.TabIndex = 10;
            this.btnStartRun.Text = "Start Run";
            this.btnStartRun.UseVisualStyleBackColor = true;
            this.btnStartRun.Click += new System.EventHandler(this.btnStartRun_Click);
            // 
            // txtFrontVialNumber
            // 
            this.txtFrontVialNumber.Location = new System.Drawing.Point(140, 131);
            this.txtFrontVialNumber.Name = "txtFrontVialNumber";
            this.txtFrontVialNumber.Size = new System.Drawing.Size(49, 20);
            this.txtFrontVialNumber.TabIndex = 3;
            // 
            // lblFrontVialNumber
            // 
            this.lblFrontVialNumber.Location = new System.Drawing.Point(6, 134);
            this.lblFrontVialNumber.Name = "lblFrontVialNumber";
            this.lblFrontVialNumber.Size = new System.Drawing.Size(128, 19);
            this.lblFrontVialNumber.TabIndex = 2;
            this.lblFrontVialNumber.Text = "Front Vial/MPV Number:";
            // 
            // rbMSS
            // 
            this.rbMSS.AutoSize = true;
            this.rbMSS.Location = new System.Drawing.Point(9, 72);
            this.rbMSS.Name = "rbMSS";
            this.rbMSS.Size = new System.Drawing.Size(112, 17);
            this.rbMSS.TabIndex = 1;
            this.rbMSS.TabStop = true;
            this.rbMSS.Text = "MiniSampleStation";
            this.rbMSS.UseVisualStyleBackColor = true;
            // 
            // frmRunInfo
            // 
            this.AcceptButton = this.btnStartRun;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 321);
            this.Controls.Add(this.grpDoRun);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRunInfo";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Oz:  Run Information";
            this.grpDoRun.ResumeLayout(false);
            this.grpDoRun.PerformLayout();
            this.grpBarCode.ResumeLayout(false);
            this.grpBarCode.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private Members - Windows Forms Controls

        private System.ComponentModel.IContainer components;

        private GroupBox grpDoRun;
        private Label lblFrontVialNumber;
        private TextBox txtFrontVialNumber;
        private Button btnCancel;
        private Button btnStartRun;
        private Label lblInjType;
        private Panel panel1;
        private RadioButton rbManual;
        private RadioButton rbValve;
        private RadioButton rbFrontInjector;
        private RadioButton rbBackInjector;
        private RadioButton rbDual;
        private TextBox txtBackVialNumber;
        private Label lblBackVialNumber;
        private GroupBox grpBarCode;
        private TextBox txtExpectedID;
        private CheckBox chkInjAlways;
        private Label lblMethodVolume;
        private TextBox txtMethodVolumeOverride;
        private Label lblInfo;
        private RadioButton rbImmediate;
        private RadioButton rbMSS;
        #endregion
    }
}
