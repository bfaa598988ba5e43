namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	/// <summary>
	/// The synchronizer of a platform: the root its federations and institutions synchronize with.
	/// </summary>
	public class PlatformSynchronizer : DefaultSynchronizer
	{
		public PlatformSynchronizer(DefaultJADEPlatform element)
			: base(element, null)
		{
		}
	}
}
