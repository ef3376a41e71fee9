/*
 * Holds the settings for one injection: the vial, the volume, the sample ID, the text for the
 * sample-ID mismatch case, and a flag for whether a volume was given. Every property stores and
 * returns its value without any check.
 */
using Agilent.RapidControl.DataInterfaces;

namespace Agilent.RapidControl.RCObjects
{
    public class RCInjectionType : IRCInjectionType
    {
        private string m_injectionVial;
        /// <summary>
        /// Defaults to 0 until set, and negative or NaN values are kept as given.
        /// </summary>
        private double m_injectionVolume;
        private string m_onSampleIDMismatch;
        private string m_sampleID;
        private bool m_volumeSpecified;

        public string InjectionVial
        {
            get
            {
                return m_injectionVial;
            }
            set
            {
                m_injectionVial = value;
            }
        }

        public double InjectionVolume
        {
            get
            {
                return m_injectionVolume;
            }
            set
            {
                m_injectionVolume = value;
            }
        }

        public string OnSampleIDMismatch
        {
            get
            {
                return m_onSampleIDMismatch;
            }
            set
            {
                m_onSampleIDMismatch = value;
            }
        }

        public string SampleID
        {
            get
            {
                return m_sampleID;
            }
            set
            {
                m_sampleID = value;
            }
        }

        /// <summary>
        /// Kept apart from InjectionVolume: setting the volume leaves this flag unchanged, so
        /// callers must set both.
        /// </summary>
        public bool VolumeSpecified
        {
            get
            {
                return m_volumeSpecified;
            }
            set
            {
                m_volumeSpecified = value;
            }
        }
    }
}
