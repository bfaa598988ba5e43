using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	/// <summary>
	/// Unblocking the properties of an agent failed.
	/// </summary>
	public interface UnblockAgentPropertiesFailedEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.FailEvent, SystemEvent
	{
	}
}
