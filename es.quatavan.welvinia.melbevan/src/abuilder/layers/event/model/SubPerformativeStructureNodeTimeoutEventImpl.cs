/*
 * Holds a timeout event value: a timestamp kept by AgentInterfaceEventImpl, a
 * ConversationAttribute sub performative structure node and a role string. Values are stored as
 * the constructors or setters receive them, with no checks. equals needs base.equals to accept the
 * other object, then compares the node and then the role, each null-aware. hashCode combines the
 * base hash with both fields using a multiplier of 31, and toString lists the timestamp, the node
 * and the role.
 */
#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.SubPerformativeStructureNodeTimeoutEvent" })]
	public class SubPerformativeStructureNodeTimeoutEventImpl : global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.AgentInterfaceEventImpl, global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.SubPerformativeStructureNodeTimeoutEvent
	{
		// Both fields start null; the timestamp comes from the base parameterless constructor.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 43, 136 })]
		public SubPerformativeStructureNodeTimeoutEventImpl() : this((global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (string)null)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 58, 136, 103, 135 })]
		public SubPerformativeStructureNodeTimeoutEventImpl(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute subPerformativeStructureNode, string role)
		{
			// Uses the virtual setters, so subclass overrides of setSubPerformativeStructureNode
			// or setRole also run during construction.
			this.setSubPerformativeStructureNode(subPerformativeStructureNode);
			this.setRole(role);
		}

		// May be null; the matching equals helper and hashCode both treat null as a legal value.
		protected internal global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute subPerformativeStructureNode;

		public virtual void setSubPerformativeStructureNode(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute subPerformativeStructureNode)
		{
			this.subPerformativeStructureNode = subPerformativeStructureNode;
		}

		// Compared as a Java string, which needs an exact, case-sensitive character match, so
		// Buyer and buyer differ.
		protected internal string role;

		public virtual void setRole(string role)
		{
			this.role = role;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 123, 131, 130, 136, 205 })]
		public virtual bool equalsSubPerformativeStructureNode(global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.SubPerformativeStructureNodeTimeoutEvent @event)
		{
			// Returns false for a null event and true when both nodes are null. Otherwise it
			// defers to ConversationAttribute.equals on the value returned by the other event's
			// getter.
			if (@event == null)
			{
				return false;
			}
			if (this.subPerformativeStructureNode == null)
			{
				return @event.getSubPerformativeStructureNode() == null;
			}
			return this.subPerformativeStructureNode.equals((object)@event.getSubPerformativeStructureNode());
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 151, 131, 130, 136, 205 })]
		public virtual bool equalsRole(global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.SubPerformativeStructureNodeTimeoutEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			// A null role matches only a null role; an empty string is a separate value and does
			// not match null.
			if (this.role == null)
			{
				return @event.getRole() == null;
			}
			return global::java.lang.String.instancehelper_equals(this.role, (object)@event.getRole());
		}

		// Forwards the timestamp to the base class and stores both values through the setters.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 80, 105, 103, 135 })]
		public SubPerformativeStructureNodeTimeoutEventImpl(long timeStamp, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute subPerformativeStructureNode, string role) : base(timeStamp)
		{
			this.setSubPerformativeStructureNode(subPerformativeStructureNode);
			this.setRole(role);
		}

		public virtual global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getSubPerformativeStructureNode()
		{
			return this.subPerformativeStructureNode;
		}

		public virtual string getRole()
		{
			return this.role;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 89, 132, 130, 209, 167, 247, 69 })]
		public override bool equals(object @object)
		{
			// Identity returns true before any field is read.
			if ((object)this == @object)
			{
				return true;
			}
			// Accepts any implementer of SubPerformativeStructureNodeTimeoutEvent, not only this
			// class, as long as base.equals agrees.
			if (@object is global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.SubPerformativeStructureNodeTimeoutEvent && base.equals(@object))
			{
				global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.SubPerformativeStructureNodeTimeoutEvent @event = (global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.SubPerformativeStructureNodeTimeoutEvent)@object;
				// The role is checked only when the nodes already match.
				return this.equalsSubPerformativeStructureNode(@event) && this.equalsRole(@event);
			}
			return false;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 177, 135, 101, 136, 174, 101, 136, 174 })]
		public override int hashCode()
		{
			// Worked example with base hash 0, a null node and role a, whose Java string hash is
			// 97: 0*31=0, +0, 0*31=0, +97 gives 97. A null field adds 0 but still takes the
			// multiply, so a field's position changes the result.
			int hashCode = base.hashCode();
			hashCode *= 31;
			if (this.subPerformativeStructureNode != null)
			{
				hashCode += this.subPerformativeStructureNode.hashCode();
			}
			hashCode *= 31;
			if (this.role != null)
			{
				hashCode += global::java.lang.String.instancehelper_hashCode(this.role);
			}
			return hashCode;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(315)]
		public override string toString()
		{
			// A null node or role is written as null by the Java StringBuilder.
			return new global::java.lang.StringBuilder().append("SubPerformativeStructureNodeTimeoutEvent(timeStamp:").append(this.timeStamp).append(", subPerformativeStructureNode:").append((object)this.subPerformativeStructureNode).append(", role:").append(this.role).append(")").toString();
		}
	}
}
