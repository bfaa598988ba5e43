namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
	/// <summary>
	/// What an OMS institution service is set up with: the world service of the OMS system.
	/// </summary>
	public class OMSWorldServiceProfile : java.lang.Object
	{
		protected internal OMSWorldService omsWorldService;

		public OMSWorldServiceProfile(OMSWorldService omsWorldService)
		{
			this.omsWorldService = omsWorldService;
		}

		public virtual OMSWorldService getOMSWorldService()
		{
			return omsWorldService;
		}
	}
}
