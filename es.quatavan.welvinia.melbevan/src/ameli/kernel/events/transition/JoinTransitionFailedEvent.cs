using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.transition
{
	/// <summary>
	/// Joining the transition failed.
	/// </summary>
	public interface JoinTransitionFailedEvent : EnterTransitionFailedEvent
	{
	}
}
