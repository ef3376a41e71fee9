// Stand-in for the GC driver's connect panel (shown by frmConnect) and auto-configuration panel:
// an address box with its label.
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.RapidControl.UI.Common;

namespace Agilent.Analytical.GC7890.Driver
{
    public class ConnectUI : UserControl
    {
        protected TextBox m_txtAddress = new TextBox();

        public ConnectUI()
        {
            Size = new Size(340, 60);
            Label label = new Label();
            label.Text = "GC address (IP or host name):";
            label.SetBounds(0, 8, 170, 20);
            m_txtAddress.SetBounds(175, 5, 150, 20);
            Controls.Add(label);
            Controls.Add(m_txtAddress);
        }
    }

    public class GCAutoConfigUI : ConnectUI, IRCUIAutoConfig
    {
        public void GetAutoConfigInfo(out string xmlAutoConfig)
        {
            xmlAutoConfig = new XElement("AutoConfig", new XElement("Address", m_txtAddress.Text.Trim())).ToString();
        }
    }
}
