#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// Handed to the institution's services: builds a helper for an agent of the institution,
	/// whose full name is "federation.institution".
	/// </summary>
	public interface EInstitutionProfile
	{
		EInstitutionHelper buildHelper();

		string getEInstitutionFullName();
	}
}
