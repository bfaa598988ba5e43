/*
 * Keeps shared timing values as static fields and offers a helper that sleeps in fixed slices.
 * Each of the four init methods writes every field from one multiplicator and sets isWaitVW. Each
 * also resets the static buyer and seller counters on BuyerAgent and SellerAgent to zero. One init
 * method must run before other code reads the fields, and a later call replaces the whole set. The
 * presets differ in which waits are zero, in the slice length, and in how the seller entry wait
 * grows with the buyer count. waitInterval uses only its own arguments and reads none of these
 * fields.
 */
using System;
using class__ = global::java.lang.Class;
namespace es.quatavan.welvinia.avi.amwater.util
{
	public class WaitVW : global::java.lang.Object
	{
		/// <summary>
		/// Set to true by initTimesVIXEE and initTimesVirtualWorld, and to false by
		/// initTimesExperiments and initTimesTest. It holds the static default of false until one
		/// of them runs.
		/// </summary>
		public static bool isWaitVW;
		/// <summary>
		/// Scale for every other field. Each init method stores it first because all later
		/// assignments in that method read it back; moving them above this line would scale them by
		/// the previous call's unit.
		/// </summary>
		public static long WAIT_TIME_MULTIPLICATOR_FOR_VW;
		/// <summary>
		/// Slice length derived from the multiplicator. It is the full unit in initTimesExperiments
		/// and a tenth of it, by integer division, in the other three presets.
		/// </summary>
		public static long WAIT_TIME_INTERVAL;
		/// <summary>
		/// Scene waits are 0 in initTimesExperiments and initTimesTest, and one unit in
		/// initTimesVIXEE and initTimesVirtualWorld.
		/// </summary>
		public static long WAIT_TIME_AFTER_EXIT_SCENE;
		public static long WAIT_TIME_BEFORE_ENTER_SCENE;
		/// <summary>
		/// These three are boxed Long objects, created anew by each init call. They stay null until
		/// an init method runs, whereas the long fields default to 0.
		/// </summary>
		public static global::java.lang.Long TIME_BEFORE_START_ITERATION;
		public static global::java.lang.Long TIME_OUT;
		public static global::java.lang.Long PAUSE_TIME_OUT;
		/// <summary>
		/// Before and after waits around institution entry, one pair per suffix. In every preset
		/// the MF before-wait is 0.
		/// </summary>
		public static long WAIT_TIME_BEFORE_ENTER_INSTITUTION_MF;
		public static long WAIT_TIME_AFTER_ENTER_INSTITUTION_MF;
		public static long WAIT_TIME_BEFORE_ENTER_INSTITUTION_BA;
		public static long WAIT_TIME_AFTER_ENTER_INSTITUTION_BA;
		public static long WAIT_TIME_BEFORE_ENTER_INSTITUTION_BUYER;
		public static long WAIT_TIME_AFTER_ENTER_INSTITUTION_BUYER;
		public static long WAIT_TIME_BEFORE_ACTION_BUYER;
		public static long WAIT_TIME_ACTION_INCREMENT_BUYER;
		public static long WAIT_TIME_BEFORE_ENTER_INCREMENT_BUYER;
		public static long WAIT_TIME_BEFORE_ENTER_INSTITUTION_SELLER;
		public static long WAIT_TIME_AFTER_ENTER_INSTITUTION_SELLER;
		public static long WAIT_TIME_BEFORE_ACTION_SELLER;
		public static long WAIT_TIME_ACTION_INCREMENT_SELLER;
		public static long WAIT_TIME_BEFORE_ENTER_INCREMENT_SELLER;
		/// <summary>
		/// Sleeps waitTimeMillis / intervalTimeMillis whole slices of intervalTimeMillis each,
		/// dropping the remainder. For example, a wait of 2500 with slices of 1000 sleeps twice,
		/// 2000 in total. A wait equal to the slice sleeps once.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 190, 132, 161, 100, 38, 159, 9, 129, 134 })]
		public static void  waitInterval(long waitTimeMillis, long intervalTimeMillis)
		{
			// Returns before the loop when the slice is longer than the wait, so a 500 wait with a
			// 1000 slice sleeps for 0, not 1000.
			if (intervalTimeMillis > waitTimeMillis)
			{
				return ;
			}
			try 
			{
				// The quotient is recomputed on each pass, but both operands are parameters, so
				// the slice count is fixed for the call.
				for (int i = 0; i < (waitTimeMillis / intervalTimeMillis); i++)
				{
					global::java.lang.Thread.sleep(intervalTimeMillis);
				}
			}
			catch (global::java.lang.InterruptedException e)
			{
				// An interrupt skips the remaining slices. The trace is printed and the method
				// returns normally without rethrowing, and by then sleep has already cleared the
				// thread's interrupted flag.
				e.printStackTrace();
			}
		}
		
		/// <summary>
		/// Preset with isWaitVW false in which most waits are 0. Only the timeouts, the seller
		/// increments and the buyer entry increment scale with the multiplicator, and the slice
		/// equals the full unit. With multiplicator 100, TIME_OUT and PAUSE_TIME_OUT are 2000,
		/// WAIT_TIME_ACTION_INCREMENT_SELLER is 3000, and both entry increments are 2000.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 12, 166, 102, 134, 102, 106, 109, 173, 119, 120, 
		120, 109, 173, 109, 173, 109, 109, 109, 110, 174, 109, 109, 109, 109, 110 })]
		public static void  initTimesExperiments(long multiplicator)
		{
			es.quatavan.welvinia.avi.amwater.util.WaitVW.isWaitVW = false;
			// Both counters return to 0 on every init call, whichever preset is applied.
			global::es.quatavan.welvinia.avi.amwater.buyer.BuyerAgent.NUM_BUYERS = 0;
			global::es.quatavan.welvinia.avi.amwater.seller.SellerAgent.NUM_SELLERS = 0;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW = multiplicator;
			// Unlike the other presets, the slice is not divided by 10, so multiplicator 100 gives
			// a slice of 100.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL = es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			// These 0 * products evaluate to 0 whatever the multiplicator is.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_EXIT_SCENE = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.TIME_BEFORE_START_ITERATION = new global::java.lang.Long(0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.TIME_OUT = new global::java.lang.Long(20 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.PAUSE_TIME_OUT = new global::java.lang.Long(20 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_MF = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_MF = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_BA = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_BA = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_SELLER = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_SELLER = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_SELLER = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			// The seller action increment is 30 units, the largest factor in this preset, while
			// the buyer action increment below is 0.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_SELLER = 30 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INCREMENT_SELLER = 20 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_BUYER = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_BUYER = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INCREMENT_BUYER = 20 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
		}
		
		/// <summary>
		/// Preset with isWaitVW true and the shortest non-zero waits. It uses one-unit scene waits,
		/// a 15-unit start wait, 10-unit timeouts, and a seller entry wait of 3 units plus one per
		/// buyer. numBuyers must be non-null because intValue is called on it.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 88, 166, 102, 134, 102, 110, 109, 173, 120, 120, 
		120, 109, 173, 109, 173, 109, 109, 109, 109, 173, 118, 109, 109, 109, 110 })]
		public static void  initTimesVIXEE(global::java.lang.Integer numBuyers, global::java.lang.Integer numSellers, long multiplicator)
		{
			es.quatavan.welvinia.avi.amwater.util.WaitVW.isWaitVW = true;
			global::es.quatavan.welvinia.avi.amwater.buyer.BuyerAgent.NUM_BUYERS = 0;
			global::es.quatavan.welvinia.avi.amwater.seller.SellerAgent.NUM_SELLERS = 0;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW = multiplicator;
			// Integer division: multiplicator 1000 gives a slice of 100, and any multiplicator
			// below 10 gives 0.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL = es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW / 10;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_EXIT_SCENE = 1 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE = 1 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.TIME_BEFORE_START_ITERATION = new global::java.lang.Long(15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.TIME_OUT = new global::java.lang.Long(10 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.PAUSE_TIME_OUT = new global::java.lang.Long(10 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_MF = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_MF = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			// Before-entry waits are 0 for MF, 1 unit for BA and 2 units for buyers, and every
			// after-entry wait in this preset is 0.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_BA = 1 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_BA = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_BUYER = 2 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_BUYER = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER = 2 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER = 2 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INCREMENT_BUYER = 1 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			// With 5 buyers at multiplicator 1000 this is (3 + 5 * 1) * 1000 = 8000, so each added
			// buyer adds one unit. The sum is formed as an int and widened to long by the
			// multiplication.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_SELLER = (3 + (numBuyers.intValue() * 1)) * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_SELLER = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			// Seller action waits are 4 units before and 1 unit per increment, the same values
			// used by initTimesVirtualWorld and initTimesTest.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_SELLER = 4 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_SELLER = 1 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INCREMENT_SELLER = 15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
		}
		
		/// <summary>
		/// Preset with isWaitVW true and long, staged entry waits. MF holds 45 units after
		/// entering, BA waits 45 units before and 15 after, and buyers wait 60 before and 15 after.
		/// Sellers wait 60 units plus 15 per buyer before entering and 15 after. The start wait is
		/// 25 units, the timeouts are 10 units, and the scene waits are one unit each.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 50, 166, 102, 134, 102, 110, 109, 173, 120, 120, 
		120, 109, 174, 110, 174, 110, 110, 109, 109, 174, 120, 110, 109, 109, 110 })]
		public static void  initTimesVirtualWorld(global::java.lang.Integer numBuyers, global::java.lang.Integer numSellers, long multiplicator)
		{
			es.quatavan.welvinia.avi.amwater.util.WaitVW.isWaitVW = true;
			global::es.quatavan.welvinia.avi.amwater.buyer.BuyerAgent.NUM_BUYERS = 0;
			global::es.quatavan.welvinia.avi.amwater.seller.SellerAgent.NUM_SELLERS = 0;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW = multiplicator;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL = es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW / 10;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_EXIT_SCENE = 1 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE = 1 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			// With multiplicator 1000 the start wait is 25000 and each timeout is 10000.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.TIME_BEFORE_START_ITERATION = new global::java.lang.Long(25 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.TIME_OUT = new global::java.lang.Long(10 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.PAUSE_TIME_OUT = new global::java.lang.Long(10 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_MF = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_MF = 45 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_BA = 45 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_BA = 15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_BUYER = 60 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_BUYER = 15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER = 2 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER = 2 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INCREMENT_BUYER = 15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			// The seller entry wait grows by 15 units per buyer, the same size as the buyers'
			// after-entry wait. For example, 4 buyers at multiplicator 1000 give (60 + 4 * 15) *
			// 1000 = 120000.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_SELLER = (60 + (numBuyers.intValue() * 15)) * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_SELLER = 15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_SELLER = 4 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_SELLER = 1 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INCREMENT_SELLER = 15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
		}
		
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(6)]
		public WaitVW()
			: base() {
		}
		
		/// <summary>
		/// Uses the initTimesVirtualWorld values with four differences. isWaitVW is false, both
		/// scene waits are 0, the start wait is 250 units instead of 25, and both timeouts are 100
		/// units instead of 10. With multiplicator 1000 the start wait is 250000 and each timeout
		/// is 100000.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 125, 166, 102, 134, 102, 110, 109, 173, 123, 120, 
		120, 109, 174, 110, 174, 110, 110, 109, 109, 174, 120, 110, 109, 109, 110 })]
		public static void  initTimesTest(global::java.lang.Integer numBuyers, global::java.lang.Integer numSellers, long multiplicator)
		{
			es.quatavan.welvinia.avi.amwater.util.WaitVW.isWaitVW = false;
			global::es.quatavan.welvinia.avi.amwater.buyer.BuyerAgent.NUM_BUYERS = 0;
			global::es.quatavan.welvinia.avi.amwater.seller.SellerAgent.NUM_SELLERS = 0;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW = multiplicator;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL = es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW / 10;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_EXIT_SCENE = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.TIME_BEFORE_START_ITERATION = new global::java.lang.Long(250 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.TIME_OUT = new global::java.lang.Long(100 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.PAUSE_TIME_OUT = new global::java.lang.Long(100 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW);
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_MF = 0 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_MF = 45 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_BA = 45 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_BA = 15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_BUYER = 60 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_BUYER = 15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER = 2 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER = 2 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INCREMENT_BUYER = 15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			// Same seller formula as initTimesVirtualWorld: 2 buyers at multiplicator 10 give (60
			// + 30) * 10 = 900.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_SELLER = (60 + (numBuyers.intValue() * 15)) * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_SELLER = 15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_SELLER = 4 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_SELLER = 1 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INCREMENT_SELLER = 15 * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW;
		}
	}
}
