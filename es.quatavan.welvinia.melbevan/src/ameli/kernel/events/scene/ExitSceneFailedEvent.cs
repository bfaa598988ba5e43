using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	/// <summary>
	/// The exit of a scene failed; the action and the reason say which and why.
	/// </summary>
	public interface ExitSceneFailedEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.FailEvent, SceneEvent
	{
	}
}
