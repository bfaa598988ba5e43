/*
 * Moves the seller agent through the institution's scenes. Each exit handler waits
 * WAIT_TIME_AFTER_EXIT_SCENE, picks a target scene with an option number, builds a WayAttribute
 * for the "Seller" role and calls goAccessScenes with SELLER_MOVE. The registration and
 * wait-and-info entry handlers wait WAIT_TIME_BEFORE_ENTER_SCENE and then launch a new performance
 * object for that scene. The static WaitVW.isWaitVW flag picks the route: when it is false the
 * path is initial, registration, wait-and-info, final. When it is true the path is initial,
 * wait-and-info, registration, wait-and-info, registration and so on, and these handlers never
 * choose the final scene. Leaving the final scene shuts the task down and takes the agent out of
 * assistance.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.avi.amwater.seller
{
	/// <summary>
	/// Seller's route through the institution: initial scene, registration, wait-and-info, final.
	/// </summary>
	public class SellerAmWaterPSTask : es.quatavan.welvinia.avi.amwater.performance.AbstractSellerAmWaterPSTask
	{
		[LineNumberTable(71)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SellerAmWaterPSTask() : base()
		{
		}

		[LineNumberTable(new byte[]
		{
			40,
			239,
			69,
			98,
			130,
			103,
			130,
			153,
			102,
			107,
			107,
			130,
			102,
			107,
			107,
			130,
			102,
			107,
			107,
			162,
			208,
			141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void exitedInitial(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene)
		{
			// The move to the next scene does not start until this wait returns.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_EXIT_SCENE, es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);
			// After the initial scene the seller goes to registration normally, or to
			// wait-and-info first when WaitVW.isWaitVW is set.
			int option = 2;
			if (es.quatavan.welvinia.avi.amwater.util.WaitVW.isWaitVW)
			{
				option = 3;
			}
			// Every case that reaches goAccessScenes assigns way, and the default throws, so way
			// is always set when it is used.
			es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way;
			// Cases mirror the target scenes: 1 final, 2 registration, 3 wait-and-info; any other
			// value throws.
			switch (option)
			{
			case 1:
				way = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
				way.setSceneName(FINAL);
				way.setRole("Seller");
				break;
			case 2:
				way = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
				way.setSceneName(REGISTRATION);
				way.setRole("Seller");
				break;
			case 3:
				way = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
				way.setSceneName(WAIT_AND_INFO);
				way.setRole("Seller");
				break;
			// This branch is never taken here, because option can only be 2 or 3.
			default:
			{
				string message = "Undefined arc to follow.";
				throw new java.lang.IllegalStateException(message);
			}
			}
			// The scene just left, the SELLER_MOVE transition and the chosen way together describe
			// the move.
			goAccessScenes(scene, SELLER_MOVE, way);
		}

		/// <summary>
		/// Nothing happens on entry to the final scene; all the closing work runs in exitedFinal.
		/// </summary>
		protected internal override void enteredFinal(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to)
		{
		}

		/// <summary>
		/// The cast requires that the task is run by a SellerAgent; with any other agent type it
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			110,
			167,
			112
		})]
		protected internal override void exitedFinal(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene)
		{
			// Shutdown comes before leaving assistance.
			shutdown();
			((SellerAgent)this.myAgent).exitAssistance();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			68,
			143,
			102,
			138
		})]
		protected internal override void enteredRegistration(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, es.quatavan.welvinia.melbevan.abuilder.layers.performance.SceneData status)
		{
			// Every scene entry waits first, so the facilitator can reach the scene before the
			// seller acts in it.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE, es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);
			// Each entry creates a new performance. When isWaitVW brings the seller back,
			// registration starts again from that object's launched handler.
			SellerRegistrationProtocolScenePerf performance = new SellerRegistrationProtocolScenePerf();
			// The performance receives to, the scene being entered, together with the scene
			// status.
			launch(performance, to, status);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			89,
			239,
			69,
			98,
			98,
			153,
			102,
			107,
			107,
			130,
			102,
			107,
			107,
			130,
			102,
			107,
			107,
			162,
			208,
			141
		})]
		protected internal override void exitedRegistration(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, es.quatavan.welvinia.melbevan.abuilder.layers.performance.ScenePerf performance)
		{
			es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_EXIT_SCENE, es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);
			// After registration the seller always goes to wait-and-info.
			int option = 3;
			es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way;
			// option is fixed at 3, so only the wait-and-info case can run; cases 1 and 2 and the
			// default are never reached.
			switch (option)
			{
			case 1:
				way = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
				way.setSceneName(FINAL);
				way.setRole("Seller");
				break;
			case 2:
				way = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
				way.setSceneName(REGISTRATION);
				way.setRole("Seller");
				break;
			case 3:
				way = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
				way.setSceneName(WAIT_AND_INFO);
				way.setRole("Seller");
				break;
			default:
			{
				string message = "Undefined arc to follow.";
				throw new java.lang.IllegalStateException(message);
			}
			}
			// With isWaitVW set, this move to wait-and-info is followed by a return to
			// registration, so the cycle keeps going.
			goAccessScenes(scene, SELLER_MOVE, way);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			139,
			143,
			102,
			138
		})]
		protected internal override void enteredWaitAndInfo(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute from, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute to, es.quatavan.welvinia.melbevan.abuilder.layers.performance.SceneData status)
		{
			es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_SCENE, es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);
			// As with registration, each visit gets its own performance, so a repeated
			// wait-and-info scene starts again from its launched handler.
			SellerWaitAndInfoProtocolScenePerf performance = new SellerWaitAndInfoProtocolScenePerf();
			launch(performance, to, status);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			160,
			239,
			69,
			98,
			130,
			103,
			130,
			153,
			102,
			107,
			107,
			130,
			102,
			107,
			107,
			130,
			102,
			107,
			107,
			162,
			208,
			141
		})]
		protected internal override void exitedWaitAndInfo(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute scene, es.quatavan.welvinia.melbevan.abuilder.layers.performance.ScenePerf performance)
		{
			es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_EXIT_SCENE, es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);
			// Wait-and-info leads to the final scene, or back to registration when WaitVW.isWaitVW
			// is set, which together with the exit after the initial scene forms the repeating
			// registration cycle.
			int option = 1;
			if (es.quatavan.welvinia.avi.amwater.util.WaitVW.isWaitVW)
			{
				option = 2;
			}
			es.quatavan.welvinia.melbevan.ameli.content.WayAttribute way;
			// option can only be 1 or 2 here, so the wait-and-info case and the default are never
			// reached.
			switch (option)
			{
			case 1:
				way = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
				way.setSceneName(FINAL);
				way.setRole("Seller");
				break;
			case 2:
				way = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
				way.setSceneName(REGISTRATION);
				way.setRole("Seller");
				break;
			case 3:
				way = new es.quatavan.welvinia.melbevan.ameli.content.WayAttribute();
				way.setSceneName(WAIT_AND_INFO);
				way.setRole("Seller");
				break;
			default:
			{
				string message = "Undefined arc to follow.";
				throw new java.lang.IllegalStateException(message);
			}
			}
			// This is the only handler that can send the seller to the final scene, and it does so
			// only when isWaitVW is false.
			goAccessScenes(scene, SELLER_MOVE, way);
		}
	}
}
