/*
 * Represents an agent leaving a transition. Apart from construction through MovementEvent, playing
 * it only copies the source conversation's name into Subject, and DisplayMessage reports the same
 * name.
 */
using System.Xml;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class ExitedTransitionEvent : MovementEvent
    {

        #region Constructors

        // From XML

        public ExitedTransitionEvent(XmlDocument doc)
            : base(doc)
        {
        }

        // From Ameli

        public ExitedTransitionEvent(java.MonitorEvent evt)
            : base(evt)
        {
        }

        #endregion

        public override bool Play()
        {
            Subject = SourceConvId.Name;

            return true;
        }

        public override string DisplayMessage
        {
            get { return string.Format("Agent '{0}' exited transition '{1}'", Sender, SourceConvId.Name); }
        }

    }
}
