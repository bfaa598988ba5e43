using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
	/// <summary>
	/// An action an agent (or the system) asks the institution to perform; a ResultEvent answers it.
	/// </summary>
	public interface ActionEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent
	{
	}
}
