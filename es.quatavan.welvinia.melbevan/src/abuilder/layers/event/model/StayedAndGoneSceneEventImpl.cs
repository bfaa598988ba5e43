/*
 * Holds an event value made of a timestamp, kept by AgentInterfaceEventImpl, and two
 * ConversationAttribute references: the scene node and the gone scene node. Constructors and
 * setters store the references as given and check nothing. Equality needs base.equals to accept
 * the other object, and then compares both nodes through equalsSceneNode and equalsGoneSceneNode,
 * each of which treats two nulls as equal. hashCode folds the base hash with both node hashes, and
 * toString prints the timestamp and both nodes.
 */
#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.StayedAndGoneSceneEvent" })]
	public class StayedAndGoneSceneEventImpl : global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.AgentInterfaceEventImpl, global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.StayedAndGoneSceneEvent
	{
		// Leaves both nodes null; the timestamp is whatever the base parameterless constructor
		// sets.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 42, 136 })]
		public StayedAndGoneSceneEventImpl() : this((global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 56, 136, 103, 135 })]
		public StayedAndGoneSceneEventImpl(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute goneSceneNode)
		{
			// Assignment goes through the virtual setters, so an override in a subclass also runs
			// here, before that subclass's own constructor body.
			this.setSceneNode(sceneNode);
			this.setGoneSceneNode(goneSceneNode);
		}

		// May be null; equalsSceneNode and hashCode both accept that case.
		protected internal global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode;

		public virtual void setSceneNode(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		// Same null rules as sceneNode; it is compared after sceneNode in equals and mixed into
		// the hash after it.
		protected internal global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute goneSceneNode;

		public virtual void setGoneSceneNode(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute goneSceneNode)
		{
			this.goneSceneNode = goneSceneNode;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 111, 131, 130, 136, 205 })]
		public virtual bool equalsSceneNode(global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.StayedAndGoneSceneEvent @event)
		{
			// A null event never matches. When this node is null, the result is true only if the
			// other node is null too; otherwise ConversationAttribute.equals decides. The other
			// node is read through the other event's getter, so any override of getSceneNode
			// counts.
			if (@event == null)
			{
				return false;
			}
			if (this.sceneNode == null)
			{
				return @event.getSceneNode() == null;
			}
			return this.sceneNode.equals((object)@event.getSceneNode());
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 136, 131, 130, 136, 205 })]
		public virtual bool equalsGoneSceneNode(global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.StayedAndGoneSceneEvent @event)
		{
			// Same three cases as equalsSceneNode, applied to the gone scene node.
			if (@event == null)
			{
				return false;
			}
			if (this.goneSceneNode == null)
			{
				return @event.getGoneSceneNode() == null;
			}
			return this.goneSceneNode.equals((object)@event.getGoneSceneNode());
		}

		// Passes the timestamp to the base class, then stores both nodes through the setters as
		// the two-argument constructor does.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 77, 105, 103, 135 })]
		public StayedAndGoneSceneEventImpl(long timeStamp, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute goneSceneNode) : base(timeStamp)
		{
			this.setSceneNode(sceneNode);
			this.setGoneSceneNode(goneSceneNode);
		}

		public virtual global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getSceneNode()
		{
			return this.sceneNode;
		}

		public virtual global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getGoneSceneNode()
		{
			return this.goneSceneNode;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 81, 132, 130, 209, 135, 247, 69 })]
		public override bool equals(object @object)
		{
			// The same reference is equal at once, without calling base.equals or either node
			// check.
			if ((object)this == @object)
			{
				return true;
			}
			// The test is against the interface, so an object of another class that implements
			// StayedAndGoneSceneEvent can be equal if base.equals also accepts it.
			if (@object is global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.StayedAndGoneSceneEvent && base.equals(@object))
			{
				global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.StayedAndGoneSceneEvent @event = (global::es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.StayedAndGoneSceneEvent)@object;
				// Short-circuits: the gone scene node is not compared when the scene nodes differ.
				return this.equalsSceneNode(@event) && this.equalsGoneSceneNode(@event);
			}
			return false;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 162, 135, 101, 136, 174, 101, 136, 174 })]
		public override int hashCode()
		{
			// Each step multiplies by 31 before adding a node's hash, and a null node adds 0. With
			// base hash 5, scene hash 2 and a null gone node: 5*31=155, +2=157, 157*31=4867, +0
			// gives 4867.
			int hashCode = base.hashCode();
			hashCode *= 31;
			if (this.sceneNode != null)
			{
				hashCode += this.sceneNode.hashCode();
			}
			hashCode *= 31;
			if (this.goneSceneNode != null)
			{
				hashCode += this.goneSceneNode.hashCode();
			}
			return hashCode;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(300)]
		public override string toString()
		{
			// Null nodes appear as the text null, because the Java StringBuilder appends a null
			// reference that way.
			return new global::java.lang.StringBuilder().append("StayedAndGoneSceneEvent(timeStamp:").append(this.timeStamp).append(", sceneNode:").append((object)this.sceneNode).append(", goneSceneNode:").append((object)this.goneSceneNode).append(")").toString();
		}
	}
}
