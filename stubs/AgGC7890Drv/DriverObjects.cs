// Stand-in for the GC driver's small data objects handed to the host: trace info, config options,
// resource results and driver data.
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Agilent.RapidControl.ConfigInterfaces;
using Agilent.RapidControl.DataCompareInterfaces;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.DriverStorageInterfaces;
using Agilent.RapidControl.ResourceInterfaces;

namespace Agilent.Analytical.GC7890.Driver
{
    public class GCTraceInfo : IRCChromTraceInfo, IRCChromTraceRunInfo, IRCMonitorTraceDataInfo, IRCChromTraceDataInfo, IRCSignalAssociation
    {
        public string DetectorName { get; set; }
        public string TraceName { get; set; }
        public string YAxisTitle { get; set; }
        public double YAxisMult { get; set; }
        public string DetectorPositionID { get; set; }
        public string DeviceShortName { get; set; }
        public string SignalID { get; set; }
        public int SignalIndex { get; set; }
        public double SampleFreq { get; set; }
        /// <summary>Seconds.</summary>
        public double RunTime { get; set; }
        public double RunDelayTime { get; set; }
        public ESignalAssociationType Association { get; set; }
        public IRCSignalAssociation SignalAssociation { get { return this; } }
        ESignalAssociationType IRCSignalAssociation.SignalAssociation { get { return Association; } }

        /// <summary>Trace n (1-based) of the configuration; method may be null (no run values).</summary>
        internal static GCTraceInfo For(XElement cfg, XElement method, int n)
        {
            List<XElement> dets = GCSettings.Detectors(cfg);
            if (n < 1 || n > dets.Count)
                return null;
            XElement d = dets[n - 1];
            string position = (string)d.Attribute("position") ?? "";
            double mult = GCSettings.D(d, "yMult", 1);
            return new GCTraceInfo
            {
                DetectorName = (string)d.Attribute("type"),
                TraceName = (string)d.Attribute("name"),
                YAxisTitle = (string)d.Attribute("units"),
                YAxisMult = mult == 0 ? 1 : mult,
                DetectorPositionID = position,
                DeviceShortName = (string)d.Attribute("type"),
                SignalID = position + "Signal",
                SignalIndex = n,
                SampleFreq = GCSettings.D(method, "SampleRate", 0),
                RunTime = GCSettings.D(method, "RunTime", 0) * 60,
                Association = position == "Back" ? ESignalAssociationType.BackSignal : ESignalAssociationType.FrontSignal
            };
        }
    }

    public class GCConfigOptions : IRCConfigOptions
    {
        public bool WantPrePostSequencePhases { get; set; }
    }

    public class GCResourceResult : IRCResourceResult
    {
        public GCResourceResult(EResourceResult result, string text)
        {
            ResourceResult = result;
            ResultString = text;
        }

        public EResourceResult ResourceResult { get; private set; }
        public string ResultString { get; private set; }
    }

    public class GCDriverData : IRCDriverData, IRCDriverDataOptions
    {
        public string DriverData { get; set; }
        public EDriverDataScope Scope { get; set; }
        public EDriverDataMode Mode { get; set; }

        /// <summary>Reads ID through the host's driver-data events (null when unknown or unanswered).</summary>
        internal static string Read(RequestDriverDataEventHandler request, string id, EDriverDataScope scope)
        {
            GCDriverData options = new GCDriverData { Scope = scope, Mode = EDriverDataMode.DDModeReadNoLock };
            IRCDriverData data = new GCDriverData();
            int cookie = 0;
            if (request != null)
                request(id, options, ref data, ref cookie);
            return data.DriverData;
        }

        /// <summary>Locks ID, hands its value to update and stores the result, then unlocks.</summary>
        internal static string Update(RequestDriverDataEventHandler request, StoreDriverDataEventHandler store,
            UnlockDriverDataEventHandler unlock, string id, EDriverDataScope scope, Func<string, string> update)
        {
            GCDriverData options = new GCDriverData { Scope = scope, Mode = EDriverDataMode.DDModeRead };
            IRCDriverData data = new GCDriverData();
            int cookie = 0;
            if (request == null || store == null)
                return null;
            request(id, options, ref data, ref cookie);
            data.DriverData = update(data.DriverData);
            store(id, options, data, cookie);
            if (unlock != null)
                unlock(id, options, cookie);
            return data.DriverData;
        }
    }
}
