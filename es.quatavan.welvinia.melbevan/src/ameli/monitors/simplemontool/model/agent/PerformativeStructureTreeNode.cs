/*
 * A node of the agent view tree standing for one performative structure an agent is in, holding
 * the structure reference and whether the agent is still playing it. upDate changes both from the
 * agent's enter and exit events. finishedByTimeout passes a timeout down to the direct protocol
 * and transition children. getProtocol and getTransition find a direct child through that child's
 * own equality check, and equalsPerformativeStructure compares this node's reference in the same
 * way. Both fields are first set by the public constructor.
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
    /// <summary>
    /// Performative structures nest with protocols: a protocol may hold structures, and a structure
    /// holds protocols and transitions.
    /// </summary>
    [Serializable]
    public class PerformativeStructureTreeNode : AgentViewTreeNode
    {
        /// <summary>
        /// Replaced by every enter or exit event passed to upDate, so it holds the reference of the
        /// latest such event; it is null if the constructor was given null.
        /// </summary>
        protected internal ConversationAttribute performativeStructure;

        /// <summary>
        /// True after construction and after an enter event, and false after an exit event; within
        /// this class it changes nowhere else.
        /// </summary>
        protected internal bool playing;

        public virtual ConversationAttribute getPerformativeStructure()
        {
            return this.performativeStructure;
        }

        public virtual bool isPlaying()
        {
            return this.playing;
        }

        /// <summary>
        /// An enter event sets the reference and playing to true, and an exit event sets the
        /// reference and playing to false. Any other agent structure event leaves both fields
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 76, 136, 108, 137, 136, 108, 167 })]
        public virtual void upDate(es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPerformativeStructureEvent @event)
        {
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentPerformativeStructureEvent)
            {
                this.performativeStructure = @event.getPerformativeStructureRef();
                this.playing = true;
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentPerformativeStructureEvent)
            {
                this.performativeStructure = @event.getPerformativeStructureRef();
                this.playing = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            89, 103, 134, 104, 136, 141, 136, 235, 
            55, 230, 78
        })]
        public virtual void finishedByTimeout()
        {
            // The child count is read once before the loop; only protocol and transition children
            // receive the timeout, and this node's playing flag is left as it is.
            var childCount = this.getChildCount();
            for (var i = 0; i < childCount; i++)
            {
                var o = this.getChildAt(i);
                if (o is ProtocolTreeNode)
                {
                    ((ProtocolTreeNode) o).finishedByTimeout();
                }
                else if (o is TransitionTreeNode)
                {
                    ((TransitionTreeNode) o).finishedByTimeout();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 49, 136, 103, 135 })]
        public PerformativeStructureTreeNode(ConversationAttribute performativeStructure)
        {
            this.performativeStructure = performativeStructure;
            // Starts active, as the node is created on entry.
            this.playing = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 103, 103, 134, 104, 136, 103, 137, 226, 56, 230, 79 })]
        public virtual ProtocolTreeNode getProtocol(ConversationAttribute protocol)
        {
            // A linear scan of the direct children that returns the first protocol child whose
            // equalsProtocol accepts the argument. It returns null when none does, including when
            // the node has no children.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                TreeNode childAt = this.getChildAt(i);
                if (childAt is ProtocolTreeNode)
                {
                    ProtocolTreeNode protocolTreeNode = (ProtocolTreeNode)childAt;
                    if (protocolTreeNode.equalsProtocol(protocol))
                    {
                        return protocolTreeNode;
                    }
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 137, 103, 134, 104, 136, 103, 137, 226, 56, 230, 79 })]
        public virtual TransitionTreeNode getTransition(ConversationAttribute transition)
        {
            // The same scan as getProtocol, restricted to transition children and their
            // equalsTransition check.
            int childCount = this.getChildCount();
            for (int i = 0; i < childCount; i++)
            {
                TreeNode childAt = this.getChildAt(i);
                if (childAt is TransitionTreeNode)
                {
                    TransitionTreeNode transitionTreeNode = (TransitionTreeNode)childAt;
                    if (transitionTreeNode.equalsTransition(transition))
                    {
                        return transitionTreeNode;
                    }
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 118, 136, 200, 104, 0, 159 })]
        public virtual bool equalsPerformativeStructure(ConversationAttribute performativeStructure)
        {
            // A null stored reference matches only a null argument. Otherwise the stored
            // conversation's equals decides, including how a null argument is treated.
            return this.performativeStructure == null
                ? performativeStructure == null
                : this.performativeStructure.equals(performativeStructure);
        }

        /// <summary>
        /// The serialization constructor sets no fields itself, so both fields are left to whatever
        /// the base constructor restores.
        /// </summary>
        [HideFromJava]
        protected PerformativeStructureTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
