/*
 * Carries a request to create a node inside a transition conversation: the node's name, its type
 * name and a map of initial property values, added on top of the conversation and agents map that
 * the base event holds. Equality runs the base check first and then three null-tolerant field
 * comparisons. hashCode mixes the same three fields into the base hash in the same order. The
 * setters let an instance built by the no-argument constructor be filled in later.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[] {
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreateNodeEvent"
	})]
	public class DefaultCreateNodeEvent : DefaultTransitionSynchronizedActionEvent, CreateNodeEvent, TransitionSynchronizedActionEvent, TransitionActionEvent, ActionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent, ConversationEvent, TransitionEvent
	{
		// Hands transition and agents to the base constructor and stores the three node values as
		// given, with no null checks, so any of them may be null.
		[LineNumberTable(new byte[] {
			90, 106, 103, 104, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreateNodeEvent(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, java.util.Map agents, string nodeName, string nodeTypeName, java.util.Map initialPropertyValues) : base(transition, agents)
		{
			DefaultCreateNodeEvent defaultCreateNodeEvent = this;
			this.nodeName = nodeName;
			this.nodeTypeName = nodeTypeName;
			this.initialPropertyValues = initialPropertyValues;
		}

		[LineNumberTable(new byte[] {
			160, 184, 136, 205
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equalsNodeName(CreateNodeEvent @event)
		{
			// Two null names count as equal, a null on one side only does not, and otherwise
			// string Equals decides; the event argument itself must not be null, because
			// getNodeName is called on it.
			bool result;
			if ((this.nodeName == null))
			{
				result = (@event.getNodeName() == null);
			}
			else
			{
				result = this.nodeName.Equals(@event.getNodeName());
			}
			return result;
		}

		[LineNumberTable(new byte[] {
			160, 205, 136, 205
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equalsNodeTypeName(CreateNodeEvent @event)
		{
			bool result;
			if ((this.nodeTypeName == null))
			{
				result = (@event.getNodeTypeName() == null);
			}
			else
			{
				result = this.nodeTypeName.Equals(@event.getNodeTypeName());
			}
			return result;
		}

		// When both maps are present, the comparison is left to the map's own Equals, so the
		// outcome depends on the map's contents and not on identity.
		[LineNumberTable(new byte[] {
			160, 226, 136, 205
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equalsInitialPropertyValues(CreateNodeEvent @event)
		{
			bool result;
			if ((this.initialPropertyValues == null))
			{
				result = (@event.getInitialPropertyValues() == null);
			}
			else
			{
				result = this.initialPropertyValues.Equals(@event.getInitialPropertyValues());
			}
			return result;
		}

		// Leaves all three node fields null; the null-tolerant comparisons treat two such empty
		// events as matching on these fields.
		[LineNumberTable(new byte[] { 58, 136, 103, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreateNodeEvent()
		{
			DefaultCreateNodeEvent defaultCreateNodeEvent = this;
			this.nodeName = null;
			this.nodeTypeName = null;
			this.initialPropertyValues = null;
		}

		// Same as the other full constructor, but also passes the timestamp through to the base
		// event.
		[LineNumberTable(new byte[] {
			124, 107, 104, 104, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreateNodeEvent(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute transition, java.util.Map agents, string nodeName, string nodeTypeName, java.util.Map initialPropertyValues) : base(timeStamp, transition, agents)
		{
			DefaultCreateNodeEvent defaultCreateNodeEvent = this;
			this.nodeName = nodeName;
			this.nodeTypeName = nodeTypeName;
			this.initialPropertyValues = initialPropertyValues;
		}

		public virtual string getNodeName()
		{
			return this.nodeName;
		}

		public virtual void setNodeName(string nodeName)
		{
			this.nodeName = nodeName;
		}

		public virtual string getNodeTypeName()
		{
			return this.nodeTypeName;
		}

		public virtual void setNodeTypeName(string nodeTypeName)
		{
			this.nodeTypeName = nodeTypeName;
		}

		public virtual java.util.Map getInitialPropertyValues()
		{
			return this.initialPropertyValues;
		}

		public virtual void setInitialPropertyValues(java.util.Map propertyValues)
		{
			this.initialPropertyValues = propertyValues;
		}

		[LineNumberTable(new byte[] {
			160, 156, 132, 130, 177, 103, 255, 1,
			69
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			// Identity short-circuits first; the type test is against the CreateNodeEvent
			// interface, not this class, so another implementation can compare equal if
			// base.equals accepts it. The casts run only after that test passes, and && stops at
			// the first mismatch: base, then name, type name and properties.
			return (this == @object) || ((@object is CreateNodeEvent && base.equals(@object)) && ((this.equalsNodeName((CreateNodeEvent)@object) && this.equalsNodeTypeName((CreateNodeEvent)@object) && this.equalsInitialPropertyValues((CreateNodeEvent)@object))));
		}

		[LineNumberTable(new byte[] {
			160, 245, 135, 101, 104, 174, 101, 104,
			174, 101, 104, 174
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Example: with base hash b, name hash n, type hash t and a null map, the result is
			// ((b*31 + n)*31 + t)*31. A null field adds nothing, but its multiply still runs, so
			// each field keeps its own position; overflow wraps in the default unchecked context.
			int hash = base.hashCode();
			hash *= 31;
			if ((this.nodeName != null))
			{
				hash += java.lang.String.instancehelper_hashCode(this.nodeName);
			}
			hash *= 31;
			if ((this.nodeTypeName != null))
			{
				hash += java.lang.String.instancehelper_hashCode(this.nodeTypeName);
			}
			hash *= 31;
			if ((this.initialPropertyValues != null))
			{
				hash += this.initialPropertyValues.GetHashCode();
			}
			return hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(386)]
		public override string toString()
		{
			// conversation, agents and timeStamp come from the base event; null fields are printed
			// through append.
			return new java.lang.StringBuilder().append("CreateNodeEvent(conversation:").append(this.conversation).append(", agent/instance:").append(this.agents).append(", nodeName: ").append(this.nodeName).append(", nodeTypeName: ").append(this.nodeTypeName).append(", initialPropertyValues: ").append(this.initialPropertyValues).append(", timeStamp: ").append(this.timeStamp).append(")").toString();
		}

		// Protected internal, so subclasses and code in the same assembly can read and set these
		// without the accessors.
		protected internal string nodeName;

		protected internal string nodeTypeName;

		protected internal java.util.Map initialPropertyValues;
	}
}
