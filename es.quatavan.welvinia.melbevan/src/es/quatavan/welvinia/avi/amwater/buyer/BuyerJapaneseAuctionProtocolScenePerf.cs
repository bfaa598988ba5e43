/*
 * Drives a buyer agent through a Japanese-auction scene. Each incoming protocol message has its
 * own override, which reads the scene state from getStatus(), consults the BuyerAgent that myAgent
 * must be, and may answer through say. Start-round, new-iteration and offer messages share one
 * path: ask the agent whether the price is worth a bid, wait a delay staggered by buyer number,
 * then inform a bid. A round counter, raised on each start-round message and compared with
 * Summary.roundMax on end-round or withdraw messages, decides when the buyer summary is printed. A
 * pause-round message naming this agent as a winner leads to a quantity request to the BasinAuth
 * player; close, or end-round and withdraw while WaitVW.isWaitVW is set, make the agent leave the
 * scene.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.avi.amwater.buyer
{
	using AbstractBuyerJapaneseAuctionProtocolScenePerf = es.quatavan.welvinia.avi.amwater.performance.AbstractBuyerJapaneseAuctionProtocolScenePerf;
	using Ontology = es.quatavan.welvinia.avi.amwater.performance.Ontology;
	using TWRights = es.quatavan.welvinia.avi.amwater.performance.TWRights;
	using Summary = es.quatavan.welvinia.avi.amwater.datalayer.Summary;
	using WaitVW = es.quatavan.welvinia.avi.amwater.util.WaitVW;
	
	
	public class BuyerJapaneseAuctionProtocolScenePerf:AbstractBuyerJapaneseAuctionProtocolScenePerf
	{
		/// <summary>
		/// Quorum needs at least one player under each of the roles BasinAuth and MrktFacilit; for
		/// example, one BasinAuth and zero MrktFacilit players gives false, so the start hook is
		/// held back until a MrktFacilit player is present.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{84, 116, 55})]
		virtual protected internal bool hasQuorum()
		{
			if (getStatus().getPlayers("BasinAuth").Length >= 1 && getStatus().getPlayers("MrktFacilit").Length >= 1)
				return true;
			else
				return false;
		}
		
		/// <summary>
		/// Count of start-round messages seen in this scene, used to print the buyer summary after
		/// the last round; with roundMax 3, the third start-round message sets it to 3 and the next
		/// end-round or withdraw message prints the summary.
		/// </summary>
		private java.lang.Integer numRound;
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{42, 232, 54, 236, 76})]
		public BuyerJapaneseAuctionProtocolScenePerf()
		{
			// Must start at 0 rather than null, because the handlers unbox it with intValue.
			numRound = java.lang.Integer.valueOf(0);
		}
		
		/// <summary>
		/// Empty hook run when the scene is in START with a quorum; launched and entered both call
		/// it, so it can run more than once if several agents enter while the state is still START.
		/// </summary>
		protected internal virtual void  sceneStarted()
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{57, 108, 141, 136, 168, 250, 71, 37, 235, 69})]
		public override void  launched()
		{
			// get the actual state
			System.String state = getStatus().getState();
			
			// A null state matches none of START, W0 or OPEN, so it falls through to the exception
			// below.
			if (java.lang.String.instancehelper_equals(START, state))
			{
				// Without a quorum the hook is left to entered, which checks again each time
				// another agent joins.
				if (hasQuorum())
					sceneStarted();
			}
			else if (!java.lang.String.instancehelper_equals(W0, state) && !java.lang.String.instancehelper_equals(OPEN, state))
			{
				// Only START, W0 and OPEN are accepted when the scene is launched; any other state
				// aborts here.
				throw new java.lang.IllegalStateException("The agent has entered in an unexpected state.");
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{106, 108, 109, 168, 166})]
		public override void  entered(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
			// get the actual state
			System.String state = getStatus().getState();
			
			// Each entering agent may complete the quorum, so the check is repeated on every
			// entry; entries outside START are ignored.
			if (java.lang.String.instancehelper_equals(START, state) && hasQuorum())
			{
				sceneStarted();
			}
		}
		
		/// <summary>
		/// Hands the agreement list straight to the BuyerAgent; like every handler here it needs
		/// myAgent to be a BuyerAgent, or the cast throws InvalidCastException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Les/quatavan/welvinia/melbevan/ameli/content/AgentAttribute;Ljava/util/List<Les/quatavan/welvinia/avi" +
			"/amwater/performance/Agreement;>;)V")]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 95, 113})]
		public override void  receivedInformAgreement(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, java.util.List argument0)
		{
			((BuyerAgent) myAgent).checkAgreements(argument0);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 112, 108, 130, 99, 97, 141, 134, 97, 101, 1, 232, 69, 141, 134, 97, 101, 1, 232, 72, 37, 235, 69})]
		public override void  receivedInformBid(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
			// get the actual state
			System.String state = getStatus().getState();
			
			switch (1)
			{
				
				case 1:  break;
				
				default: 
					if (java.lang.String.instancehelper_equals(W1, state))
					{
						// it is an initial or a later remark
						FunctionInstance fi = Ontology.buildBid();
						say("inform", fi);
					}
					else if (java.lang.String.instancehelper_equals(W3, state))
					{
						// it is an initial or a later remark
						FunctionInstance fi = Ontology.buildBid();
						say("inform", fi);
					}
					else
					{
						throw new java.lang.IllegalStateException("The agent has entered in an unexpected state.");
					}
					break;
				
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 161, 103})]
		public override void  receivedInformClose(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
			// A close message ends this agent's part in the scene whatever the state.
			exit();
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 177, 114, 176, 103, 103})]
		public override void  receivedInformEndRound(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
			// The count includes the round just finished because receivedInformStartRound raises
			// it first; the summary prints only on an exact match with roundMax, so a count past
			// roundMax prints nothing.
			if (numRound.intValue() == Summary.roundMax)
			{
				Summary.printBuyerSummary((BuyerAgent) myAgent);
			}
			// if we have to wait or do not... well :)
			if (WaitVW.isWaitVW)
			{
				// Leaving depends only on WaitVW.isWaitVW and not on the round count, so with the
				// flag set the buyer leaves after the first end-round even if more rounds remain.
				exit();
			}
		}
		
		/// <summary>
		/// Each new iteration passes the price to shouldIBidThisIterationJapanese and refreshes the
		/// agent's current TWRights before shouldIBidJapanese decides on that same price.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 218, 210, 145, 147, 127, 8, 134, 97, 101, 1, 230, 69})]
		public override void  receivedInformNewIteration(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, TWRights argument0, java.lang.Double argument1, java.lang.Long argument2)
		{
			((BuyerAgent) myAgent).shouldIBidThisIterationJapanese(argument1);
			((BuyerAgent) myAgent).setCurrentTWR(argument0);
			
			// Ok, should i bid? it depends on the price... check !!
			if (((BuyerAgent) myAgent).shouldIBidJapanese(argument1))
			{
				// Since we want to avoid concurrency problems with the database, we get to sleep
				WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER + (((BuyerAgent) myAgent).numBuyer * WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER), WaitVW.WAIT_TIME_INTERVAL);
				
				// The wait above is WAIT_TIME_BEFORE_ACTION_BUYER plus numBuyer times
				// WAIT_TIME_ACTION_INCREMENT_BUYER, so buyers 0, 1 and 2 wait the base, the base
				// plus one increment and the base plus two; the bid goes out only after that wait.
				FunctionInstance fi = Ontology.buildBid();
				say("inform", fi);
			}
		}
		
		/// <summary>
		/// An offer is judged on the offered price alone: unlike start-round and new-iteration, it
		/// neither updates the TWRights nor runs the per-iteration check, then uses the same
		/// staggered wait before bidding.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 9, 115, 159, 8, 134, 97, 101, 1, 230, 69})]
		public override void  receivedInformOffer(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, java.lang.Double argument0)
		{
			// should i bid? it depends on the price... check !!
			if (((BuyerAgent) myAgent).shouldIBidJapanese(argument0))
			{
				WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER + (((BuyerAgent) myAgent).numBuyer * WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER), WaitVW.WAIT_TIME_INTERVAL);
				
				FunctionInstance fi = Ontology.buildBid();
				say("inform", fi);
			}
		}
		
		/// <summary>
		/// Winners are decided by name: argument0 lists the winning agents, and whether this
		/// agent's name is in it sets the winner flag either way before anything is sent.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Les/quatavan/welvinia/melbevan/ameli/content/AgentAttribute;Ljava/util/List<Ljava/lang/Strin" +
			"g;>;Ljava/lang/Double;Ljava/lang/Long;)V")]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 39, 236, 95, 157, 115, 147, 113, 195, 159, 8, 147, 177, 97, 97, 225, 61, 230, 70, 97, 101, 97, 225, 61, 232, 73, 37, 235, 69})]
		public override void  receivedInformPauseRound(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, java.util.List argument0, java.lang.Double finalPrice, java.lang.Long pauseWaitTime)
		{
			// get the actual state
			System.String state = getStatus().getState();
			
			// A pause-round message is valid only in W8 or W5; in any other state the handler
			// throws.
			if (java.lang.String.instancehelper_equals(W8, state) || java.lang.String.instancehelper_equals(W5, state))
			{
				// is this agent the winner?
				if (argument0.contains(myAgent.getName()))
				{
					((BuyerAgent) myAgent).setWinner(true);
				}
				else
				{
					((BuyerAgent) myAgent).setWinner(false);
					
					// A losing buyer stops here with its winner flag cleared and sends nothing.
					return ;
				}
				
				// We need a wait period between Agents to guarantee different timestamps in offers
				WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER + (((BuyerAgent) myAgent).numBuyer * WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER), WaitVW.WAIT_TIME_INTERVAL);
				
				// we have to communicate the agreement to the BasinAuthority (the owner in this case)
				es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute w = getStatus().getPlayers("BasinAuth")[0];
				// The request goes to the first BasinAuth player, so at least one must be in the
				// scene or the index throws; the quantity comes from the agent, and the other two
				// fields of the quantity term are null.
				java.lang.Double quantity = ((BuyerAgent) myAgent).requestQuantityJapanese();
				FunctionInstance fi = Ontology.buildQuantity(quantity, null, null);
				// Sent as a request to that one player, whereas the bids are informs with no
				// explicit addressee.
				say("request", w, fi);
			}
			else
			{
				throw new java.lang.IllegalStateException("The agent has entered in an unexpected state.");
			}
		}
		
		/// <summary>
		/// The counter is raised before anything else so that end-round and withdraw compare the
		/// current round number; then the TWRights are set and the iteration check runs before the
		/// bid decision on argument1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 167, 184, 145, 210, 147, 127, 8, 134, 97, 101, 1, 230, 69})]
		public override void  receivedInformStartRound(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, TWRights argument0, java.lang.Double argument1, java.lang.Double incPrice, java.lang.Long argument2, java.lang.Double argument3)
		{
			numRound = java.lang.Integer.valueOf(numRound.intValue() + 1);
			
			((BuyerAgent) myAgent).setCurrentTWR(argument0);
			((BuyerAgent) myAgent).shouldIBidThisIterationJapanese(argument1);
			
			// Ok, should i bid? it depends on the price... check !!
			if (((BuyerAgent) myAgent).shouldIBidJapanese(argument1))
			{
				// Since we want to avoid concurrency problems with the database, we get to sleep
				WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER + (((BuyerAgent) myAgent).numBuyer * WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER), WaitVW.WAIT_TIME_INTERVAL);
				
				// bid
				FunctionInstance fi = Ontology.buildBid();
				say("inform", fi);
			}
		}
		
		/// <summary>
		/// Withdraw follows the same rule as end-round: the summary prints only when the count
		/// equals roundMax, and the agent exits only while WaitVW.isWaitVW is set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 202, 114, 176, 103, 103})]
		public override void  receivedInformWithdraw(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
			if (numRound.intValue() == Summary.roundMax)
			{
				Summary.printBuyerSummary((BuyerAgent) myAgent);
			}
			// if we have to wait or do not... well :)
			if (WaitVW.isWaitVW)
			{
				exit();
			}
		}
		
		/// <summary>
		/// Open and start messages take no action in this scene.
		/// </summary>
		public override void  receivedInformOpen(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
		}
		
		public override void  receivedInformStart(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
		}
	}
}
