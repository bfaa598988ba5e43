/*
 * Routes buyer-role scene changes to abstract hooks by comparing the scene's name against the
 * inherited AUCTION, FINAL, INITIAL and WAIT_AND_INFO constants. Each entry point throws
 * IllegalArgumentException for a null target or an unmatched name, and otherwise calls one hook.
 * INITIAL has only an exit hook, so entering it is rejected.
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
	/// <summary>
	/// Buyer-role routing: like the basin-authority version but WAIT_AND_INFO is also handled, on
	/// both entry and exit.
	/// </summary>
	public abstract class AbstractBuyerAmWaterPSTask : AbstractAmWaterPSTask
	{

		protected internal abstract void exitedAuction(ConversationAttribute ca, ScenePerf sp);

		protected internal abstract void exitedFinal(ConversationAttribute ca);

		protected internal abstract void exitedInitial(ConversationAttribute ca);

		/// <summary>
		/// Like exitedAuction, this hook also receives the ScenePerf; the FINAL and INITIAL exit
		/// hooks get only the scene.
		/// </summary>
		protected internal abstract void exitedWaitAndInfo(ConversationAttribute ca, ScenePerf sp);

		public override void exitedScene(ConversationAttribute scene, ScenePerf performance)
		{

			// Rejected early so that getName is never called on null.
			if (scene == null)
			{
				string msg = "Unexpected exited from a 'null' scene.";
				throw new IllegalArgumentException(msg);
			}

			// Each branch tests the constant against the name, so the first matching constant
			// picks the hook and the rest are skipped.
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
			else if (WAIT_AND_INFO.Equals(name))
			{
				exitedWaitAndInfo(scene, performance);
			}
			else
			{
				// The scene is joined into the text through string concatenation, so the message
				// shows its string form.
				string msg = "Unexpected exited from the scene:" + scene;
				throw new IllegalArgumentException(msg);
			}
		}

		protected internal abstract void enteredAuction(ConversationAttribute ca1, ConversationAttribute ca2, SceneData sd);

		protected internal abstract void enteredFinal(ConversationAttribute ca1, ConversationAttribute ca2);

		/// <summary>
		/// Entry hooks take from first and to second; only AUCTION and WAIT_AND_INFO also get the
		/// SceneData.
		/// </summary>
		protected internal abstract void enteredWaitAndInfo(ConversationAttribute ca1, ConversationAttribute ca2, SceneData sd);

		/// <summary>
		/// from is forwarded as given and may be null; only to is checked.
		/// </summary>
		public override void enteredScene(ConversationAttribute from, ConversationAttribute to, SceneData status)
		{

			if (to == null)
			{
				string msg = "Unexpected entered to a 'null' scene.";
				throw new IllegalArgumentException(msg);
			}

			// Unlike exitedScene there is no INITIAL branch here, so a transition into INITIAL
			// reaches the exception below.
			string name = to.getName();
			if (AUCTION.Equals(name))
			{
				enteredAuction(from, to, status);
			}
			else if (FINAL.Equals(name))
			{
				enteredFinal(from, to);
			}
			else if (WAIT_AND_INFO.Equals(name))
			{
				enteredWaitAndInfo(from, to, status);
			}
			else
			{
				string msg = "Unexpected entered to the scene:" + to;
				throw new IllegalArgumentException(msg);
			}
		}
	} // AbstractBuyerAmWaterPSTask
}
