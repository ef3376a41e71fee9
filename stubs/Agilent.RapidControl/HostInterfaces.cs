// Stand-in for the driver-interface library: generic items, interface access, resources,
// key/value collections, auto configuration, sequence phases and driver data storage.
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.KeyValueInterfaces;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.RapidControl.GenericInterfaces
{
    public enum EUIMode { Modeless }
    public enum EItemCheckState { Unchecked, Checked, Indeterminate }

    public interface IRCGenericIF
    {
        void SetConfigSettings(string xmlConfig);
        void GetAllItems(out IRCGenericItemBase[] items);
    }

    public interface IRCGenericIFCommonControlEvents
    {
        event RequestResponseEventHandler RequestResponse;
    }

    public interface IRCGenericIFCommonControl : IRCGenericIFCommonControlEvents
    {
        event DriverRequestEventHandler DriverRequest;
        event DirectControlEventHandler DirectControl;
        void ReturnedRequestResponse(string xmlResponse);
    }

    public interface IRCGenericItemBase
    {
    }

    public interface IRCGenericItem : IRCGenericItemBase
    {
        string Name { get; }
        string Description { get; }
        bool Enabled { get; }
        bool IsCheckStyleItem { get; }
    }

    public interface IRCGenericItemStatus : IRCGenericItem
    {
        void SetDeviceStatus(string xmlStatus);
    }

    public interface IRCGenericItemUI : IRCGenericItem
    {
        string Caption { get; }
        object CreateControl();
        EUIMode Mode { get; }
    }

    public interface IRCGenericItemAction : IRCGenericItem
    {
        void Execute();
    }

    public interface IRCGenericItemPretreatment : IRCGenericItem
    {
        void SetPretreatmentSettings(string xmlPretreatSettings);
    }
}

namespace Agilent.RapidControl.InterfaceAccess
{
    public interface IRCInterfaceAccessProvider
    {
    }

    public interface IRCInterfaceAccessConsumer
    {
        void SetInterfaceAccessProvider(IRCInterfaceAccessProvider provider);
    }
}

namespace Agilent.RapidControl.ResourceInterfaces
{
    public enum EResourceResult { RESOURCEOK, RESOURCENOTFOUND, RESOURCEEXCEPTION }

    public interface IRCResourcesProvider : Agilent.RapidControl.InterfaceAccess.IRCInterfaceAccessProvider
    {
        void GetResourceInterface(string identifier, out IRCResources resources);
    }

    public interface IRCResources
    {
        IRCResourceResult ExecuteResourceAction(string resourceID, IRCKeyValueCollection inParameters, out IRCKeyValueCollection outParameters);
    }

    public interface IRCResourceResult
    {
        EResourceResult ResourceResult { get; }
        string ResultString { get; }
    }
}

namespace Agilent.RapidControl.KeyValueInterfaces
{
    public interface IRCKeyValueCollection
    {
        object[] Entries { get; }
    }

    public interface IRCKeyValueString
    {
        string Value { get; }
    }
}

namespace Agilent.RapidControl.AutoConfigControlInterfaces
{
    public interface IRCAutoConfigControlIF
    {
        void SetAutoConfigInfo(string autoSetup);
        void GetDeviceInformation(out string[] deviceList, out string[] xmlList);
    }
}

namespace Agilent.RapidControl.SequenceInterfaces
{
    public interface IRCControlPreSequencePhase
    {
        void InitializeDeviceForPreSequencePhase();
        bool IsDeviceInitializedForPreSequencePhase();
        void PerformPreSequencePhase();
        bool IsPreSequencePhaseComplete();
    }

    public interface IRCControlPostSequencePhase
    {
        void InitializeDeviceForPostSequencePhase();
        bool IsDeviceInitializedForPostSequencePhase();
        void PerformPostSequencePhase();
        bool IsPostSequencePhaseComplete();
    }

    public interface IRCControlFullSequenceResources
    {
        IRCResourceResult ReserveFullSequenceResources(string xmlPretreatSettings);
        IRCResourceResult ReleaseFullSequenceResources(string xmlPretreatSettings);
    }
}

namespace Agilent.RapidControl.DriverStorageInterfaces
{
    public enum EDriverDataScope { DDScopeInstance, DDScopeGlobal }
    public enum EDriverDataMode { DDModeRead, DDModeReadNoLock }

    public delegate void RequestDriverDataEventHandler(string ID, IRCDriverDataOptions options, ref IRCDriverData data, ref int cookie);
    public delegate void StoreDriverDataEventHandler(string ID, IRCDriverDataOptions options, IRCDriverData data, int cookie);
    public delegate void UnlockDriverDataEventHandler(string ID, IRCDriverDataOptions options, int cookie);

    public interface IRCDriverDataEventsIF
    {
        event RequestDriverDataEventHandler RequestDriverData;
        event StoreDriverDataEventHandler StoreDriverData;
        event UnlockDriverDataEventHandler UnlockDriverData;
    }
}
