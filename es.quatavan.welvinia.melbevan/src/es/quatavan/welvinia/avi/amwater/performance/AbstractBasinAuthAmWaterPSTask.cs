/*
 * Routes scene-exit and scene-enter notifications to per-scene abstract hooks that a subclass
 * implements. The hook is chosen by comparing the scene's name with the AUCTION, FINAL and INITIAL
 * names inherited from the base task. Exits can target any of the three scenes, but entries can
 * target only AUCTION or FINAL. Any other name, a null name or a null scene raises
 * IllegalArgumentException.
 */
using System;


using java.util;
using IMap = java.util.Map;
using Iterator = java.util.Iterator;
using Set = java.util.Set;

using FunctionInstance = es.quatavan.welvinia.melbevan.common.model.FunctionInstance;

using java.lang;
using java.math;
using java.util.concurrent;

using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
using ScenePerf = es.quatavan.welvinia.melbevan.abuilder.layers.performance.ScenePerf;
using SceneData = es.quatavan.welvinia.melbevan.abuilder.layers.performance.SceneData;

namespace es.quatavan.welvinia.avi.amwater.performance
{
	public abstract class AbstractBasinAuthAmWaterPSTask : AbstractAmWaterPSTask
	{

		protected internal abstract void exitedAuction(ConversationAttribute ca, ScenePerf sp);

		protected internal abstract void exitedFinal(ConversationAttribute ca);

		protected internal abstract void exitedInitial(ConversationAttribute ca);

		public override void exitedScene(ConversationAttribute scene, ScenePerf performance)
		{

			if (scene == null)
			{
				string msg = "Unexpected exited from a 'null' scene.";
				throw new IllegalArgumentException(msg);
			}

			// The constant is the receiver of Equals, so a null name matches nothing and ends in
			// the final else branch.
			string name = scene.getName();
			if (AUCTION.Equals(name))
			{
				exitedAuction(scene, performance);
			}
			else if (FINAL.Equals(name))
			{
				exitedFinal(scene);
			}
			else if (INITIAL.Equals(name))
			{
				exitedInitial(scene);
			}
			else
			{
				string msg = "Unexpected exited from the scene:" + scene;
				throw new IllegalArgumentException(msg);
			}
		}

		protected internal abstract void enteredAuction(ConversationAttribute ca1, ConversationAttribute ca2, SceneData sd);

		protected internal abstract void enteredFinal(ConversationAttribute ca1, ConversationAttribute ca2);

		public override void enteredScene(ConversationAttribute from, ConversationAttribute to, SceneData status)
		{

			if (to == null)
			{
				string msg = "Unexpected entered to a 'null' scene.";
				throw new IllegalArgumentException(msg);
			}

			// Only the target scene decides the hook; 'from' is not checked and may reach the hook
			// as null.
			string name = to.getName();
			if (AUCTION.Equals(name))
			{
				enteredAuction(from, to, status);
			}
			else if (FINAL.Equals(name))
			{
				enteredFinal(from, to);
			}
			else
			{
				// Entering INITIAL also lands here, since there is no entered hook for it.
				string msg = "Unexpected entered to the scene:" + to;
				throw new IllegalArgumentException(msg);
			}
		}
	} // AbstractBasinAuthAmWaterPSTask
}
