using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.onevents;

namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
	/// <summary>
	/// Builds the platform as the event configurator does, but each institution is an
	/// OMSEventEInstitution over a queue publish service of the MAS interface, so its events are
	/// delivered once per OMS step, and its OMS services are set up with the world service.
	/// </summary>
	public class OMSEventConfigurator : EventConfigurator
	{
		protected internal AmeliMASInterface ameliMASInterface;

		protected internal OMSWorldService omsWorldService;

		public OMSEventConfigurator(AmeliMASInterface ameliMASInterface, OMSWorldService omsWorldService) : base()
		{
			this.ameliMASInterface = ameliMASInterface;
			this.omsWorldService = omsWorldService;
		}

		public override EInstitution buildEInstitution(ServiceProperties eventService)
		{
			return new OMSEventEInstitution(ameliMASInterface.buildOMSQueuePublishService(), ameliMASInterface);
		}
	}
}
