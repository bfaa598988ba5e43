/*
 * Holds agent nodes as children and finds one by name with a linear scan over the children in
 * index order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{
    [Serializable]
    public class AgentsTreeNode : AgentViewTreeNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 17, 166 })]
        public AgentsTreeNode()
        {
        }

        /// <summary>
        /// Returns the first child, in index order, whose equalsAgent accepts name, or null when
        /// none matches or there are no children; every child must be an AgentTreeNode, because the
        /// cast throws InvalidCastException otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 39, 103, 134, 109, 137, 226, 59, 230, 76 })]
        public virtual AgentTreeNode getAgent(string name)
        {
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                AgentTreeNode agentTreeNode = (AgentTreeNode)this.getChildAt(i);
                if (agentTreeNode.equalsAgent(name))
                {
                    return agentTreeNode;
                }
            }
            return null;
        }

        [HideFromJava]
        protected AgentsTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
