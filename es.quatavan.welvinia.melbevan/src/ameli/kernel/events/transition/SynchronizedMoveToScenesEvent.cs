/*
 * Describes a conversation event that relates agent names to long values. putAgent takes a long
 * and a name and returns a bool, getFrom maps a name to a long, and removeAgent takes a name and
 * returns a long. TransitionSynchronizedActionEvent declares the same three operations keyed by
 * AgentAttribute instead of a name.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent",
		"es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionEvent"
	})]
	public interface SynchronizedMoveToScenesEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.TransitionEvent
	{
		string[] getAgents();

		global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] getSynchronizedWays();

		long getFrom(string str);

		bool putAgent(long l, string str);

		long removeAgent(string str);

		void setSynchronizedWays(global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] waarr);
	}
}
