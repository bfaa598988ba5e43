using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	/// <summary>
	/// A conversation finished.
	/// </summary>
	public interface FinishedConversationEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent, SystemEvent
	{
	}
}
