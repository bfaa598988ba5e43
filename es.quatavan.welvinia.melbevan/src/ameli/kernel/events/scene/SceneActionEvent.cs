using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	/// <summary>
	/// An action performed in a scene.
	/// </summary>
	public interface SceneActionEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent, SceneEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent
	{
	}
}
