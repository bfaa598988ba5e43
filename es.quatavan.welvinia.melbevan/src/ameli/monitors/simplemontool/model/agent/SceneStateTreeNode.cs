/*
 * Keeps the latest state string reported for a scene, taken from a SceneStateEvent at construction
 * and replaced by each later upDate call. SceneTreeNode.getState returns the first child of this
 * type, so a scene's state is read through this node.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{

    [System.Serializable]
    public class SceneStateTreeNode : AgentViewTreeNode
    {

        /// <summary>
        /// Set by the constructor through upDate, so it holds whatever the first event returned
        /// until the next update.
        /// </summary>
        protected internal string state;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
        public static void auw()
        {
        }

        public virtual string getState()
        {
            return state;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[] { 37, 136, 135 })]
        public SceneStateTreeNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent @event)
        {
            this.upDate(@event);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[] { 66, 140 })]
        public virtual void upDate(es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent @event)
        {
            // Overwrites the previous state with no history kept; whatever the event returns, null
            // included, becomes the state.
            this.state = @event.getState();
        }

        [IKVM.Attributes.HideFromJava]
        static SceneStateTreeNode()
        {
            AgentViewTreeNode.aul();
        }

        [IKVM.Attributes.HideFromJava]
        protected SceneStateTreeNode(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b) : base(a, b)
        {
        }
    }
}
