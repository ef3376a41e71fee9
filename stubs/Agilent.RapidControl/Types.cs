// Stand-in for the driver-interface library's shared types (Agilent.RapidControl.Types):
// the state enums, driver request enums and the delegates the driver objects raise events with.
namespace Agilent.RapidControl.Types
{
    public enum QueryIds { QIMEPrevious = 99 }
    public enum EDriverRequestedItem { IsInSimulationMode = 1, IsReady = 2, CanEditMethod = 3, CanEditConfiguration = 4, IsMethodRunInProgress = 5 }
    public enum EDriverRequestReturnValue { OK, NotSupported, Error }
    public enum EDeviceErrorStates { Unknown, NoError, Error }
    public enum EDeviceRunStates { Unknown, Idle, Standby, PreRun, Injecting, Running, PostRun }
    public enum EDeviceReadyStates { Unknown, NotReady, Ready }
    public enum EDeviceConnectionStates { NotInit, Offline, Online, Monitor }
    public enum EDeviceNotification { MethodChanged, ConfigurationChanged, SequenceResourcesChanged, DirectControlExecuted }
    public enum EDeviceReadyForInjection { DeviceNotReadyForInjection, DeviceReadyForInjection }
    public enum ELogErrorCodes { LogAndAbortSequence, LogAndAbortCurrentRunOnly, LogAndAbortSequenceAfterRunCompletes, LogWarningMessage, LogInformationMessage, LogDataAuditTrailEntry }

    public delegate void DriverRequestEventHandler(string[] identifiers, ref Agilent.RapidControl.DataInterfaces.IRCDriverRequest[] DriverRequestList);
    public delegate void RequestResponseEventHandler(string xmlRequest);
    public delegate void DirectControlEventHandler(string xmlData);
}
