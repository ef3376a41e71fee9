using System;
using System.Windows.Forms;
using Agilent.RapidControl.UI.Common;

namespace OzDriverTester
{
    //=================================================================
    // Hosts the driver's auto-configuration UI in an OK/Cancel dialog.
    //=================================================================
    public partial class dlgAutoConfig : Form
    {
        /// <summary>
        /// The driver's auto-config info, or string.Empty when the user cancels or the UI can't be created.
        /// </summary>
        public static string GetAutoConfigSettings(RCDriverObjectInfo doi)
        {
            IRCUIAutoConfig autoConfigUI = doi == null ? null : doi.MakeRCObject<IRCUIAutoConfig>();
            if (autoConfigUI == null)
                return string.Empty;
            using (dlgAutoConfig dlg = new dlgAutoConfig())
            {
                var autoConfigControl = (UserControl)autoConfigUI;
                dlg.grpAutoConfig.Controls.Add(autoConfigControl);
                autoConfigControl.Dock = DockStyle.Fill;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return string.Empty;
                string xmlAutoConfig;
                autoConfigUI.GetAutoConfigInfo(out xmlAutoConfig);
                return xmlAutoConfig ?? string.Empty;
            }
        }

        private dlgAutoConfig()
        {
            InitializeComponent();
        }
    }
}
