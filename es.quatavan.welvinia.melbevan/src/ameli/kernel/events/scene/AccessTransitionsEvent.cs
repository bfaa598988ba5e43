using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	/// <summary>
	/// An agent asks which transitions it can reach from the scene.
	/// </summary>
	public interface AccessTransitionsEvent : SceneEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.QueryEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ConversationEvent
	{
	}
}
