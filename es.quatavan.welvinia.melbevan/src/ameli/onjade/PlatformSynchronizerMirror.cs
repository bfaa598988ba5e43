namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	/// <summary>
	/// The synchronizer of a mirror platform: the mirror's requests are granted while the mirror
	/// runs.
	/// </summary>
	public class PlatformSynchronizerMirror : PlatformSynchronizer
	{
		public PlatformSynchronizerMirror(DefaultJADEPlatform element)
			: base(element)
		{
		}
	}
}
