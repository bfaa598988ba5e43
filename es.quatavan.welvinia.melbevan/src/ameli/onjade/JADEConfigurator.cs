using es.quatavan.welvinia.melbevan.ameli.configuration;

namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	/// <summary>
	/// Configurator of the JADE communication layer: the platform, its federations and their
	/// institutions are the JADE elements, kept in step through the platform's JADE container.
	/// </summary>
	public class JADEConfigurator : Configurator
	{
		protected internal override Platform buildPlatform()
		{
			return new JADEPlatform();
		}

		protected internal override Federation buildFederation()
		{
			return new JADEFederation();
		}

		protected internal override EInstitution buildEInstitution()
		{
			return new JADEEInstitution();
		}
	}
}
