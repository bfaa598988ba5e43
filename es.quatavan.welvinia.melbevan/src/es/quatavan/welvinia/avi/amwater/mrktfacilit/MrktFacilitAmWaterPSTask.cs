/*
 * Moves the market facilitator through its scenes, launching a performance in each scene it enters
 * and choosing the next way when it leaves one. From the initial scene it joins registration and
 * wait-and-info together. On leaving registration it opens a single auction and sets the shared
 * flag on MrktFacilitAgent; while that flag is set, it goes to the final scene instead. Leaving
 * the auction or wait-and-info also leads to the final scene, whose exit shuts the task down and
 * leaves assistance. Each transition first waits for a WaitVW interval.
 */
using es.quatavan.welvinia.avi.amwater.performance;
using es.quatavan.welvinia.avi.amwater.util;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.ameli.content;

using java.util;
using Integer = java.lang.Integer;
namespace es.quatavan.welvinia.avi.amwater.mrktfacilit
{
	
	public class MrktFacilitAmWaterPSTask : AbstractMrktFacilitAmWaterPSTask
	{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MrktFacilitAmWaterPSTask()
        {
            
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void exitedInitial(ConversationAttribute scene)
		{
			// Waits three times the usual after-exit time before creating the next scene nodes.
			WaitVW.waitInterval(WaitVW.WAIT_TIME_AFTER_EXIT_SCENE * 3, WaitVW.WAIT_TIME_INTERVAL);
			// Two ways are needed so the facilitator creates and enters both the registration and
			// the wait-and-info scenes from the initial scene.
			WayAttribute[] nextWays = new WayAttribute[2];
			nextWays[0] = new CreateNodeWay();
			nextWays[0].setSceneName(REGISTRATION);
			nextWays[0].setRole("MrktFacilit");
			nextWays[1] = new CreateNodeWay();
			nextWays[1].setSceneName(WAIT_AND_INFO);
			nextWays[1].setRole("MrktFacilit");
			HashMap props = new HashMap();
			((CreateNodeWay) nextWays[1]).setNodeProperties(props);
			goAccessScenes(scene, MKT_FACILIT_ENTER, nextWays);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void enteredRegistration(ConversationAttribute from, ConversationAttribute to,
			 SceneData status)
		{
            // Uses twice the normal before-enter wait for registration.
            WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE * 2, WaitVW.WAIT_TIME_INTERVAL);
			MrktFacilitRegistrationProtocolScenePerf performance = new MrktFacilitRegistrationProtocolScenePerf();
			launch(performance, to, status);
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void exitedRegistration(ConversationAttribute scene, ScenePerf performance)
		{
		    WaitVW.waitInterval(WaitVW.WAIT_TIME_AFTER_EXIT_SCENE, WaitVW.WAIT_TIME_INTERVAL);
            WayAttribute nextWay;
			// auctionOpened is static and shared, so only the first registration exit creates the
			// auction node with id "1". Later exits, made while the flag is still set, go to the
			// final scene instead.
			if (!MrktFacilitAgent.auctionOpened)
			{
				MrktFacilitAgent.auctionOpened = true;
				nextWay = new CreateNodeWay();
				nextWay.setSceneName(AUCTION);
				nextWay.setRole("MrktFacilit");
                HashMap props = new HashMap();
                props.put("id", "1");
                ((CreateNodeWay) nextWay).setNodeProperties(props);
				goAccessScenes(scene, MKT_FACILIT_AUCTION_ENTER, nextWay);
			}
			else
			{
				if (MrktFacilitAgent.auctionOpened == true)
				{
					nextWay = new WayAttribute();
					nextWay.setSceneName(FINAL);
					nextWay.setRole("MrktFacilit");
					goAccessScenes(scene, MKT_FACILIT_EXIT, nextWay);
				}
				else
				{
					string err = "Undefined way to follow.";
					throw new java.lang.IllegalStateException(err);
				}
			}
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void enteredAuction(ConversationAttribute from, ConversationAttribute to, SceneData
			 status)
		{
            WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE, WaitVW.WAIT_TIME_INTERVAL);
			MrktFacilitJapaneseAuctionProtocolScenePerf performance = new MrktFacilitJapaneseAuctionProtocolScenePerf();
			launch(performance, to, status);
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void exitedAuction(ConversationAttribute scene, ScenePerf performance)
		{
			// Clearing the flag lets a later registration exit open a new auction.
			MrktFacilitAgent.auctionOpened = false;
            WaitVW.waitInterval(WaitVW.WAIT_TIME_AFTER_EXIT_SCENE, WaitVW.WAIT_TIME_INTERVAL);
            WayAttribute nextWay = new WayAttribute();
			nextWay.setSceneName(FINAL);
			nextWay.setRole("MrktFacilit");
			goAccessScenes(scene, MKT_FACILIT_EXIT, nextWay);
		}
		protected internal override void enteredFinal(ConversationAttribute from, ConversationAttribute to)
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void exitedFinal(ConversationAttribute scene)
		{
			// The task is shut down before the agent leaves assistance.
			shutdown();
			((MrktFacilitAgent)this.myAgent).exitAssistance();
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void enteredWaitAndInfo(ConversationAttribute from, ConversationAttribute to, 
			SceneData status)
		{
            WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE, WaitVW.WAIT_TIME_INTERVAL);
			// The same performance is handed to the agent after launch, so other code can reach it
			// through getWaitingPerformance.
			MrktFacilitWaitAndInfoProtocolScenePerf performance = new MrktFacilitWaitAndInfoProtocolScenePerf();
			launch(performance, to, status);
			((MrktFacilitAgent)this.myAgent).setWaitingPerformance(performance);
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void exitedWaitAndInfo(ConversationAttribute scene, ScenePerf performance)
		{
		    WaitVW.waitInterval(WaitVW.WAIT_TIME_AFTER_EXIT_SCENE, WaitVW.WAIT_TIME_INTERVAL);
            // Leaving wait-and-info always leads to the final scene.
            WayAttribute nextWay = new WayAttribute();
			nextWay.setSceneName(FINAL);
			nextWay.setRole("MrktFacilit");
			goAccessScenes(scene, MKT_FACILIT_EXIT, nextWay);
			
		}
	}
}
