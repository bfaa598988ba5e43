/*
 * Runs a market-facilitator agent: the constructor reads numeric and path settings from the
 * parameter map and configures the static Summary and WaitVW state, and init loads the
 * water-rights data and enters the "MrktFacilit" eInstitution with a MrktFacilitAmWaterPSTask that
 * drives its scenes. The agent holds a list of TWRRegister entries that other code sorts in place
 * and consumes from the front, plus a map of WRights looked up by right id and area id. The static
 * auctionOpened flag is shared with the task, which toggles it between registration and auction.
 * On leaving the eInstitution the agent prints and writes the summaries, then drops its lists and
 * map.
 */
using es.quatavan.welvinia.avi.amwater.datalayer;
using es.quatavan.welvinia.avi.amwater.performance;
using es.quatavan.welvinia.avi.amwater.util;
using es.quatavan.welvinia.avi.assistance.rtag;
using es.quatavan.welvinia.avi.assistance.pa;
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.ameli;

using java.util;
using Double = java.lang.Double;
using Integer = java.lang.Integer;
using Long = java.lang.Long;

using org.apache.log4j;

namespace es.quatavan.welvinia.avi.amwater.mrktfacilit
{
    
	public class MrktFacilitAgent : RtAgAgent
	{
		/// <summary>
		/// Registers are reordered in place by the order methods and popped from the front by
		/// nextTwrr; the field is null after exitFederation.
		/// </summary>
		private List twrrList;

        /// <summary>
        /// Set by the task when it launches the wait-and-info scene, and null until then.
        /// </summary>
        private MrktFacilitWaitAndInfoProtocolScenePerf waitingPerformance;

		private List areasList;

        /// <summary>
        /// Keys have the form idWR + "@" + idArea, which is the same form getWRights builds for its
        /// lookup.
        /// </summary>
        private Map wrMap;

		public string summaryFile;

		public string tracFolder;

		public Integer numRegisters;
		public Integer quorumBuyers;
		public Double increment;

        /// <summary>
        /// Static, so it is shared by every agent in the process; each constructor resets it to
        /// false.
        /// </summary>
        public static bool auctionOpened;

        public virtual MrktFacilitWaitAndInfoProtocolScenePerf getWaitingPerformance()
        {
            return waitingPerformance;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual TWRRegister nextTwrr()
        {
            // A missing list and an empty list both give null, so callers cannot tell the two
            // apart.
            if (twrrList == null || 0 == twrrList.size())
            {
                return null;
            }
            // Reading index 0 and then removing it pops the head, so registers come out in
            // whatever order the last sort left.
            TWRRegister twrr = (TWRRegister)twrrList.get(0);
            twrrList.remove(0);
            return twrr;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void orderAscendingIdWR_TWRRList()
		{
			// orderType is static and shared by every TWRRegister, so it must be set right before
			// each sort; the id orderings use 1 and the price orderings use 0.
			TWRRegister.orderType = 1;
			Collections.sort(twrrList);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal MrktFacilitAgent(AgentInstanceConfiguration aic, FederationHelper helper, HashMap
			 parameters)
			: base(aic, helper, parameters)
		{
			twrrList = null;
			waitingPerformance = null;
			areasList = null;
			wrMap = null;
			// Fresh empty lists replace the nulls set just above, so the getters and readData work
			// straight after construction.
			setTwrrList(new ArrayList());
			setAreasList(new ArrayList());
			waitingPerformance = null;
			auctionOpened = false;
			if (this._parameters.containsKey("registers"))
			{
				// Parameter values arrive as strings, and text that is not numeric makes valueOf
				// throw NumberFormatException, which aborts construction.
				numRegisters = Integer.valueOf((string)this._parameters.get("registers"));
			}
			else
			{
				numRegisters = Integer.valueOf(1000000);
			}
			if (this._parameters.containsKey("quorumbuyers"))
			{
				quorumBuyers = Integer.valueOf((string)this._parameters.get("quorumbuyers"));
			}
			else
			{
				quorumBuyers = Integer.valueOf(100);
			}
			if (this._parameters.containsKey("increment"))
			{
				increment = Double.valueOf((string)this._parameters.get("increment"));
			}
			else
			{
				increment = Double.valueOf(-1);
			}
			// Summaries are sized from this agent's counts only while Summary.roundMax is -1;
			// otherwise the existing summaries are kept.
			if (Summary.roundMax == -1)
			{
				Summary.resetSummaries(numRegisters.intValue(), quorumBuyers.intValue());
			}
			if (this._parameters.containsKey("summary"))
			{
				summaryFile = (string)this._parameters.get("summary");
			}
			else
			{
				summaryFile = "summary.csv";
			}
			if (this._parameters.containsKey("trac"))
			{
				tracFolder = (string)this._parameters.get("trac");
			}
			else
			{
				tracFolder = ".//";
			}
			// With timevw set, bot counts default to 2 buyers and 1 seller and the configured time
			// is used. Without it, timings set before (the experiment batch's) are kept, and when
			// none were set the same counts are used with 2000 ms.
			if (this._parameters.containsKey("timevw"))
			{
				int timeVW = Integer.valueOf((string)this._parameters.get("timevw")).intValue();
				int numBuyerBots;
				if (this._parameters.containsKey("numbuyerbots"))
				{
					numBuyerBots = Integer.valueOf((string)this._parameters.get("numbuyerbots")).intValue();
				}
				else
				{
					numBuyerBots = 2;
				}
				int numSellerBots;
				if (this._parameters.containsKey("numsellerbots"))
				{
					numSellerBots = Integer.valueOf((string)this._parameters.get("numsellerbots")).intValue();
				}
				else
				{
					numSellerBots = 1;
				}
				WaitVW.initTimesVIXEE(Integer.valueOf(numBuyerBots), Integer.valueOf(numSellerBots), timeVW);
				Logger logger = Logger.getLogger(GetType());
				logger.info("Virtual world wait times read from config file: " + numBuyerBots + " buyers, " + numSellerBots + " sellers and " + timeVW + " ms.");
			}
			else if (WaitVW.WAIT_TIME_MULTIPLICATOR_FOR_VW == 0)
			{
				WaitVW.initTimesVirtualWorld(Integer.valueOf(2), Integer.valueOf(1), 2000);
			}
			// These are static, so the values of the last agent constructed apply to all summary
			// output.
			Summary.summaryFile = summaryFile;
			Summary.tracFolder = tracFolder;
		}
		public virtual void setTwrrList(List twrrList)
		{
			this.twrrList = twrrList;
		}

		public virtual void setAreasList(List areasList)
		{
			this.areasList = areasList;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool readData()
		{
			// Builds 100 rights with ids "1" to "100" in area "1"; for example, id 7 gets key
			// "7@1" and owner "Seller_Bot_7".
			Area a1 = new Area();
			a1.setId("1");
			this.areasList.add(a1);
            // This replaces any existing map, so readData must run before readDataVW or the entry
            // added there is lost.
            wrMap = new HashMap();
			Integer id;
			for (id = Integer.valueOf(1); id.intValue() <= 100; id = Integer.valueOf(id.intValue() + 1))
			{
				WRights wr = new WRights(id.ToString(), a1, Long.valueOf(0), new Double(100000), "Seller_Bot_" + id.ToString());
                wrMap.put(id.ToString() + "@1", wr);
			}
			return true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool readDataVW()
		{
			Area a1 = new Area();
			a1.setId("Alto Aragon");
			this.areasList.add(a1);
		    // The map from readData is kept, so after init it holds 101 entries across two areas.
		    if(this.wrMap == null)
		    {
                wrMap = new HashMap();
		    }
		    // The stored key follows the same idWR@idArea form as the readData entries.
		    string idw = "wr1";
            WRights wr = new WRights(idw, a1, Long.valueOf(0), new Double(100), "Laura Vidal");
            wrMap.put(idw + "@Alto Aragon", wr);
			return true;
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining|System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected internal override bool exitFederation(string eInstitution)
        {
            // If the base exit fails, nothing is printed or cleared and false is returned.
            if (base.exitFederation(eInstitution))
            {
                string summary = Summary.printSummaryToString();
                System.Console.WriteLine(summary);
                Summary.printSummaryToFile();
                Summary.printTracToFiles();

                // After clearing, the getters return null, and getWRights and getTwrList would
                // throw on the null fields.
                twrrList = null;
                waitingPerformance = null;
                areasList = null;
                wrMap = null;

                return true;
            }
            return false;
        }

        public MrktFacilitAgent(string name, FederationHelper helper, HashMap parameters) : this(new AgentInstanceConfiguration(name), helper, parameters)
		{
			
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual WRights getWRights(string idWR, string idArea)
		{
			// Gives null when no entry matches; for example, getWRights("7", "1") finds the entry
			// readData stored under "7@1".
			WRights wr = (WRights)this.wrMap.get(idWR + "@" + idArea);
			return wr;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void init()
		{
		    // readData creates the map and readDataVW adds to it, so this order is required.
		    readData();
		    readDataVW();
			// Only the default ".//" is replaced, so a folder given through the "trac" parameter
			// always wins; Summary is updated as well so that trace files follow.
			if (this.tracFolder == ".//" && PAAgent.getCurrentTraceFolder() != null && PAAgent.getCurrentTraceFolder() != "")
			{
				this.tracFolder = PAAgent.getCurrentTraceFolder();
				Summary.tracFolder = this.tracFolder;
			}
			System.Console.Out.WriteLine("Current Trace path: " + this.tracFolder);
			WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_MF, WaitVW.WAIT_TIME_INTERVAL);
			this.enter();
			MrktFacilitAmWaterPSTask task = new MrktFacilitAmWaterPSTask();
			// On failure the method logs and returns early, which skips enterAssistance and the
			// post-entry wait.
			if (!this.enterEInstitution("MrktFacilit", task))
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(Level.ERROR))
				{
					logger.fatal("The MrktFacilit with the name '" + this.getName() + "' could not enter in the eInstitution.");
				}
				return;
			}
			this.enterAssistance();
			this.exitedEI = false;
			WaitVW.waitInterval(WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_MF, WaitVW.WAIT_TIME_INTERVAL);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void exitedEInstitution(string eInstitution)
		{
			// Pauses before exitFederation, which prints and writes the summaries.
			WaitVW.waitInterval(4000, 100);
			exitFederation(eInstitution);
		}

		public virtual List getTwrrList()
		{
			return this.twrrList;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual List getTwrList()
		{
			// The result is a new list in the registers' current order; it needs twrrList to be
			// non-null, so it fails after exitFederation.
			List twrList = new ArrayList();
			for (Iterator itr = this.twrrList.iterator(); itr.hasNext();)
			{
				TWRRegister twrr = (TWRRegister)itr.next();
				TWRights twr = twrr.getTwr();
				twrList.add(twr);
			}
			return twrList;
		}

		public virtual void orderAscendingPriceTWRRegisterList()
		{
			TWRRegister.orderType = 0;
			Collections.sort(twrrList);
		}

		public virtual void orderDescendingPriceTWRRegisterList()
		{
			TWRRegister.orderType = 0;
			// reverseOrder inverts the same natural comparison, so orderType still chooses the key
			// and only the direction flips.
			Collections.sort(twrrList, Collections.reverseOrder());
		}

		public virtual void orderDescendingIdWR_TWRRList()
		{
			TWRRegister.orderType = 1;
			Collections.sort(twrrList, Collections.reverseOrder());
		}

		public virtual void setWaitingPerformance(MrktFacilitWaitAndInfoProtocolScenePerf waitingPerformance)
		{
			this.waitingPerformance = waitingPerformance;
		}

        public virtual List getAreasList()
		{
			return this.areasList;
		}
	}


}
