using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using PerformativeStructureMonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent;

	/// <summary>
	/// Tree node representing a performative structure instance.
	/// </summary>
	[Serializable]
	public class PerformativeStructureTreeNode : PropertyableTreeNode
	{
		/// <summary>
		/// performative structure instance.
		/// </summary>
		protected internal ConversationAttribute performativeStructure;
		
		/// <summary>
		/// active performative structure.
		/// </summary>
		protected internal bool active;
		
		
		/// <summary>
		/// Constructor of a performative structure node.
		/// </summary>
		public PerformativeStructureTreeNode(PerformativeStructureMonitorEvent @event) : base()
		{
			// Sub-structure events carry the structure in their own conversation reference, so
			// that one is read; any other event uses its performative structure reference.
			if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.SubPerformativeStructureMonitorEvent)
			{
				es.quatavan.welvinia.melbevan.ameli.monitors.events.SubPerformativeStructureMonitorEvent sub = (es.quatavan.welvinia.melbevan.ameli.monitors.events.SubPerformativeStructureMonitorEvent) @event;
				this.performativeStructure = sub.getMyConversationRef();
			}
			else
				this.performativeStructure = @event.getPerformativeStructureRef();
			// A node built from a finished or timed-out event starts out inactive; every other
			// event type leaves it active.
			this.active = !(@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPerformativeStructureEvent || @event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSubPerformativeStructureNodeByTimeoutEvent);
		}
		
		/// <summary>
		/// Constructor of a performative structure node.
		/// </summary>
		public PerformativeStructureTreeNode(ConversationAttribute conversation) : base()
		{
			// A node built straight from a conversation has no event to tell its state, so it is
			// taken as active.
			this.performativeStructure = conversation;
			this.active = true;
		}
		
		/// <summary>
		/// Method used to check if a conversation equals the performative structure represented
		/// by this node.
		/// </summary>
		/// <returns> true if both are equal and false in other case.
		/// </returns>
		public virtual bool equalsPerformativeStructure(ConversationAttribute instance)
		{
			// A null structure only matches a null instance; otherwise equality is left to the
			// conversation's own equals.
			if (this.performativeStructure == null)
				return instance == null;
			else
				return this.performativeStructure.equals(instance);
		}
		
		/// <summary>
		/// Method used to return the performative structure represented by this node.
		/// </summary>
		/// <returns> the performative structure represented by this node.
		/// </returns>
		public virtual ConversationAttribute getPerformativeStructure()
		{
			return this.performativeStructure;
		}
		
		/// <summary>
		/// Method used to check if this performative structure was still active. 
		/// </summary>
		/// <returns> true if was still active and false in other case.
		/// </returns>
		public virtual bool isActive()
		{
			return this.active;
		}
		
		/// <summary>
		/// Method used to update the information of this node depending on the information
		/// represented by the MonitorEvent.
		/// </summary>
		public virtual void  upDate(PerformativeStructureMonitorEvent @event)
		{
			// The timeout case is tested before the plain finished case, so a timeout event is
			// handled by finishedByTimeout, which also closes the child nodes.
			if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSubPerformativeStructureNodeByTimeoutEvent)
			{
				es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSubPerformativeStructureNodeByTimeoutEvent e = (es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSubPerformativeStructureNodeByTimeoutEvent) @event;
				// The stored reference is replaced by the event's one before the state changes, so
				// the node shows what the latest event reports.
				this.performativeStructure = e.getMyConversationRef();
				finishedByTimeout();
			}
			else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPerformativeStructureEvent)
			{
				es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPerformativeStructureEvent e = (es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPerformativeStructureEvent) @event;
				this.performativeStructure = e.getMyConversationRef();
				this.active = false;
			}
			else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPerformativeStructureEvent)
			{
				// Event types not named here leave both the reference and the active flag as they
				// were.
				es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPerformativeStructureEvent e = (es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPerformativeStructureEvent) @event;
				this.performativeStructure = e.getMyConversationRef();
				this.active = true;
			}
		}
		
		/// <summary>
		/// Method used to return the protocol child node of this node.
		/// </summary>
		/// <returns> null if any protocol child has the conversation as part of it or
		/// the protocol child that has the conversation as part of it.
		/// </returns>
		public virtual ProtocolTreeNode getProtocol(ConversationAttribute protocol)
		{
			// Only protocol children are compared; other child types are skipped, and the first
			// match wins when more than one matches.
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				System.Object child = getChildAt(i);
				if (child is ProtocolTreeNode)
				{
					ProtocolTreeNode protocolNode = (ProtocolTreeNode) child;
					if (protocolNode.equalsProtocol(protocol))
						return protocolNode;
				}
			}
			// Null means no protocol child matched, and this includes the case of a node with no
			// children.
			return null;
		}
		
		/// <summary>
		/// Method used to return the transition child node of this node.
		/// </summary>
		/// <returns> null if any transition child has the conversation as part of it or
		/// the transition child that has the conversation as part of it.
		/// </returns>
		public virtual TransitionTreeNode getTransition(ConversationAttribute transition)
		{
			// Only transition children are compared, and the first match is returned.
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				System.Object child = getChildAt(i);
				if (child is TransitionTreeNode)
				{
					TransitionTreeNode transitionNode = (TransitionTreeNode) child;
					if (transitionNode.equalsTransition(transition))
						return transitionNode;
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// Marks this node inactive and passes the timeout on to every direct protocol and
		/// transition child; other children are left as they are.
		/// </summary>
		public virtual void  finishedByTimeout()
		{
			this.active = false;
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				object childAux = getChildAt(i);
				if (childAux is ProtocolTreeNode)
					((ProtocolTreeNode) childAux).finishedByTimeout();
				else if (childAux is TransitionTreeNode)
					((TransitionTreeNode) childAux).finishedByTimeout();
			}
		}
		
		/// <summary>
		/// Serialization constructor; it sets no fields here, so both fields are left to the base
		/// class.
		/// </summary>
		[HideFromJava]
		protected PerformativeStructureTreeNode(SerializationInfo si, StreamingContext context) : base(si, context)
		{
		}
	}
}
