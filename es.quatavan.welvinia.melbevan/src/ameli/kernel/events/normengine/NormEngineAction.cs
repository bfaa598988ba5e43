using IKVM.Attributes;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine
{
	/// <summary>
	/// An action reported to the norm engine.
	/// </summary>
	public interface NormEngineAction : NormEngineEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent
	{
	}
}
