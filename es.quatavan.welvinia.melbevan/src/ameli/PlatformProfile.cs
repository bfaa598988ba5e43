#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// Handed to the platform's services: builds a helper for an agent of the platform.
	/// </summary>
	public interface PlatformProfile
	{
		PlatformHelper buildHelper();
	}
}
