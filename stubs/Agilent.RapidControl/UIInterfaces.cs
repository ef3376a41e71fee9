// Stand-in for the driver-interface library: the interfaces of the driver's own user controls
// (Agilent.RapidControl.UI.*): configuration, method, status, sample-prep and auto-config editors.
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.RapidControl.UI.Common
{
    public interface IRCBookmark
    {
        void NavigateTo(string bookmark);
    }

    public interface IRCUIStatusBase
    {
        void SetConfigSettings(string xmlConfig);
        void SetDeviceStatus(string xmlStatus);
    }

    public interface IRCUIPretreatControl
    {
        void SetConfigSettings(string xmlConfig);
        void SetPretreatSettings(string xmlPretreatSettings);
        void GetPretreatSettings(out string xmlPretreatSettings);
        bool ValidatePretreatSettings();
    }

    public interface IRCUIAutoConfig
    {
        void GetAutoConfigInfo(out string xmlAutoConfig);
    }
}

namespace Agilent.RapidControl.UI.ConfigInterfaces
{
    public interface IRCUIConfigControl
    {
        event DriverRequestEventHandler DriverRequest;
        event RequestResponseEventHandler RequestResponse;
        void SetConfigSettings(string xmlConfig);
        void GetConfigSettings(out string xmlConfig);
        void SetConnectionInfo(IRCConnectionInfo connectionInfo);
        bool ValidateConfigSettings();
        void ReturnedRequestResponse(string xmlResponse);
        void ShowHelp();
    }
}

namespace Agilent.RapidControl.UI.MethodInterfaces
{
    public delegate void DirtyEventHandler();

    public interface IRCUIMethodBase
    {
        event DriverRequestEventHandler DriverRequest;
        void SetConfigSettings(string xmlConfig);
        void SetMethodSettings(string xmlMethod);
        void GetMethodSettings(out string xmlMethod);
        bool ValidateMethodSettings();
        void ActivateTab(int tab, int subTab);
        void ShowHelp();
    }

    public interface IRCUIMethodControl
    {
        event RequestResponseEventHandler RequestResponse;
        void SetDeviceStatus(string xmlStatus);
        void ReturnedRequestResponse(string xmlResponse);
    }

    public interface IRCUIMethodModifyState
    {
        event DirtyEventHandler DirtyEvent;
        bool IsDirty();
        void SetReadOnlyMode(bool readOnly);
    }

    public interface IRCUIMethodResolution
    {
        void ResolveMethod(string xmlMethod);
    }
}

namespace Agilent.RapidControl.RCObjects
{
    /// <summary>Thrown by the driver when a control request cannot be carried out.</summary>
    public class RCControlException : System.Exception
    {
        public RCControlException(string message) : base(message) { }
    }
}
