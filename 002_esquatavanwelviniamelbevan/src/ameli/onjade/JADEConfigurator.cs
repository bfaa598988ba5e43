using es.quatavan.welvinia.melbevan.ameli.configuration;

namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	/// <summary>
	/// Configurator of the JADE communication layer. The JADE platform, federation and institution
	/// classes of this folder are not built in this program, so it builds nothing: it says so and
	/// gives no platform, as MainLauncher does for <c>-jade</c>; use the event layer.
	/// </summary>
	public class JADEConfigurator : Configurator
	{
		protected internal override Platform buildPlatform()
		{
			logger.error("The communication layer 'jade' isn't built in this program; use 'event'.");
			return null;
		}

		protected internal override Federation buildFederation()
		{
			return buildPlatform() == null ? null : base.buildFederation();
		}

		protected internal override EInstitution buildEInstitution()
		{
			buildPlatform();
			return null;
		}
	}
}
