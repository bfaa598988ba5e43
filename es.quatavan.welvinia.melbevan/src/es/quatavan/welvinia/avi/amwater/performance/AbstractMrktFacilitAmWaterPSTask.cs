/*
 * Routes a market facilitator task's scene exit and entry events to one abstract hook per scene.
 * The hook is chosen by comparing the scene's name with the scene constants of
 * AbstractAmWaterPSTask, and subclasses implement the hooks. A null scene and a name that matches
 * no constant both raise IllegalArgumentException. Exits are handled for all five scenes, and
 * entries for four, with no Initial entry hook.
 */
using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
using ScenePerf = es.quatavan.welvinia.melbevan.abuilder.layers.performance.ScenePerf;
using SceneData = es.quatavan.welvinia.melbevan.abuilder.layers.performance.SceneData;

namespace es.quatavan.welvinia.avi.amwater.performance
{
	
	
	public abstract class AbstractMrktFacilitAmWaterPSTask:AbstractAmWaterPSTask
	{
		public override void exitedScene(ConversationAttribute scene, ScenePerf performance)
		{
			// A null scene is rejected here, before getName would be called on it.
			if (scene == null)
				throw new java.lang.IllegalArgumentException("Unexpected exited from a 'null' scene.");
			
			System.String sceneType = scene.getName();
			
			// String.Equals is ordinal and case sensitive, so a scene named "auction" or with a
			// null name matches no branch and throws. Only the Auction, Registration and
			// WaitAndInfo exit hooks also receive the ScenePerf.
			if (System.String.Equals(AUCTION, sceneType))
				exitedAuction(scene, performance);
			else if (System.String.Equals(FINAL, sceneType))
				exitedFinal(scene);
			else if (System.String.Equals(INITIAL, sceneType))
				exitedInitial(scene);
			else if (System.String.Equals(REGISTRATION, sceneType))
				exitedRegistration(scene, performance);
			else if (System.String.Equals(WAIT_AND_INFO, sceneType))
				exitedWaitAndInfo(scene, performance);
			else
				throw new java.lang.IllegalArgumentException("Unexpected exited from the scene:" + scene);
		}
		
		protected internal abstract void  exitedAuction(ConversationAttribute ca, ScenePerf sp);
		
		protected internal abstract void  exitedFinal(ConversationAttribute ca);
		
		protected internal abstract void  exitedInitial(ConversationAttribute ca);
		
		protected internal abstract void  exitedRegistration(ConversationAttribute ca, ScenePerf sp);
		
		protected internal abstract void  exitedWaitAndInfo(ConversationAttribute ca, ScenePerf sp);
		
		public override void enteredScene(ConversationAttribute from, ConversationAttribute to, SceneData status)
		{
			if (to == null)
				throw new java.lang.IllegalArgumentException("Unexpected entered to a 'null' scene.");
			
			System.String sceneType = to.getName();
			
			// Only the destination scene chooses the hook, and the origin scene is passed through
			// unchanged. A destination named Initial falls through to the final throw.
			if (System.String.Equals(AUCTION, sceneType))
				enteredAuction(from, to, status);
			else if (System.String.Equals(FINAL, sceneType))
				enteredFinal(from, to);
			else if (System.String.Equals(REGISTRATION, sceneType))
				enteredRegistration(from, to, status);
			else if (System.String.Equals(WAIT_AND_INFO, sceneType))
				enteredWaitAndInfo(from, to, status);
			else
				throw new java.lang.IllegalArgumentException("Unexpected entered to the scene:" + to);
		}
		
		protected internal abstract void  enteredAuction(ConversationAttribute ca1, ConversationAttribute ca2, SceneData sd);
		
		protected internal abstract void  enteredFinal(ConversationAttribute ca1, ConversationAttribute ca2);
		
		protected internal abstract void  enteredRegistration(ConversationAttribute ca1, ConversationAttribute ca2, SceneData sd);
		
		protected internal abstract void  enteredWaitAndInfo(ConversationAttribute ca1, ConversationAttribute ca2, SceneData sd);
	}
}
