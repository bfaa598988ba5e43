/*
 * Represents one instance of a transition by its numeric identifier and records whether it is
 * currently playing. Built from a ConversationAttribute, it takes only the identifier and leaves
 * playing false. Built from a movement event, upDate sets both fields. TransitionTreeNode holds
 * these nodes as children and finds them by identifier through equalsInstance.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{

    [System.Serializable]
    public class TransitionInstanceTreeNode : AgentViewTreeNode
    {

        /// <summary>
        /// For an exit event this comes from the event's source, for an entry event from its
        /// target.
        /// </summary>
        protected internal long instance;

        protected internal bool playing;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
        public static void auy()
        {
        }

        public virtual long getInstance()
        {
            return this.instance;
        }

        public virtual bool isPlaying()
        {
            return this.playing;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
117, 136, 113, 137, 136, 103, 113,
167
        })]
        public virtual void upDate(es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
        {
            // Exit is tested before entry. Any other movement event leaves the fields as they are,
            // so a node built from one keeps identifier 0 and playing false.
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedTransitionEvent)
            {
                this.instance = @event.getSource().getIdentifier();
                this.playing = false;
                return;
            }
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent)
            {
                es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent enteredTransitionEvent = (es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent)@event;
                this.instance = enteredTransitionEvent.getTarget().getIdentifier();
                this.playing = true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[] { 49, 136, 140 })]
        public TransitionInstanceTreeNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
        {
            // Only the identifier is copied; playing keeps its default false until an
            // entered-transition event is applied.
            this.instance = instance.getIdentifier();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[] { 64, 136, 135 })]
        public TransitionInstanceTreeNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
        {
            this.upDate(@event);
        }

        /// <summary>
        /// Clears only the flag; the identifier stays, so getInstance still finds this node
        /// afterwards.
        /// </summary>
        public virtual void finishedByTimeout()
        {
            this.playing = false;
        }

        public virtual bool equalsInstance(long instance)
        {
            return this.instance == instance;
        }

        [IKVM.Attributes.HideFromJava]
        static TransitionInstanceTreeNode()
        {
            AgentViewTreeNode.aul();
        }

        [IKVM.Attributes.HideFromJava]
        protected TransitionInstanceTreeNode(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b) : base(a, b)
        {
        }
    }
}
