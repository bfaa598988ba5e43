/*
 * Describes an exit from a transition by adding one transition node to the base agent-interface
 * event. Every constructor stores the node through setTransitionNode, with either the base default
 * time stamp or an explicit one. Equality checks reference identity first, then the interface type
 * and the base comparison, and finally the null-tolerant helper equalsTransitionNode. hashCode
 * mixes the same node into the base hash, so the fields compared and the fields hashed are the
 * same.
 */
using es.quatavan.welvinia.melbevan;
using es.quatavan.welvinia.melbevan.ameli.content;
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

using ExitedFromTransitionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitedFromTransitionEvent;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new System.String[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ExitedFromTransitionEvent" })]
	public class ExitedFromTransitionEventImpl:AgentInterfaceEventImpl, ExitedFromTransitionEvent
	{
		public virtual void setTransitionNode(ConversationAttribute transitionNode)
		{
			this.transitionNode = transitionNode;
		}


		// A null argument gives false, and two null transition nodes count as equal. Otherwise the
		// stored node's own equals decides.
		[LineNumberTable(new byte[] { 160, 74, 131, 130, 136, 205 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool  equalsTransitionNode(ExitedFromTransitionEvent event_Renamed)
		{
			if (event_Renamed == null)
			{
				return false;
			}
			
			if (this.transitionNode == null)
			{
				return (event_Renamed.getTransitionNode() == null?1:0) != 0;
			}
			
			return this.transitionNode.equals(event_Renamed.getTransitionNode());
		}

		// This field is null after the parameterless constructor, and the helper, hashCode and
		// toString all allow for that.
		protected internal ConversationAttribute transitionNode;

		// The cast selects the single-node constructor, which leaves the node null and keeps the
		// base class's default time stamp.
		[LineNumberTable(new byte[] { 37, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedFromTransitionEventImpl() : this((ConversationAttribute) null)
		{
		}


		[LineNumberTable(new byte[] { 47, 136, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedFromTransitionEventImpl(ConversationAttribute transitionNode)
		{
			 
			setTransitionNode(transitionNode);
		}

		[LineNumberTable(new byte[] { 64, 105, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ExitedFromTransitionEventImpl(long timeStamp, ConversationAttribute transitionNode):base(timeStamp)
		{
			 
			setTransitionNode(transitionNode);
		}
		public virtual ConversationAttribute getTransitionNode()
		{
			return this.transitionNode;
		}


		[LineNumberTable(new byte[] { 108, 132, 130, 209, 167, 202 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(System.Object object_Renamed)
		{
			// If instances are the same
			if (((System.Object) this == object_Renamed))
			{
				return true;
			}
			
			// If element is an event
			if (object_Renamed is ExitedFromTransitionEvent && base.equals(object_Renamed))
			{
				// The interface test in the condition above ensures this cast succeeds.
				ExitedFromTransitionEvent event_Renamed = (ExitedFromTransitionEvent) object_Renamed;
				// Once the base fields match, the result depends only on the transition node.
				return equalsTransitionNode(event_Renamed);
			}
			
			// Another case
			return false;
		}


		[LineNumberTable(new byte[] { 160, 100, 135, 101, 136, 174 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// A null node adds 0. For example, a base hash of 10 and a node hash of 4 give 10*31+4
			// = 314.
			int hash = base.hashCode();
			
			hash *= 31;
			if (this.transitionNode != null) hash += this.transitionNode.hashCode();
			
			return hash;
		}


		[LineNumberTable(232), MethodImpl(MethodImplOptions.NoInlining)]
		public override System.String toString()
		{
			// A null node prints as null, for example ExitedFromTransitionEvent(timeStamp:5,
			// transitionNode:null).
			return new java.lang.StringBuilder().append("ExitedFromTransitionEvent").append("(timeStamp:").append(timeStamp).append(", transitionNode:").append((System.Object) transitionNode).append(")").toString();
		}


	}
}
