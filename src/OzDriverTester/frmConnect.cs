using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Agilent.Analytical.WS7890.Client;
using Agilent.RapidControl.ControlInterfaces;


namespace OzDriverTester
{
    public partial class frmConnect : Form
    {
        private const string m_DRIVERFILENAME = "AgGC7890Drv.dll";

        // IRCControlIFBase is the base interface that general Ohana drivers need to implement
        // Derived or Extended interfaces also exist to allow drivers 
        // to communicate with Ohana.
        private IRCControlIFBase m_gc7890Control;

        // Ohana Driver configuration object
        private GCConnectionConfiguration m_superConfig = new GCConnectionConfiguration();

        // Exposed properties for interface and configuration object
        public IRCControlIFBase GCControlIF
        {
            get { return m_gc7890Control; }
        }
        public GCConnectionConfiguration ConnectionConfig
        {
            get { return m_superConfig; }
            set { m_superConfig = value; }
        }

        /// <summary>
        /// SourceLevels.Off is only the default level. Nothing is traced unless the application
        /// config sets a switch for the source named "OZ:".
        /// </summary>
        private TraceSource tsOZ = new TraceSource("OZ:", SourceLevels.Off);

        public frmConnect()
        {
            InitializeComponent();
        }


        private void frmConnect_Load(object sender, EventArgs e)
        {
            this.Text = "Configure your Ohana";
            LoadConnectUI();
        }

        /// <summary>
        /// Simply shows how to load connect UI from the 7890 driver, 
        /// and integrates the UI into the Connect UI area 
        /// </summary>
        private void LoadConnectUI()
        {
            // Get data for assembly driver to exe assembly
            Assembly driverAssm;
            // The driver file is looked up in the folder that holds this executable.
            string exePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string folder = Path.GetDirectoryName(exePath);
            string filepath = Path.Combine(folder, m_DRIVERFILENAME);

            driverAssm =
                System.Reflection.Assembly.LoadFrom(filepath);

            // Display assembly type
            OzUtils.ShowAssemblyTypes(driverAssm);

            // Create an object using the name of the object to create.
            object connectObj = null;

            // This driver object doesn't require a configuration object to create the connect UI
            connectObj = driverAssm.CreateInstance("Agilent.Analytical.GC7890.Driver.ConnectUI");

            // CreateInstance returns null when the driver has no type of this name, and the form
            // then shows no panel. The cast below throws if the object is not a UserControl.
            if (connectObj != null)
            {
                // Igrate UI into add Oz UI area, if successful
                // cast to type that is actually a usercontrol
                UserControl usrCtlDriverUI = (UserControl)connectObj;

                // position the UI so we can see it
                usrCtlDriverUI.Left = 15;
                usrCtlDriverUI.Top = 15;

                Controls.Add(usrCtlDriverUI);

                // A control has only one parent, so this moves the panel from the form into
                // grpConfigArea. Its Left and Top of 15 are then measured from the group box
                // corner.
                grpConfigArea.Controls.Add(usrCtlDriverUI);
            }
        }

        ///<summary>
        ///btnConnect_Click() does the following:
        ///1. sets default values into the driver configuration object
        ///2. creates the driver (if available)
        ///3. passes the serialized configuration object to the driver
        ///</summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            tsOZ.TraceEvent(TraceEventType.Information, 1,
                "In Form1.btnConnect_Click");
            // Any exception in here, including one from a null ConnectionConfig, is shown in a
            // message box and ends the connect.
            try
            {
                // Assuming we are talking to the FIRST instrument listed in the popup
                m_superConfig.ConnectionSettings.TypeOfConnection = ConnectionType.Network;

                // format:  "<IPAddress>" or "" if none ~ default
                m_superConfig.ConnectionSettings.ConnectionSpecification = "";

                // NOTE: 7890 driver requires this to be configured
                m_superConfig.GCConfiguration = new Agilent.Analytical.WS7890.Client.GC_Configuration();

                // Each level is created before its child is assigned. Setting Oven while Variable
                // is still null would throw.
                m_superConfig.GCConfiguration.Variable = new VariableConfiguration();

                m_superConfig.GCConfiguration.Variable.Oven = new OvenInfo();

                m_superConfig.GCConfiguration.Variable.Oven.Type = OvenType.CapillaryGCOven;

                // Create the connection object here with an interface that supports all apps
                // via a base interface that all drivers (brands and models) must implement
                // Assumptions: driver in same folder as app

                ObjectHandle myConnection = Activator.CreateInstanceFrom(
                    Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), m_DRIVERFILENAME),
                    "Agilent.Analytical.GC7890.Driver.GCController");

                if (myConnection == null)
                {
                    MessageBox.Show("Failed to create the Driver object");
                    return;
                }

                // unwrap this connection object for use in this program
                Object myObject = myConnection.Unwrap();

                // get the ControlIF base interface for use
                IRCControlIFBase myIFBase = myObject as IRCControlIFBase;

                // The unwrapped object must implement IRCControlIFBase. The as operator gives null
                // rather than throwing when it does not.
                if (myIFBase == null)
                {
                    MessageBox.Show("Could not get IRCControlIFBase interface from unwrapped object");
                    return;
                }

                bool bSuccess = false;

                // The whole configuration is turned into one XML string at this point, so every
                // setting must be filled in above. Later changes to m_superConfig are not in the
                // string passed here.
                myIFBase.SetConfigSettings(Agilent.Analytical.GC7890.Utility.PutToXml(m_superConfig));

                bSuccess = true;  

                if (bSuccess)
                {

                    tsOZ.TraceEvent(TraceEventType.Information, 1,
                "Successfully completed btnConnect_Click");
                    m_gc7890Control = myIFBase;
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("Failed to set config settings");
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("btnConnect Exception: {0}", ex.Message));
                return;
            }
        }
    }
}
