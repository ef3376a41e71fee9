// Stand-in for the gas chromatograph itself: the one simulated instrument that every driver object of
// this assembly talks to. Its states follow from its settings and from the time since each action.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.Analytical.GC7890.Driver
{
    internal class GCDeviceState
    {
        public EDeviceConnectionStates Connection;
        public EDeviceReadyStates Ready;
        public EDeviceRunStates Run;
        public EDeviceErrorStates Error;
    }

    internal static class GCDevice
    {
        private const double WarmUpSeconds = 2, InitForRunSeconds = 0.5, PostRunSeconds = 2;
        private static readonly object s_sync = new object();
        private static XElement s_cfg, s_method, s_runCfg, s_runMethod;
        private static bool s_connected, s_standby, s_aborted, s_runReported;
        private static DateTime s_initTime = DateTime.Now, s_notReadyUntil, s_phaseDone;
        private static DateTime? s_initForRun, s_runStart;
        private static double s_abortSeconds;
        public static volatile int AbortCount;
        private static int[] s_delivered;
        private static string s_error, s_lastInjection = "";
        private static ETriggerType s_trigger = ETriggerType.DownloadSettingsOnly;
        private static string s_pretreat;
        private static readonly HashSet<string> s_reserved = new HashSet<string>();

        static GCDevice()
        {
            XElement doc = GCSettings.Parse(null);
            s_cfg = doc.Element("Configuration");
            s_method = doc.Element("Method");
        }

        public static XElement Config { get { lock (s_sync) return s_cfg; } }
        public static XElement Method { get { lock (s_sync) return s_method; } }
        public static bool Connected { get { lock (s_sync) return s_connected; } }
        public static string Address { get { lock (s_sync) return (string)s_cfg.Element("Address") ?? ""; } }
        public static string Pretreat { get { lock (s_sync) return s_pretreat; } set { lock (s_sync) s_pretreat = value; } }

        public static string Document()
        {
            lock (s_sync)
                return GCSettings.Doc(s_cfg, s_method).ToString();
        }

        public static void SetConfiguration(XElement cfg)
        {
            lock (s_sync)
                s_cfg = new XElement(cfg);
        }

        public static void SetMethod(XElement method, ETriggerType trigger)
        {
            lock (s_sync)
            {
                s_method = new XElement(method);
                s_trigger = trigger;
            }
        }

        public static void SetAddress(string address)
        {
            XElement cfg = new XElement(Config);
            cfg.SetElementValue("Address", address ?? "");
            SetConfiguration(cfg);
        }

        public static void Connect()
        {
            lock (s_sync)
                if (!s_connected)
                {
                    s_connected = true;
                    s_initTime = DateTime.Now;
                    s_notReadyUntil = s_initTime.AddSeconds(WarmUpSeconds);
                }
        }

        public static void Disconnect()
        {
            lock (s_sync)
                s_connected = false;
        }

        public static double SecondsSinceInit { get { lock (s_sync) return (DateTime.Now - s_initTime).TotalSeconds; } }

        private static double RunSeconds(XElement method) { return GCSettings.D(method, "RunTime", 0) * 60; }
        private static double Rate(XElement method) { return Math.Max(0.001, GCSettings.D(method, "SampleRate", 1)); }

        private static EDeviceRunStates RunState(DateTime now)
        {
            if (s_runStart == null)
                return s_initForRun != null ? EDeviceRunStates.PreRun : s_standby ? EDeviceRunStates.Standby : EDeviceRunStates.Idle;
            EDeviceRunStates idle = s_standby ? EDeviceRunStates.Standby : EDeviceRunStates.Idle;
            if (s_aborted)
                return idle;
            double t = (now - s_runStart.Value).TotalSeconds, rt = RunSeconds(s_runMethod);
            return t < 0 ? EDeviceRunStates.Injecting : t < rt ? EDeviceRunStates.Running
                : t < rt + PostRunSeconds ? EDeviceRunStates.PostRun : idle;
        }

        public static GCDeviceState State()
        {
            lock (s_sync)
            {
                DateTime now = DateTime.Now;
                EDeviceRunStates run = RunState(now);
                bool ready = s_connected && s_error == null && now >= s_notReadyUntil
                    && (run == EDeviceRunStates.Idle || run == EDeviceRunStates.PreRun);
                return new GCDeviceState
                {
                    Connection = s_connected ? EDeviceConnectionStates.Online : EDeviceConnectionStates.Offline,
                    Ready = ready ? EDeviceReadyStates.Ready : EDeviceReadyStates.NotReady,
                    Run = run,
                    Error = s_error == null ? EDeviceErrorStates.NoError : EDeviceErrorStates.Error
                };
            }
        }

        public static void NotReadyFor(double seconds)
        {
            lock (s_sync)
            {
                DateTime until = DateTime.Now.AddSeconds(seconds);
                if (until > s_notReadyUntil)
                    s_notReadyUntil = until;
            }
        }

        public static void SetError(string message)
        {
            lock (s_sync)
                s_error = message;
        }

        public static void InitializeForRun()
        {
            lock (s_sync)
            {
                s_initForRun = DateTime.Now;
                s_runStart = null;
                s_aborted = s_runReported = s_standby = false;
                s_error = null;
            }
        }

        public static bool IsInitializedForRun()
        {
            lock (s_sync)
                return s_connected && s_initForRun != null && s_runStart == null
                    && DateTime.Now >= s_initForRun.Value.AddSeconds(InitForRunSeconds);
        }

        public static bool IsReadyForInjection()
        {
            return IsInitializedForRun() && State().Ready == EDeviceReadyStates.Ready;
        }

        /// <summary>Starts a run of the current method after delaySeconds (sample prep, injection).</summary>
        public static void BeginRun(double delaySeconds, string injection)
        {
            lock (s_sync)
            {
                if (s_initForRun == null)
                    s_initForRun = DateTime.Now;
                s_runStart = DateTime.Now.AddSeconds(delaySeconds);
                s_runCfg = s_cfg;
                s_runMethod = s_method;
                s_delivered = new int[GCSettings.Detectors(s_cfg).Count];
                s_lastInjection = injection;
                s_aborted = s_runReported = false;
                s_error = null;
            }
        }

        public static ETriggerType Trigger { get { lock (s_sync) return s_trigger; } }

        /// <summary>The points of signal n (1-based) that run time has produced since the last call.</summary>
        public static void ChromData(int n, out double[] times, out double[] values)
        {
            times = values = new double[0];
            lock (s_sync)
            {
                if (s_runStart == null)
                    return;
                List<XElement> dets = GCSettings.Detectors(s_runCfg);
                if (n < 1 || n > dets.Count)
                    throw new ArgumentOutOfRangeException("signalNumber", string.Format("Signal {0} does not exist: the configuration has {1} detectors.", n, dets.Count));
                double rate = Rate(s_runMethod), rt = RunSeconds(s_runMethod);
                double elapsed = (DateTime.Now - s_runStart.Value).TotalSeconds;
                int last = (int)(rt * rate) + 1;
                int due = (s_aborted || elapsed >= rt) ? last : Math.Max(0, Math.Min(last, (int)(elapsed * rate)));
                int from = s_delivered[n - 1];
                if (due <= from)
                    return;
                double mult = GCSettings.D(dets[n - 1], "yMult", 1);
                times = new double[due - from];
                values = new double[due - from];
                for (int i = 0; i < times.Length; i++)
                {
                    double sec = (from + i) / rate;
                    times[i] = sec;
                    values[i] = s_aborted && sec > s_abortSeconds ? 0
                        : GCSettings.SignalValue(s_runCfg, s_runMethod, n - 1, sec / 60) / (mult == 0 ? 1 : mult);
                }
                s_delivered[n - 1] = due;
            }
        }

        /// <summary>Ends the run now; what it has not yet produced comes out as zeros. False if no run.</summary>
        public static bool Abort(out string message)
        {
            lock (s_sync)
            {
                message = null;
                EDeviceRunStates run = RunState(DateTime.Now);
                if (run == EDeviceRunStates.Idle || run == EDeviceRunStates.Standby)
                    return false;
                if (s_runStart == null)
                    BeginRun(0, "no injection");
                s_abortSeconds = (DateTime.Now - s_runStart.Value).TotalSeconds;
                AbortCount++;
                s_aborted = true;
                s_error = null;
                message = string.Format("Run aborted at {0:0.###} min of {1} min ({2}).",
                    Math.Max(0, s_abortSeconds) / 60, GCSettings.D(s_runMethod, "RunTime", 0), s_lastInjection);
                return true;
            }
        }

        /// <summary>True once the run (and its post-run time) is over; report is set the first time only.</summary>
        public static bool IsRunComplete(out string report)
        {
            lock (s_sync)
            {
                report = null;
                if (s_runStart == null)
                    return s_initForRun == null;
                EDeviceRunStates run = RunState(DateTime.Now);
                if (run != EDeviceRunStates.Idle && run != EDeviceRunStates.Standby)
                    return false;
                if (!s_runReported && !s_aborted)
                    report = string.Format("Run complete: {0}; {1} min at {2} Hz, {3} signals.", s_lastInjection,
                        GCSettings.D(s_runMethod, "RunTime", 0), GCSettings.D(s_runMethod, "SampleRate", 0), s_delivered.Length);
                s_runReported = true;
                s_initForRun = null;
                return true;
            }
        }

        /// <summary>Pre (standby false) or post (standby true) sequence phase: busy for half a second.</summary>
        public static void SequencePhase(bool standby)
        {
            lock (s_sync)
            {
                s_standby = standby;
                s_phaseDone = DateTime.Now.AddSeconds(0.5);
            }
            NotReadyFor(0.5);
        }

        public static bool IsPhaseComplete { get { lock (s_sync) return DateTime.Now >= s_phaseDone; } }

        /// <summary>Reserves every resource or none; returns those already taken.</summary>
        public static List<string> Reserve(IEnumerable<string> resources)
        {
            lock (s_sync)
            {
                List<string> taken = resources.Where(r => s_reserved.Contains(r)).ToList();
                if (taken.Count == 0)
                    s_reserved.UnionWith(resources);
                return taken;
            }
        }

        /// <summary>Releases the resources; returns those that were not reserved.</summary>
        public static List<string> Release(IEnumerable<string> resources)
        {
            lock (s_sync)
            {
                List<string> missing = resources.Where(r => !s_reserved.Contains(r)).ToList();
                s_reserved.ExceptWith(resources);
                return missing;
            }
        }

        /// <summary>Monitor value of trace n (1-based, 99 = oven temperature) at sec since InitializeDevice.</summary>
        public static double MonitorValue(int n, double sec)
        {
            lock (s_sync)
            {
                double runMin = Math.Max(0.01, GCSettings.D(s_method, "RunTime", 1));
                double tMin = (sec / 60) % runMin;
                if (n == 99)
                    return GCSettings.OvenTemp(s_method, tMin);
                double mult = GCSettings.D(GCSettings.Detectors(s_cfg).ElementAtOrDefault(n - 1), "yMult", 1);
                return GCSettings.SignalValue(s_cfg, s_method, n - 1, tMin) / (mult == 0 ? 1 : mult);
            }
        }

        public static double MonitorRate { get { lock (s_sync) return Rate(s_method); } }

        public static string StatusXml()
        {
            GCDeviceState st = State();
            lock (s_sync)
            {
                DateTime now = DateTime.Now;
                double elapsed = s_runStart == null || st.Run == EDeviceRunStates.Idle ? 0 : Math.Max(0, (now - s_runStart.Value).TotalSeconds / 60);
                double sec = (now - s_initTime).TotalSeconds;
                List<XElement> dets = GCSettings.Detectors(s_cfg);
                return new XElement("GCStatus",
                    new XElement("Connection", st.Connection), new XElement("Ready", st.Ready),
                    new XElement("Run", st.Run), new XElement("Error", st.Error),
                    new XElement("ErrorMessage", s_error ?? ""),
                    new XElement("Address", (string)s_cfg.Element("Address") ?? ""),
                    new XElement("Trigger", s_trigger),
                    new XElement("OvenTemperature", GCSettings.F(Math.Round(GCSettings.OvenTemp(s_runMethod ?? s_method, elapsed), 2))),
                    new XElement("RunElapsedMinutes", GCSettings.F(Math.Round(elapsed, 3))),
                    new XElement("LastInjection", s_lastInjection),
                    new XElement("ReservedResources", string.Join(",", s_reserved.OrderBy(r => r))),
                    new XElement("Detectors", dets.Select((d, i) => new XElement("Detector",
                        new XAttribute("name", (string)d.Attribute("name") ?? ""),
                        new XAttribute("value", GCSettings.F(Math.Round(GCSettings.SignalValue(s_cfg, s_method, i, (sec / 60) % Math.Max(0.01, GCSettings.D(s_method, "RunTime", 1))), 3)))))))
                    .ToString();
            }
        }
    }
}
