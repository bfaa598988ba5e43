#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// A service of a platform; before it starts it gets the platform's profile.
	/// </summary>
	public interface PlatformService : Service
	{
		void setUp(PlatformProfile profile);
	}
}
