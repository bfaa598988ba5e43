/*
 * Models a water-rights seller agent that turns its parameter map into one water right and a
 * matching tradable-rights register, then hands those registers out one at a time. The constructor
 * reads area, owner, id, quantity and price from the parameters. A price that does not parse as a
 * number is kept as comma-separated pieces in paramInfoPriceService, and the register price is
 * left at -1.0. init numbers each seller from a shared static counter and uses that number to
 * stagger its entry into the institution. nextTwrr consumes the register list from the front, and
 * exitedEInstitution clears both lists after leaving the federation.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.avi.amwater.seller
{
	public class SellerAgent : es.quatavan.welvinia.avi.assistance.rtag.RtAgAgent
	{
		/// <summary>
		/// Water rights owned by this seller, one per register built in the constructor; set to
		/// null once the agent has exited the institution.
		/// </summary>
		[Signature("Ljava/util/List<Les/quatavan/welvinia/avi/amwater/performance/WRights;>;")]
		internal java.util.List wrList;

		/// <summary>
		/// Registers waiting to be sent, consumed from index 0 by nextTwrr; the registration scene
		/// reads index 0 directly when WaitVW.isWaitVW is set.
		/// </summary>
		[Signature("Ljava/util/List<Les/quatavan/welvinia/avi/amwater/performance/TWRRegister;>;")]
		internal java.util.List twrrList;

		/// <summary>
		/// Number of right/register pairs the constructor creates; with the value 1, each seller
		/// offers exactly one register.
		/// </summary>
		private static int NUM_REGISTERS = 1;

		/// <summary>
		/// Counter shared by every SellerAgent. Each init takes the current value as its numSeller
		/// and then increments it, so sellers are numbered 0, 1, 2 in the order their init runs.
		/// </summary>
		public static int NUM_SELLERS = 0;

		/// <summary>
		/// Zero-based position of this seller, used to scale its waits. For example, seller 3 waits
		/// three increments longer than seller 0 before entering and before acting.
		/// </summary>
		public int numSeller;

		/// <summary>
		/// Set only when the price parameter is not a plain number: the parameter split on commas.
		/// The registration scene passes the first element as the first argument of sayRequest and
		/// the rest as its list.
		/// </summary>
		public string[] paramInfoPriceService;

		[LineNumberTable(new byte[]
		{
			54,
			110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SellerAgent(string name, es.quatavan.welvinia.melbevan.ameli.FederationHelper helper, java.util.HashMap parameters) : this(new es.quatavan.welvinia.melbevan.abuilder.AgentInstanceConfiguration(name), helper, parameters)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			67,
			235,
			33,
			103,
			231,
			96,
			107,
			139,
			103,
			102,
			123,
			118,
			99,
			135,
			118,
			127,
			7,
			1,
			199,
			142,
			159,
			14,
			119,
			176,
			123,
			97,
			178,
			112,
			238,
			39,
			239,
			92
		})]
		protected internal SellerAgent(es.quatavan.welvinia.melbevan.abuilder.AgentInstanceConfiguration aic, es.quatavan.welvinia.melbevan.ameli.FederationHelper helper, java.util.HashMap parameters) : base(aic, helper, parameters)
		{
			// The null assignments are replaced at once by fresh lists, so each agent starts with
			// its own empty lists.
			wrList = null;
			twrrList = null;
			wrList = new java.util.ArrayList();
			twrrList = new java.util.ArrayList();
			for (int i = 0; i < SellerAgent.NUM_REGISTERS; i++)
			{
				es.quatavan.welvinia.avi.amwater.performance.Area area = new es.quatavan.welvinia.avi.amwater.performance.Area();
				area.setId((string)this._parameters.get("area"));
				string owner = (string)this._parameters.get("owner");
				// A missing owner parameter defaults to the agent's own name.
				if (owner == null)
				{
					owner = this.getName();
				}
				string id = (string)this._parameters.get("id");
				es.quatavan.welvinia.avi.amwater.performance.Area area2 = area;
				// The right's value starts at zero. The quantity parameter is parsed once for the
				// right and again for its tradable part, so both carry the same amount.
				java.lang.Long value = java.lang.Long.valueOf(0L);
				es.quatavan.welvinia.avi.amwater.performance.WRights waterRights = new es.quatavan.welvinia.avi.amwater.performance.WRights(id, area2, value, new java.lang.Double((string)this._parameters.get("quantity")), owner);
				this.wrList.add(waterRights);
				es.quatavan.welvinia.avi.amwater.performance.TWRights tradableRights = new es.quatavan.welvinia.avi.amwater.performance.TWRights("-", new java.lang.Double((string)this._parameters.get("quantity")), waterRights);
				string priceText = (string)this._parameters.get("price");
				// -1.0 is the value the registration scene checks to decide whether to obtain the
				// price by a request instead. For example, price "12.5" gives 12.5, while "a,b,c"
				// fails to parse, leaves -1.0 and stores ["a", "b", "c"].
				java.lang.Double price = java.lang.Double.valueOf(-1.0);
				try
				{
					price = java.lang.Double.valueOf(java.lang.Double.parseDouble(priceText));
				}
				catch (java.lang.NumberFormatException)
				{
					this.paramInfoPriceService = java.lang.String.instancehelper_split(priceText, ",");
				}
				// Every register gets the fixed id "1".
				es.quatavan.welvinia.avi.amwater.performance.TWRRegister register = new es.quatavan.welvinia.avi.amwater.performance.TWRRegister("1", price, tradableRights);
				this.twrrList.add(register);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			118,
			107,
			172,
			157,
			135,
			102,
			142,
			108,
			141,
			97,
			117,
			42,
			37,
			229,
			71,
			134,
			143
		})]
		public override void init()
		{
			// Numbering happens before the wait so the delay uses this seller's own position. For
			// example, seller 2 waits WAIT_TIME_BEFORE_ENTER_INSTITUTION_SELLER plus twice
			// WAIT_TIME_BEFORE_ENTER_INCREMENT_SELLER.
			this.numSeller = SellerAgent.NUM_SELLERS;
			SellerAgent.NUM_SELLERS++;
			es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_SELLER + this.numSeller * es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_BEFORE_ENTER_INCREMENT_SELLER, es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);
			this.enter();
			SellerAmWaterPSTask task = new SellerAmWaterPSTask();
			// A failed entry is only logged at FATAL level; execution still goes on to
			// enterAssistance and the post-entry wait.
			if (!this.enterEInstitution("WatrUsr", task))
			{
				org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(global::ikvm.runtime.Util.getClassFromObject(this));
				if (logger.isEnabledFor(org.apache.log4j.Level.FATAL))
				{
					logger.fatal(new java.lang.StringBuilder().append("The Seller with the name '").append(this.getName()).append("' could not enter in the eInstitution.").toString());
				}
			}
			this.enterAssistance();
			es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_SELLER, es.quatavan.welvinia.avi.amwater.util.WaitVW.WAIT_TIME_INTERVAL);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			83,
			142,
			104,
			103,
			103
		})]
		public override void exitedEInstitution(string eInstitution)
		{
			// Waits before leaving the federation. Nulling the lists afterwards makes nextTwrr
			// return null and both getters return null.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.waitInterval(2000L, 100L);
			this.exitFederation(eInstitution);
			this.wrList = null;
			this.twrrList = null;
		}

		[Signature("()Ljava/util/List<Les/quatavan/welvinia/avi/amwater/performance/WRights;>;")]
		public virtual java.util.List getWrList()
		{
			return this.wrList;
		}

		[Signature("(Ljava/util/List<Les/quatavan/welvinia/avi/amwater/performance/WRights;>;)V")]
		public virtual void setWrList(java.util.List wrList)
		{
			this.wrList = wrList;
		}

		[Signature("()Ljava/util/List<Les/quatavan/welvinia/avi/amwater/performance/TWRRegister;>;")]
		public virtual java.util.List getTwrrList()
		{
			return this.twrrList;
		}

		[Signature("(Ljava/util/List<Les/quatavan/welvinia/avi/amwater/performance/TWRRegister;>;)V")]
		public virtual void setTwrList(java.util.List twrrList)
		{
			this.twrrList = twrrList;
		}

		[LineNumberTable(new byte[]
		{
			160,
			135,
			149,
			130,
			146,
			109
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual es.quatavan.welvinia.avi.amwater.performance.TWRRegister nextTwrr()
		{
			// Returns null both when the lists were cleared on exit and when every register has
			// already been consumed.
			if (this.twrrList == null || this.twrrList.size() == 0)
			{
				return null;
			}
			// Removing the head hands each register out once, in the order the constructor added
			// them.
			es.quatavan.welvinia.avi.amwater.performance.TWRRegister result = (es.quatavan.welvinia.avi.amwater.performance.TWRRegister)this.twrrList.get(0);
			this.twrrList.remove(0);
			return result;
		}
	}
}
