using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	/// <summary>
	/// Blocking the properties of an agent failed.
	/// </summary>
	public interface BlockAgentPropertiesFailedEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.FailEvent, SystemEvent
	{
	}
}
