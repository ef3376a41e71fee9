// Stand-in for the driver-interface library: the configuration object's interfaces
// (Agilent.RapidControl.ConfigInterfaces).
using Agilent.RapidControl.DataInterfaces;

namespace Agilent.RapidControl.ConfigInterfaces
{
    public interface IRCConfigOptions
    {
        bool WantPrePostSequencePhases { get; }
    }

    public interface IRCConfigIFBase
    {
        void SetConfigSettings(string xmlConfig);
        void GetDefaultConfigSettings(out string xmlConfig);
        void GetConfigOptions(out IRCConfigOptions configOptions);
    }

    public interface IRCConfigIFChromTrace : IRCConfigIFBase
    {
        int GetTotalNumberOfChromTraces();
        void GetChromTraceInfo(int traceNumber, out IRCChromTraceInfo traceInfo);
    }

    public interface IRCConfigIFAutoCFGBase
    {
        void SetAutoConfigSettings(string xmlAutoConfig);
        void GetConfigSettings(out string xmlConfig);
    }

    public interface IRCConfigIFFormatConfigSettings
    {
        void SetConfigSettings(string xmlConfig);
        string FormatConfigSettings();
    }

    public interface IRCConfigIFConfigAuditTrail
    {
        string GetConfigAuditTrail(string xmlConfigInitial, string xmlConfigNew);
    }
}
