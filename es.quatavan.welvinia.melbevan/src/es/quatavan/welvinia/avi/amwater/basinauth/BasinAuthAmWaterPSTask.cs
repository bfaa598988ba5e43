/*
 * Moves the basin-authority agent between scenes of the eInstitution. After it leaves the initial
 * scene it heads to the auction through the BASIN_AUTH_ENTER transition, and on entering the
 * auction it launches a BasinAuthJapaneseAuctionProtocolScenePerf for that scene. On leaving the
 * auction it either re-enters it or moves to the final scene, depending on WaitVW.isWaitVW.
 * Leaving the final scene shuts the task down and takes the agent out of assistance.
 */
using es.quatavan.welvinia.avi.amwater.basinauth;
using es.quatavan.welvinia.avi.amwater.performance;
using es.quatavan.welvinia.avi.amwater.util;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.avi.amwater.basinauth {
    
    public class BasinAuthAmWaterPSTask : AbstractBasinAuthAmWaterPSTask {
        protected internal override void exitedInitial(ConversationAttribute scene) {

            WaitVW.waitInterval(WaitVW.WAIT_TIME_AFTER_EXIT_SCENE, WaitVW.WAIT_TIME_INTERVAL);
            WayAttribute wayAttribute = new WayAttribute();
            wayAttribute.setSceneName(AUCTION);
            wayAttribute.setRole("BasinAuth");
            goAccessScenes(scene, BASIN_AUTH_ENTER, wayAttribute);
        }


        protected internal override void enteredAuction(ConversationAttribute from, ConversationAttribute to, SceneData status) {
            WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE, WaitVW.WAIT_TIME_INTERVAL);
            BasinAuthJapaneseAuctionProtocolScenePerf BasinAuthJapaneseAuctionProtocolScenePerf = new BasinAuthJapaneseAuctionProtocolScenePerf();
            launch(BasinAuthJapaneseAuctionProtocolScenePerf, to, status);
        }

        protected internal override void exitedAuction(ConversationAttribute scene, ScenePerf performance) {
            WaitVW.waitInterval(WaitVW.WAIT_TIME_AFTER_EXIT_SCENE, WaitVW.WAIT_TIME_INTERVAL);
            WayAttribute wayAttribute = new WayAttribute();
            // Both checks read the same flag, so the scene name and the transition stay paired:
            // AUCTION with BASIN_AUTH_ENTER (loop back), or FINAL with BASIN_AUTH_EXIT.
            if (WaitVW.isWaitVW) {
                wayAttribute.setSceneName(AUCTION);
            } else {
                wayAttribute.setSceneName(FINAL);
            }
            wayAttribute.setRole("BasinAuth");
            if (WaitVW.isWaitVW) {
                goAccessScenes(scene, BASIN_AUTH_ENTER, wayAttribute);
            } else {
                goAccessScenes(scene, BASIN_AUTH_EXIT, wayAttribute);
            }
        }

        protected internal override void enteredFinal(ConversationAttribute from, ConversationAttribute to) {
        }

        protected internal override void exitedFinal(ConversationAttribute scene) {
            // Shuts the task down, then calls exitAssistance on the owning agent. The cast
            // requires myAgent to be a BasinAuthAgent.
            shutdown();

            ((BasinAuthAgent)myAgent).exitAssistance();
        }
}
}
