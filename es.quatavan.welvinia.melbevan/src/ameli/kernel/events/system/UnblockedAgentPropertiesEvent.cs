using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	/// <summary>
	/// The properties of an agent were unblocked.
	/// </summary>
	public interface UnblockedAgentPropertiesEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent, SystemEvent
	{
	}
}
