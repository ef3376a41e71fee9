// Stand-in for the GC driver's method editor: a grid over the <Method> part of the settings document,
// with validation, dirty/read-only state, pages, device status, method resolution and upload.
using System;
using System.Collections.Generic;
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
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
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
                if (message == null && m_part.Element(name) != null && GCSettings.D(m_part, name, 0) <= 0)
                    message = string.Format("{0} must be greater than 0 (\"{1}\").", name, m_part.Element(name).Value);
            }
            if (message == null && m_part.Element("InjectionVolume") != null)
                message = GCProcessIF.CheckVolume(m_doc.Element("Configuration"), GCSettings.D(m_part, "InjectionVolume", 0));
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
                    .Concat(status.Descendants().Where(e => !e.HasElements && e.Value.Length > 0).Select(e => e.Name.LocalName + "=" + e.Value)).ToArray());
            }
            catch (Exception) { }
            m_lblStatus.Text = string.Format("{0}Status {1:T}: {2}", m_grid.ReadOnly ? "Read only. " : "", DateTime.Now, text);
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

        // Keeps the given method's values where they fit this configuration: signals only for its
        // detectors (defaults for the missing ones), positive run time and rate, volume within the syringe.
        public void ResolveMethod(string xmlMethod)
        {
            XElement cfg = m_doc.Element("Configuration");
            XElement method = GCSettings.Parse(xmlMethod).Element("Method");
            XElement defaults = GCSettings.DefaultMethod(cfg);
            List<string> detectors = GCSettings.Detectors(cfg).Select(d => (string)d.Attribute("name")).ToList();
            List<string> changes = new List<string>();
            if (method.Element("Signals") == null)
                method.Add(new XElement("Signals"));
            XElement signals = method.Element("Signals");
            foreach (XElement signal in signals.Elements("Signal").Where(e => !detectors.Contains((string)e.Attribute("detector"))).ToList())
            {
                signal.Remove();
                changes.Add("dropped " + (string)signal.Attribute("detector"));
            }
            foreach (XElement signal in defaults.Element("Signals").Elements("Signal"))
            {
                string detector = (string)signal.Attribute("detector");
                if (!signals.Elements("Signal").Any(e => (string)e.Attribute("detector") == detector))
                {
                    signals.Add(signal);
                    changes.Add("added " + detector);
                }
            }
            foreach (string name in new[] { "RunTime", "SampleRate" })
            {
                if (GCSettings.D(method, name, 0) <= 0)
                {
                    method.SetElementValue(name, defaults.Element(name).Value);
                    changes.Add(name + " " + defaults.Element(name).Value);
                }
            }
            XElement syringe = cfg.Descendants("Syringe").FirstOrDefault();
            double volume = GCSettings.D(method, "InjectionVolume", 0);
            double fitted = Math.Max(GCSettings.D(syringe, "minVolume", 0), Math.Min(GCSettings.D(syringe, "maxVolume", double.MaxValue), volume));
            if (fitted != volume)
            {
                method.SetElementValue("InjectionVolume", GCSettings.F(fitted));
                changes.Add("InjectionVolume " + GCSettings.F(fitted));
            }
            SetPart(GCSettings.Doc(cfg, method).ToString(), "Method");
            m_lblStatus.Text = "Method resolved: " + (changes.Count == 0 ? "no changes" : string.Join(", ", changes.ToArray()));
            OnEdited();
        }

        protected override bool CanEdit()
        {
            return HostAllows(DriverRequest, EDriverRequestedItem.CanEditMethod, "The host does not allow method edits now.");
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
