/*
 * Holds one received scene message event: a scene node, a scene message and the source and target
 * state names, plus the timestamp kept by AgentInterfaceEventImpl. Both field-setting constructors
 * pass their arguments through the public setters, and the getters return the stored references
 * unchanged. equals first checks identity, then the interface type and base equality, and only
 * then compares the four fields through the null-aware equals helpers. hashCode folds the same
 * four fields, and toString prints them with the timestamp.
 */
using ikvm.lang;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[global::IKVM.Attributes.Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.ReceivedSceneMessageEvent" })]
	public class ReceivedSceneMessageEventImpl : AgentInterfaceEventImpl, ReceivedSceneMessageEvent, AgentInterfaceEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		// Delegates to the four-argument constructor with every field null, so the timestamp comes
		// from the base class's parameterless constructor.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			55,
			138
		})]
		public ReceivedSceneMessageEventImpl() : this(null, null, null, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			76,
			136,
			103,
			103,
			103,
			136
		})]
		public ReceivedSceneMessageEventImpl(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message, string sourceState, string targetState)
		{
			// The setters are virtual, so a subclass override of any of them already runs during
			// construction, before the subclass's own constructor body.
			this.setSceneNode(sceneNode);
			this.setMessage(message);
			this.setSourceState(sourceState);
			this.setTargetState(targetState);
		}

		// Plain assignments with no checks: null is stored as given, and the equals helpers and
		// hashCode accept it.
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

		// Returns false for a null event and true when both scene nodes are null. Otherwise the
		// result comes from ConversationAttribute.equals, called on this side only.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			190,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsSceneNode(ReceivedSceneMessageEvent @event)
		{
			bool result;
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
				result = this.sceneNode.equals(@event.getSceneNode());
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160,
			215,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsMessage(ReceivedSceneMessageEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.message == null)
			{
				// A null message here matches only another null message, never a non-null one.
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
			240,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsSourceState(ReceivedSceneMessageEvent @event)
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
				// Java string equality compares content case-sensitively, and a null argument
				// yields false, so "A" and "a" differ.
				result = java.lang.String.instancehelper_equals(this.sourceState, @event.getSourceState());
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			161,
			9,
			131,
			130,
			136,
			205
		})]
		public virtual bool equalsTargetState(ReceivedSceneMessageEvent @event)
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

		// Same field assignments as the four-argument constructor, but the timestamp is handed to
		// the base constructor first.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			106,
			105,
			103,
			103,
			104,
			136
		})]
		public ReceivedSceneMessageEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode, es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message, string sourceState, string targetState) : base(timeStamp)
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
			157,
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
			// Identity short-circuits all field comparisons.
			if (this == @object)
			{
				result = true;
			}
			else
			{
				ReceivedSceneMessageEvent receivedSceneMessageEvent;
				// The as-cast yields null both for a null argument and for an object not
				// implementing ReceivedSceneMessageEvent, so either gives false. Any
				// implementation of the interface qualifies, because the fields are then read
				// through its getters.
				if (((receivedSceneMessageEvent = (@object as ReceivedSceneMessageEvent)) != null) && base.equals(@object))
				{
					// && stops at the first mismatch, so the message and state comparisons run
					// only when the scene nodes are equal.
					result = (this.equalsSceneNode(receivedSceneMessageEvent) && this.equalsMessage(receivedSceneMessageEvent) && this.equalsSourceState(receivedSceneMessageEvent) && this.equalsTargetState(receivedSceneMessageEvent));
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
			35,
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
			// Each field is folded in as hash * 31 + field hash, with a null field adding 0.
			// Example: base 1 with all fields null gives 1 * 31^4 = 923521. Overflow wraps
			// silently.
			int hash = base.hashCode();
			hash *= 31;
			// sceneNode and message contribute their own hashCode, so equal events hash equally
			// only if those classes keep hashCode in line with their equals.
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
		[global::IKVM.Attributes.LineNumberTable(441)]
		public override string toString()
		{
			// Reads the fields directly rather than through the getters, and null references print
			// as "null", as in ReceivedSceneMessageEvent(timeStamp:7, sceneNode:null,
			// message:null, sourceState:null, targetState:null).
			return new java.lang.StringBuilder().append("ReceivedSceneMessageEvent(timeStamp:").append(this.timeStamp).append(", sceneNode:").append((object)this.sceneNode).append(", message:").append((object)this.message).append(", sourceState:").append(this.sourceState).append(", targetState:").append(this.targetState).append(")").toString();
		}

		// These fields are protected internal, so subclasses and code in the same assembly can
		// assign them without going through the setters.
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute sceneNode;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message;

		protected internal string sourceState;

		protected internal string targetState;
	}
}
