/*
 * Holds one agent's entry in a scene tree: its name, its role and whether it is currently playing.
 * The constructor clears all three fields and then applies the given movement event through
 * upDate. A node built from an entered-scene event therefore starts as playing with a role, and
 * one built from an exited-scene event starts as not playing with no role. SceneTreeNode.getAgent
 * finds these nodes among its children through equalsAgent.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{

    [System.Serializable]
    public class ScenePlayerTreeNode : AgentViewTreeNode
    {

        /// <summary>
        /// Agent name taken from the last entered-scene or exited-scene event applied; it stays
        /// null until one of those arrives.
        /// </summary>
        protected internal string name;

        /// <summary>
        /// Set only by an entered-scene event; an exit keeps the role recorded at entry.
        /// </summary>
        protected internal string role;

        protected internal bool playing;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
        public static void auv()
        {
        }

        public virtual string getName()
        {
            return name;
        }

        public virtual bool isPlaying()
        {
            return playing;
        }

        public virtual string getRole()
        {
            return role;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[] { 53, 136, 103, 103, 135, 135 })]
        public ScenePlayerTreeNode(es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
        {
            this.name = null;
            this.role = null;
            this.playing = false;
            this.upDate(@event);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
160, 67, 136, 108, 113, 137, 136, 108,
167
        })]
        public virtual void upDate(es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
        {
            // Only EnteredSceneEvent and ExitedSceneEvent change the node. Any other movement
            // event returns without touching a field, so a node built from one keeps a null name,
            // a null role and playing false.
            if (!(@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent))
            {
                if (!(@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedSceneEvent))
                {
                    return;
                }
                this.name = @event.getAgent();
                this.playing = false;
            }
            else
            {
                this.name = @event.getAgent();
                this.role = ((es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent)@event).getRole();
                this.playing = true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
111, 136, 200
        })]
        public virtual bool equalsAgent(string name)
        {
            bool result;
            // A null stored name matches only a null argument; otherwise string equality decides.
            // A node whose name was never set is therefore found by getAgent(null).
            if (this.name == null)
            {
                result = (name != null ? false : true);
            }
            else
            {
                result = java.lang.String.instancehelper_equals(this.name, name);
            }
            return result;
        }

        [IKVM.Attributes.HideFromJava]
        static ScenePlayerTreeNode()
        {
            AgentViewTreeNode.aul();
        }

        [IKVM.Attributes.HideFromJava]
        protected ScenePlayerTreeNode(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b) : base(a, b)
        {
        }
    }
}
