/*
 * Names the AmWater ontology's messages as string constants and builds them. Each function builder
 * creates a FunctionInstanceImpl named by one constant and adds its parameters as arguments in
 * declaration order. Each data type builder returns a fresh instance of a data type class. The
 * builders keep no state, so every call yields a new object for the caller to fill or send.
 */
using FunctionInstance = es.quatavan.welvinia.melbevan.common.model.FunctionInstance;
using FunctionInstanceImpl = es.quatavan.welvinia.melbevan.common.model.impl.FunctionInstanceImpl;
using Double = java.lang.Double;
using Long = java.lang.Long;
using List = java.util.List;

namespace es.quatavan.welvinia.avi.amwater.performance
{
	public class Ontology
	{
		/// <summary>
		/// Each constant names exactly one function builder below, so changing a value renames the
		/// function that builder produces. OPEN and START differ in case from the constants of the
		/// same name in AbstractJapaneseAuctionProtocolScenePerf and never compare equal to them.
		/// </summary>
		public const System.String AGREEMENT = "agreement";
		public const System.String AUCTION_OPENED = "auctionOpened";
		public const System.String AUCTION_CLOSED = "auctionClosed";
		public const System.String REGISTRATIONS_INFO = "registrationsInfo";
		public const System.String BID = "bid";
		public const System.String CLOSE = "close";
		public const System.String END_ROUND = "endRound";
		public const System.String NEW_ITERATION = "newIteration";
		public const System.String NEW_REGISTER = "newRegister";
		public const System.String OFFER = "offer";
		public const System.String OPEN = "open";
		public const System.String PAUSE_ROUND = "pauseRound";
		public const System.String PAUSE_ROUND_MULTIPLE = "pauseRoundMultiple";
		public const System.String QUANTITY = "quantity";
		public const System.String REGISTER = "register";
		public const System.String ROUND_FINISHED = "roundFinished";
		public const System.String START = "start";
		public const System.String START_ROUND = "startRound";
		public const System.String WHICH_REGISTRATIONS = "whichRegistrations";
		public const System.String WITHDRAW = "withdraw";
		
		
		//=================================================================
		//== Function Builders
		//=================================================================
		
		public static FunctionInstance buildAgreement(List argument1)
		{
			// This overloads the parameterless buildAgreement, which returns an Agreement data
			// type instead of this agreement function. The number of arguments picks which one
			// runs.
			FunctionInstanceImpl function = new FunctionInstanceImpl(AGREEMENT);

			function.addArgument(argument1);
			
			return function;
		}
		
		public static FunctionInstance buildAuctionClosed(System.String argument1, Long argument2)
		{
			FunctionInstanceImpl function = new FunctionInstanceImpl(AUCTION_CLOSED);
			
			// The string goes in first and the Long second. buildAuctionOpened adds the same two
			// types in the same order under a different function name.
			function.addArgument(argument1);
			function.addArgument(argument2);
			
			return function;
		}
		
		public static FunctionInstance buildAuctionOpened(System.String argument1, Long argument2)
		{
			FunctionInstanceImpl function = new FunctionInstanceImpl(AUCTION_OPENED);
			
			function.addArgument(argument1);
			function.addArgument(argument2);
			
			return function;
		}
		
		public static FunctionInstance buildBid()
		{
			// Bid carries no arguments, and the function name alone is the message. The same holds
			// for close, endRound, open, start, whichRegistrations and withdraw.
			return new FunctionInstanceImpl(BID);
		}
		
		public static FunctionInstance buildClose()
		{
			return new FunctionInstanceImpl(CLOSE);
		}
		
		public static FunctionInstance buildEndRound()
		{
			return new FunctionInstanceImpl(END_ROUND);
		}
		
		public static FunctionInstance buildNewIteration(TWRights argument1, Double argument2, Long argument3)
		{
			FunctionInstanceImpl function = new FunctionInstanceImpl(NEW_ITERATION);
			
			// The rights, the Double and the Long are added in that order, and swapping these
			// calls changes the argument order of the built function.
			function.addArgument(argument1);
			function.addArgument(argument2);
			function.addArgument(argument3);
			
			return function;
		}
		
		public static FunctionInstance buildNewRegister(TWRights argument1)
		{
			// Only the TWRights goes in. buildNewIteration starts with the same TWRights argument
			// and adds a Double and a Long after it.
			FunctionInstanceImpl function = new FunctionInstanceImpl(NEW_REGISTER);
			
			function.addArgument(argument1);
			
			return function;
		}
		
		public static FunctionInstance buildOffer(Double argument1)
		{
			FunctionInstanceImpl function = new FunctionInstanceImpl(OFFER);
			
			function.addArgument(argument1);
			
			return function;
		}
		
		public static FunctionInstance buildOpen()
		{
			return new FunctionInstanceImpl(OPEN);
		}
		
		public static FunctionInstance buildPauseRound(List argument1, Double finalPrice, Long argument0)
		{
			FunctionInstanceImpl function = new FunctionInstanceImpl(PAUSE_ROUND);
			
			// Although it is named argument0, this parameter is added last, after the list and
			// finalPrice. buildPauseRoundMultiple keeps the same order under its own function
			// name.
			function.addArgument(argument1);
			function.addArgument(finalPrice);
			function.addArgument(argument0);
			
			return function;
		}
		
		public static FunctionInstance buildPauseRoundMultiple(List argument1, Double finalPrice, Long argument0)
		{
			FunctionInstanceImpl function = new FunctionInstanceImpl(PAUSE_ROUND_MULTIPLE);
			
			function.addArgument(argument1);
			function.addArgument(finalPrice);
			function.addArgument(argument0);
			
			return function;
		}
		
		public static FunctionInstance buildQuantity(Double qvalue, System.String idWR, System.String idArea)
		{
			FunctionInstanceImpl function = new FunctionInstanceImpl(QUANTITY);
			
			// The quantity value goes first, then idWR and idArea. buildRegister adds the same
			// three in this order and appends a price as a fourth argument.
			function.addArgument(qvalue);
			function.addArgument(idWR);
			function.addArgument(idArea);
			
			return function;
		}
		
		public static FunctionInstance buildRegister(Double quantity, System.String idWR, System.String idArea, Double price)
		{
			FunctionInstanceImpl function = new FunctionInstanceImpl(REGISTER);
			
			function.addArgument(quantity);
			function.addArgument(idWR);
			function.addArgument(idArea);
			function.addArgument(price);
			
			return function;
		}
		
		public static FunctionInstance buildRegistrationsInfo(List argument1)
		{
			FunctionInstanceImpl function = new FunctionInstanceImpl(REGISTRATIONS_INFO);
			
			function.addArgument(argument1);
			
			return function;
		}
		
		public static FunctionInstance buildRoundFinished(System.String argument1, List argument2)
		{
			FunctionInstanceImpl function = new FunctionInstanceImpl(ROUND_FINISHED);
			
			function.addArgument(argument1);
			function.addArgument(argument2);
			
			return function;
		}
		
		public static FunctionInstance buildStartRound(TWRights argument1, Double argument2, Double incPrice, Long argument3, Double argument4)
		{
			FunctionInstanceImpl function = new FunctionInstanceImpl(START_ROUND);
			
			// The five arguments go in parameter order, the rights, argument2, incPrice, argument3
			// and then argument4, so incPrice sits third.
			function.addArgument(argument1);
			function.addArgument(argument2);
			function.addArgument(incPrice);
			function.addArgument(argument3);
			function.addArgument(argument4);
			
			return function;
		}
		
		public static FunctionInstance buildStart()
		{
			return new FunctionInstanceImpl(START);
		}
		
		public static FunctionInstance buildWhichRegistrations()
		{
			return new FunctionInstanceImpl(WHICH_REGISTRATIONS);
		}
		
		public static FunctionInstance buildWithdraw()
		{
			return new FunctionInstanceImpl(WITHDRAW);
		}
		
		//=================================================================
		//== DataType Builders
		//=================================================================
		
		public static Agreement buildAgreement()
		{
			// The data type builders return a new instance on each call. buildLand goes through
			// Land's parameterless constructor, which passes null, so no elements are copied.
			return new Agreement();
		}
		
		public static Area buildArea()
		{
			return new Area();
		}
		
		public static AuctionInfo buildAuctionInfo()
		{
			return new AuctionInfo();
		}
		
		public static Land buildLand()
		{
			return new Land();
		}
		
		public static TWRDemand buildTWRDemand()
		{
			return new TWRDemand();
		}
		
		public static TWRRegister buildTWRRegister()
		{
			return new TWRRegister();
		}
		
		public static TWRights buildTWRights()
		{
			return new TWRights();
		}
		
		public static WRights buildWRights()
		{
			return new WRights();
		}
	}
}
