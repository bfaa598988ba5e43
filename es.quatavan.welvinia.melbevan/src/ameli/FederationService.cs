#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// A service of a federation; before it starts it gets the federation's profile.
	/// </summary>
	public interface FederationService : Service
	{
		void setUp(FederationProfile profile);
	}
}
