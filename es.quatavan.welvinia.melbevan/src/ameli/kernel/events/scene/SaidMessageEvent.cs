using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.scene
{
	/// <summary>
	/// A message was said: the answer to a SayMessageEvent, with the state change it caused.
	/// </summary>
	public interface SaidMessageEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent, ChangeSceneStateEvent
	{
	}
}
