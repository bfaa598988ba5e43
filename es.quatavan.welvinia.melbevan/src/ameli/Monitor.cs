#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// Watches an element (platform, federation or institution): it is told when the element
	/// starts and finishes and when an agent enters or leaves it.
	/// </summary>
	public interface Monitor
	{
		void started(string name, long timeStamp);

		void finished(string name, long timeStamp);

		void entered(string agent, long timeStamp);

		void exited(string agent, long timeStamp);
	}
}
