using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	/// <summary>
	/// An agent asks which messages it can say in the scene.
	/// </summary>
	public interface PossibleMessagesEvent : SceneEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.QueryEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent
	{
	}
}
