using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	/// <summary>
	/// An agent asks to leave for other scenes while it stays in this one.
	/// </summary>
	public interface StayAndGoEvent : ExitSceneEvent
	{
	}
}
