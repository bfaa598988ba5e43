using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	/// <summary>
	/// An agent asks to leave the scene (the conversation).
	/// </summary>
	public interface ExitSceneEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.AgentEvent, SceneActionEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent
	{
	}
}
