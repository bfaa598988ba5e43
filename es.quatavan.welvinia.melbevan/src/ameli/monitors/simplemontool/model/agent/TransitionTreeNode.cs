/*
 * Represents a transition by name and type and holds its instances as TransitionInstanceTreeNode
 * children. It has no playing flag of its own: isPlaying is derived from the children, and a
 * timeout is passed down to each instance. getInstance finds the instance node for an identifier,
 * and equalsTransition matches this node against a content attribute by name.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{

    [System.Serializable]
    public class TransitionTreeNode : AgentViewTreeNode
    {

        protected internal string name;

        protected internal string type;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
        public static void auz()
        {
        }

        public virtual string getName()
        {
            return this.name;
        }

        public virtual string getType()
        {
            return this.type;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
87, 103, 134, 104, 136, 141, 226, 57,
230, 77
        })]
        public virtual bool isPlaying()
        {
            // Returns true at the first instance child that is playing; with no children, or only
            // children of other types, the result is false.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                javax.swing.tree.TreeNode childAt = this.getChildAt(i);
                if (childAt is TransitionInstanceTreeNode && ((TransitionInstanceTreeNode)childAt).isPlaying())
                {
                    return true;
                }
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[] { 44, 136, 108, 140 })]
        public TransitionTreeNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
        {
            // Name and type are copied once, and no method here changes them afterwards.
            this.name = instance.getName();
            this.type = instance.getType();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
160, 99, 103, 134, 104, 136, 103, 137,
226, 56, 230, 79
        })]
        public virtual TransitionInstanceTreeNode getInstance(long instance)
        {
            // Linear scan that returns the first instance child with the given identifier, or null
            // when none has it.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                javax.swing.tree.TreeNode childAt = this.getChildAt(i);
                if (childAt is TransitionInstanceTreeNode)
                {
                    TransitionInstanceTreeNode transitionInstanceTreeNode = (TransitionInstanceTreeNode)childAt;
                    if (transitionInstanceTreeNode.equalsInstance(instance))
                    {
                        return transitionInstanceTreeNode;
                    }
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
112, 103, 134, 104, 136, 235, 59, 230,
74
        })]
        public virtual void finishedByTimeout()
        {
            // Marks each instance child as not playing, so isPlaying returns false until an
            // instance is updated again.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                javax.swing.tree.TreeNode childAt = this.getChildAt(i);
                if (childAt is TransitionInstanceTreeNode)
                {
                    ((TransitionInstanceTreeNode)childAt).finishedByTimeout();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), IKVM.Attributes.LineNumberTable(new byte[]
        {
160, 71, 136, 144, 131, 194
        })]
        public virtual bool equalsTransition(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
        {
            bool result;
            // A null stored name matches a null attribute or one whose name is null. A non-null
            // stored name never matches a null attribute; otherwise the names are compared as
            // strings. For example, a node named "x" matches any attribute named "x", whatever its
            // type.
            if (this.name == null)
            {
                result = (instance != null && instance.getName() != null ? false : true);
            }
            else if (instance == null)
            {
                result = false;
            }
            else
            {
                result = java.lang.String.instancehelper_equals(this.name, instance.getName());
            }
            return result;
        }

        [IKVM.Attributes.HideFromJava]
        static TransitionTreeNode()
        {
            AgentViewTreeNode.aul();
        }

        [IKVM.Attributes.HideFromJava]
        protected TransitionTreeNode(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b) : base(a, b)
        {
        }
    }
}
