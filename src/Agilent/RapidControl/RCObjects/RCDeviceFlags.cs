using Agilent.RapidControl.DataInterfaces;

namespace Agilent.RapidControl.RCObjects
{
    /// <summary>
    /// Flags for preparing the device for a run. All are off unless given.
    /// </summary>
    public class RCDeviceFlags : IRCDeviceFlags
    {
        private bool m_keepPreviousData;
        private bool m_skipReadinessCheck;
        private bool m_prepareOnly;

        public RCDeviceFlags()
        {
        }

        public RCDeviceFlags(bool keepPreviousData, bool skipReadinessCheck, bool prepareOnly)
        {
            m_keepPreviousData = keepPreviousData;
            m_skipReadinessCheck = skipReadinessCheck;
            m_prepareOnly = prepareOnly;
        }

        public bool KeepPreviousData
        {
            get { return m_keepPreviousData; }
        }

        public bool SkipReadinessCheck
        {
            get { return m_skipReadinessCheck; }
        }

        public bool PrepareOnly
        {
            get { return m_prepareOnly; }
        }
    }
}
