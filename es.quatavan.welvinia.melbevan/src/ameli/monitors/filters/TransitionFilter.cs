using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using System;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Accepts the events of one transition (instance) of an institution: entering it, leaving
    /// it, moving from it to scenes, failing to reach it, and its start and finish.
    /// </summary>
    [Serializable]
    public class TransitionFilter : EInstitutionMonitorEventFilter
    {
        protected internal ConversationAttribute transition;

        public TransitionFilter(string platform, string federation, string eInstitution, ConversationAttribute transition) : base(platform, federation, eInstitution)
        {
            this.transition = transition;
        }

        public virtual ConversationAttribute getTransition()
        {
            return transition;
        }

        /// <summary>
        /// The transition an event is about, or null when it is about none.
        /// </summary>
        protected internal static ConversationAttribute transitionOf(MonitorEvent @event)
        {
            if (@event is EnteredTransitionEvent || @event is MoveToTransitionFailedEvent)
            {
                return ((SimpleMovementEvent)@event).getTarget();
            }
            if (@event is ExitedTransitionEvent || @event is MultipleMovementEvent)
            {
                return ((MovementEvent)@event).getSource();
            }
            if (@event is StartedTransitionEvent || @event is FinishedTransitionEvent)
            {
                return ((ConversationEvent)@event).getConversation();
            }
            return null;
        }

        protected internal virtual bool applyTransition(ConversationAttribute conversation)
        {
            return conversation != null && conversation.equals(transition);
        }

        public override bool apply(MonitorEvent @event)
        {
            return base.apply(@event) && applyTransition(transitionOf(@event));
        }

        public override bool equals(object @object)
        {
            return base.equals(@object) && java.lang.Object.instancehelper_equals(transition, ((TransitionFilter)@object).getTransition());
        }

        public override int hashCode()
        {
            return base.hashCode() * 31 + (transition == null ? 0 : transition.hashCode());
        }
    }
}
