/*
 * Describes a result event on a transition that carries a state name string and an array of
 * players, plus the timestamp from MELBEVANEvent. EnteredSubPerformativeStructureEvent and
 * ExitedSubPerformativeStructureEvent both extend it, so any change to these four accessors
 * reaches them too.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent", "es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionEvent" })]
	public interface EnteredAgentsEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionEvent
	{
		string getState();

		global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] getPlayers();

		void setState(string str);

		void setPlayers(global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] aaarr);
	}
}
