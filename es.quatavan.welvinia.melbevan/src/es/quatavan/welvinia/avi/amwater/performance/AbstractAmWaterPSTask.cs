/*
 * Supplies the shared AmWater performance constants and ends the task by calling shutdown whenever
 * a timeout is reported. The scene name constants here are the values that
 * AbstractMrktFacilitAmWaterPSTask compares against when it dispatches scene enter and exit
 * events.
 */
using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
using DefaultTask = es.quatavan.welvinia.melbevan.abuilder.layers.performance.DefaultTask;

namespace es.quatavan.welvinia.avi.amwater.performance
{
	
	
	public abstract class AbstractAmWaterPSTask:DefaultTask
	{
		public const System.String PS_NAME = "amWaterPS";
		
		// Market Facilitator Sceness
		public const System.String AUCTION = "Auction";
		public const System.String FINAL = "Final"; 
		public const System.String INITIAL = "Initial";
		public const System.String REGISTRATION = "Registration";
		public const System.String WAIT_AND_INFO = "WaitAndInfo";
		
		// Task types
		public const System.String BASIN_AUTH_ENTER = "basinAuthEnter";
		public const System.String BASIN_AUTH_EXIT = "basinAuthExit";
		public const System.String BUYER_MOVE = "buyerMove";
		public const System.String MKT_FACILIT_AUCTION_ENTER = "mktFacilitAuctionEnter";
		public const System.String MKT_FACILIT_ENTER = "mktFacilitEnter";
		public const System.String MKT_FACILIT_EXIT = "mktFacilitExit";
		public const System.String SELLER_MOVE = "sellerMove";
		
		
		/// <summary>
		/// The conversation and role that timed out are ignored, so any timeout shuts down the
		/// whole task.
		/// </summary>
		public override void  finishedByTimeout(ConversationAttribute from, System.String role)
		{
			shutdown();
		}
	}
}
