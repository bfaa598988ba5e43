using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// Creating a node (a scene or performative structure instance) failed.
	/// </summary>
	public interface CreateNodeFailedEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.FailEvent, TransitionEvent
	{
	}
}
