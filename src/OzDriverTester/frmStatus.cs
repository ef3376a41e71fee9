/*
 * Hosts a status user control that the driver creates, and feeds it the main form's latest status
 * XML once a second. Callers set DriverInterfaces and GCisOnline before calling Init, which builds
 * the control and picks the group caption. Configuration only reaches the control once Init has
 * made it. StartStatusTimer then begins polling frmMain.xmlStatus every 1000 ms, and closing the
 * form stops the polling.
 */
using System;
using System.Windows.Forms;
using Agilent.RapidControl.UI.Common;

namespace OzDriverTester
{
    //=================================================================
    public partial class frmStatus : Form
    {
        //=================================================================
        private const string m_ONLINESTATUS = "Status: Online GC";
        private const string m_SYNTHESIZEDSTATUS = "Status: Synthesized-Config";

        private IRCUIStatusBase m_statusUI;

        private bool m_bOnlineInstanceOfOz;
        private bool m_bGCisOnline;

        public string Configuration
        {
            set
            {
                // A value set before Init is dropped, not queued, so Configuration must be set
                // after Init succeeds.
                if (m_statusUI != null)
                    m_statusUI.SetConfigSettings(value);
            }
        }

        public bool GCisOnline { set { m_bGCisOnline = value; } }
        public bool OnlineInstanceOfOz { set { m_bOnlineInstanceOfOz = value; } }

        public RCDriverObjectInfo DriverInterfaces { private get; set; }

        //---------------------------
        //  c' tor
        //---------------------------
        public frmStatus()
        {
            InitializeComponent();
        }

        //-----------------------------------------------
        //  Create the status UI and put it on the form
        //-----------------------------------------------
        public void Init()
        {
            try
            {
                // If DriverInterfaces was never set, this throws, and the catch below reports it
                // instead of crashing the form.
                m_statusUI = DriverInterfaces.MakeRCObject<IRCUIStatusBase>();
                if (m_statusUI != null)
                {
                    // The cast requires the driver's status object to be a WinForms UserControl;
                    // any other type throws here and is reported by the catch.
                    var statusControl = (UserControl)m_statusUI;
                    grpStatus.Controls.Add(statusControl);
                    statusControl.Dock = DockStyle.Fill;
                    // The caption is picked once, from the GCisOnline value at the time of this
                    // call; setting GCisOnline later does not change it.
                    grpStatus.Text = m_bGCisOnline ? m_ONLINESTATUS : m_SYNTHESIZEDSTATUS;
                }
                else
                {
                    MessageBox.Show("Could not create an instance of the Status UI!");
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error creating an instance of the Status UI:  " + exc.Message);
            }
        }

        public void StartStatusTimer()
        {
            tmrStatus.Enabled = true;
        }

        public void StopStatusTimer()
        {
            tmrStatus.Enabled = false;
        }

        //------------------------
        //  tmrStatus_Tick: hand the main form's latest status to the status UI
        //------------------------
        private void tmrStatus_Tick(object sender, EventArgs e)
        {
            // The main form is looked up by its Name among the open forms. If it is missing, has
            // no status yet, or Init made no control, the tick does nothing and the timer keeps
            // running.
            frmMain main = Application.OpenForms["frmMain"] as frmMain;
            if (m_statusUI == null || main == null || string.IsNullOrEmpty(main.xmlStatus))
                return;
            try
            {
                m_statusUI.SetDeviceStatus(main.xmlStatus);
            }
            catch (Exception exc)
            {
                // Stopping before showing the box keeps a failing control from opening a new
                // message every second; StartStatusTimer must be called again to resume.
                StopStatusTimer();
                MessageBox.Show("Error setting the device status:  " + exc.Message, "Oz");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops polling so that no tick reaches the status control after the form has closed.
            StopStatusTimer();
        }
    }
}
