using Agilent.RapidControl.DataInterfaces;

namespace Agilent.RapidControl.RCObjects
{
    /// <summary>
    /// Flags for preparing the device for a run. Their meaning is the driver's; the host passes
    /// them all off.
    /// </summary>
    public class RCDeviceFlags : IRCDeviceFlags
    {
        public RCDeviceFlags()
        {
        }

        public RCDeviceFlags(bool flag1, bool flag2, bool flag3)
        {
        }
    }
}
