using Agilent.RapidControl.DataInterfaces;

namespace Agilent.RapidControl.RCObjects
{
    /// <summary>
    /// Download settings as passed to the driver: how the run that follows the download is
    /// triggered.
    /// </summary>
    public class RCDownloadInfo : IRCDownloadInfo
    {
        public enum TriggerType { External, DownloadSettingsOnly, Injector, Immediate, MiniSampleStation, Valve }

        private TriggerType m_triggerType = TriggerType.DownloadSettingsOnly;

        public void SetTriggerType(TriggerType triggerType)
        {
            m_triggerType = triggerType;
        }

        public ETriggerType Trigger
        {
            get { return (ETriggerType)m_triggerType; }
        }
    }
}
