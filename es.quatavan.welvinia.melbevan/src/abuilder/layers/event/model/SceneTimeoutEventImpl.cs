/*
 * Bundles a scene node with two state strings as an event value, on top of the
 * AgentInterfaceEventImpl base and its timestamp. The constructors fill the three fields through
 * virtual setters. The equalsX helpers compare each field and allow for null: the node uses its
 * own equals, and the strings use Java string equality. equals, hashCode and toString combine
 * these with the base class's results in the fixed order node, source state, target state.
 */
using System;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.content;
using IKVM.Attributes;
using java.lang;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.SceneTimeoutEvent" })]
	public class SceneTimeoutEventImpl : AgentInterfaceEventImpl, SceneTimeoutEvent, AgentInterfaceEvent, EInstitutionEvent, MELBEVANEvent
	{
		protected internal ConversationAttribute sceneNode;
		// These strings are stored as given. No check is made for null, empty or allowed values.
		protected internal string sourceState;
		protected internal string targetState;

		[LineNumberTable(new byte[] { 49, 137 })]
		public SceneTimeoutEventImpl() : this((ConversationAttribute)null, (string)null, (string)null)
		{
		}

		// The setters are virtual, so a subclass override runs here before the subclass
		// constructor body.
		[LineNumberTable(new byte[] { 67, 136, 103, 103, 135 })]
		public SceneTimeoutEventImpl(ConversationAttribute sceneNode, string sourceState, string targetState)
		{
			setSceneNode(sceneNode);
			setSourceState(sourceState);
			setTargetState(targetState);
		}

		public virtual void setSceneNode(ConversationAttribute sceneNode)
		{
			this.sceneNode = sceneNode;
		}

		public virtual void setSourceState(string sourceState)
		{
			this.sourceState = sourceState;
		}

		public virtual void setTargetState(string targetState)
		{
			this.targetState = targetState;
		}

		[LineNumberTable(new byte[] { 160, 154, 131, 130, 136, 205 })]
		public virtual bool equalsSceneNode(SceneTimeoutEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if ((object)sceneNode == null)
			{
				return (@event.getSceneNode() != null ? 0 : 1) != 0;
			}
			return sceneNode.equals((object)@event.getSceneNode());
		}

		// A null argument gives false, and two null source states count as equal. Otherwise the
		// comparison is Java String.equals, which is exact and case-sensitive, so "Idle" and
		// "idle" differ.
		[LineNumberTable(new byte[] { 160, 179, 131, 130, 136, 205 })]
		public virtual bool equalsSourceState(SceneTimeoutEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (sourceState == null)
			{
				return (@event.getSourceState() != null ? 0 : 1) != 0;
			}
			return java.lang.String.instancehelper_equals(sourceState, (object)@event.getSourceState());
		}

		// Same rule as equalsSourceState, applied to the target state.
		[LineNumberTable(new byte[] { 160, 204, 131, 130, 136, 205 })]
		public virtual bool equalsTargetState(SceneTimeoutEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			if (targetState == null)
			{
				return (@event.getTargetState() != null ? 0 : 1) != 0;
			}
			return java.lang.String.instancehelper_equals(targetState, (object)@event.getTargetState());
		}

		[LineNumberTable(new byte[] { 93, 105, 103, 103, 136 })]
		public SceneTimeoutEventImpl(long timeStamp, ConversationAttribute sceneNode, string sourceState, string targetState) : base(timeStamp)
		{
			setSceneNode(sceneNode);
			setSourceState(sourceState);
			setTargetState(targetState);
		}

		public virtual ConversationAttribute getSceneNode()
		{
			return sceneNode;
		}

		public virtual string getSourceState()
		{
			return sourceState;
		}

		public virtual string getTargetState()
		{
			return targetState;
		}

		// The other object must implement SceneTimeoutEvent and pass base.equals. Node, source
		// state and target state are then compared in that order, and the check stops at the first
		// difference.
		[LineNumberTable(new byte[] { 160, 122, 132, 130, 209, 167, 255, 1, 70 })]
		public override bool equals(object @object)
		{
			if ((object)this == @object)
			{
				return true;
			}
			if (@object is SceneTimeoutEvent && base.equals(@object))
			{
				SceneTimeoutEvent @event = (SceneTimeoutEvent)@object;
				return (!equalsSceneNode(@event) || !equalsSourceState(@event) || !equalsTargetState(@event) ? 0 : 1) != 0;
			}
			return false;
		}

		// Strings contribute their Java hash, for example "ab" gives 97*31+98 = 3105. A null field
		// adds 0 after its multiply step, so swapping the source and target values changes the
		// result.
		[LineNumberTable(new byte[] { 160, 230, 135, 101, 136, 174, 101, 136, 174, 101, 136, 174 })]
		public override int hashCode()
		{
			int @int = base.hashCode();
			@int *= 31;
			if ((object)sceneNode != null)
			{
				@int += sceneNode.hashCode();
			}
			@int *= 31;
			if (sourceState != null)
			{
				@int += java.lang.String.instancehelper_hashCode(sourceState);
			}
			@int *= 31;
			if (targetState != null)
			{
				@int += java.lang.String.instancehelper_hashCode(targetState);
			}
			return @int;
		}

		// Null fields print as null, and state strings appear unquoted.
		[LineNumberTable(374)]
		public override string toString()
		{
			return new StringBuilder().append("SceneTimeoutEvent(timeStamp:").append(timeStamp).append(", sceneNode:").append((object)sceneNode).append(", sourceState:")
				.append(sourceState)
				.append(", targetState:")
				.append(targetState)
				.append(")")
				.toString();
		}
	}
}
