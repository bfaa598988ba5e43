/*
 * Tracks one scene in the agent view: the scene attribute it refers to and whether it is still
 * playing. Scene events are passed to upDate, which changes the playing flag on entry, exit or
 * timeout. The node's children hold the details: a SceneStateTreeNode for the scene's state and
 * ScenePlayerTreeNode entries for agents, both found by linear scans of the children. Callers use
 * equalsScene to find the node for a given scene, with null matching null.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{

    [System.Serializable]
    public class SceneTreeNode : AgentViewTreeNode
    {

        /// <summary>
        /// Replaced on each entered or exited scene event by that event's target or source
        /// respectively.
        /// </summary>
        protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene;

        /// <summary>
        /// Starts true in the constructor and is cleared by an exit event or by finishedByTimeout.
        /// </summary>
        protected internal bool playing;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
        public static void aux()
        {
        }

        public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getScene()
        {
            return this.scene;
        }

        public virtual bool isPlaying()
        {
            return this.playing;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
119, 103, 134, 104, 136, 231, 59,
230, 75
        })]
        public virtual SceneStateTreeNode getState()
        {
            // Returns the first SceneStateTreeNode child in child order, so any later one is never
            // returned; null means none has been added.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                javax.swing.tree.TreeNode childAt = this.getChildAt(i);
                if (childAt is SceneStateTreeNode)
                {
                    return (SceneStateTreeNode)childAt;
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
160, 116, 136, 136, 136, 113, 137, 136,
113, 167
        })]
        public virtual void upDate(es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent @event)
        {
            // Timeout is checked first and only clears playing, leaving the scene attribute
            // untouched. An event that is none of the three kinds changes nothing.
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneNodeTimeoutEvent)
            {
                this.finishedByTimeout();
                return;
            }
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent)
            {
                // On entry the scene is the event's target and on exit its source, so the node
                // refers to the scene moved into or out of.
                this.scene = ((es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent)@event).getTarget();
                this.playing = true;
                return;
            }
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedSceneEvent)
            {
                this.scene = ((es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedSceneEvent)@event).getSource();
                this.playing = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
160, 84, 103, 134, 104, 136, 103, 137,
226, 56, 230, 79
        })]
        public virtual ScenePlayerTreeNode getAgent(string name)
        {
            // Scans children in order, skipping any that are not ScenePlayerTreeNode, and returns
            // the first whose equalsAgent matches; null when no player matches.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                javax.swing.tree.TreeNode childAt = this.getChildAt(i);
                if (childAt is ScenePlayerTreeNode)
                {
                    ScenePlayerTreeNode scenePlayerTreeNode = (ScenePlayerTreeNode)childAt;
                    if (scenePlayerTreeNode.equalsAgent(name))
                    {
                        return scenePlayerTreeNode;
                    }
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[] { 47, 136, 103, 135 })]
        public SceneTreeNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
        {
            this.scene = instance;
            // A new scene node counts as playing until an exit event or a timeout clears the flag.
            this.playing = true;
        }

        public virtual void finishedByTimeout()
        {
            this.playing = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
91, 136, 200
        })]
        public virtual bool equalsScene(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
        {
            bool result;
            // A null scene matches only a null argument; otherwise the stored attribute's equals
            // decides.
            if (this.scene == null)
            {
                result = (instance != null ? false : true);
            }
            else
            {
                result = this.scene.equals(instance);
            }
            return result;
        }

        [IKVM.Attributes.HideFromJava]
        static SceneTreeNode()
        {
            AgentViewTreeNode.aul();
        }

        [IKVM.Attributes.HideFromJava]
        protected SceneTreeNode(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b) : base(a, b)
        {
        }
    }
}
