/*
 * Carries the host's reply to a driver request: how the request was handled and the boolean
 * answer, both set at construction and changeable afterwards through the two properties.
 */
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.RapidControl.RCObjects
{
    /// <summary>
    /// The host's boolean answer to one driver request, with how the request was handled.
    /// </summary>
    public class RCRequestBoolean : IRCDriverRequestBoolean
    {
        /// <summary>
        /// How the host dealt with the request, read and replaced through ReturnValue.
        /// </summary>
        private EDriverRequestReturnValue m_returnValue;
        private bool m_requestValue;

        public RCRequestBoolean(string identifier, EDriverRequestReturnValue returnValue, bool requestValue)
        {
            m_returnValue = returnValue;
            m_requestValue = requestValue;
        }

        public EDriverRequestReturnValue ReturnValue
        {
            get { return m_returnValue; }
            set { m_returnValue = value; }
        }

        public bool RequestValue
        {
            get { return m_requestValue; }
            set { m_requestValue = value; }
        }
    }
}
