/*
 * Runs a buyer agent through a waiting scene: launching the scene resets the BuyerAgent, and the
 * agent later leaves on a close message or after a staggered wait on one of two messages chosen by
 * WaitVW.isWaitVW. When the flag is false, an auction-opened message makes it wait and exit; when
 * it is true, a new-register message does. readyToSay and the handlers for auction closed,
 * registrations info, round finished and start switch on the constant 0 and so take no action.
 * Each path that touches the agent casts myAgent to BuyerAgent.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
namespace es.quatavan.welvinia.avi.amwater.buyer
{
	using AbstractBuyerWaitAndInfoProtocolScenePerf = es.quatavan.welvinia.avi.amwater.performance.AbstractBuyerWaitAndInfoProtocolScenePerf;
	using Ontology = es.quatavan.welvinia.avi.amwater.performance.Ontology;
	
	
	public class BuyerWaitAndInfoProtocolScenePerf:AbstractBuyerWaitAndInfoProtocolScenePerf
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{39, 166})]
		public BuyerWaitAndInfoProtocolScenePerf()
		{
		}
		
		/// <summary>
		/// The selector is the constant 0, so each launch only calls reset on the BuyerAgent and
		/// sends nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{56, 98, 148, 112, 130, 103, 194, 147, 134, 97, 101, 97, 225, 61, 230, 70, 162, 208})]
		public override void  launched()
		{
			switch (0)
			{
				
				case 0:  ((BuyerAgent) myAgent).reset();  break;
				
				case 1:  exit();  break;
				
				case 2:  
					// ask the MrktFacilit which WTRs do we have
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute w = getStatus().getPlayers("MrktFacilit")[0];
					FunctionInstance fi = Ontology.buildWhichRegistrations();
					say("request", w, fi);
					
					break;
				
				default:  
					throw new java.lang.IllegalStateException("Undefined agent action.");
				
			}
		}
		
		/// <summary>
		/// The constant selector 0 picks the empty case, so being ready to speak produces no
		/// message.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{94, 98, 180, 130, 103, 194, 147, 134, 97, 101, 97, 225, 61, 230, 70, 162, 208})]
		public override void  readyToSay()
		{
			switch (0)
			{
				
				case 0:  break;
				
				/* Since the agent has done everything it needs, it is already time to leave */ case 1:  exit();  break;
				
				case 2:  
					// ask the MrktFacilit which WTRs do we have
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute w = getStatus().getPlayers("MrktFacilit")[0];
					FunctionInstance fi = Ontology.buildWhichRegistrations();
					say("request", w, fi);
					break;
				
				default:  
					throw new java.lang.IllegalStateException("Undefined agent action.");
				
			}
		}
		
		
		/// <summary>
		/// The selector inverts the flag: with WaitVW.isWaitVW false it is 1 and the buyer waits,
		/// then exits; with the flag true it is 0 and the buyer stays for the auction.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 79, 130, 103, 130, 180, 130, 127, 8, 103, 194, 147, 134, 97, 101, 97, 225, 61, 230, 70, 162, 208})]
		public override void  receivedInformAuctionOpened(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, System.String argument0, java.lang.Long argument1)
		{
			switch (!es.quatavan.welvinia.avi.amwater.util.WaitVW.isWaitVW?1:0)
			{
				
				case 0:  break;
				
				// The wait is WAIT_TIME_BEFORE_ACTION_BUYER plus numBuyer times
				// WAIT_TIME_ACTION_INCREMENT_BUYER, so buyer 2 leaves two increments after buyer
				// 0.
				case 1:  es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER + (((BuyerAgent) myAgent).numBuyer * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER), es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);  exit();  break;
				
				case 2:  
					// ask the MrktFacilit which WTRs do we have
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute w = getStatus().getPlayers("MrktFacilit")[0];
					FunctionInstance fi = Ontology.buildWhichRegistrations();
					say("request", w, fi);
					break;
				
				default:  
					throw new java.lang.IllegalStateException("Undefined agent action.");
				
			}
		}
		
		/// <summary>
		/// The selector is the constant 0, so an auction-closed message only returns; the agent
		/// leaves through receivedInformClose instead.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 133, 98, 180, 130, 127, 8, 103, 194, 147, 134, 97, 101, 97, 225, 61, 230, 70, 162, 208})]
		public override void  receivedInformAuctionClosed(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, System.String argument0, java.lang.Long argument1)
		{
			switch (0)
			{
				
				case 0: 
					// nothing to do, we are just waiting for the close
					break;
				
				case 1:  es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER + (((BuyerAgent) myAgent).numBuyer * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER), es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);  exit();  break;
				
				case 2:  
					// ask the MrktFacilit which WTRs do we have
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute w = getStatus().getPlayers("MrktFacilit")[0];
					FunctionInstance fi = Ontology.buildWhichRegistrations();
					say("request", w, fi);
					break;
				
				default:  
					throw new java.lang.IllegalStateException("Undefined agent action.");
				
			}
		}
		
		/// <summary>
		/// With the constant selector 0, the registrations message leaves the agent and the scene
		/// unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Les/quatavan/welvinia/melbevan/ameli/content/AgentAttribute;Ljava/util/List<Les/quatavan/welvinia/avi" +
			"/amwater/performance/TWRights;>;)V")]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 181, 226, 70, 180, 162, 127, 8, 103, 194, 147, 134, 97, 101, 97, 225, 61, 230, 70, 162, 208})]
		public override void  receivedInformRegistrationsInfo(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, java.util.List argument0)
		{
			switch (0)
			{
				
				case 0: 
					// nothing to do, we are just waiting for the close
					break;
				
				case 1:  es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER + (((BuyerAgent) myAgent).numBuyer * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER), es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);  exit();  break;
				
				case 2:  
					// ask the MrktFacilit which WTRs do we have
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute w = getStatus().getPlayers("MrktFacilit")[0];
					FunctionInstance fi = Ontology.buildWhichRegistrations();
					say("request", w, fi);
					break;
				
				default:  
					throw new java.lang.IllegalStateException("Undefined agent action.");
				
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 232, 135})]
		public override void  receivedInformClose(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
			// Close is the only message here that exits with no condition and no staggered wait.
			exit();
		}
		
		/// <summary>
		/// Mirror of receivedInformAuctionOpened: here the flag is used as is, so with
		/// WaitVW.isWaitVW true the buyer waits and exits on a new registration, and with it false
		/// it stays; for either flag value just one of these two handlers exits.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{160, 253, 130, 103, 130, 180, 162, 159, 8, 103, 194, 147, 134, 97, 101, 97, 225, 61, 230, 70, 162, 208})]
		public override void  receivedInformNewRegister(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, es.quatavan.welvinia.avi.amwater.performance.TWRights argument0)
		{
			switch (es.quatavan.welvinia.avi.amwater.util.WaitVW.isWaitVW?1:0)
			{
				
				case 0:  
					// nothing to do, we are just waiting for the close
					break;
				// The same numBuyer-staggered delay applies before leaving; for example, buyer 1
				// waits the base time plus one increment.
				case 1:  es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_BUYER + (((BuyerAgent) myAgent).numBuyer * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_BUYER), es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);  exit();  break;
				
				case 2:  
					// ask the MrktFacilit which WTRs do we have
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute w = getStatus().getPlayers("MrktFacilit")[0];
					FunctionInstance fi = Ontology.buildWhichRegistrations();
					say("request", w, fi);
					break;
				
				default:  
					throw new java.lang.IllegalStateException("Undefined agent action.");
				
			}
		}
		
		/// <summary>
		/// The constant selector 0 again: a round-finished message and its agreement list bring no
		/// action from this scene.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.Signature("(Les/quatavan/welvinia/melbevan/ameli/content/AgentAttribute;Ljava/lang/String;Ljava/util/L" +
			"ist<Les/quatavan/welvinia/avi/amwater/performance/Agreement;>;)V")]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 53, 98, 180, 130, 103, 194, 147, 134, 97, 101, 97, 225, 61, 230, 70, 162, 208})]
		public override void  receivedInformRoundFinished(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, System.String argument0, java.util.List argument1)
		{
			switch (0)
			{
				
				case 0:  break;
				
				/* Since the agent has done everything it needs, it is already time to leave */ case 1:  exit();  break;
				
				case 2:  
					// ask the MrktFacilit which WTRs do we have
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute w = getStatus().getPlayers("MrktFacilit")[0];
					FunctionInstance fi = Ontology.buildWhichRegistrations();
					say("request", w, fi);
					break;
				
				default:  
					throw new java.lang.IllegalStateException("Undefined agent action.");
				
			}
		}
		
		/// <summary>
		/// Start messages likewise take no action, since the constant selector 0 reaches only the
		/// empty case.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.LineNumberTable(new byte[]{161, 98, 98, 180, 130, 103, 194, 147, 134, 97, 101, 97, 225, 61, 230, 70, 162, 208})]
		public override void  receivedInformStart(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
			switch (0)
			{
				
				case 0:  break;
				
				/* Since the agent has done everything it needs, it is already time to leave */ case 1:  exit();  break;
				
				case 2:  
					// ask the MrktFacilit which WTRs do we have
					es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute w = getStatus().getPlayers("MrktFacilit")[0];
					FunctionInstance fi = Ontology.buildWhichRegistrations();
					say("request", w, fi);
					break;
				
				default:  
					throw new java.lang.IllegalStateException("Undefined agent action.");
				
			}
		}
	}
}
