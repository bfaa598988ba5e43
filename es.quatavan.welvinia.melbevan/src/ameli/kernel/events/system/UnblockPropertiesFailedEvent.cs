using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	/// <summary>
	/// Unblocking the properties of a conversation failed.
	/// </summary>
	public interface UnblockPropertiesFailedEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.FailEvent, SystemEvent
	{
	}
}
