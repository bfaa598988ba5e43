/*
 * Holds the outcome of a node-creation request: the request event goes to the base class, and a
 * state string and a scene attribute are kept here. Two constructors pass the action to the base,
 * one with an explicit timestamp and one without, and a no-argument constructor leaves both fields
 * null. Equality and hashing both extend the base class's result with state and then scene, so a
 * new field must be added to both methods to keep equal events hashing alike. toString prints the
 * action, state, scene and inherited timeStamp.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// Successful result of a CreateNodeEvent, holding the resulting state and the created scene.
	/// </summary>
	[Implements(new string[] {
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreatedSceneEvent"
	})]
	public class DefaultCreatedSceneEvent : DefaultResultEvent, CreatedSceneEvent, ResultEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, TransitionEvent
	{
		[LineNumberTable(new byte[] { 89, 106, 103, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreatedSceneEvent(long timeStamp, CreateNodeEvent action, string state, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene) : base(timeStamp, action)
		{
			DefaultCreatedSceneEvent defaultCreatedSceneEvent = this;
			this.state = state;
			this.scene = scene;
		}

		// Both fields start null, and equals and hashCode accept nulls.
		[LineNumberTable(new byte[] { 45, 136, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreatedSceneEvent()
		{
			DefaultCreatedSceneEvent defaultCreatedSceneEvent = this;
			this.state = null;
			this.scene = null;
		}

		// Passes only the action to the base, so the base constructor decides how timeStamp is
		// set.
		[LineNumberTable(new byte[] { 66, 105, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreatedSceneEvent(CreateNodeEvent action, string state, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene) : base(action)
		{
			DefaultCreatedSceneEvent defaultCreatedSceneEvent = this;
			this.state = state;
			this.scene = scene;
		}

		public virtual string getState()
		{
			return this.state;
		}

		public virtual void setState(string state)
		{
			this.state = state;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getScene()
		{
			return this.scene;
		}

		// Setters change fields that equals and hashCode read, so changing one after the event is
		// stored in a hashed collection changes its hash.
		public virtual void setScene(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene)
		{
			this.scene = scene;
		}

		[LineNumberTable(new byte[] {
			160, 76, 177, 162, 103, 103, 191, 2,
			103, 223, 7
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			bool result;
			// Fails fast on a type or base mismatch before reading the other event's fields.
			if ((!(@object is CreatedSceneEvent) || !base.equals(@object)))
			{
				result = false;
			}
			else
			{
				// This cast cannot fail, because the type check above rejected every other object.
				CreatedSceneEvent createdSceneEvent = (CreatedSceneEvent)@object;
				string text = createdSceneEvent.getState();
				// The state must be either null on both sides or equal; the scene is compared only
				// if the states match.
				if ((this.state == null && text == null) || (this.state != null && this.state.Equals(text)))
				{
					es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene = createdSceneEvent.getScene();
					result = ((this.scene == null && scene == null) || (this.scene != null && this.scene.Equals(scene)));
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		[LineNumberTable(new byte[] {
			160, 102, 135, 101, 104, 174, 101, 104,
			174
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Same num*31 plus field scheme as the request event, over state and then scene; a
			// null field contributes 0.
			int hash = base.hashCode();
			hash *= 31;
			if ((this.state != null))
			{
				// For example, with a base hash of 1, a state hash of 7 and a null scene, the
				// result is (1*31+7)*31 = 1178.
				hash += this.state.GetHashCode();
			}
			hash *= 31;
			if ((this.scene != null))
			{
				hash += this.scene.GetHashCode();
			}
			return hash;
		}

		[LineNumberTable(238)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// The action is appended through its own string form, so the request's fields appear
			// nested inside this text; null fields print as null.
			return new java.lang.StringBuilder().append("CreatedSceneEvent(action:").append(this.action).append(", state:").append(this.state).append(", scene:").append(this.scene).append(", timeStamp: ").append(this.timeStamp).append(")").toString();
		}

		// The sub performative structure subclass always passes null here.
		protected internal string state;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene;
	}
}
