/*
 * Groups property nodes under one role taken from a ChangedAgentPropertyValueEvent; equalsRole
 * lets the eInstitution node find the group for an event, and getProperty then finds the property
 * node inside it.
 */
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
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
    public class RolePropertiesTreeNode : AgentViewTreeNode
    {
        protected internal string role;

        public virtual string getRole()
        {
            return this.role;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 37, 136, 140 })]
        public RolePropertiesTreeNode(ChangedAgentPropertyValueEvent @event)
        {
            this.role = @event.getRole();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 91, 103, 134, 109, 137, 226, 59, 230, 75 })]
        public virtual PropertyTreeNode getProperty(ChangedAgentPropertyValueEvent @event)
        {
            // First child whose equalsProperty accepts the event, or null; every child must be a
            // PropertyTreeNode, as the cast throws InvalidCastException otherwise.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                PropertyTreeNode propertyTreeNode = (PropertyTreeNode)this.getChildAt(i);
                if (propertyTreeNode.equalsProperty(@event))
                {
                    return propertyTreeNode;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 68, 136, 208, 104, 0, 159 })]
        public virtual bool equalsRole(ChangedAgentPropertyValueEvent @event)
        {
            // Null-tolerant on both sides: a null role matches a null event or one with a null
            // role, while a set role never matches a null event and otherwise uses case-sensitive
            // string Equals.
            return this.role == null
                ? @event == null || @event.getRole() == null
                : @event != null && this.role.Equals(@event.getRole());
        }

        [HideFromJava]
        protected RolePropertiesTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
