using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	/// <summary>
	/// A performative structure (its conversation) finished.
	/// </summary>
	public interface FinishedPerformativeStructureEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent, SystemEvent
	{
	}
}
