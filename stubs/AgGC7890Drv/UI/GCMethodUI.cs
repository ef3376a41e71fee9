// Stand-in for the GC driver's method editor: a grid over the <Method> part of the settings document,
// with validation, dirty/read-only state, pages, device status, method resolution and upload.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.RapidControl.DriverStorageInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.Common;
using Agilent.RapidControl.UI.MethodInterfaces;

namespace Agilent.Analytical.GC7890.Driver
{
    public class GCMethodUI : GCXmlView, IRCUIMethodBase, IRCUIMethodControl, IRCUIMethodModifyState, IRCUIMethodResolution, IRCBookmark, IRCDriverDataEventsIF
    {
        private static readonly string[] s_pages = { "INJ", "VALVE", "INLET", "COLUMN", "OVEN", "DETECTOR", "THERMAL_AUX", "EVENTS",
            "SIGNALS", "CONFIGURATION", "APPS", "COUNTERS", "READINESS", "CALCULATORS" };

        public event DriverRequestEventHandler DriverRequest;
        public event RequestResponseEventHandler RequestResponse;
        public event DirtyEventHandler DirtyEvent;

        private bool m_bDirty;
        private Button m_btnUpload;

        public GCMethodUI() : base("Method")
        {
            m_btnUpload = AddButton("Upload Method", delegate
            {
                if (RequestResponse != null && CanEdit())
                    RequestResponse("<Request>UploadMethod</Request>");
            });
            ShowItems(m_doc.Element("Method"));
        }

        public void SetConfigSettings(string xmlConfig)
        {
            SetPart(xmlConfig, "Configuration");
        }

        public void SetMethodSettings(string xmlMethod)
        {
            SetPart(xmlMethod, "Method");
            m_bDirty = false;
        }

        public void GetMethodSettings(out string xmlMethod)
        {
            xmlMethod = Document;
        }

        public bool ValidateMethodSettings()
        {
            string message = CheckValues();
            foreach (string name in new[] { "RunTime", "SampleRate" })
            {
                double value;
                string text = ValueOf(m_part, name);
                if (message == null && text != null && (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) || value <= 0))
                    message = string.Format("{0} must be greater than 0 (\"{1}\").", name, text);
            }
            return Report(message, "GC Method");
        }

        public void ActivateTab(int tab, int subTab)
        {
            if (tab >= 0 && tab < s_pages.Length)
                NavigateTo(s_pages[tab]);
            else
                RestorePage();
        }

        public void ShowHelp()
        {
            MessageBox.Show("GC method: each row is one value of the method (run time in minutes, sample rate in Hz, oven, " +
                "injection volume, the peaks of each detector's trace). Edit the Value column; numbers must stay numbers, " +
                "RunTime and SampleRate must be greater than 0.\n\nUpload Method reads the method of the connected GC.",
                "GC Method Help");
        }

        public void SetDeviceStatus(string xmlStatus)
        {
            string text = xmlStatus;
            try
            {
                XElement status = XElement.Parse(xmlStatus);
                text = string.Join("; ", status.Attributes().Select(a => a.Name.LocalName + "=" + a.Value)
                    .Concat(status.Descendants().Where(e => !e.HasElements).Select(e => e.Name.LocalName + "=" + e.Value)).ToArray());
            }
            catch (Exception) { }
            m_lblStatus.Text = string.Format("Status {0:T}: {1}", DateTime.Now, text);
        }

        public void ReturnedRequestResponse(string xmlResponse)
        {
            string xml = CheckResponse(xmlResponse);
            if (xml != null)
            {
                SetPart(xml, "Method");
                m_lblStatus.Text = "Method uploaded from the GC.";
                OnEdited();
            }
        }

        public bool IsDirty()
        {
            return m_bDirty;
        }

        public void SetReadOnlyMode(bool readOnly)
        {
            m_grid.ReadOnly = readOnly;
            m_grid.Columns[0].ReadOnly = true;
            m_btnUpload.Enabled = !readOnly;
            m_lblStatus.Text = readOnly ? "Read only" : "";
        }

        // Keeps the given method's values, without the detectors this configuration lacks.
        public void ResolveMethod(string xmlMethod)
        {
            XElement doc = GCSettings.Parse(GCSettings.Merge(Document, xmlMethod));
            HashSet<string> detectors = new HashSet<string>(DetectorNames(doc.Element("Configuration")), StringComparer.OrdinalIgnoreCase);
            List<XElement> dropped = doc.Element("Method").Descendants().Where(e => DetectorNames(e, false).Any(n => !detectors.Contains(n))).ToList();
            foreach (XElement e in dropped)
                e.Remove();
            SetPart(doc.ToString(), "Method");
            m_lblStatus.Text = string.Format("Method resolved: {0} item(s) for detectors not configured were dropped.", dropped.Count);
            OnEdited();
        }

        private static IEnumerable<string> DetectorNames(XElement part)
        {
            return part.Descendants().SelectMany(e => DetectorNames(e, true));
        }

        private static IEnumerable<string> DetectorNames(XElement e, bool config)
        {
            XAttribute a = e.Attribute(config ? "name" : "detector");
            if (a != null && (!config || e.Name.LocalName == "Detector"))
                yield return a.Value;
        }

        private static string ValueOf(XElement part, string name)
        {
            XElement e = part.Descendants(name).FirstOrDefault();
            if (e != null)
                return e.Value;
            XAttribute a = part.DescendantsAndSelf().Select(x => x.Attribute(name)).FirstOrDefault(x => x != null);
            return a == null ? null : a.Value;
        }

        protected override bool CanEdit()
        {
            return GCUIHelp.HostAllows(DriverRequest, EDriverRequestedItem.CanEditMethod, "The host does not allow method edits now.");
        }

        protected override void OnEdited()
        {
            if (m_bDirty)
                return;
            m_bDirty = true;
            if (DirtyEvent != null)
                DirtyEvent();
        }
    }
}
