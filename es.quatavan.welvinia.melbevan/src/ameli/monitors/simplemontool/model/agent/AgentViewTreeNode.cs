/*
 * Common base for the agent view tree's node types: a Swing mutable tree node created with no user
 * object, so subclasses keep their own data in fields instead.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using javax.swing.tree;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{
    [Serializable]
    public class AgentViewTreeNode : DefaultMutableTreeNode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 24, 135 })]
        public AgentViewTreeNode() : base(null)
        {
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static void aul()
        {
        }

        [HideFromJava]
        protected AgentViewTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
