// Stand-in for the GC driver's generic items: a device status window, a direct-control action,
// actions that ask the host to open its editors or to answer requests, and a sample-prep (pretreatment) item.
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.DriverStorageInterfaces;
using Agilent.RapidControl.GenericInterfaces;
using Agilent.RapidControl.InterfaceAccess;
using Agilent.RapidControl.KeyValueInterfaces;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.Analytical.GC7890.Driver
{
    public class GCGenericIF : IRCGenericIF, IRCGenericIFCommonControl, IRCInterfaceAccessConsumer, IRCDriverDataEventsIF
    {
        public event DriverRequestEventHandler DriverRequest;
        public event RequestResponseEventHandler RequestResponse;
        public event DirectControlEventHandler DirectControl;
        public event RequestDriverDataEventHandler RequestDriverData;
        public event StoreDriverDataEventHandler StoreDriverData;
        public event UnlockDriverDataEventHandler UnlockDriverData;

        private string m_xmlConfig;
        private IRCInterfaceAccessProvider m_provider;
        private IRCGenericItemBase[] m_items;

        public void SetConfigSettings(string xmlConfig)
        {
            m_xmlConfig = xmlConfig;
        }

        public void SetInterfaceAccessProvider(IRCInterfaceAccessProvider provider)
        {
            m_provider = provider;
        }

        public void GetAllItems(out IRCGenericItemBase[] items)
        {
            if (m_items == null)
                m_items = new IRCGenericItemBase[] { new StatusItem(this), new FlushItem(this), new ResourceItem(this, "OpenMethodUI", "OVEN"),
                    new ResourceItem(this, "OpenConfigUI", "CONNECTIVITY"), new RequestItem(this, "Method Editor at INLET", "QIMEINL2"),
                    new RequestItem(this, "Config Editor", "QIMECfg0"), new RequestItem(this, "Upload Config", "<Request>UploadConfig</Request>"),
                    new PretreatItem() };
            items = m_items;
        }

        public void ReturnedRequestResponse(string xmlResponse)
        {
            MessageBox.Show(xmlResponse, "GC Response");
        }

        private abstract class Item : IRCGenericItem
        {
            public string Name { get; protected set; }
            public string Description { get; protected set; }
            public virtual bool Enabled { get { return true; } }
            public virtual bool IsCheckStyleItem { get { return false; } }
        }

        private class StatusItem : Item, IRCGenericItemUI, IRCGenericItemStatus
        {
            private GCGenericIF m_owner;
            private GCStatusUI m_control;
            private string m_xmlStatus;

            public StatusItem(GCGenericIF owner)
            {
                m_owner = owner;
                Name = Caption = "Device Status";
                Description = "Shows the device status of each poll";
            }

            public string Caption { get; private set; }
            public EUIMode Mode { get { return EUIMode.Modeless; } }
            public override bool IsCheckStyleItem { get { return true; } }

            public object CreateControl()
            {
                m_control = new GCStatusUI();
                m_control.SetConfigSettings(m_owner.m_xmlConfig);
                m_control.SetDeviceStatus(m_xmlStatus);
                return m_control;
            }

            public void SetDeviceStatus(string xmlStatus)
            {
                m_xmlStatus = xmlStatus;
                if (m_control != null && !m_control.IsDisposed)
                    m_control.SetDeviceStatus(xmlStatus);
            }
        }

        // Raises DirectControl; the number of flushes asked for is kept in the host's driver data.
        private class FlushItem : Item, IRCGenericItemAction
        {
            private const string m_COUNTID = "GCGenericIF.FlushCount";
            private GCGenericIF m_owner;

            public FlushItem(GCGenericIF owner)
            {
                m_owner = owner;
                Name = "Flush";
                Description = "Flush the GC (not ready for a few seconds)";
            }

            public void Execute()
            {
                if (m_owner.DirectControl != null)
                    m_owner.DirectControl("<DirectControl command=\"Flush\"/>");
                string count = GCDriverData.Update(m_owner.RequestDriverData, m_owner.StoreDriverData, m_owner.UnlockDriverData, m_COUNTID,
                    EDriverDataScope.DDScopeInstance, old => { int n; int.TryParse(old, out n); return (n + 1).ToString(); });
                if (count != null)
                    Description = string.Format("Flush the GC (asked {0} time(s))", count);
            }
        }

        // Asks the host's "DefaultResources" to open one of its editors.
        private class ResourceItem : Item, IRCGenericItemAction
        {
            private GCGenericIF m_owner;
            private string m_resource;
            private string m_page;

            public ResourceItem(GCGenericIF owner, string resource, string page)
            {
                m_owner = owner;
                m_resource = resource;
                m_page = page;
                Name = resource == "OpenMethodUI" ? "Open Method Editor (" + page + ")" : "Open Config Editor";
                Description = "Asks the host to run " + resource;
            }

            public override bool Enabled { get { return m_owner.m_provider is IRCResourcesProvider; } }

            public void Execute()
            {
                IRCResources resources;
                ((IRCResourcesProvider)m_owner.m_provider).GetResourceInterface("DefaultResources", out resources);
                if (resources == null)
                {
                    MessageBox.Show("The host has no DefaultResources.", "GC Driver");
                    return;
                }
                IRCKeyValueCollection outParameters;
                IRCResourceResult result = resources.ExecuteResourceAction(m_resource, new KeyValues(new KeyValue(m_page)), out outParameters);
                if (result.ResourceResult != EResourceResult.RESOURCEOK)
                    MessageBox.Show(string.Format("{0}: {1} {2}", m_resource, result.ResourceResult, result.ResultString), "GC Driver");
            }
        }

        // Raises DriverRequest with a QIME identifier, or RequestResponse with an XML request.
        private class RequestItem : Item, IRCGenericItemAction
        {
            private GCGenericIF m_owner;
            private string m_request;

            public RequestItem(GCGenericIF owner, string name, string request)
            {
                m_owner = owner;
                m_request = request;
                Name = name;
                Description = "Asks the host for " + request;
            }

            public void Execute()
            {
                IRCDriverRequest[] answers = null;
                try
                {
                    if (!m_request.StartsWith("<"))
                        m_owner.DriverRequest?.Invoke(new[] { m_request }, ref answers);
                    else
                        m_owner.RequestResponse?.Invoke(m_request);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "GC Driver");
                }
            }
        }

        private class PretreatItem : Item, IRCGenericItemPretreatment
        {
            public PretreatItem()
            {
                Name = "Sample Prep";
                Description = "Takes the sample-prep program";
            }

            public void SetPretreatmentSettings(string xmlPretreatSettings)
            {
                int steps = string.IsNullOrEmpty(xmlPretreatSettings) ? 0 : XElement.Parse(xmlPretreatSettings).Elements("Step").Count();
                Description = string.Format("Took a sample-prep program of {0} step(s)", steps);
            }
        }

        private class KeyValue : IRCKeyValueString
        {
            public KeyValue(string value) { Value = value; }
            public string Value { get; private set; }
        }

        private class KeyValues : IRCKeyValueCollection
        {
            public KeyValues(params object[] entries) { Entries = entries; }
            public object[] Entries { get; private set; }
        }
    }
}
