/*
 * Pairs an injector ID with a current injection and a next injection, both typed as
 * IRCInjectionType. The properties store the references as given, with no checks or copies.
 */
namespace Agilent.RapidControl.RCObjects
{
    public class RCInjectorType : Agilent.RapidControl.DataInterfaces.IRCInjectorType
    {
        private Agilent.RapidControl.DataInterfaces.IRCInjectionType m_injection;
        /// <summary>
        /// Independent of m_injection: assigning Injection neither moves nor clears this value.
        /// </summary>
        private Agilent.RapidControl.DataInterfaces.IRCInjectionType m_nextInjection;
        private string m_injectorTypeID;

        public Agilent.RapidControl.DataInterfaces.IRCInjectionType Injection
        {
            get { return m_injection; }
            set { m_injection = value; }
        }

        public string InjectorTypeID
        {
            get { return m_injectorTypeID; }
            set { m_injectorTypeID = value; }
        }

        public Agilent.RapidControl.DataInterfaces.IRCInjectionType NextInjection
        {
            get { return m_nextInjection; }
            set { m_nextInjection = value; }
        }
    }
}
