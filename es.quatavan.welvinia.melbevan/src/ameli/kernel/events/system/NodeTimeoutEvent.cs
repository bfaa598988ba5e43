using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	/// <summary>
	/// The timeout of a node of a performative structure expired.
	/// </summary>
	public interface NodeTimeoutEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent, SystemEvent
	{
	}
}
