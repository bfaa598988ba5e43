/*
 * Turns agent-related runtime monitor events into local event objects and replays them onto
 * in-memory agent state through Play. Each event is built either from an XML document or from a
 * runtime monitor event object. AmeliAgentEvent takes Sender from whichever of four agent event
 * kinds it receives. ChangedAgentPropertyValueEvent writes a property value onto the agent. The
 * movement classes form a chain: MovementEvent reads the source conversation, SimpleMovementEvent
 * adds the target, and the scene and transition events move the agent state's position and role.
 * Base constructors run first, so Location ends up as the target name once a target is read,
 * replacing the source name.
 */
using System;
using SLog;
using Zalmetro.Ei;
using System.Xml;

using System.Linq.Expressions;
using Zalmetro.Ei.Types;
namespace Zalmetro.ConnectionServer.AmeliEvents
{
    /// <summary>
    /// When the monitor event is none of the four agent kinds, this class leaves Sender as the base
    /// constructor set it.
    /// </summary>
    public class AmeliAgentEvent : AmeliEvent
    {
        public AmeliAgentEvent(XmlDocument doc)
            : base(doc)
        {
        }
        /// <summary>
        /// The four kinds are tested in turn, and the agent comes from the first kind that matches.
        /// </summary>
        public AmeliAgentEvent(es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent evt)
            : base(evt)
        {
            if (evt is es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentEInstitutionEvent)
            {
                Sender = (((es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentEInstitutionEvent)evt).getAgent());
            }
            else if (evt is es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentFederationEvent)
            {
                Sender = (((es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentFederationEvent)evt).getAgent());
            }
            else if (evt is es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPerformativeStructureEvent)
            {
                Sender = (((es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPerformativeStructureEvent)evt)
                    .getAgent());
            }
            else if (evt is es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPlatformEvent)
            {
                Sender = (((es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPlatformEvent)evt)
                    .getAgent());
            }

        }

        /// <summary>
        /// This static field is shared by every instance and by every subclass that does not
        /// override Level, so ChangedAgentPropertyValueEvent also reports Platform.
        /// </summary>
        private static EventLevel _level = EventLevel.Platform;
        public override EventLevel Level
        {
            get { return _level; }
        }
    }
    public class ChangedAgentPropertyValueEvent : AmeliAgentEvent
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public String PropertyName { get; private set; }
        public IEiType PropertyValue { get; private set; }

        public ChangedAgentPropertyValueEvent(XmlDocument doc)
            : base(doc)
        {
            // The value is built from the first element child of propertyValue, whatever that
            // element's name.
            PropertyName = doc.SelectSingleNode("/ChangedAgentPropertyValueEvent/propertyName").InnerText;
            PropertyValue = EiTypeFactory.CreateType(doc.SelectSingleNode("/ChangedAgentPropertyValueEvent/propertyValue/*"));
            
        }
        public ChangedAgentPropertyValueEvent(es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent evt)
            : base(evt)
        {
            // This is a direct cast, so a monitor event of any other kind throws
            // InvalidCastException here.
            es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedAgentPropertyValueEvent e = (es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedAgentPropertyValueEvent)evt;
            PropertyName = e.getPropertyName();
            PropertyValue = EiTypeFactory.CreateType(e.getPropertyValue());
        }
        private void Init(string role)
        {

        }

        /// <summary>
        /// Subject is set to the property name, which ScriptDirector.Dispatch passes to GetActions
        /// for matching on a line's subject. The value is then stored on the agent under this
        /// event's institution.
        /// </summary>
        public override bool Play()
        {
            Subject = PropertyName;
            EiAgent agent = GetAgent();

            agent.SetParamValue(this.Institution, PropertyName, PropertyValue);
            return true;
        }

        public override string DisplayMessage
        {
            // The value is formatted through its ToString, for example "Agent 'a1' changed
            // property 'score' to '3'".
            get { return String.Format("Agent '{0}' changed property '{1}' to '{2}'", Sender, PropertyName, PropertyValue); }
        }
    }

    public class MovementEvent : AmeliEvent
    {
        public MovementEvent(XmlDocument doc)
            : base(doc)
        {
            // The XPath "//source" searches the whole message, not just the root's children. When
            // no source conversation is present, SourceConvId and Location stay unset.
            if (MessageExternal.SelectSingleNode("//source/ConversationAttribute") != null)
            {
                SourceConvId = new ConversationAttribute(MessageExternal.SelectSingleNode("//source/ConversationAttribute"));
                Location = SourceConvId.Name;
            }
            // The agent is read from the root element's agent child, whatever the root element is
            // named.
            Sender = doc.SelectSingleNode("/*/agent").InnerText;
        }

        public MovementEvent(es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent evt)
            : base(evt)
        {
            es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent e =
                (es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent)evt;

            Sender = e.getAgent();
            // Without a source, the constructor returns with Sender set but SourceConvId and
            // Location left unset.
            if (e.getSource() == null)
                return;
            SourceConvId = new ConversationAttribute(e.getSource());
            Location = SourceConvId.Name;

        }

        private static EventLevel _level = EventLevel.Movement;
        public override EventLevel Level
        {
            get { return _level; }
        }

        public ConversationAttribute SourceConvId { get; protected set; }

        /// <summary>
        /// The role comes from the agent's state in the source conversation, and null is returned
        /// when the agent has no state there.
        /// </summary>
        protected override string GetAgentRole()
        {
            EiAgentState state = GetAgent().GetState(SourceConvId);
            return state == null ? null : state.CurrentRole.Name;
        }
    }

    public class SimpleMovementEvent : MovementEvent
    {
        public SimpleMovementEvent(XmlDocument doc)
            : base(doc)
        {
            if (MessageExternal.SelectSingleNode("//target/ConversationAttribute") != null)
            {
                TargetConvId = new ConversationAttribute(MessageExternal.SelectSingleNode("//target/ConversationAttribute"));
            }
            Init();
        }

        public SimpleMovementEvent(es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent evt)
            : base(evt)
        {
            TargetConvId = new ConversationAttribute(((es.quatavan.welvinia.melbevan.ameli.monitors.events.SimpleMovementEvent)evt).getTarget());
            Init();
        }

        /// <summary>
        /// Init runs after MovementEvent's constructor, so a source "lobby" and a target "auction"
        /// leave Location as "auction".
        /// </summary>
        private void Init()
        {
            Location = TargetConvId.Name;
        }

        public ConversationAttribute TargetConvId { get; private set; }

        /// <summary>
        /// The role is read from the agent's state in the target conversation rather than the
        /// source.
        /// </summary>
        protected override string GetAgentRole()
        {
            return GetAgent().GetState(TargetConvId).CurrentRole.Name;
        }
    }

    public class EnteredSceneEvent : SimpleMovementEvent
    {
        /// <summary>
        /// This role name is resolved against the institution's role list only when Play runs.
        /// </summary>
        private string _role;
        public EnteredSceneEvent(XmlDocument doc)
            : base(doc)
        {
            _role = doc.SelectSingleNode("/*/role").InnerText;
        }

        public EnteredSceneEvent(es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent evt)
            : base(evt)
        {
            _role = ((es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent)evt).getRole();
        }

        public override bool Play()
        {
            Subject = TargetConvId.Name;
            EiAgent agent = GetAgent();

            EiAgentState state = null;

            // Without a source conversation the agent's state is found by institution instead of
            // by conversation; so is a player already in the scene, whom the runtime reports again
            // when another agent enters.
            if (SourceConvId == null)
            {
                state = agent.GetStateByInstitution(Institution);
            }
            else
            {
                state = agent.GetState(SourceConvId) ?? agent.GetStateByInstitution(Institution);
            }

            // Find returns null when no role has that name, so CurrentRole can become null. The
            // position then moves to the target conversation.
            state.CurrentRole = state.EiState.Ei.Roles.Find(w => w.Name == _role);
            state.PsPosition = TargetConvId;
            return true;
        }

        public override string DisplayMessage
        {
            get { return String.Format("Agent '{0}' entered scene '{1}'", Sender, Subject); }
        }

        protected override string GetAgentRole()
        {
            return GetAgent().GetState(TargetConvId).CurrentRole.Name;
        }
    }

    /// <summary>
    /// A transition moves only the position and leaves the current role unchanged.
    /// </summary>
    public class EnteredTransitionEvent : SimpleMovementEvent
    {
        public EnteredTransitionEvent(XmlDocument doc)
            : base(doc)
        {            
        }

        public EnteredTransitionEvent(es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent evt)
            : base(evt)
        {
        }

        public override bool Play()
        {
            Subject = TargetConvId.Name;
            EiAgent agent = GetAgent();

            // The state is looked up by source conversation alone, with none of the institution
            // fallback that EnteredSceneEvent uses.
            EiAgentState state = agent.GetState(SourceConvId);
            state.PsPosition = TargetConvId;
            return true;
        }
    }
}
