// Stand-in for the GC driver's configuration editor: a grid over the <Configuration> part of the
// settings document, with validation, upload, bookmarks and host requests.
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.DriverStorageInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.Common;
using Agilent.RapidControl.UI.ConfigInterfaces;

namespace Agilent.Analytical.GC7890.Driver
{
    public class GCConfigUI : GCXmlView, IRCUIConfigControl, IRCBookmark, IRCDriverDataEventsIF
    {
        public event DriverRequestEventHandler DriverRequest;
        public event RequestResponseEventHandler RequestResponse;

        public GCConfigUI() : base("Configuration")
        {
            AddButton("Upload Config", delegate
            {
                if (RequestResponse != null && CanEdit())
                    RequestResponse("<Request>UploadConfig</Request>");
            });
            ShowItems(m_doc.Element("Configuration"));
        }

        public void SetConfigSettings(string xmlConfig)
        {
            SetPart(xmlConfig, "Configuration");
            if (!PageShown)
                RestorePage();
        }

        public void GetConfigSettings(out string xmlConfig)
        {
            xmlConfig = Document;
        }

        public void SetConnectionInfo(IRCConnectionInfo connectionInfo)
        {
            XElement address = m_doc.Element("Configuration").Descendants("Address").FirstOrDefault();
            if (address == null)
                m_doc.Element("Configuration").AddFirst(address = new XElement("Address"));
            address.Value = connectionInfo.Address ?? "";
            ShowItems(m_doc.Element("Configuration"));
        }

        public bool ValidateConfigSettings()
        {
            return Report(CheckValues(), "GC Configuration");
        }

        public void ReturnedRequestResponse(string xmlResponse)
        {
            string xml = CheckResponse(xmlResponse);
            if (xml != null)
            {
                SetPart(xml, "Configuration");
                m_lblStatus.Text = "Configuration uploaded from the GC.";
            }
        }

        public void ShowHelp()
        {
            MessageBox.Show("GC configuration: each row is one value of the configuration (address, inlets, detectors, " +
                "autosampler tray and syringe ranges, sequence phases). Edit the Value column; numbers must stay numbers and " +
                "each Min/First value must not exceed its Max/Last.\n\nUpload Config reads the configuration of the connected GC.",
                "GC Configuration Help");
        }

        protected override bool CanEdit()
        {
            return HostAllows(DriverRequest, EDriverRequestedItem.CanEditConfiguration, "The host does not allow configuration edits now.");
        }
    }
}
