/*
 * Node for one conversation protocol, identified by the name taken from a ConversationAttribute.
 * Its children are scene and performative structure nodes; its playing state is derived from them
 * rather than stored, and a timeout is pushed down to each of them. Lookups scan children by type
 * and match the ConversationAttribute through each child's own equality method.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using java.util;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.runtime;
using IKVM.Attributes;
using IKVM.Runtime;
using javax.swing.tree;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{
    [Serializable]
    public class ProtocolTreeNode : AgentViewTreeNode
    {
        /// <summary>
        /// Set once in the constructor from the ConversationAttribute; no method here changes it
        /// afterwards.
        /// </summary>
        protected internal string name;

        public virtual string getName()
        {
            return this.name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 69, 103, 134, 104, 136, 141, 162, 136, 141, 226, 50, 230, 85 })]
        public virtual bool isPlaying()
        {
            // True as soon as one scene or performative structure child reports playing; children
            // of other types are ignored, and no children gives false. Example: children [scene
            // not playing, structure playing] return true at index 1.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                TreeNode childAt = this.getChildAt(i);
                if (childAt is SceneTreeNode)
                {
                    if (((SceneTreeNode)childAt).isPlaying())
                    {
                        return true;
                    }
                }
                else if (childAt is PerformativeStructureTreeNode && ((PerformativeStructureTreeNode)childAt).isPlaying())
                {
                    return true;
                }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 38, 136, 140 })]
        public ProtocolTreeNode(ConversationAttribute instance)
        {
            // The attribute must not be null here, since getName is called on it directly.
            this.name = instance.getName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 93, 103, 134, 104, 136, 135, 137, 226, 55, 230, 80 })]
        public virtual PerformativeStructureTreeNode getPerformativeStructure(ConversationAttribute instance)
        {
            // Returns the first PerformativeStructureTreeNode child whose
            // equalsPerformativeStructure accepts instance, skipping other child types; null when
            // none matches.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                TreeNode childAt = this.getChildAt(i);
                if (childAt is PerformativeStructureTreeNode)
                {
                    PerformativeStructureTreeNode performativeStructureTreeNode = (PerformativeStructureTreeNode)childAt;
                    if (performativeStructureTreeNode.equalsPerformativeStructure(instance))
                    {
                        return performativeStructureTreeNode;
                    }
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 129, 103, 134, 104, 136, 103, 137, 226, 56, 230, 79 })]
        public virtual SceneTreeNode getScene(ConversationAttribute instance)
        {
            // Same scan as getPerformativeStructure but for SceneTreeNode children matched by
            // equalsScene; null when none matches.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                TreeNode childAt = this.getChildAt(i);
                if (childAt is SceneTreeNode)
                {
                    SceneTreeNode sceneTreeNode = (SceneTreeNode)childAt;
                    if (sceneTreeNode.equalsScene(instance))
                    {
                        return sceneTreeNode;
                    }
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
           100, 103, 134, 104, 136, 141, 136, 235, 
            55, 230, 78
        })]
        public virtual void finishedByTimeout()
        {
            // Forwards the timeout to every scene and performative structure child in index order;
            // other children are left untouched, and isPlaying afterwards reflects whatever those
            // children report.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                TreeNode childAt = this.getChildAt(i);
                if (childAt is SceneTreeNode)
                {
                    ((SceneTreeNode)childAt).finishedByTimeout();
                }
                else if (childAt is PerformativeStructureTreeNode)
                {
                    ((PerformativeStructureTreeNode)childAt).finishedByTimeout();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 127, 136, 144, 131, 194 })]
        public virtual bool equalsProtocol(ConversationAttribute instance)
        {
            // With no stored name, a null attribute or one with a null name counts as equal.
            if (this.name == null)
            {
                return instance == null || instance.getName() == null;
            }
            // A named node never matches a null attribute; otherwise names compare with ordinal,
            // case-sensitive string Equals.
            if (instance == null)
            {
                return false;
            }
            return this.name.Equals(instance.getName());
        }

        [HideFromJava]
        protected ProtocolTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
