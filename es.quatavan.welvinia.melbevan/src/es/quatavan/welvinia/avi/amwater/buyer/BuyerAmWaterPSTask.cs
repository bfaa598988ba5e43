/*
 * Routes a buyer through the institution's scenes. After the initial scene it goes to
 * wait-and-info, then to the auction, and after the auction to the final scene, or back to
 * wait-and-info when WaitVW.isWaitVW is set. Entering the auction or wait-and-info launches the
 * matching buyer scene performance. Leaving the final scene shuts the task down and takes the
 * agent out of the assistance. Each move waits first, then calls goAccessScenes with BUYER_MOVE
 * and a WayAttribute naming the next scene and the Buyer role.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;

using es.quatavan.welvinia.avi.amwater.performance;
using es.quatavan.welvinia.avi.amwater.util;

namespace es.quatavan.welvinia.avi.amwater.buyer
{
    public class BuyerAmWaterPSTask : AbstractBuyerAmWaterPSTask
    {
        public BuyerAmWaterPSTask()
            : base()
        {
        }
        protected internal override void exitedInitial(ConversationAttribute scene)
        {
            // Time to wait before entering in the assigned scene
            WaitVW.waitInterval(WaitVW.WAIT_TIME_AFTER_EXIT_SCENE, WaitVW.WAIT_TIME_INTERVAL);

            // Deciding which scene to go next
            int option = 3;

            // Building the object collecting the way ahead
            WayAttribute way;
            // The option is fixed at 3, so leaving the initial scene always heads to
            // WAIT_AND_INFO; any option outside 1 to 3 throws IllegalStateException.
            switch (option)
            {
                case 1:
                    way = new WayAttribute();
                    way.setSceneName(AUCTION);
                    way.setRole("Buyer");
                    break;
                case 2:
                    way = new WayAttribute();
                    way.setSceneName(FINAL);
                    way.setRole("Buyer");
                    break;
                case 3:
                    way = new WayAttribute();
                    way.setSceneName(WAIT_AND_INFO);
                    way.setRole("Buyer");
                    break;
                default:
                    throw new java.lang.IllegalStateException("Undefined arc to follow.");
            }

            // Deciding where to go
            goAccessScenes(scene, BUYER_MOVE, way);
        }

        /// <summary>
        /// Nothing is done on entering; the agent is stopped only when the final scene is left.
        /// </summary>
        protected internal override void enteredFinal(ConversationAttribute from, ConversationAttribute to)
        {
        }
        /// <summary>
        /// The task is shut down before the agent leaves the assistance; myAgent must be a
        /// BuyerAgent or the cast throws.
        /// </summary>
        protected internal override void exitedFinal(ConversationAttribute scene)
        {
            // Shutting down the agent
            shutdown();
            ((BuyerAgent)myAgent).exitAssistance();
        }

        /// <summary>
        /// The delay is WAIT_TIME_BEFORE_ENTER_SCENE times numBuyer, so buyer 0 gets a zero product
        /// and buyer 3 gets three times the constant, which spreads the buyers' entries apart.
        /// </summary>
        protected internal override void enteredAuction(ConversationAttribute from, ConversationAttribute to, SceneData status)
        {
            //Entering in an other scene of the agent
            WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE * ((BuyerAgent)myAgent).numBuyer, WaitVW.WAIT_TIME_INTERVAL);
            // Each entry builds a new performance and launches it in the target scene with the
            // scene data received.
            BuyerJapaneseAuctionProtocolScenePerf buyerJapaneseAuctionProtocolScenePerf = new BuyerJapaneseAuctionProtocolScenePerf();
            launch(buyerJapaneseAuctionProtocolScenePerf, to, status);
        }
        protected internal override void exitedAuction(ConversationAttribute scene, ScenePerf performance)
        {
            // Time to wait before entering in the assigned scene
            WaitVW.waitInterval(WaitVW.WAIT_TIME_AFTER_EXIT_SCENE * ((BuyerAgent)myAgent).numBuyer, WaitVW.WAIT_TIME_INTERVAL);

            // Deciding which scene to go next
            int option = 2;
            // By default the buyer finishes in FINAL; with WaitVW.isWaitVW it loops back to
            // wait-and-info and from there into another auction.
            if (WaitVW.isWaitVW)
            {
                option = 3;//Go to the wpWaitAndInfoPS_enWaitAndInfo_1 state
            }

            // Building the object collecting the way ahead
            WayAttribute way;
            switch (option)
            {
                case 1:
                    way = new WayAttribute();
                    way.setSceneName(AUCTION);
                    way.setRole("Buyer");
                    break;
                case 2:
                    way = new WayAttribute();
                    way.setSceneName(FINAL);
                    way.setRole("Buyer");
                    break;
                case 3:
                    way = new WayAttribute();
                    way.setSceneName(WAIT_AND_INFO);
                    way.setRole("Buyer");
                    break;
                default:
                    throw new java.lang.IllegalStateException("Undefined arc to follow.");
            }

            // Deciding where to go
            goAccessScenes(scene, BUYER_MOVE, way);

        }

        protected internal override void enteredWaitAndInfo(ConversationAttribute from, ConversationAttribute to, SceneData status)
        {
            //Entering in an other scene of the agent
            WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE * ((BuyerAgent)myAgent).numBuyer, WaitVW.WAIT_TIME_INTERVAL);
            // As with the auction, a new wait-and-info performance is launched in the target scene
            // on each entry, after a delay scaled by numBuyer.
            BuyerWaitAndInfoProtocolScenePerf buyerWaitAndInfoProtocolScenePerf = new BuyerWaitAndInfoProtocolScenePerf();
            launch(buyerWaitAndInfoProtocolScenePerf, to, status);
        }
        protected internal override void exitedWaitAndInfo(ConversationAttribute scene, ScenePerf performance)
        {
            // Time to wait before entering in other scene
            WaitVW.waitInterval(WaitVW.WAIT_TIME_AFTER_EXIT_SCENE * ((BuyerAgent)myAgent).numBuyer, WaitVW.WAIT_TIME_INTERVAL);

            // Deciding which scene to go next
            int option = 1;

            // Building the object collecting the way ahead
            WayAttribute way;
            // Option 1 sends the buyer from wait-and-info into AUCTION, so the auction and
            // wait-and-info scenes alternate for as long as isWaitVW holds.
            switch (option)
            {
                case 1:
                    way = new WayAttribute();
                    way.setSceneName(AUCTION);
                    way.setRole("Buyer");
                    break;
                case 2:
                    way = new WayAttribute();
                    way.setSceneName(FINAL);
                    way.setRole("Buyer");
                    break;
                case 3:
                    way = new WayAttribute();
                    way.setSceneName(WAIT_AND_INFO);
                    way.setRole("Buyer");
                    break;
                default:
                    throw new java.lang.IllegalStateException("Undefined arc to follow.");
            }

            // Deciding where to go
            goAccessScenes(scene, BUYER_MOVE, way);

        }
    }
}
