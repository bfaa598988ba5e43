/*
 * Describes an agent's move from a transition along ways as a MultipleMovementEvent that also
 * counts as an action event. It adds no fields, so equality, hashing and the text form all come
 * from MultipleMovementEvent, and its constructors only forward arguments. Unlike the failed
 * variant, it carries no reason, and its copy constructor accepts only this class.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.events;
	
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
    /// <summary>
    /// The attribute records the Java interface MELBEVANActionEvent for IKVM, so the class is seen from
    /// Java as an action event.
    /// </summary>
    [IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent" })]
    public class MoveToScenesEvent : MultipleMovementEvent, MELBEVANActionEvent, MELBEVANEvent
    {
        // Timed form that hands the agent, the transition and the ways array to the base
        // unchanged.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            60,
            243,
            75
        })]
        public MoveToScenesEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent, ConversationAttribute transition, WayAttribute[] ways) : base(timeStamp, platform, federation, eInstitution, performativeStructureRef, agent, transition, ways)
        {
        }

        // Copy constructor, and copying the ways and other fields is up to the base.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            116,
            135
        })]
        public MoveToScenesEvent(MoveToScenesEvent event_) : base(event_)
        {
        }

        // Untimed form, where the stamp is whatever the base constructor without a timestamp sets.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            96,
            241,
            74
        })]
        public MoveToScenesEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructureRef, string agent, ConversationAttribute transition, WayAttribute[] ways) : base(platform, federation, eInstitution, performativeStructureRef, agent, transition, ways)
        {
        }

        // Parameterless form, so every field stays at the base's defaults.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTableAttribute(new byte[]
        {
            33,
            134
        })]
        public MoveToScenesEvent() : base()
        {
        }
    }
}
