// Stand-in for the GC driver's process object (ProcessIF): the method as data — trace run info,
// listings, audit trails, consistency, autosampler checks and sample-prep programs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.DriverStorageInterfaces;
using Agilent.RapidControl.ProcessInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.Analytical.GC7890.Driver
{
    public class GCProcessIF : IRCProcessIFChromTrace, IRCProcessIFFormatMethodSettings, IRCProcessIFFormatMethodSettingsXML,
        IRCProcessIFAutosampler, IRCProcessIFFormatPretreatSettings, IRCProcessIFMethodSettingsAuditTrail,
        IRCProcessIFMethodSettingsAuditTrailXML, IRCProcessIFControl, IRCProcessIFMethodResolution, IRCDriverDataEventsIF
    {
        private XElement m_cfg;
        private XElement m_method;
        private string m_pretreat;

        public GCProcessIF()
        {
            XElement doc = GCSettings.Parse(null);
            m_cfg = doc.Element("Configuration");
            m_method = doc.Element("Method");
        }

        public event RequestResponseEventHandler RequestResponse;
        public event RequestDriverDataEventHandler RequestDriverData;
        public event StoreDriverDataEventHandler StoreDriverData;
        public event UnlockDriverDataEventHandler UnlockDriverData;

        public void SetConfigSettings(string xmlConfig)
        {
            m_cfg = GCSettings.Parse(xmlConfig).Element("Configuration");
        }

        /// <summary>"?" asks the instrument for its actual method (RequestResponse, answered by ReturnedRequestResponse).</summary>
        public void SetMethodSettings(string xmlMethod)
        {
            if (xmlMethod != null && xmlMethod.Trim() == "?" && RequestResponse != null)
                RequestResponse("<Request>UploadMethod</Request>");
            else
            {
                XElement doc = GCSettings.Parse(xmlMethod);
                m_method = doc.Element("Method");
                string address = (string)doc.Element("Configuration").Element("Address");
                if (!string.IsNullOrEmpty(address))
                    m_cfg.SetElementValue("Address", address);
            }
        }

        public void ReturnedRequestResponse(string xmlResponse)
        {
            XElement root = XElement.Parse(xmlResponse);
            if (root.Name.LocalName == "GCSettings")
                m_method = GCSettings.Parse(xmlResponse).Element("Method");
        }

        public void GetMethodSettings(out string xmlMethod)
        {
            xmlMethod = GCSettings.Doc(m_cfg, m_method).ToString();
        }

        public void GetChromTraceRunInfo(int traceNumber, out IRCChromTraceRunInfo runInfo)
        {
            runInfo = GCTraceInfo.For(m_cfg, m_method, traceNumber);
        }

        public string FormatMethodSettings()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("7890 GC method (instrument '{0}')", (string)m_cfg.Element("Address")).AppendLine();
            sb.AppendFormat("Run time {0} min, sample rate {1} Hz, injection volume {2} uL", GCSettings.D(m_method, "RunTime", 0),
                GCSettings.D(m_method, "SampleRate", 0), GCSettings.D(m_method, "InjectionVolume", 0)).AppendLine();
            return sb.Append(GCSettings.Listing("Settings:", m_method)).ToString();
        }

        public string FormatMethodSettingsXML()
        {
            return m_method.ToString();
        }

        public string GetMethodSettingsAuditTrail(string xmlMethodInitial, string xmlMethodNew)
        {
            return GCSettings.AuditTrailText("Method changes:", GCSettings.Parse(xmlMethodInitial).Element("Method"),
                GCSettings.Parse(xmlMethodNew).Element("Method"));
        }

        public string GetMethodSettingsAuditTrailXML(string xmlMethodInitial, string xmlMethodNew)
        {
            return new XElement("AuditTrail", GCSettings.Changes(GCSettings.Parse(xmlMethodInitial).Element("Method"),
                GCSettings.Parse(xmlMethodNew).Element("Method")).Select(c => new XElement("Change",
                    new XAttribute("item", c[0]), new XAttribute("old", c[1]), new XAttribute("new", c[2])))).ToString();
        }

        public EConsistentMethod IsConsistentMethod(string xmlMethod, out string message)
        {
            List<string> problems = new List<string>();
            try
            {
                XElement method = GCSettings.Parse(xmlMethod).Element("Method");
                List<string> detectors = GCSettings.Detectors(m_cfg).Select(d => (string)d.Attribute("name")).ToList();
                XElement signals = method.Element("Signals");
                List<string> used = signals == null ? new List<string>() : signals.Elements("Signal").Select(s => (string)s.Attribute("detector")).ToList();
                foreach (string d in used.Where(u => !detectors.Contains(u)))
                    problems.Add(string.Format("The method has settings for detector '{0}', which the configuration does not have.", d));
                foreach (string d in detectors.Where(d => !used.Contains(d)))
                    problems.Add(string.Format("The method has no settings for the configured detector '{0}'.", d));
                if (GCSettings.D(method, "RunTime", 0) <= 0)
                    problems.Add("The run time must be greater than 0 min.");
                if (GCSettings.D(method, "SampleRate", 0) <= 0)
                    problems.Add("The sample rate must be greater than 0 Hz.");
                string volume = CheckVolume(m_cfg, GCSettings.D(method, "InjectionVolume", 0));
                if (volume != null)
                    problems.Add(volume);
            }
            catch (Exception ex)
            {
                problems.Add("The method cannot be read: " + ex.Message);
            }
            message = string.Join(Environment.NewLine, problems);
            return problems.Count == 0 ? EConsistentMethod.Consistent : EConsistentMethod.Inconsistent;
        }

        private static bool UsesTray(string injectorID)
        {
            return injectorID == "GC_Front" || injectorID == "GC_Back" || (injectorID ?? "").StartsWith("GC_Valve");
        }

        private static void TrayRange(XElement cfg, out int first, out int last)
        {
            XElement tray = cfg.Element("Autosampler") == null ? null : cfg.Element("Autosampler").Element("Tray");
            first = (int)GCSettings.D(tray, "firstVial", 1);
            last = (int)GCSettings.D(tray, "lastVial", first);
        }

        /// <summary>Null when the vial is in the configured tray, else why not.</summary>
        internal static string CheckVial(XElement cfg, string injectorID, string vial)
        {
            if (!UsesTray(injectorID))
                return string.Format("Injector '{0}' takes no vials.", injectorID);
            int first, last, n;
            TrayRange(cfg, out first, out last);
            if (!int.TryParse(vial, out n))
                return string.Format("Vial '{0}' is not a vial number.", vial);
            if (n < first || n > last)
                return string.Format("Vial {0} is outside the tray of {1}: valid vials are {2} to {3}.", n, injectorID, first, last);
            return null;
        }

        /// <summary>Null when the volume fits the configured syringe, else why not.</summary>
        internal static string CheckVolume(XElement cfg, double volume)
        {
            XElement syringe = cfg.Element("Autosampler") == null ? null : cfg.Element("Autosampler").Element("Syringe");
            double min = GCSettings.D(syringe, "minVolume", 0), max = GCSettings.D(syringe, "maxVolume", double.MaxValue);
            if (volume < min || volume > max)
                return string.Format("Injection volume {0} uL is outside the syringe range {1} to {2} uL.", GCSettings.F(volume), GCSettings.F(min), GCSettings.F(max));
            return null;
        }

        /// <summary>The vial after the one this injector used last (driver data), or the tray's first.</summary>
        public void GetDefaultVial(string injectorID, out string defaultVial)
        {
            int first, last, n;
            TrayRange(m_cfg, out first, out last);
            string used = GCDriverData.Read(RequestDriverData, "GC7890.LastVial." + injectorID, EDriverDataScope.DDScopeGlobal);
            defaultVial = (int.TryParse(used, out n) && n >= first && n < last ? n + 1 : first).ToString();
        }

        public void GetValidVialDescription(string injectorID, out string vialDescLow, out string vialDescHigh)
        {
            int first, last;
            TrayRange(m_cfg, out first, out last);
            bool tray = UsesTray(injectorID);
            vialDescLow = tray ? first.ToString() : "0";
            vialDescHigh = tray ? last.ToString() : "0";
        }

        public bool ValidateInjectionVolume(string injectorID, double volume, string vial, out string response)
        {
            response = CheckVolume(m_cfg, volume) ?? "";
            return response.Length == 0;
        }

        public bool ValidateVial(string injectorID, string vial, out string response)
        {
            response = CheckVial(m_cfg, injectorID, vial) ?? "";
            return response.Length == 0;
        }

        /// <summary>On success response is the new vial number, else why it cannot be done.</summary>
        public bool IncrementVial(string injectorID, string vial, int increment, out string response)
        {
            int n;
            response = CheckVial(m_cfg, injectorID, vial);
            if (response != null)
                return false;
            n = int.Parse(vial) + increment;
            response = CheckVial(m_cfg, injectorID, n.ToString()) ?? n.ToString();
            return response == n.ToString();
        }

        public void GetDefaultPretreatSettings(out string xmlPretreatSettings)
        {
            int first, last;
            TrayRange(m_cfg, out first, out last);
            XElement syringe = m_cfg.Element("Autosampler") == null ? null : m_cfg.Element("Autosampler").Element("Syringe");
            string half = GCSettings.F(GCSettings.D(syringe, "maxVolume", 10) / 2);
            string target = Math.Min(first + 1, last).ToString();
            xmlPretreatSettings = new XElement("SamplePrep",
                Step("Draw", first.ToString(), half, null), Step("Dispense", target, half, null),
                Step("Mix", target, null, "3"), Step("Wait", null, null, "1"),
                Step("Inject", target, GCSettings.F(GCSettings.D(m_method, "InjectionVolume", 1)), null)).ToString();
        }

        private static XElement Step(string action, string vial, string volume, string seconds)
        {
            return new XElement("Step", new XAttribute("action", action), vial == null ? null : new XAttribute("vial", vial),
                volume == null ? null : new XAttribute("volume", volume), seconds == null ? null : new XAttribute("seconds", seconds));
        }

        public void SetPretreatSettings(string xmlPretreatSettings)
        {
            m_pretreat = xmlPretreatSettings;
        }

        public string FormatPretreatSettings()
        {
            StringBuilder sb = new StringBuilder("Sample prep program").AppendLine();
            int i = 0;
            foreach (XElement s in XElement.Parse(m_pretreat).Elements("Step"))
            {
                sb.AppendFormat("  {0}. {1}", ++i, (string)s.Attribute("action"));
                if (s.Attribute("volume") != null)
                    sb.AppendFormat(" {0} uL", (string)s.Attribute("volume"));
                if (s.Attribute("vial") != null)
                    sb.AppendFormat(" vial {0}", (string)s.Attribute("vial"));
                if (s.Attribute("seconds") != null)
                    sb.AppendFormat(" for {0} s", (string)s.Attribute("seconds"));
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }
}
