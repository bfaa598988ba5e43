using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	/// <summary>
	/// A timeout moved the scene from one state to another.
	/// </summary>
	public interface SceneTimeoutEvent : ChangeSceneStateEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent
	{
	}
}
