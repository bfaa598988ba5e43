using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	/// <summary>
	/// Asks to close a conversation.
	/// </summary>
	public interface CloseConversationEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent, SystemEvent
	{
	}
}
