/*
 * Event tied to a conversation: both constructors resolve a ConversationAttribute into ConvId and
 * use its name as Location, and every instance reports the Conversation level.
 */
using System.Xml;
using Zalmetro.Ei;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents {
    public class ConversationEvent : AmeliEvent {
        private static EventLevel _level = EventLevel.Conversation;

        public ConversationAttribute ConvId { get; set; }

        public override EventLevel Level {
            get { return _level; }
        }

        /// <summary>
        /// Looks for the attribute under a target element anywhere, then directly under the root,
        /// then under a source element anywhere, and takes the first found; one of them must exist,
        /// because ConvId.Name is read right after.
        /// </summary>
        public ConversationEvent(XmlDocument doc) : base(doc) {
            if (MessageExternal != null && MessageExternal.SelectSingleNode("//target/ConversationAttribute") != null) {
                ConvId = new ConversationAttribute(MessageExternal.SelectSingleNode("//target/ConversationAttribute"));
            } else if (MessageExternal != null && MessageExternal.SelectSingleNode("/*/ConversationAttribute") != null) {
                ConvId = new ConversationAttribute(MessageExternal.SelectSingleNode("/*/ConversationAttribute"));
            }else if (MessageExternal != null && MessageExternal.SelectSingleNode("//source/ConversationAttribute") != null) {
                ConvId = new ConversationAttribute(MessageExternal.SelectSingleNode("//source/ConversationAttribute"));
            }
            Subject = ConvId.Name;
            Location = ConvId.Name;
        }

        public ConversationEvent(MonitorEvent evt) : base(evt) {
            // The monitor event must be the monitor library's ConversationEvent, or the cast
            // throws; Subject stays unset on this path.
            ConvId = new ConversationAttribute(((es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent) evt).getConversation());
            Location = ConvId.Name;
        }
    }
}
