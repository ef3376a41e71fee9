// Stand-in for the GC driver's control object (ControlIF): connects to the simulated GC (GCDevice),
// reports its states, downloads settings, runs injections and hands out monitor and run data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Agilent.Analytical.WS7890.Client;
using Agilent.RapidControl.ControlInterfaces;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.DriverStorageInterfaces;
using Agilent.RapidControl.RCObjects;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.SequenceInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.Analytical.GC7890.Driver
{
    public delegate void SignalDataCallback(int signalHandle, double[] data);
    public delegate void SignalMessageCallback(int signalHandle, byte[] message);

    public class GCController : IRCControlRun, IRCControlIFExtendedLogInformation, IRCControlDeviceControl,
        IRCControlMethodUpload, IRCControlDeviceStatus, IRCControlMonitorTrace, IRCControlChromTraces,
        IRCControlAutosampler, IRCControlPreSequencePhase, IRCControlPostSequencePhase,
        IRCControlFullSequenceResources, IRCDriverDataEventsIF, IDisposable
    {
        private class TraceMonitor
        {
            public int Handle, Sent, Ticks;
            public SignalSourceInfo Source;
            public DateTime Start;
            public SignalDataCallback Data;
            public SignalMessageCallback Message;
            public Timer Timer;
            public volatile bool Stopped;
        }

        private static int s_nextHandle = 100;
        private readonly object m_gate = new object();
        private readonly Dictionary<int, int> m_monitorNext = new Dictionary<int, int>();
        private readonly Dictionary<int, TraceMonitor> m_traceMonitors = new Dictionary<int, TraceMonitor>();
        private Timer m_stateTimer;
        private volatile bool m_active;
        private GCDeviceState m_reported = new GCDeviceState();

        public event ConnectionStateEventHandler SetDeviceConnectionState;
        public event ReadyStateEventHandler SetDeviceReadyState;
        public event RunStateEventHandler SetDeviceRunState;
        public event ErrorStateEventHandler SetDeviceErrorState;
        public event LogErrorEventHandler LogError;
        public event DeviceNotificationEventHandler DeviceNotification;
        public event ControlLogError2EventHandler LogError2;
        public event RequestDriverDataEventHandler RequestDriverData;
        public event StoreDriverDataEventHandler StoreDriverData;
        public event UnlockDriverDataEventHandler UnlockDriverData;

        private void Log(ELogErrorCodes code, string message, string details)
        {
            LogError?.Invoke(code, message, details ?? message);
        }

        private void Log2(ExtendedLogEventArg.LogCategory category, ExtendedLogEventArg.Action reaction, string message)
        {
            LogError2?.Invoke(this, new ExtendedLogEventArg(category, reaction, message));
        }

        private void Notify(EDeviceNotification id, XElement xml)
        {
            DeviceNotification?.Invoke(id, xml.ToString(SaveOptions.DisableFormatting));
        }

        public void SetConfigSettings(string xmlConfig)
        {
            XElement cfg = GCSettings.Parse(xmlConfig).Element("Configuration");
            GCDevice.SetConfiguration(cfg);
            Notify(EDeviceNotification.ConfigurationChanged, new XElement("Configuration",
                new XAttribute("address", (string)cfg.Element("Address") ?? ""), new XAttribute("detectors", GCSettings.Detectors(cfg).Count)));
        }

        public void SetConnectionInfo(IRCConnectionInfo connectionInfo)
        {
            if (connectionInfo != null)
                GCDevice.SetAddress(connectionInfo.Address);
        }

        public void InitializeDevice()
        {
            GCDevice.Connect();
            m_active = true;
            string count = GCDriverData.Update(RequestDriverData, StoreDriverData, UnlockDriverData, "GC7890.Connections",
                EDriverDataScope.DDScopeInstance, old => { int n; return ((int.TryParse(old, out n) ? n : 0) + 1).ToString(); });
            Log(ELogErrorCodes.LogInformationMessage, string.Format("Connected to 7890 GC at '{0}'{1}.", GCDevice.Address,
                count == null ? "" : " (connection " + count + ")"), null);
            ReportStates();
            if (m_stateTimer == null)
                m_stateTimer = new Timer(o => ReportStates(), null, 250, 250);
        }

        public void TerminateDevice()
        {
            Dispose();
            if (!m_active)
                return;
            m_active = false;
            GCDevice.Disconnect();
            Log(ELogErrorCodes.LogInformationMessage, string.Format("Disconnected from 7890 GC at '{0}'.", GCDevice.Address), null);
            SetDeviceConnectionState?.Invoke(m_reported.Connection = EDeviceConnectionStates.Offline);
            SetDeviceReadyState?.Invoke(m_reported.Ready = EDeviceReadyStates.NotReady);
        }

        public void Dispose()
        {
            if (m_stateTimer != null)
                m_stateTimer.Dispose();
            m_stateTimer = null;
            lock (m_traceMonitors)
                foreach (int channel in m_traceMonitors.Keys.ToList())
                    StopTraceMonitoring(channel);
        }

        /// <summary>Raises an event for each state that differs from the last one reported. Called from the timer
        /// and after actions; a call finding another one busy leaves the reporting to it.</summary>
        private void ReportStates()
        {
            if (!Monitor.TryEnter(m_gate))
                return;
            try
            {
                GCDeviceState s = GCDevice.State();
                if (m_active && s.Connection != m_reported.Connection)
                    SetDeviceConnectionState?.Invoke(m_reported.Connection = s.Connection);
                if (m_active && s.Ready != m_reported.Ready)
                    SetDeviceReadyState?.Invoke(m_reported.Ready = s.Ready);
                if (m_active && s.Run != m_reported.Run)
                    SetDeviceRunState?.Invoke(m_reported.Run = s.Run);
                if (m_active && s.Error != m_reported.Error)
                    SetDeviceErrorState?.Invoke(m_reported.Error = s.Error);
            }
            catch (Exception)
            {
                // A host that has gone away (disposed form) must not bring down the timer thread.
            }
            finally
            {
                Monitor.Exit(m_gate);
            }
        }

        public void GetDeviceStatus(out string xmlStatus)
        {
            xmlStatus = GCDevice.StatusXml();
        }

        public void DoRequestResponse(string xmlRequest, out string xmlResponse)
        {
            if (!m_active)
                throw new RCControlException("The GC is not connected: InitializeDevice first.");
            string request = XElement.Parse(xmlRequest).Value.Trim();
            xmlResponse = request == "UploadConfig" || request == "UploadMethod"
                ? GCDevice.Document() : "<Response error=\"Unknown request\"/>";
        }

        public void DoDirectControl(string xmlData)
        {
            XElement cmd = XElement.Parse(xmlData);
            if ((string)cmd.Attribute("command") != "Flush")
            {
                Log(ELogErrorCodes.LogWarningMessage, "Unknown direct control command: " + xmlData, null);
                return;
            }
            double seconds = GCSettings.D(cmd, "seconds", 5);
            GCDevice.NotReadyFor(seconds);
            Notify(EDeviceNotification.DirectControlExecuted, new XElement("Flush", new XAttribute("notReadySeconds", GCSettings.F(seconds))));
            ReportStates();
        }

        public void UploadSettings(out string xmlMethod)
        {
            xmlMethod = GCDevice.Document();
        }

        public void DownloadSettings(string xmlMethod, IRCDownloadInfo downloadInfo)
        {
            ETriggerType trigger = downloadInfo == null ? ETriggerType.DownloadSettingsOnly : downloadInfo.Trigger;
            XElement method = xmlMethod == null ? GCDevice.Method : GCSettings.Parse(xmlMethod).Element("Method");
            GCDevice.SetMethod(method, trigger);
            Notify(EDeviceNotification.MethodChanged, new XElement("Method", new XAttribute("trigger", trigger),
                new XAttribute("runTime", GCSettings.D(method, "RunTime", 0)), new XAttribute("sampleRate", GCSettings.D(method, "SampleRate", 0))));
            Log(ELogErrorCodes.LogInformationMessage, string.Format("Method downloaded: run time {0} min, {1} Hz, trigger {2}.",
                GCSettings.D(method, "RunTime", 0), GCSettings.D(method, "SampleRate", 0), trigger), null);
        }

        public void InitializeDeviceForRun(IRCDeviceFlags flags)
        {
            if (!GCDevice.Connected)
                throw new RCControlException("The GC is not connected: InitializeDevice first.");
            GCDevice.InitializeForRun();
            ReportStates();
        }

        public bool IsDeviceInitializedForRun()
        {
            return GCDevice.IsInitializedForRun();
        }

        public EDeviceReadyForInjection IsDeviceReadyForInjection()
        {
            return GCDevice.IsReadyForInjection() ? EDeviceReadyForInjection.DeviceReadyForInjection
                : EDeviceReadyForInjection.DeviceNotReadyForInjection;
        }

        public void SystemIsReadyForRun()
        {
            Log(ELogErrorCodes.LogInformationMessage, "System ready for run; waiting for trigger " + GCDevice.Trigger + ".", null);
        }

        public void StartRun()
        {
            GCDevice.BeginRun(0, "immediate start");
            Log2(ExtendedLogEventArg.LogCategory.Message, ExtendedLogEventArg.Action.None, "Run started without injection.");
            ReportStates();
        }

        public void RunHasBeenTriggered()
        {
            Log(ELogErrorCodes.LogInformationMessage, "Data acquisition started.", null);
        }

        public void AcquisitionIsComplete()
        {
            Log(ELogErrorCodes.LogInformationMessage, "Data acquisition complete.", null);
        }

        public bool IsDeviceRunComplete()
        {
            string report;
            bool complete = GCDevice.IsRunComplete(out report);
            if (report != null)
                Log(ELogErrorCodes.LogDataAuditTrailEntry, report, null);
            return complete;
        }

        public void AbortRun()
        {
            string message;
            if (GCDevice.Abort(out message))
                Log(ELogErrorCodes.LogWarningMessage, message, null);
            else
                Log(ELogErrorCodes.LogInformationMessage, "AbortRun: no run in progress.", null);
            ReportStates();
        }

        public void GetChromTraceData(int signalNumber, out double[] timePoints, out double[] dataPoints, out IRCChromTraceDataInfo dataInfo)
        {
            GCDevice.ChromData(signalNumber, out timePoints, out dataPoints);
            dataInfo = GCTraceInfo.For(GCDevice.Config, GCDevice.Method, signalNumber);
        }

        public void DownloadPretreatSettings(string xmlPretreatSettings)
        {
            XElement prep = XElement.Parse(xmlPretreatSettings);
            GCDevice.Pretreat = xmlPretreatSettings;
            Log(ELogErrorCodes.LogInformationMessage, string.Format("Sample prep program downloaded: {0} steps.", prep.Elements("Step").Count()), xmlPretreatSettings);
        }

        public void PerformInjection(IRCInjectionInfo injectionInfo)
        {
            Inject(injectionInfo, 0);
        }

        public void PerformPretreatInjection(IRCInjectionInfo injectionInfo)
        {
            // Each step of the downloaded program takes its own seconds, or half a second.
            string pretreat = GCDevice.Pretreat;
            double seconds = string.IsNullOrEmpty(pretreat) ? 0 : XElement.Parse(pretreat).Elements("Step").Sum(s => GCSettings.D(s, "seconds", 0.5));
            Log2(ExtendedLogEventArg.LogCategory.Message, ExtendedLogEventArg.Action.None,
                string.Format("Running sample prep program ({0:0.#} s) before the injection.", seconds));
            Inject(injectionInfo, seconds);
        }

        private void Inject(IRCInjectionInfo info, double prepSeconds)
        {
            if (info == null || info.Injectors == null || info.Injectors.Length == 0 || info.Injectors[0] == null)
                throw new RCControlException("No injector given.");
            XElement cfg = GCDevice.Config;
            List<string> done = new List<string>();
            bool autosampler = false;
            foreach (IRCInjectorType injector in info.Injectors.Where(i => i != null))
            {
                IRCInjectionType inj = injector.Injection;
                string id = injector.InjectorTypeID ?? "";
                string vial = inj == null ? "" : inj.InjectionVial;
                double volume = inj != null && inj.VolumeSpecified ? inj.InjectionVolume : GCSettings.D(GCDevice.Method, "InjectionVolume", 1);
                bool fromTray = id == "GC_Front" || id == "GC_Back" || (id.StartsWith("GC_Valve") && vial != "0");
                if (!fromTray)
                {
                    done.Add(id + " (no vial)");
                    continue;
                }
                string problem = GCProcessIF.CheckVial(cfg, id, vial) ?? GCProcessIF.CheckVolume(cfg, volume);
                string readID = "Vial" + vial;
                if (problem == null && inj != null && !string.IsNullOrEmpty(inj.SampleID) && inj.SampleID != readID)
                {
                    problem = string.Format("Sample ID mismatch at vial {0}: expected '{1}', read '{2}'.", vial, inj.SampleID, readID);
                    if (inj.OnSampleIDMismatch == "Inject")
                    {
                        Log2(ExtendedLogEventArg.LogCategory.Event, ExtendedLogEventArg.Action.None, problem + " Injecting anyway.");
                        problem = null;
                    }
                }
                if (problem != null)
                {
                    GCDevice.SetError(problem);
                    ReportStates();
                    int aborts = GCDevice.AbortCount;
                    Log2(ExtendedLogEventArg.LogCategory.Error, ExtendedLogEventArg.Action.ReInject, problem);
                    if (GCDevice.AbortCount != aborts)
                        return; // the host aborted the run
                    GCDevice.SetError(null);
                    done.Add(id + " (manual injection after: " + problem + ")");
                    continue;
                }
                autosampler = true;
                done.Add(string.Format("{0} vial {1}, {2} uL", id, vial, GCSettings.F(volume)));
                GCDriverData.Update(RequestDriverData, StoreDriverData, UnlockDriverData, "GC7890.LastVial." + id,
                    EDriverDataScope.DDScopeGlobal, old => vial);
            }
            string text = string.Join("; ", done);
            GCDevice.BeginRun(prepSeconds + (autosampler ? 1 : 0.2), text);
            Log2(ExtendedLogEventArg.LogCategory.Message, ExtendedLogEventArg.Action.None, "Injection: " + text);
            ReportStates();
        }

        public void InitializeDeviceForPreSequencePhase()
        {
            if (!GCSettings.WantsSequencePhases(GCDevice.Config))
                Log(ELogErrorCodes.LogWarningMessage, "The configuration does not ask for pre/post sequence phases.", null);
        }

        public bool IsDeviceInitializedForPreSequencePhase()
        {
            return GCDevice.Connected;
        }

        public void PerformPreSequencePhase()
        {
            GCDevice.SequencePhase(false);
            Log(ELogErrorCodes.LogInformationMessage, "Pre-sequence phase: GC leaves standby.", null);
            ReportStates();
        }

        public bool IsPreSequencePhaseComplete()
        {
            return GCDevice.IsPhaseComplete;
        }

        public void InitializeDeviceForPostSequencePhase()
        {
            InitializeDeviceForPreSequencePhase();
        }

        public bool IsDeviceInitializedForPostSequencePhase()
        {
            return GCDevice.Connected && GCDevice.State().Run == EDeviceRunStates.Idle;
        }

        public void PerformPostSequencePhase()
        {
            GCDevice.SequencePhase(true);
            Log(ELogErrorCodes.LogInformationMessage, "Post-sequence phase: GC goes to standby.", null);
            ReportStates();
        }

        public bool IsPostSequencePhaseComplete()
        {
            return GCDevice.IsPhaseComplete;
        }

        /// <summary>The vials a sample-prep program names, plus the syringe.</summary>
        private static List<string> Resources(string xmlPretreat)
        {
            List<string> list = XElement.Parse(xmlPretreat).Elements("Step").Select(s => (string)s.Attribute("vial"))
                .Where(v => !string.IsNullOrEmpty(v)).Distinct().Select(v => "Vial " + v).ToList();
            list.Add("Syringe");
            return list;
        }

        public IRCResourceResult ReserveFullSequenceResources(string xmlPretreatSettings)
        {
            try
            {
                List<string> resources = Resources(xmlPretreatSettings);
                List<string> taken = GCDevice.Reserve(resources);
                if (taken.Count > 0)
                    return new GCResourceResult(EResourceResult.RESOURCEEXCEPTION, "Already reserved: " + string.Join(", ", taken));
                Notify(EDeviceNotification.SequenceResourcesChanged, new XElement("Reserved", string.Join(", ", resources)));
                return new GCResourceResult(EResourceResult.RESOURCEOK, "Reserved: " + string.Join(", ", resources));
            }
            catch (XmlException ex)
            {
                return new GCResourceResult(EResourceResult.RESOURCEEXCEPTION, "Invalid sample prep program: " + ex.Message);
            }
        }

        public IRCResourceResult ReleaseFullSequenceResources(string xmlPretreatSettings)
        {
            try
            {
                List<string> resources = Resources(xmlPretreatSettings);
                List<string> missing = GCDevice.Release(resources);
                Notify(EDeviceNotification.SequenceResourcesChanged, new XElement("Released", string.Join(", ", resources)));
                return missing.Count == resources.Count
                    ? new GCResourceResult(EResourceResult.RESOURCENOTFOUND, "Not reserved: " + string.Join(", ", missing))
                    : new GCResourceResult(EResourceResult.RESOURCEOK, "Released: " + string.Join(", ", resources.Except(missing)));
            }
            catch (XmlException ex)
            {
                return new GCResourceResult(EResourceResult.RESOURCEEXCEPTION, "Invalid sample prep program: " + ex.Message);
            }
        }

        /// <summary>The points of trace traceNumber (1-based, 99 = oven temperature test plot) since the last
        /// call for it, seconds since InitializeDevice; at most 5000 on the first call.</summary>
        public void GetMonitorTraceData(int traceNumber, out IRCMonitorTraceDataInfo info, out double[] timePoints, out double[] dataPoints)
        {
            info = traceNumber == 99
                ? new GCTraceInfo { TraceName = "Driver Test Plot: Oven Temperature", YAxisTitle = "degC", YAxisMult = 1 }
                : GCTraceInfo.For(GCDevice.Config, GCDevice.Method, traceNumber);
            timePoints = dataPoints = new double[0];
            if (info == null || !GCDevice.Connected)
                return;
            double rate = GCDevice.MonitorRate;
            int end = (int)(GCDevice.SecondsSinceInit * rate);
            int first;
            if (!m_monitorNext.TryGetValue(traceNumber, out first) || first > end)
                first = Math.Max(0, end - 5000);
            m_monitorNext[traceNumber] = end;
            timePoints = new double[end - first];
            dataPoints = new double[end - first];
            for (int i = 0; i < timePoints.Length; i++)
            {
                timePoints[i] = (first + i) / rate;
                dataPoints[i] = GCDevice.MonitorValue(traceNumber, timePoints[i]);
            }
        }

        public void ConnectForTest(string ipAddress)
        {
            GCDevice.SetAddress(ipAddress);
            InitializeDevice();
        }

        /// <summary>Sends the source's values at SignalSource.P3 Hz to dataCallback from a timer, and a short
        /// message every two seconds to messageCallback. Returns the handle both callbacks are given.</summary>
        public int StartTraceMonitoring(int channel, SubscribeToDataRequest request, SignalDataCallback dataCallback, SignalMessageCallback messageCallback)
        {
            TraceMonitor m = new TraceMonitor
            {
                Handle = Interlocked.Increment(ref s_nextHandle),
                Source = request.SignalSource ?? new SignalSourceInfo(),
                Start = DateTime.Now,
                Data = dataCallback,
                Message = messageCallback
            };
            lock (m_traceMonitors)
            {
                StopTraceMonitoring(channel);
                m_traceMonitors[channel] = m;
            }
            m.Timer = new Timer(TraceMonitorTick, m, 500, 500);
            return m.Handle;
        }

        public void StopTraceMonitoring(int channel)
        {
            lock (m_traceMonitors)
            {
                TraceMonitor m;
                if (!m_traceMonitors.TryGetValue(channel, out m))
                    return;
                m.Stopped = true;
                m.Timer.Dispose();
                m_traceMonitors.Remove(channel);
            }
        }

        private void TraceMonitorTick(object state)
        {
            TraceMonitor m = (TraceMonitor)state;
            if (!Monitor.TryEnter(m))
                return;
            try
            {
                double rate = Math.Max(1, m.Source.P3);
                double elapsed = (DateTime.Now - m.Start).TotalSeconds;
                int due = (int)(elapsed * rate);
                double[] data = new double[Math.Max(0, due - m.Sent)];
                int det = m.Source.P0 - SignalSourceModuleID.FlameIonizationDetector1;
                for (int i = 0; i < data.Length; i++)
                {
                    double sec = (m.Sent + i) / rate;
                    data[i] = m.Source.P0 == SignalSourceModuleID.OvenForColumn ? GCDevice.MonitorValue(99, sec)
                        : det >= 0 && det < 4 ? GCDevice.MonitorValue(det + 1, sec)
                        : 100 * Math.Sin(2 * Math.PI * sec / 10);
                }
                m.Sent = due;
                if (!m.Stopped && data.Length > 0 && m.Data != null)
                    m.Data(m.Handle, data);
                if (!m.Stopped && m.Ticks++ % 4 == 0 && m.Message != null)
                    m.Message(m.Handle, Encoding.UTF8.GetBytes(string.Format("<TraceMessage source=\"{0}/{1}/{2}\" rate=\"{3}\" points=\"{4}\"/>",
                        m.Source.P0, m.Source.P1, m.Source.P2, rate, m.Sent)));
            }
            catch (Exception)
            {
                // A callback failing on the host side must not bring down the timer thread.
            }
            finally
            {
                Monitor.Exit(m);
            }
        }
    }
}
