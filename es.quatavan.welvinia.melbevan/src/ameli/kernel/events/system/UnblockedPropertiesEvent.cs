using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	/// <summary>
	/// The properties of a conversation were unblocked.
	/// </summary>
	public interface UnblockedPropertiesEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent, SystemEvent
	{
	}
}
