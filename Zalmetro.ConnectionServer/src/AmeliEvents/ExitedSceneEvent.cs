/*
 * Represents an agent leaving a scene, built through the MovementEvent constructors from either
 * form of message. Playing it records the left scene's name as Subject and looks up the agent's
 * state for that conversation.
 */
using System.Xml;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class ExitedSceneEvent : MovementEvent
    {

        #region Constructors

        // From XML

        public ExitedSceneEvent(XmlDocument doc)
            : base(doc)
        {
        }

        // From Ameli

        public ExitedSceneEvent(java.MonitorEvent evt)
            : base(evt)
        {
        }

        #endregion

        public override bool Play()
        {
            Subject = SourceConvId.Name;

            var agent = GetAgent();
            EiAgentState state = agent.GetState(SourceConvId);

            return true;
        }

        public override string DisplayMessage
        {
            get { return string.Format("Agent '{0}' exited scene '{1}'", Sender, SourceConvId.Name); }
        }

    }
}
