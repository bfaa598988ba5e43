/*
 * Models one water buyer in a Japanese auction. It reads a price ceiling and a target quantity
 * from its parameters and joins the institution with a BuyerAmWaterPSTask that routes it between
 * scenes. It then supplies the bid decisions and quantities the auction needs.
 * shouldIBidThisIterationJapanese sets the bidding flag that gates shouldIBidJapanese.
 * requestQuantityJapanese caps the remaining need by the current TWRights, and checkAgreements
 * adds won quantity to boughtQuantity, which isSatisfied compares with desiredQuantity.
 */
using System;

using java.util;
using org.apache.log4j;

using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli;

using es.quatavan.welvinia.avi.assistance.rtag;
using es.quatavan.welvinia.avi.amwater.performance;
using es.quatavan.welvinia.avi.amwater.util;

using Double = java.lang.Double;

namespace es.quatavan.welvinia.avi.amwater.buyer
{
    public class BuyerAgent : RtAgAgent
    {
        public Double maxPriceToPay;
        public Double desiredQuantity;
        public Double boughtQuantity;
        public String[] paramEstimationBidService;
        /// <summary>
        /// Rights held for the current round; null until set and again after leaving the
        /// institution, and while null requestQuantityJapanese asks for 0.
        /// </summary>
        private TWRights currentTWR = null;
        
        /// <summary>
        /// Shared count of constructed buyers, read and incremented only under the type lock in
        /// buyersCounter.
        /// </summary>
        public static int NUM_BUYERS = 0;        
        /// <summary>
        /// Zero-based order of this buyer, used to stagger its waits; for example, the third buyer
        /// built gets 2.
        /// </summary>
        public int numBuyer = 0;
        public int numBids = 0;
        /// <summary>
        /// Set by shouldIBidThisIterationJapanese and read by shouldIBidJapanese; the public
        /// constructor starts it as true.
        /// </summary>
        private bool bidding;
        private bool winner;
        protected internal BuyerAgent(AgentInstanceConfiguration aic, FederationHelper helper, HashMap parameters)
            : base(aic, helper, parameters)
        {
        }
        
        private static void buyersCounter(BuyerAgent a)
        {
            // Locking on the type makes the read and the increment one step, so buyers built on
            // different threads never get the same number.
            lock (typeof(BuyerAgent))
            {
                a.numBuyer = NUM_BUYERS;
                NUM_BUYERS++;
            }
        }
        
        public BuyerAgent(String name, FederationHelper helper, HashMap parameters)
            : this(new AgentInstanceConfiguration(name), helper, parameters)
        {
            numBids = 0;
            buyersCounter(this);
            maxPriceToPay = new Double((String)_parameters.get("price"));
            desiredQuantity = new Double((String)_parameters.get("quantity"));
            try
            {
                // Expected as a comma list: the service name first, then its extra arguments. If
                // the parameter is missing or not a string, the cast or Split throws and the field
                // stays null, so each iteration bids without asking a service.
                paramEstimationBidService = ((String)_parameters.get("bidestimation")).Split(',');
            }
            catch (Exception e)
            {
                paramEstimationBidService = null;
            }
            boughtQuantity = Double.valueOf(0);
            bidding = true;
        }
        /// <summary>
        /// Buyers enter one after another: the first wait is the base time plus one increment per
        /// numBuyer, so buyer 2 waits the base plus two increments.
        /// </summary>
        public override void init()
        {
            // Time to wait before entering in other scene
            WaitVW.waitInterval(WaitVW.WAIT_TIME_BEFORE_ENTER_INSTITUTION_BUYER + (numBuyer * WaitVW.WAIT_TIME_BEFORE_ENTER_INCREMENT_BUYER), WaitVW.WAIT_TIME_INTERVAL);
            enter();
            BuyerAmWaterPSTask buyerAmWaterPSTask = new BuyerAmWaterPSTask();
            bool valueInsEnter = enterEInstitution("WatrUsr", buyerAmWaterPSTask);
            // A failed institution entry is only logged as fatal; the agent still goes on to enter
            // the assistance.
            if (!valueInsEnter)
            {
                Logger log = Logger.getLogger(getClass());
                if (log.isEnabledFor(Level.FATAL))
                {
                    log.fatal("The Buyer with the name '" + getName() + "' could not enter in the eInstitution.");
                }
            }
            //Entering the assistance
            enterAssistance();
            // Time to wait before entering in other scene
            WaitVW.waitInterval(WaitVW.WAIT_TIME_AFTER_ENTER_INSTITUTION_BUYER, WaitVW.WAIT_TIME_INTERVAL);
        }
        /// <summary>
        /// Pauses, leaves the federation for that institution and drops the rights, so later
        /// quantity requests return 0.
        /// </summary>
        public override void exitedEInstitution(String eInstitution)
        {
            WaitVW.waitInterval(2000, 100);
            exitFederation(eInstitution);
            currentTWR = null;
        }
        public virtual TWRights getCurrentTWR()
        {
            return currentTWR;
        }
        public virtual void setCurrentTWR(TWRights currentTWR)
        {
            this.currentTWR = currentTWR;
        }
        public virtual Boolean isSatisfied()
        {
            // Satisfied once the bought quantity reaches or passes the desired one, e.g. 10 bought
            // of 10.
            if (boughtQuantity.compareTo(desiredQuantity) >= 0)
            {
                return true;
            }
            return false;
        }

        public virtual void setWinner(Boolean winner)
        {
            this.winner = winner ? true : false;
        }
        public virtual bool isWinner()
        {
            return winner;
        }
        /// <summary>
        /// Bids at a price only while unsatisfied, with the price at or under maxPriceToPay, and
        /// with this iteration judged worth bidding; each yes adds one to numBids.
        /// </summary>
        public virtual Boolean shouldIBidJapanese(Double currentPrice)
        {
            if (!isSatisfied() && (currentPrice.doubleValue() <= maxPriceToPay.doubleValue()) && (bidding))
            {
                numBids++;
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual Boolean shouldIBidThisIterationJapanese(Double startingPrice)
        {
            if (!isSatisfied() && (startingPrice.doubleValue() <= maxPriceToPay.doubleValue()))
            {
                // The request carries the configured arguments followed by maxPriceToPay, and the
                // buyer bids only if the first value in valuesResp is exactly "win"; e.g.
                // "svc,a,b" sends [a, b, price] to svc.
                if (paramEstimationBidService != null)
                {
                    ArrayList parameterService = new ArrayList();
                    for (int i = 1; i < (paramEstimationBidService.Length); i++)
                    {
                        ((List)parameterService).add(paramEstimationBidService[i]);
                    }
                    ((List)parameterService).add(maxPriceToPay.toString());
                    sayRequest(paramEstimationBidService[0], parameterService);
                    if (String.CompareOrdinal((String)valuesResp.get(0), "win") != 0)
                    {
                        bidding = false;
                        return false;
                    }
                    else
                    {
                        bidding = true;
                        return true;
                    }
                }

                // Without an estimation service, any affordable starting price is bid on.
                bidding = true;
                return true;
            }
            bidding = false;
            return false;
        }
        public virtual Double requestQuantityJapanese()
        {
            Double request = new Double(desiredQuantity.doubleValue() - boughtQuantity.doubleValue());
            if (currentTWR == null)
            {
                return Double.valueOf(0.0);
            }
            // The remaining need is capped by the rights' quantity: desired 10, bought 4 and
            // rights 5 give 5, while rights 8 give 6.
            if (request.doubleValue() > currentTWR.getQuantity().doubleValue())
            {
                request = currentTWR.getQuantity();
            }
            return request;
        }
        public virtual void checkAgreements(List agreemList)
        {
            // Only a winner looks. The quantity of the first agreement naming this agent is added,
            // and the search stops, so a later matching agreement is ignored.
            if (!isWinner())
            {
                return;
            }
            Iterator iter = agreemList.iterator();
            while (iter.hasNext())
            {
                Agreement ag = new Agreement((DataTypeInstance)iter.next());
                if (ag.getWinner().Equals(getName()))
                {
                    boughtQuantity = Double.valueOf(boughtQuantity.doubleValue() + ag.getQuantity().doubleValue());
                    return;
                }
            }
        }
        /// <summary>
        /// Clears only the bought quantity; the winner and bidding flags and numBids keep their
        /// values.
        /// </summary>
        public virtual void reset()
        {
            boughtQuantity = Double.valueOf(0.0);
        }
    }
}
