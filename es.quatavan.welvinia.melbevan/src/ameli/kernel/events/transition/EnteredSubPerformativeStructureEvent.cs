/*
 * Extends EnteredAgentsEvent with two conversation attributes, an initial and a final node
 * instance, each with its own getter and setter. One event therefore carries the state, the
 * players and both node instances.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredAgentsEvent" })]
	public interface EnteredSubPerformativeStructureEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredAgentsEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionEvent
	{
		// The initial and final node instances are independent fields in this contract. Nothing
		// here ties one to the other or requires both to be set.
		global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getInitialNodeInstance();

		void setInitialNodeInstance(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca);

		global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getFinalNodeInstance();

		void setFinalNodeInstance(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute ca);
	}
}
