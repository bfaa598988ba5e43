using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine
{
	/// <summary>
	/// An event the norm engine receives or sends.
	/// </summary>
	public interface NormEngineEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent
	{
	}
}
