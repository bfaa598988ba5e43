namespace es.quatavan.welvinia.avi.amwater.performance
{
	/// <summary> Type of roles (agents) used in AmWater.
	/// 
	/// </summary>
	public class AmWaterDF
	{
		// Performatives
		public const System.String AGREE = "agree";
		public const System.String FAILURE = "failure";
		public const System.String INFORM = "inform";
		public const System.String REQUEST = "request";
		
		// DF Services
		public const System.String BASIN_AUTH = "BasinAuth";
		public const System.String BUYER = "Buyer";
		public const System.String WATR_USR = "WatrUsr";
		public const System.String MRKT_FACILIT = "MrktFacilit";
		public const System.String SELLER = "Seller";
	}
}
