// Stand-in for the driver-interface library: the data objects passed between the host and the
// driver (Agilent.RapidControl.DataInterfaces and .DataCompareInterfaces).
namespace Agilent.RapidControl.DataInterfaces
{
    public enum ETriggerType { External, DownloadSettingsOnly, Injector, Immediate, MiniSampleStation, Valve }

    public interface IRCDownloadInfo
    {
        ETriggerType Trigger { get; }
    }

    public interface IRCDeviceFlags
    {
    }

    public interface IRCInjectionType
    {
        string InjectionVial { get; }
        double InjectionVolume { get; }
        string OnSampleIDMismatch { get; }
        string SampleID { get; }
        bool VolumeSpecified { get; }
    }

    public interface IRCInjectorType
    {
        IRCInjectionType Injection { get; }
        string InjectorTypeID { get; }
    }

    public interface IRCInjectionInfo
    {
        IRCInjectorType[] Injectors { get; }
    }

    public interface IRCTraceInfoBase
    {
        string DetectorName { get; }
        string TraceName { get; }
        string YAxisTitle { get; }
        double YAxisMult { get; }
    }

    public interface IRCTraceInfoEx
    {
        string DetectorPositionID { get; }
        string DeviceShortName { get; }
        string SignalID { get; }
        int SignalIndex { get; }
    }

    public interface IRCTraceRunInfoBase
    {
        string TraceName { get; }
        double SampleFreq { get; }
        string YAxisTitle { get; }
        double YAxisMult { get; }
    }

    public interface IRCChromTraceInfo : IRCTraceInfoBase, IRCTraceInfoEx
    {
    }

    public interface IRCChromTraceRunInfo : IRCTraceRunInfoBase, IRCTraceInfoEx
    {
        double RunTime { get; }
        double RunDelayTime { get; }
        Agilent.RapidControl.DataCompareInterfaces.IRCSignalAssociation SignalAssociation { get; }
    }

    public interface IRCMonitorTraceDataInfo
    {
        string TraceName { get; }
        string YAxisTitle { get; }
        double YAxisMult { get; }
    }

    public interface IRCChromTraceDataInfo
    {
    }

    public interface IRCDriverRequest
    {
        Agilent.RapidControl.Types.EDriverRequestReturnValue ReturnValue { get; }
    }

    public interface IRCDriverRequestBoolean : IRCDriverRequest
    {
        bool RequestValue { get; }
    }

    public interface IRCDriverDataOptions
    {
        Agilent.RapidControl.DriverStorageInterfaces.EDriverDataScope Scope { get; }
        Agilent.RapidControl.DriverStorageInterfaces.EDriverDataMode Mode { get; }
    }

    public interface IRCDriverData
    {
        string DriverData { get; set; }
    }

    public interface IRCConnectionInfo
    {
        string Address { get; }
    }
}

namespace Agilent.RapidControl.DataCompareInterfaces
{
    public enum ESignalAssociationType { FrontSignal, BackSignal }

    public interface IRCSignalAssociation
    {
        ESignalAssociationType SignalAssociation { get; }
    }
}
