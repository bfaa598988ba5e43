#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// Watches a platform. When a federation is registered in the platform it returns the monitor
	/// to add to that federation (null for none).
	/// </summary>
	public interface PlatformMonitor : Monitor
	{
		FederationMonitor registered(string federation, long timeStamp);

		void unregistered(string federation, long timeStamp);
	}
}
