#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// Watches a federation. When an institution is federated it returns the monitor to add to
	/// that institution (null for none).
	/// </summary>
	public interface FederationMonitor : Monitor
	{
		EInstitutionMonitor federated(string eInstitution, long timeStamp);

		void unfederated(string eInstitution, long timeStamp);
	}
}
