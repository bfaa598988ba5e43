/*
 * Models a timestamped event in which an agent said a scene message, holding a scene node, the
 * message, and the source and target states of the transition. Every constructor routes its values
 * through the virtual setters. equals accepts any SaidSceneMessageEvent that passes the base
 * comparison, then checks the four fields through the per-field equals helpers, which count two
 * nulls as equal. hashCode folds the same four fields after the base hash with a multiplier of 31,
 * and toString prints them after the timestamp.
 */
using ikvm.lang;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary>
	/// Event for an agent saying a scene message, with the same four fields and the same equality
	/// rules as the received-message event.
	/// </summary>
	[global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.SaidSceneMessageEvent" })]
	public class SaidSceneMessageEventImpl : AgentInterfaceEventImpl, SaidSceneMessageEvent, AgentInterfaceEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		// Chains to the four-argument constructor with all nulls, so every field starts null and
		// the timestamp comes from the base's parameterless constructor.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			53,
			138
		})]
		public SaidSceneMessageEventImpl() : this(null, null, null, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			74,
			136,
			103,
			103,
			103,
			136
		})]
		public SaidSceneMessageEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message, string sourceState, string targetState)
		{
			// The setters are virtual, so a subclass override runs during construction.
			this.setSceneNode(sceneNode);
			// The order of these calls matters only to overriding setters: an override can see the
			// fields set by earlier calls, but not those set by later ones.
			this.setMessage(message);
			this.setSourceState(sourceState);
			this.setTargetState(targetState);
		}

		// Stores the reference as given, with no check; null is allowed.
		public virtual void setSceneNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		public virtual void setMessage(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
		{
			this.message = message;
		}

		public virtual void setSourceState(string sourceState)
		{
			this.sourceState = sourceState;
		}

		public virtual void setTargetState(string targetState)
		{
			this.targetState = targetState;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			188,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsSceneNode(SaidSceneMessageEvent @event)
		{
			bool result;
			// A null argument never matches, even when this event's scene node is null.
			if (@event == null)
			{
				result = false;
			}
			else if (this.sceneNode == null)
			{
				result = (@event.getSceneNode() == null);
			}
			else
			{
				// The scene node's own equals decides the match, so the result follows however
				// ConversationAttribute defines equality.
				result = this.sceneNode.equals(@event.getSceneNode());
			}
			return result;
		}

		// Follows the same null rules as equalsSceneNode, applied to the message through
		// SceneMessage's own equals.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			213,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsMessage(SaidSceneMessageEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.message == null)
			{
				result = (@event.getMessage() == null);
			}
			else
			{
				result = this.message.equals(@event.getMessage());
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			238,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsSourceState(SaidSceneMessageEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.sourceState == null)
			{
				result = (@event.getSourceState() == null);
			}
			else
			{
				// Java string equality is case-sensitive, so "Open" and "open" count as different
				// states.
				result = java.lang.String.instancehelper_equals(this.sourceState, @event.getSourceState());
			}
			return result;
		}

		// In equals this runs last, and only once the scene node, the message and the source state
		// already match.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			7,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsTargetState(SaidSceneMessageEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.targetState == null)
			{
				result = (@event.getTargetState() == null);
			}
			else
			{
				result = java.lang.String.instancehelper_equals(this.targetState, @event.getTargetState());
			}
			return result;
		}

		// Sends the timestamp to the base constructor first, then sets the fields in the same
		// order as the four-argument constructor.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			104,
			105,
			103,
			103,
			104,
			136
		})]
		public SaidSceneMessageEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message, string sourceState, string targetState) : base(timeStamp)
		{
			this.setSceneNode(sceneNode);
			this.setMessage(message);
			this.setSourceState(sourceState);
			this.setTargetState(targetState);
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getSceneNode()
		{
			return this.sceneNode;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.SceneMessage getMessage()
		{
			return this.message;
		}

		public virtual string getSourceState()
		{
			return this.sourceState;
		}

		public virtual string getTargetState()
		{
			return this.targetState;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			155,
			132,
			130,
			209,
			167,
			255,
			10,
			71
		})]
		public override bool equals(object @object)
		{
			bool result;
			// This identity check returns true before the type or base test runs, so an event
			// equals itself even when all its fields are null.
			if (this == @object)
			{
				result = true;
			}
			else
			{
				SaidSceneMessageEvent saidSceneMessageEvent;
				// Only SaidSceneMessageEvent instances can be equal, so a received event with the
				// same fields is never equal to a said one.
				if (((saidSceneMessageEvent = (@object as SaidSceneMessageEvent)) != null) && base.equals(@object))
				{
					// Every field must match, and a null field matches only a null field.
					result = (this.equalsSceneNode(saidSceneMessageEvent) && this.equalsMessage(saidSceneMessageEvent) && this.equalsSourceState(saidSceneMessageEvent) && this.equalsTargetState(saidSceneMessageEvent));
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			33,
			135,
			101,
			136,
			174,
			101,
			136,
			174,
			101,
			136,
			174,
			101,
			136,
			174
		})]
		public override int hashCode()
		{
			// Same 31-multiplier fold as equals' field order. Example: base 1 with all fields null
			// gives 923521.
			int hash = base.hashCode();
			// Field position changes the result: with base 0, a scene node hashing to 2 and the
			// other fields null, the steps give 0, 2, 62, 1922, 59582.
			hash *= 31;
			if (this.sceneNode != null)
			{
				hash += this.sceneNode.hashCode();
			}
			hash *= 31;
			if (this.message != null)
			{
				hash += this.message.hashCode();
			}
			hash *= 31;
			if (this.sourceState != null)
			{
				hash += java.lang.String.instancehelper_hashCode(this.sourceState);
			}
			hash *= 31;
			if (this.targetState != null)
			{
				hash += java.lang.String.instancehelper_hashCode(this.targetState);
			}
			return hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(439)]
		public override string toString()
		{
			// The label in the text form tells this event apart from the received one, since their
			// fields print identically.
			return new java.lang.StringBuilder().append("SaidSceneMessageEvent(timeStamp:").append(this.timeStamp).append(", sceneNode:").append((object)this.sceneNode).append(", message:").append((object)this.message).append(", sourceState:").append(this.sourceState).append(", targetState:").append(this.targetState).append(")").toString();
		}

		// Protected internal, so subclasses and the assembly can write these fields directly and
		// skip the setters.
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message;

		protected internal string sourceState;

		protected internal string targetState;
	}
}
