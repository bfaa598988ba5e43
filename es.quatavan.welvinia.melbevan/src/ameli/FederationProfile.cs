#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// Handed to the federation's services: builds a helper for an agent of the federation.
	/// </summary>
	public interface FederationProfile
	{
		FederationHelper buildHelper();
	}
}
