// Stand-in for the driver-interface library: the control object's interfaces
// (Agilent.RapidControl.ControlInterfaces), with the events and event arguments they raise.
using System;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.RapidControl.ControlInterfaces
{
    public delegate void ConnectionStateEventHandler(EDeviceConnectionStates newState);
    public delegate void ReadyStateEventHandler(EDeviceReadyStates newState);
    public delegate void RunStateEventHandler(EDeviceRunStates newState);
    public delegate void ErrorStateEventHandler(EDeviceErrorStates newState);
    public delegate void LogErrorEventHandler(ELogErrorCodes errorCode, string errorMessage, string details);
    public delegate void DeviceNotificationEventHandler(EDeviceNotification notifyID, string xmlNotify);
    public delegate void ControlLogError2EventHandler(object sender, ExtendedLogEventArg eventArgs);

    public class ExtendedLogEventArg : EventArgs
    {
        public enum LogCategory { Message, Event, Error }
        public enum Action { None, ReInject, Abort }

        public ExtendedLogEventArg(LogCategory category, Action reaction, string message)
        {
            Category = category;
            Reaction = reaction;
            Message = message;
        }

        public string Message { get; private set; }
        public LogCategory Category { get; private set; }
        public Action Reaction { get; private set; }
    }

    public interface IRCControlIFBase
    {
        void SetConfigSettings(string xmlConfig);
    }

    public interface IRCControlRun : IRCControlIFBase
    {
        event ConnectionStateEventHandler SetDeviceConnectionState;
        event ReadyStateEventHandler SetDeviceReadyState;
        event RunStateEventHandler SetDeviceRunState;
        event ErrorStateEventHandler SetDeviceErrorState;
        event LogErrorEventHandler LogError;
        event DeviceNotificationEventHandler DeviceNotification;
        void SetConnectionInfo(IRCConnectionInfo connectionInfo);
        void InitializeDevice();
        void TerminateDevice();
        void InitializeDeviceForRun(IRCDeviceFlags flags);
        bool IsDeviceInitializedForRun();
        void DownloadSettings(string xmlMethod, IRCDownloadInfo downloadInfo);
        EDeviceReadyForInjection IsDeviceReadyForInjection();
        void SystemIsReadyForRun();
        void StartRun();
        void RunHasBeenTriggered();
        void AcquisitionIsComplete();
        bool IsDeviceRunComplete();
        void AbortRun();
    }

    public interface IRCControlIFExtendedLogInformation
    {
        event ControlLogError2EventHandler LogError2;
    }

    public interface IRCControlDeviceControl
    {
        void DoRequestResponse(string xmlRequest, out string xmlResponse);
        void DoDirectControl(string xmlData);
    }

    public interface IRCControlMethodUpload
    {
        void UploadSettings(out string xmlMethod);
    }

    public interface IRCControlDeviceStatus
    {
        void GetDeviceStatus(out string xmlStatus);
    }

    public interface IRCControlMonitorTrace
    {
        void GetMonitorTraceData(int traceNumber, out IRCMonitorTraceDataInfo info, out double[] timePoints, out double[] dataPoints);
    }

    public interface IRCControlChromTraces
    {
        void GetChromTraceData(int signalNumber, out double[] timePoints, out double[] dataPoints, out IRCChromTraceDataInfo dataInfo);
    }

    public interface IRCControlAutosampler
    {
        void DownloadPretreatSettings(string xmlPretreatSettings);
        void PerformInjection(IRCInjectionInfo injectionInfo);
        void PerformPretreatInjection(IRCInjectionInfo injectionInfo);
    }
}
