// Stand-in for the GC's web-service client data types (Agilent.Analytical.WS7890.Client), part of
// the GC driver stand-in: plain data holders for connection settings, configuration and signals.
namespace Agilent.Analytical.WS7890.Client
{
    public enum ConnectionType { Network }
    public enum OvenType { CapillaryGCOven }

    public enum SignalSourceModuleID
    {
        InstrumentAccessSupervisor = 1, FlameIonizationDetector1 = 2, FlameIonizationDetector2 = 3,
        FlameIonizationDetector3 = 4, FlameIonizationDetector4 = 5, OvenForColumn = 9, VialEject = 10
    }

    public enum SignalSourceSubSystemID { Undefined = 0, ThermalControl = 1, HighSpeedDataCollection = 5 }
    public enum SignalSourceSignalID { Undefined = 0, CurrentTemp = 1 }

    public enum DeviceTypeID
    {
        None, G2579, GH2590A, G3540A, G2612A, G1530A, G3471B, G3472B, G3306B, G2618A, G2614A, G2616A, G2755A,
        G2619A, G2615A, G2617A
    }

    public class GCConnectionSettings
    {
        public ConnectionType TypeOfConnection { get; set; }
        public string ConnectionSpecification { get; set; }
    }

    public class OvenInfo
    {
        public OvenType Type { get; set; }
    }

    public class VariableConfiguration
    {
        public OvenInfo Oven { get; set; }
    }

    public class GC_Configuration
    {
        public VariableConfiguration Variable { get; set; }
    }

    public class GCConnectionConfiguration
    {
        public GCConnectionConfiguration() { ConnectionSettings = new GCConnectionSettings(); }
        public GCConnectionSettings ConnectionSettings { get; set; }
        public GC_Configuration GCConfiguration { get; set; }
    }

    public class RunningTime
    {
        public long TotalMicroseconds { get; set; }
    }

    public class SignalSourceInfo
    {
        public SignalSourceModuleID P0 { get; set; }
        public SignalSourceSubSystemID P1 { get; set; }
        public SignalSourceSignalID P2 { get; set; }
        public uint P3 { get; set; }
    }

    public class SubscribeToDataRequest
    {
        public RunningTime RunStartTime { get; set; }
        public RunningTime StartTime { get; set; }
        public string TargetEndPoint { get; set; }
        public bool TotalTimeSpecified { get; set; }
        public SignalSourceInfo SignalSource { get; set; }
    }

    /// <summary>A GC settings document: the configuration part and the method part in one XML text.</summary>
    public class GCContextualMethod
    {
        public string Xml { get; set; }
        public override string ToString() { return Xml; }
    }
}
