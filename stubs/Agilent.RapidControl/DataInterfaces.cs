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
        string InjectionVial { get; set; }
        double InjectionVolume { get; set; }
        string OnSampleIDMismatch { get; set; }
        string SampleID { get; set; }
        bool VolumeSpecified { get; set; }
    }

    public interface IRCInjectorType
    {
        IRCInjectionType Injection { get; set; }
        string InjectorTypeID { get; }
        IRCInjectionType NextInjection { get; set; }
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
        new string TraceName { get; }
        new double SampleFreq { get; }
        new double YAxisMult { get; }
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
        string Address { get; set; }
        string Details { get; set; }
        bool SharedPort { get; set; }
        string SubAddress { get; set; }
        string Type { get; set; }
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
