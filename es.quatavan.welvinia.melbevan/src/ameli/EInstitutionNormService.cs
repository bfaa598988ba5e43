using es.quatavan.welvinia.melbevan.ameli.norms;

#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// An institution service that builds a norm engine for the institution's specification; the
	/// engine reports to the given norm listener.
	/// </summary>
	public interface EInstitutionNormService : EInstitutionService
	{
		NormEngine buildNormEngine(global::es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution model, NormListener listener);
	}
}
