// Stand-in for the GC driver's configuration object (ConfigIF) and auto-configuration control
// (AutoConfigControl): the configuration as data — defaults, traces, options, listing, audit trail.
using System.Linq;
using System.Xml.Linq;
using Agilent.RapidControl.AutoConfigControlInterfaces;
using Agilent.RapidControl.ConfigInterfaces;
using Agilent.RapidControl.DataInterfaces;

namespace Agilent.Analytical.GC7890.Driver
{
    public class GCConfigIF : IRCConfigIFChromTrace, IRCConfigIFAutoCFGBase, IRCConfigIFFormatConfigSettings, IRCConfigIFConfigAuditTrail
    {
        private XElement m_cfg = GCSettings.Parse(null).Element("Configuration");

        public void SetConfigSettings(string xmlConfig)
        {
            m_cfg = GCSettings.Parse(xmlConfig).Element("Configuration");
        }

        public void GetDefaultConfigSettings(out string xmlConfig)
        {
            xmlConfig = GCSettings.DefaultDocument();
        }

        public void GetConfigOptions(out IRCConfigOptions configOptions)
        {
            configOptions = new GCConfigOptions { WantPrePostSequencePhases = GCSettings.WantsSequencePhases(m_cfg) };
        }

        public int GetTotalNumberOfChromTraces()
        {
            return GCSettings.Detectors(m_cfg).Count;
        }

        public void GetChromTraceInfo(int traceNumber, out IRCChromTraceInfo traceInfo)
        {
            traceInfo = GCTraceInfo.For(m_cfg, null, traceNumber);
        }

        public void SetAutoConfigSettings(string xmlAutoConfig)
        {
            SetConfigSettings(xmlAutoConfig);
        }

        /// <summary>The configuration with a default method for its detectors.</summary>
        public void GetConfigSettings(out string xmlConfig)
        {
            xmlConfig = GCSettings.Doc(m_cfg, GCSettings.DefaultMethod(m_cfg)).ToString();
        }

        public string FormatConfigSettings()
        {
            return GCSettings.Listing(string.Format("7890 GC configuration: {0} inlets, {1} detectors",
                m_cfg.Element("Inlets") == null ? 0 : m_cfg.Element("Inlets").Elements().Count(), GetTotalNumberOfChromTraces()), m_cfg);
        }

        public string GetConfigAuditTrail(string xmlConfigInitial, string xmlConfigNew)
        {
            return GCSettings.AuditTrailText("Configuration changes:", GCSettings.Parse(xmlConfigInitial).Element("Configuration"),
                GCSettings.Parse(xmlConfigNew).Element("Configuration"));
        }
    }

    public class GCAutoConfigControl : IRCAutoConfigControlIF
    {
        private string m_address = "";

        public void SetAutoConfigInfo(string autoSetup)
        {
            XElement address = XElement.Parse(autoSetup).Element("Address");
            m_address = address == null ? "" : address.Value.Trim();
        }

        public void GetDeviceInformation(out string[] deviceList, out string[] xmlList)
        {
            XElement doc = GCSettings.Parse(null);
            doc.Element("Configuration").SetElementValue("Address", m_address);
            deviceList = new[] { "7890 GC at " + m_address };
            xmlList = new[] { doc.ToString() };
        }
    }
}
