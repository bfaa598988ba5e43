/*
 * Drives a seller through the registration scene. Once the scene is in state W0, the seller sends
 * one tradable-rights register to the first agent playing the market facilitator role, and it
 * leaves when a reply arrives. launched waits a per-seller staggered delay, then checks for a
 * quorum in START or calls nextRegister in W0. nextRegister takes the register from the owning
 * SellerAgent, resolves a -1.0 price through a request built from paramInfoPriceService, and
 * retries the send until say accepts it. The register agree and failure replies, the close notice
 * and the general agree reply all call exit, while a general failure reply is ignored.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.avi.amwater.seller
{
	public class SellerRegistrationProtocolScenePerf : es.quatavan.welvinia.avi.amwater.performance.AbstractSellerRegistrationProtocolScenePerf
	{
		[LineNumberTable(191)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool hasQuorum()
		{
			// Quorum means at least one agent is present in the market facilitator role;
			// nextRegister relies on index 0 of that same role.
			if (getStatus().getPlayers("MrktFacilit").Length >= 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Called in START once a quorum is present. It does nothing here, and being virtual it can
		/// be overridden.
		/// </summary>
		protected internal virtual void sceneStarted()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			85,
			147,
			156,
			103,
			145,
			102,
			121,
			134,
			100,
			57,
			184,
			159,
			4,
			223,
			12,
			107,
			112,
			117,
			230,
			60,
			231,
			71,
			130,
			98,
			109,
			142,
			97,
			101,
			97,
			226,
			61,
			232,
			70,
			255,
			8,
			54,
			227,
			78,
			162
		})]
		private bool nextRegister()
		{
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute = getStatus().@getPlayers("MrktFacilit")[0];
			// With WaitVW.isWaitVW set, the first register is read without being removed, so
			// repeated calls reuse it. Otherwise nextTwrr removes it and yields null when none is
			// left.
			es.quatavan.welvinia.avi.amwater.performance.TWRRegister tWRRegister = es.quatavan.welvinia.avi.amwater.util.WaitVW.isWaitVW ? (es.quatavan.welvinia.avi.amwater.performance.TWRRegister)((SellerAgent)myAgent).getTwrrList().@get(0) : null;
			if (!es.quatavan.welvinia.avi.amwater.util.WaitVW.isWaitVW)
			{
				tWRRegister = ((SellerAgent)myAgent).nextTwrr();
			}
			if (tWRRegister != null)
			{
				// -1.0 marks a price the constructor could not parse. For example, a price
				// parameter "svc,x,y" makes the agent call sayRequest("svc", [x, y]) and take the
				// first entry of valuesResp, parsed as a double, as the price.
				if (tWRRegister.getPrice().doubleValue() == -1.0)
				{
					java.util.ArrayList arrayList = new java.util.ArrayList();
					for (int i = 1; i < ((SellerAgent)myAgent).paramInfoPriceService.Length; i++)
					{
						((java.util.List)arrayList).@add(((SellerAgent)myAgent).paramInfoPriceService[i]);
					}
					((SellerAgent)myAgent).sayRequest(((SellerAgent)myAgent).paramInfoPriceService[0], arrayList);
					tWRRegister.setPrice(java.lang.Double.valueOf(java.lang.Double.parseDouble((string)((SellerAgent)myAgent).valuesResp.@get(0))));
				}
				// The register content carries the quantity, right id, area id and price, read
				// through the register's tradable rights and their water right.
				es.quatavan.welvinia.melbevan.common.model.FunctionInstance functionInstance = es.quatavan.welvinia.avi.amwater.performance.Ontology.@buildRegister(tWRRegister.getTwr().getQuantity(), tWRRegister.getTwr().getWr().getId(), tWRRegister.getTwr().getWr().getA().getId(), tWRRegister.getPrice());
				int j = 0;
				// The loop leaves only once say succeeds while the state is W0. In any other state
				// it waits the same staggered delay as launched and reads the state again.
				while (j == 0)
				{
					string state = getStatus().getState();
					if (java.lang.String.instancehelper_equals(W0, state))
					{
						j = say("request", agentAttribute, functionInstance) ? 1 : 0;
					}
					else
					{
						es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_SELLER + ((SellerAgent)myAgent).numSeller * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_SELLER, es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);
					}
				}
				// true means a register was sent; false means none was available.
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			38,
			166
		})]
		public SellerRegistrationProtocolScenePerf() : base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			53,
			159,
			8,
			108,
			141,
			136,
			168,
			141,
			233,
			69,
			37,
			235,
			69
		})]
		public override void launched()
		{
			// The delay grows with numSeller so sellers act one after another instead of all at
			// once.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ACTION_SELLER + ((SellerAgent)myAgent).numSeller * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_ACTION_INCREMENT_SELLER, es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);
			string state = getStatus().getState();
			if (java.lang.String.instancehelper_equals(START, state))
			{
				if (hasQuorum())
				{
					sceneStarted();
				}
			}
			else
			{
				// The result of nextRegister is not used; the scene stays open until a reply
				// handler calls exit.
				if (java.lang.String.instancehelper_equals(W0, state))
				{
					nextRegister();
					return;
				}
				// Any state other than START and W0 is treated as an error.
				string message = "The agent has entered in an unexpected state.";
				throw new java.lang.IllegalStateException(message);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			98,
			108,
			109,
			168,
			166
		})]
		public override void entered(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
			string state = getStatus().getState();
			// Lets a seller already in START react when the facilitator arrives later, since
			// launched checks the quorum only once.
			if (java.lang.String.instancehelper_equals(START, state) && hasQuorum())
			{
				sceneStarted();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			124,
			103
		})]
		public override void receivedAgreeTWRRegister(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, string tWRRegister)
		{
			// Agree and failure replies to the register both end this seller's part in the scene.
			exit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			142,
			103
		})]
		public override void receivedFailureTWRRegister(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, string tWRRegister)
		{
			exit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			159,
			135
		})]
		public override void receivedInformClose(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
			exit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			180,
			226,
			73,
			180,
			130,
			103,
			226,
			87,
			162,
			208
		})]
		public override void receivedInformStart(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
			switch (0)
			{
			case 0:
				break;
			case 1:
				exit();
				break;
			case 2:
				break;
			default:
			{
				string message = "Undefined agent action.";
				throw new java.lang.IllegalStateException(message);
			}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			239,
			103
		})]
		public override void receivedAgree(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
			exit();
		}

		/// <summary>
		/// A general failure reply is ignored, so the agent stays in the scene.
		/// </summary>
		public override void receivedFailure(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
		{
		}
	}
}
