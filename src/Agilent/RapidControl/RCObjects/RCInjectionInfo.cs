/*
 * Holds injection information as an array of injector entries behind IRCInjectionInfo, and the
 * constructor starts it with exactly one entry.
 */
using Agilent.RapidControl.DataInterfaces;

namespace Agilent.RapidControl.RCObjects
{
    public class RCInjectionInfo : IRCInjectionInfo
    {
        private IRCInjectorType[] m_injectors;

        /// <summary>
        /// Wraps the given injector in a new one-element array, so a null argument still gives an
        /// array of length one.
        /// </summary>
        public RCInjectionInfo(IRCInjectorType injector)
        {
            Injectors = new IRCInjectorType[] { injector };
        }

        public IRCInjectorType[] Injectors
        {
            get { return m_injectors; }
            set { m_injectors = value; }
        }
    }
}
