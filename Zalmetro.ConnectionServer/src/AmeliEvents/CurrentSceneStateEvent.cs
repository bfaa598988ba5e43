using System.Xml;
using Zalmetro.Ei;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class CurrentSceneStateEvent : AmeliEvent
    {
        #region Constructors

        // From XML

        public CurrentSceneStateEvent(XmlDocument doc)
            : base(doc)
        {
            // The XML form must contain /CurrentSceneStateEvent/state or this throws on a null
            // node.
            Subject = MessageExternal.SelectSingleNode("/CurrentSceneStateEvent/state").InnerText;
        }

        // From Ameli

        public CurrentSceneStateEvent(java.MonitorEvent evt)
            : base(evt)
        {
            var ev = (java.events.SceneStateEvent)evt;
            Subject = ev.getState();
        }

        #endregion

        /// <summary>
        /// The scene's conversation is read from the XML message, or from the monitor event when
        /// the event was built from one.
        /// </summary>
        public override bool Play()
        {
            // Setting initial scene state
            var caState = MessageExternal != null
                ? new ConversationAttribute(MessageExternal.SelectSingleNode("/CurrentSceneStateEvent/ConversationAttribute"))
                : new ConversationAttribute(((java.events.SceneStateEvent)MessageInternal).getConversation());

            var eiState = CausalConnectionServer.EiStates[Institution];
            var sceneState = eiState.GetSceneState(caState);
            sceneState.CurrentState = sceneState.Scene.GetState(Subject);

            return true;
        }
    }
}
