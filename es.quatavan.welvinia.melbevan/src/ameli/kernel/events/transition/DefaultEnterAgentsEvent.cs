/*
 * Builds a request event from a transition and an agent map, which go to the base class, plus a
 * destination scene kept here. The constructors forward the transition, map and optional timestamp
 * to the base and then store the scene. The no-argument form leaves the scene null until setScene
 * fills it. equals, hashCode and toString each call or read the base first and then add the scene.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.ameli.content;
using java.lang;
using java.util;


namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// Action asking that the agents in the map be moved through the transition into the given
	/// scene.
	/// </summary>
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterAgentsEvent"
	})]
	public class DefaultEnterAgentsEvent : DefaultTransitionSynchronizedActionEvent, EnterAgentsEvent, TransitionSynchronizedActionEvent, TransitionActionEvent, ActionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent, ConversationEvent, TransitionEvent
	{
		[LineNumberTable(new byte[]
		{
			69, 106, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultEnterAgentsEvent(ConversationAttribute transition, Map agents, ConversationAttribute scene) : base(transition, agents)
		{
			this.scene = scene;
		}

		// Leaves scene null, so until setScene is called this event equals only events whose scene
		// is also null.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			46, 104, 135
		})]
		public DefaultEnterAgentsEvent()
		{
			scene = null;
		}

		// Same as the first constructor, but the caller supplies the timestamp that toString later
		// prints.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			93, 107, 136
		})]
		public DefaultEnterAgentsEvent(long timeStamp, ConversationAttribute transition, Map agents, ConversationAttribute scene) : base(timeStamp, transition, agents)
		{
			this.scene = scene;
		}

		public virtual ConversationAttribute getScene()
		{
			return this.scene;
		}

		public virtual void setScene(ConversationAttribute scene)
		{
			this.scene = scene;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 64, 177, 194, 108
		})]
		public override bool equals(object @object)
		{
			// The type test is against the EnterAgentsEvent interface, so another implementation
			// can compare equal, and base.equals runs before the other scene is read.
			if (!(@object is EnterAgentsEvent) || !base.equals(@object))
			{
				return false;
			}
			ConversationAttribute scene = ((EnterAgentsEvent)@object).getScene();
			// A null scene equals only a null scene; otherwise the comparison uses the scene's own
			// equals.
			return (this.scene == null && scene == null) || (this.scene != null && this.scene.equals(scene));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 82, 135, 104, 142, 133
		})]
		public override int hashCode()
		{
			int hash = base.hashCode();
			if (this.scene != null)
			{
				// A null scene adds nothing before the multiply by 31, so it hashes the same as a
				// scene whose hash is 0.
				hash += this.scene.hashCode();
			}
			// Example: a base hash of 7 and a scene hash of 3 give (7+3)*31 = 310, and a null
			// scene gives 7*31 = 217.
			hash *= 31;
			return hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(213)]
		public override string toString()
		{
			// A null scene or agent map is appended as the text null.
			return new java.lang.StringBuilder().append("EnterAgentsEvent(conversation:").append(this.conversation).append(", agent/instance:").append(this.agents).append(", scene: ").append(this.scene).append(", timeStamp: ").append(this.timeStamp).append(")").toString();
		}

		// Destination scene. It may be null, and equals, hashCode and toString all handle that
		// case.
		protected internal ConversationAttribute scene;
	}
}
