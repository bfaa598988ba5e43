/*
 * Records the successful creation of a sub performative structure in response to a
 * CreateNodeEvent. The action and the structure go to the base scene-created event, which stores
 * the structure as its scene, and null goes in the base constructor's third argument. This class
 * adds the initial and final node instances of the new structure. Equality and hashing extend the
 * base versions with those two instances, compared and mixed in the order initial, then final.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[] {
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreatedSubPerformativeStructureEvent"
	})]
	public class DefaultCreatedSubPerformativeStructureEvent : DefaultCreatedSceneEvent, CreatedSubPerformativeStructureEvent, CreatedSceneEvent, ResultEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, TransitionEvent
	{
		// The subPS argument lands in the inherited scene field, as toString shows, and is not
		// kept in a field of its own.
		[LineNumberTable(new byte[] {
			99, 108, 104, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreatedSubPerformativeStructureEvent(long timeStamp, CreateNodeEvent action, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute subPS, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNodeInstance, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute finalNodeInstance) : base(timeStamp, action, null, subPS)
		{
			DefaultCreatedSubPerformativeStructureEvent defaultCreatedSubPerformativeStructureEvent = this;
			this.initialNodeInstance = initialNodeInstance;
			this.finalNodeInstance = finalNodeInstance;
		}

		// Leaves both node instances null, to be set through the setters.
		[LineNumberTable(new byte[] { 44, 136, 103, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreatedSubPerformativeStructureEvent()
		{
			DefaultCreatedSubPerformativeStructureEvent defaultCreatedSubPerformativeStructureEvent = this;
			this.initialNodeInstance = null;
			this.finalNodeInstance = null;
		}

		// Same as the timestamped constructor, minus the timestamp.
		[LineNumberTable(new byte[] { 70, 107, 103, 136 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultCreatedSubPerformativeStructureEvent(CreateNodeEvent action, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute subPS, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNodeInstance, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute finalNodeInstance) : base(action, null, subPS)
		{
			DefaultCreatedSubPerformativeStructureEvent defaultCreatedSubPerformativeStructureEvent = this;
			this.initialNodeInstance = initialNodeInstance;
			this.finalNodeInstance = finalNodeInstance;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getInitialNodeInstance()
		{
			return this.initialNodeInstance;
		}

		public virtual void setInitialNodeInstance(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNodeInstance)
		{
			this.initialNodeInstance = initialNodeInstance;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getFinalNodeInstance()
		{
			return this.finalNodeInstance;
		}

		public virtual void setFinalNodeInstance(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute finalNodeInstance)
		{
			this.finalNodeInstance = finalNodeInstance;
		}

		[LineNumberTable(new byte[] {
			160, 112, 177, 162, 167, 103, 255, 2,
			71, 103, 255, 7, 71
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			bool result;
			// The type test and base.equals run first, so a plain created-scene event never
			// matches one of these even with equal shared fields.
			if ((!(@object is CreatedSubPerformativeStructureEvent) || !base.equals(@object)))
			{
				result = false;
			}
			else
			{
				CreatedSubPerformativeStructureEvent createdSubPerformativeStructureEvent = (CreatedSubPerformativeStructureEvent)@object;
				es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNodeInstance = createdSubPerformativeStructureEvent.getInitialNodeInstance();
				// Both null counts as a match; a null here against a non-null value on the other
				// side fails. When this side is set, its equals decides, and the final instance is
				// only looked at once the initial ones match.
				if ((this.initialNodeInstance == null && initialNodeInstance == null) || (this.initialNodeInstance != null && this.initialNodeInstance.equals(initialNodeInstance)))
				{
					es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute finalNodeInstance = createdSubPerformativeStructureEvent.getFinalNodeInstance();
					// Same null rule as for the initial instance, applied to the final one.
					result = ((this.finalNodeInstance == null && finalNodeInstance == null) || (this.finalNodeInstance != null && this.finalNodeInstance.equals(finalNodeInstance)));
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		[LineNumberTable(new byte[] {
			160, 147, 135, 101, 104, 174, 101, 104,
			174
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Example: with base hash b, initial hash i and a null final instance, the result is
			// (b*31 + i)*31. The multiply for a null field still runs, so swapping the two
			// instances changes the hash.
			int hash = base.hashCode();
			hash *= 31;
			if ((this.initialNodeInstance != null))
			{
				hash += this.initialNodeInstance.hashCode();
			}
			hash *= 31;
			if ((this.finalNodeInstance != null))
			{
				hash += this.finalNodeInstance.hashCode();
			}
			return hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(283)]
		public override string toString()
		{
			// The inherited scene field is printed under the label subPS.
			return new java.lang.StringBuilder().append("CreatedSubPerformativeStructureEvent(action:").append(this.action).append(", subPS:").append(this.scene).append(", initialNodeInstance:").append(this.initialNodeInstance).append(", finalNodeInstance:").append(this.finalNodeInstance).append(", timeStamp: ").append(this.timeStamp).append(")").toString();
		}

		// Protected internal, so subclasses and the assembly can reach these directly.
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNodeInstance;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute finalNodeInstance;
	}
}
