/*
 * Node holding one property name and its latest value, both copied from a
 * ChangedAgentPropertyValueEvent. Construction and later changes go through the same upDate, and
 * equalsProperty lets a parent find the node for an event's property name. The explicit TreeNode
 * members forward each call to the inherited node behaviour.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model;
using java.util;
using javax.swing.tree;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{
    [Serializable]
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.PropertyStatusTreeNode" })]
    public class PropertyTreeNode : AgentViewTreeNode, PropertyStatusTreeNode, TreeNode
    {
        protected internal string property;

        // Holds the object returned by getPropertyValue in the most recent upDate call.
        protected internal object value;

        public virtual string getProperty()
        {
            return this.property;
        }

        public virtual object getValue()
        {
            return this.value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 48, 136, 135 })]
        public PropertyTreeNode(ChangedAgentPropertyValueEvent @event)
        {
            // Reusing upDate makes construction and later changes fill the fields the same way.
            this.upDate(@event);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 114, 108, 140 })]
        public virtual void upDate(ChangedAgentPropertyValueEvent @event)
        {
            // Both fields are replaced on each call, so the node reflects the latest event; the
            // event must not be null.
            this.property = @event.getPropertyName();
            this.value = @event.getPropertyValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 93, 136, 205, 104, 0, 159 })]
        public virtual bool equalsProperty(ChangedAgentPropertyValueEvent @event)
        {
            // A null stored name matches an event whose property name is null; otherwise ordinal,
            // case-sensitive string Equals is used. The event itself must be non-null, because
            // getPropertyName is called on it in both branches.
            if (this.property == null)
            {
                return @event.getPropertyName() == null;
            }
            return this.property.Equals(@event.getPropertyName());
        }

        // These explicit interface members meet TreeNode by calling the base class versions, so
        // tree behaviour is unchanged by implementing PropertyStatusTreeNode.
        [HideFromJava]
        TreeNode TreeNode.getChildAt(int childIndex)
        {
            return base.getChildAt(childIndex);
        }

        [HideFromJava]
        int TreeNode.getChildCount()
        {
            return base.getChildCount();
        }

        [HideFromJava]
        TreeNode TreeNode.getParent()
        {
            return base.getParent();
        }

        [HideFromJava]
        int TreeNode.getIndex(TreeNode node)
        {
            return base.getIndex(node);
        }

        [HideFromJava]
        bool TreeNode.getAllowsChildren()
        {
            return base.getAllowsChildren();
        }

        [HideFromJava]
        bool TreeNode.isLeaf()
        {
            return base.isLeaf();
        }

        [HideFromJava]
        Enumeration TreeNode.children()
        {
            return base.children();
        }

        [HideFromJava]
        protected PropertyTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
