using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.system
{
	/// <summary>
	/// An action the institution performs on itself.
	/// </summary>
	public interface SystemActionEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent, SystemEvent
	{
	}
}
