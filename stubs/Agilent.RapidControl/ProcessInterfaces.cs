// Stand-in for the driver-interface library: the process (method) object's interfaces
// (Agilent.RapidControl.ProcessInterfaces).
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.RapidControl.ProcessInterfaces
{
    public enum EConsistentMethod { Consistent, Inconsistent }

    public interface IRCProcessIFBase
    {
        void SetConfigSettings(string xmlConfig);
    }

    public interface IRCProcessIFMethod
    {
        void SetMethodSettings(string xmlMethod);
        void GetMethodSettings(out string xmlMethod);
    }

    public interface IRCProcessIFChromTrace : IRCProcessIFBase, IRCProcessIFMethod
    {
        void GetChromTraceRunInfo(int traceNumber, out IRCChromTraceRunInfo runInfo);
    }

    public interface IRCProcessIFAutosampler
    {
        void GetDefaultVial(string injectorID, out string defaultVial);
        void GetValidVialDescription(string injectorID, out string vialDescLow, out string vialDescHigh);
        bool ValidateInjectionVolume(string injectorID, double volume, string vial, out string response);
        bool IncrementVial(string injectorID, string vial, int increment, out string response);
        bool ValidateVial(string injectorID, string vial, out string response);
    }

    public interface IRCProcessIFFormatMethodSettings : IRCProcessIFBase, IRCProcessIFMethod
    {
        string FormatMethodSettings();
    }

    public interface IRCProcessIFFormatMethodSettingsXML
    {
        string FormatMethodSettingsXML();
    }

    public interface IRCProcessIFFormatPretreatSettings
    {
        void GetDefaultPretreatSettings(out string xmlPretreatSettings);
        void SetPretreatSettings(string xmlPretreatSettings);
        string FormatPretreatSettings();
    }

    public interface IRCProcessIFMethodSettingsAuditTrailXML
    {
        string GetMethodSettingsAuditTrailXML(string xmlMethodInitial, string xmlMethodNew);
    }

    public interface IRCProcessIFMethodSettingsAuditTrail
    {
        string GetMethodSettingsAuditTrail(string xmlMethodInitial, string xmlMethodNew);
    }

    public interface IRCProcessIFControl
    {
        event RequestResponseEventHandler RequestResponse;
        void ReturnedRequestResponse(string xmlResponse);
    }

    public interface IRCProcessIFMethodResolution
    {
        EConsistentMethod IsConsistentMethod(string xmlMethod, out string message);
    }
}
