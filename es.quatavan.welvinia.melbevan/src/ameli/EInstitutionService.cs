#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// A service of an institution; before it starts it gets the institution's profile.
	/// </summary>
	public interface EInstitutionService : Service
	{
		void setUp(EInstitutionProfile profile);
	}
}
