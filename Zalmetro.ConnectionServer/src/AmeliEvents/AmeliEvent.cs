/*
 * Wraps one monitor event, built either from an XML message or from an in-process MonitorEvent.
 * For XML, the root element's name becomes Name and its platform, federation, eInstitution and
 * agent children fill the matching properties. For a MonitorEvent, platform, federation and
 * institution come from whichever monitor interfaces it implements. Subclasses narrow the event by
 * overriding Level, Play, Responses and DisplayMessage and by setting Subject and the other
 * protected setters. The sender's role is not stored but looked up on every read, through the
 * shared CausalConnectionServer.Agents registry and the agent's state for this event's
 * Institution.
 */
using System.Collections.Generic;
using System.Xml;
using SLog;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;

namespace Zalmetro.ConnectionServer.AmeliEvents {
    public class AmeliEvent {
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private string _displayMessage;

        public virtual short Responses {
            get { return 1; }
        }

        public string Name { get; set; }

        public string Platform { get; set; }

        public string Federation { get; set; }

        public string Institution { get; set; }

        public XmlDocument MessageExternal { get; private set; }

        public MonitorEvent MessageInternal { get; private set; }

        public string Subject { get; protected set; }

        public Dictionary<string, object> Content { get; protected set; } = new Dictionary<string, object>();

        public string Sender { get; protected set; }

        /// <summary>
        /// Recomputed on every read; see GetAgentRole for the cases that yield null.
        /// </summary>
        public string SenderRole {
            get { return GetAgentRole(); }
        }

        public string Receiver { get; protected set; }

        public string ReceiverRole { get; protected set; }

        public string Location { get; set; }

        public string DisplayDetail { get; protected set; }

        public virtual string DisplayMessage {
            get { return _displayMessage; }
        }

        public virtual EventLevel Level {
            get { return EventLevel.Unknown; }
        }

        /// <summary>
        /// The document must have a root element, since its name is read without a null check. Each
        /// missing child element leaves its property null, and DisplayDetail keeps the whole inner
        /// XML.
        /// </summary>
        public AmeliEvent(XmlDocument doc) {
            MessageExternal = doc;
            Name = doc.SelectSingleNode("/*").Name;

            var node = doc.SelectSingleNode("/*/platform");
            if (node != null) {
                Platform = node.InnerText;
            }

            node = doc.SelectSingleNode("/*/federation");
            if (node != null) {
                Federation = node.InnerText;
            }

            node = doc.SelectSingleNode("/*/eInstitution");
            if (node != null) {
                Institution = node.InnerText;
            }

            node = doc.SelectSingleNode("/*/agent");
            if (node != null) {
                Sender = node.InnerText;
            }

            _displayMessage = "Message of type: " + Name;
            DisplayDetail = doc.InnerXml;
        }

        /// <summary>
        /// The three type tests are independent, so an event implementing several of these
        /// interfaces fills each matching property. Sender is not set on this path, so SenderRole
        /// is null for events built this way.
        /// </summary>
        public AmeliEvent(MonitorEvent evt) {
            MessageInternal = evt;
            Name = evt.GetType().Name;

            _displayMessage = "Message of type: " + Name;
            DisplayDetail = evt.ToString();

            if (evt is PlatformMonitorEvent) {
                Platform = ((PlatformMonitorEvent)evt).getPlatform();
            }
            if (evt is FederationMonitorEvent) {
                Federation = ((FederationMonitorEvent)evt).getFederation();
            }
            if (evt is EInstitutionMonitorEvent) {
                Institution = ((EInstitutionMonitorEvent)evt).getEInstitution();
            }
        }

        public virtual bool Play() {
            return true;
        }

        /// <summary>
        /// Returns null, after logging an error, when Sender is null or has no entry in the shared
        /// registry.
        /// </summary>
        protected EiAgent GetAgent() {
            if (Sender == null) {
                Log.Error("Trying to access agent, when it's null");
                return null;
            }

            if (!CausalConnectionServer.Agents.ContainsKey(Sender)) {
                Log.Error("Trying to access agent '{0}' that doeas not exist!", Sender);
                return null;
            }
            return CausalConnectionServer.Agents[Sender];
        }

        /// <summary>
        /// Yields null at the first missing link: no sender, no registered agent, no state for
        /// Institution, or no current role.
        /// </summary>
        protected virtual string GetAgentRole() {
            if (Sender == null) return null;
            var agent = GetAgent();
            if (agent == null) return null;
            var agentState = agent.GetStateByInstitution(Institution);
            return agentState == null || agentState.CurrentRole == null ? null : agentState.CurrentRole.Name;
        }
    }
}
