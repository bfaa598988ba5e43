/*
 * Conversation event for a changed scene property: the root's propertyName child, which must
 * exist, becomes Subject, replacing the conversation name the base constructor set.
 */
using System.Xml;

namespace Zalmetro.ConnectionServer.AmeliEvents {
    public class ChangedScenePropertyValueEvent : ConversationEvent {
        public ChangedScenePropertyValueEvent(XmlDocument doc) : base(doc) {
            Subject = MessageExternal.SelectSingleNode("/ChangedScenePropertyValueEvent/propertyName").InnerText;
        }

        public override bool Play() {
            var eiState = CausalConnectionServer.EiStates[Institution];
            return true;
        }
    }
}
