/*
 * Builds formatters for the island variant, supplying an island-specific component formatter in
 * place of the inherited one.
 */
using org.jdom;

using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.formatters
{
	public class XMLIslanderMELBEVANModelFormatterFactory : XMLEIDEModelFormatterFactory
	{

		public XMLIslanderMELBEVANModelFormatterFactory(IslanderFactories factories) : base(factories)
		{
		}

		public XMLIslanderMELBEVANModelFormatterFactory() : this(new IslanderFactories())
		{
		}

		public XMLIslanderMELBEVANModelFormatterFactory(Islander islander) : this(islander.getMELBEVANModelFactories())
		{
		}

		/// <summary>
		/// The component formatter is created once and then reused. Later calls only replace its
		/// institution, so every caller shares one instance.
		/// </summary>
		public override XMLEIComponentFormatter getXMLEIComponentFormatter(ElectronicInstitution eInstitution)
		{
			if (eIComponentFormatter == null)
			{
				eIComponentFormatter = new XMLIslanderEIComponentFormatter(eInstitution, this);
			}
			else
			{
				eIComponentFormatter.setEInstitution(eInstitution);
			}
			return eIComponentFormatter;
		}

	}

}
