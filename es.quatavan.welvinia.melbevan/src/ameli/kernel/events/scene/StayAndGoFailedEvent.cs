using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	/// <summary>
	/// A stay-and-go action failed.
	/// </summary>
	public interface StayAndGoFailedEvent : ExitSceneFailedEvent
	{
	}
}
