using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using System;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.filters
{
    /// <summary>
    /// Base of the filters of the events of a scene of an institution: the subclass says which
    /// scene conversations and ways match; this class picks, for each kind of event, the scene it
    /// is about (the target a movement enters, the ways it goes to, the source it leaves, or the
    /// conversation of a scene event).
    /// </summary>
    [Serializable]
    public abstract class DefaultSceneFilter : EInstitutionMonitorEventFilter
    {
        protected internal DefaultSceneFilter()
        {
        }

        protected internal DefaultSceneFilter(string platform, string federation, string eInstitution) : base(platform, federation, eInstitution)
        {
        }

        protected internal abstract bool applyScene(ConversationAttribute conversation);

        protected internal abstract bool applyScene(WayAttribute way);

        public override bool apply(MonitorEvent @event)
        {
            if (!base.apply(@event))
            {
                return false;
            }
            if (@event is EnteredSceneEvent)
            {
                return applyScene(((EnteredSceneEvent)@event).getTarget());
            }
            if (@event is MultipleMovementEvent)
            {
                WayAttribute[] ways = ((MultipleMovementEvent)@event).getWays();
                if (ways != null)
                {
                    for (int i = 0; i < ways.Length; i++)
                    {
                        if (applyScene(ways[i]))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            if (@event is ExitedSceneEvent || @event is SceneNodeTimeoutEvent || @event is StayedAndGoneEvent || @event is MoveToTransitionFailedEvent)
            {
                return applyScene(((MovementEvent)@event).getSource());
            }
            if (@event is ConversationEvent)
            {
                return applyScene(((ConversationEvent)@event).getConversation());
            }
            return false;
        }
    }
}
