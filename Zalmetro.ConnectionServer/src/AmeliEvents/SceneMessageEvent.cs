/*
 * Base for messages exchanged inside a scene, adding particle, sender, receiver, receiver role
 * and, when the content is a function instance, its name. The XML constructor reads these fields
 * with XPath, and the other constructor reads them from the wrapped message object. Both set
 * Subject to "<conversation>.<function>", for example "auction.bid".
 */
using System;
using Zalmetro.Ei;
using System.Xml;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class SceneMessageEvent : SceneStateEvent
    {
        /// <summary>
        /// Static, so every instance that does not override Level reports the Message level.
        /// </summary>
        private static EventLevel _level = EventLevel.Message;
        public override EventLevel Level { get { return _level; } }

        public String FunctionName { get; protected set; }

        public string Particle { get; protected set; }

        public es.quatavan.welvinia.melbevan.common.model.impl.FunctionInstanceImpl Content { get; protected set; }

        #region Constructors

        // From XML
        
        public SceneMessageEvent(XmlDocument doc)
            : base(doc)
        {
            // The "//" paths match anywhere in the document, so the first matching node is used; a
            // missing node makes the InnerText access throw.
            Particle = doc.SelectSingleNode("//particle").InnerText;

            var sender = doc.SelectSingleNode("//sender/AgentAttribute");
            Sender = sender.SelectSingleNode("Name").InnerText;
            var receiver = doc.SelectSingleNode("//receiver/AgentAttribute");
            Receiver = receiver.SelectSingleNode("Name").InnerText;
            ReceiverRole = receiver.SelectSingleNode("Role").InnerText;

            // FunctionName and Subject are set only when a FunctionInstance exists; otherwise
            // FunctionName stays null.
            XmlNode functionInstance = MessageExternal.SelectSingleNode("//FunctionInstance");
            if (functionInstance != null)
            {
                FunctionName = functionInstance.Attributes["name"].Value;
                Subject = ConvId.Name + "." + FunctionName;
            }
        }

        // From Ameli
        
        public SceneMessageEvent(java.MonitorEvent evt)
            : base(evt)
        {
            var ev = (java.events.SceneMessageEvent)evt;
            
            // A monitor event without a message leaves every message field unset; Content is kept
            // only if it is a FunctionInstanceImpl.
            if (ev.getMessage() != null)
            {
                Particle = ev.getMessage().getParticle();
                Sender = ev.getMessage().getSender().getName();
                Receiver = ev.getMessage().getReceiver().getName();
                ReceiverRole = ev.getMessage().getReceiver().getRole();

                if (ev.getMessage().getContent() is es.quatavan.welvinia.melbevan.common.model.impl.FunctionInstanceImpl)
                {
                    Content = (es.quatavan.welvinia.melbevan.common.model.impl.FunctionInstanceImpl)ev.getMessage().getContent();
                    FunctionName = Content.getName();
                    Subject = ConvId.Name + "." + FunctionName;
                }
            }
        }

        #endregion
    }
}
