/*
 * Plays the basin authority's side of a Japanese-style water auction scene, which starts only once
 * a MrktFacilit player is present. Round and iteration messages reset the price, the demand lists
 * and the current rights. A pause message in W5 or W8 records the winners and the final price. In
 * W8 quantity requests turn winners into explicit demands, while in W6 each request gets an
 * immediate single agreement. On timeout in W6, winners who asked for nothing get minQuantity,
 * distributeWaterInteger splits the rights' quantity among all demands, and the agreements are
 * broadcast. Unexpected states raise IllegalStateException.
 */
using ikvm.extensions;

using java.lang;
using java.util;

using es.quatavan.welvinia.avi.amwater.basinauth;
using es.quatavan.welvinia.avi.amwater.performance;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;
using Ontology = es.quatavan.welvinia.avi.amwater.performance.Ontology;


namespace es.quatavan.welvinia.avi.amwater.basinauth {
    
    public class BasinAuthJapaneseAuctionProtocolScenePerf : AbstractBasinAuthJapaneseAuctionProtocolScenePerf {
        internal List winnersList;

        /// <summary>
        /// Buyer names (cast to string later) of winners who have not requested a quantity. On
        /// timeout each of them gets a minQuantity demand.
        /// </summary>
        internal List winnersListNoQuantityRequested;

        /// <summary>
        /// TWRDemand entries served on timeout. A start-round or new-iteration message must create
        /// this list before a W8 request or a W6 timeout uses it.
        /// </summary>
        internal List winnersListQuantityRequested;

        /// <summary>
        /// Agreement id counter shared by makeAgreements and receivedRequestQuantity. It is
        /// incremented before each use, so ids start at "1" after construction.
        /// </summary>
        internal Long idAgreement;

        internal Double finalPrice;

        /// <summary>
        /// Default demand for winners who never request a quantity. The start-round message
        /// replaces it.
        /// </summary>
        internal Double minQuantity;

        /// <summary>
        /// Rights being sold in the current round. Timeout distributes their quantity, truncated to
        /// an int.
        /// </summary>
        internal TWRights currentTWRights;

        public BasinAuthJapaneseAuctionProtocolScenePerf() : base() {
            winnersList = null;
            winnersListNoQuantityRequested = null;
            winnersListQuantityRequested = null;
            idAgreement = null;
            finalPrice = Double.valueOf(0.0);
            minQuantity = Double.valueOf(1.0);
            currentTWRights = null;
            idAgreement = new Long(0L);
        }

        public override void launched() {
            if (hasQuorum()) {
                sceneStarted();
            }
        }

        /// <summary>
        /// Quorum means at least one player in the MrktFacilit role. Both launched and entered
        /// check it, so the scene starts whichever of the two comes last.
        /// </summary>
        protected internal virtual bool hasQuorum() {
            if (getStatus().getPlayers("MrktFacilit").Length >= 1) {
                return true;
            }
            return false;
        }

        public override void entered(AgentAttribute agent) {
            string str;
            str = getStatus().getState();
            // A late arrival starts the scene only while the state is still START. Entries after
            // the scene has moved on do nothing.
            if (START.Equals(str) && hasQuorum()) {
                sceneStarted();
            }
        }

        protected internal virtual void sceneStarted() {
        }

        public override void timeout() {
            string string_get;
            string_get = getStatus().getState();
            // Only W6 expects a timeout, and it settles the round. Afterwards the name list,
            // rights and price are reset, but winnersListQuantityRequested stays until the next
            // round or iteration message.
            if (W6.Equals(string_get)) {
                // Runs first so that default-quantity winners are part of the split.
                createTWRDNotRequested();
                List list = distributeWaterInteger(winnersListQuantityRequested, Integer.valueOf(currentTWRights.getQuantity().intValue()));
                List agreements = makeAgreements(list);
                FunctionInstance functionInstance = Ontology.buildAgreement(agreements);
                say("inform", functionInstance);
                winnersListNoQuantityRequested = null;
                winnersList = null;
                currentTWRights = null;
                finalPrice = Double.valueOf(0.0);
                return;
            }
            throw new IllegalStateException("The agent has entered in an unexpected state.");
        }

        private void createTWRDNotRequested() {
            Iterator iterator;
            // Turns each remaining winner name into a demand for minQuantity with empty
            // destination rights. The demands are appended to the requested list, and the name
            // list is emptied afterwards.
            for (iterator = winnersListNoQuantityRequested.iterator(); iterator.hasNext(); ) {
                string winner;
                TWRDemand twrd;
                winner = (string)iterator.next();
                twrd = Ontology.buildTWRDemand();
                twrd.setQuantity(minQuantity);
                twrd.setBuyer(winner);
                twrd.setRightsDestination(new WRights());
                winnersListQuantityRequested.add(twrd);
            }
            winnersListNoQuantityRequested.clear();
        }
        //
        // Summary:
        //     Calculates the amount of water to be assigned to each winner without using
        //     floating numbers.
        //
        // Parameters:
        //   twrdList:
        //     List of winners
        //
        //   initialQuantity:
        //     Ammount of water
        //
        // Returns:
        //     List of winners with their calculateds assigned quantity
        public virtual List distributeWaterInteger(List twrdList, Integer initialQuantity) {
            // remaining counts demands that are not yet satisfied. The same TWRDemand objects are
            // updated in place and returned, so earlier assigned and satisfied values are cleared
            // first.
            int remaining = twrdList.size();
            Iterator iterator = twrdList.iterator();
            while (iterator.hasNext()) {
                TWRDemand twrdemand = (TWRDemand)iterator.next();
                twrdemand.setAssigned(Double.valueOf(0.0));
                twrdemand.setSatisfied(false);
            }
            Integer quantity = initialQuantity;
            Integer share = Integer.valueOf(quantity.intValue() / remaining);
            // Example: 10 units over demands 2, 5, 8 gives share 3, which assigns 2, 3, 3 with 2
            // units left and the first demand satisfied. The next share is 2/2 = 1, which ends at
            // 2, 4, 4 with nothing left.
            while (remaining > 0 && share.intValue() > 0) {
                iterator = twrdList.iterator();
                while (iterator.hasNext()) {
                    Integer given = Integer.valueOf(0);
                    TWRDemand twrdemand = (TWRDemand)iterator.next();
                    // A demand larger than the share takes exactly the share. A smaller positive
                    // demand takes all it still needs and drops out. Already-satisfied demands
                    // give 0.
                    if (twrdemand.getQuantity().doubleValue() > share.intValue()) {
                        twrdemand.setAssigned(Double.valueOf(twrdemand.getAssigned().doubleValue() + share.intValue()));
                        twrdemand.setQuantity(Double.valueOf(twrdemand.getQuantity().doubleValue() - share.intValue()));
                        given = share;
                    } else if (twrdemand.getQuantity().doubleValue() > 0.0) {
                        twrdemand.setAssigned(Double.valueOf(twrdemand.getAssigned().doubleValue() + twrdemand.getQuantity().doubleValue()));
                        given = Integer.valueOf(twrdemand.getQuantity().intValue());
                        twrdemand.setQuantity(Double.valueOf(0.0));
                        twrdemand.setSatisfied(true);
                        remaining--;
                    }
                    quantity = Integer.valueOf(quantity.intValue() - given.intValue());
                }
                if (remaining == 0) {
                    break;
                }
                // Integer division: once the leftover is smaller than the number of open demands,
                // the share becomes 0 and this loop stops, leaving the remainder to the next loop.
                share = Integer.valueOf(quantity.intValue() / remaining);
            }
            // Hands out the leftover one unit at a time, in list order, to unsatisfied demands.
            // Example: 7 units over demands 5, 5 gives share 3 with 1 unit left, which goes to the
            // first demand, for a result of 4, 3.
            while (quantity.intValue() > 0 && remaining > 0) {
                iterator = twrdList.iterator();
                while (iterator.hasNext()) {
                    TWRDemand twrdemand = (TWRDemand)iterator.next();
                    if (!twrdemand.getSatisfied()) {
                        twrdemand.setAssigned(Double.valueOf(twrdemand.getAssigned().doubleValue() + 1.0));
                        twrdemand.setQuantity(Double.valueOf(twrdemand.getQuantity().doubleValue() - 1.0));
                        quantity = Integer.valueOf(quantity.intValue() - 1);
                        if (twrdemand.getQuantity().doubleValue() == 0.0) {
                            twrdemand.setSatisfied(true);
                            remaining--;
                        }
                    }
                    if (quantity.intValue() == 0) {
                        break;
                    }
                }
            }
            return twrdList;
        }

        /// <summary>
        /// Builds one Agreement per demand, with its assigned quantity, at the shared finalPrice,
        /// for the current rights and its buyer. Each takes the next idAgreement value.
        /// </summary>
        private List makeAgreements(List twrdList) {
            ArrayList agreements = new ArrayList();
            Iterator iterator = twrdList.iterator();
            while (iterator.hasNext()) {
                TWRDemand twrd = (TWRDemand)iterator.next();
                WRights rights = new WRights();
                idAgreement = Long.valueOf(idAgreement.longValue() + 1L);
                Agreement agreement = new Agreement(idAgreement.toString(), finalPrice, twrd.getAssigned(), rights, currentTWRights, twrd.getBuyer());
                agreements.add(agreement);
            }
            return agreements;
        }

        private List distributeWater(List twrdList, Double initialQuantity) {
            Double quantity = initialQuantity;
            int remaining = twrdList.size();
            Iterator iterator = twrdList.iterator();
            while (iterator.hasNext()) {
                TWRDemand twrdemand = (TWRDemand)iterator.next();
                twrdemand.setAssigned(Double.valueOf(0.0));
                twrdemand.setSatisfied(false);
            }
            while (remaining > 0 && quantity.doubleValue() > 0.0) {
                Double share = Double.valueOf(quantity.doubleValue() / remaining);
                Iterator iterator2 = twrdList.iterator();
                while (iterator2.hasNext()) {
                    TWRDemand twrdemand = (TWRDemand)iterator2.next();
                    if (twrdemand.getQuantity().doubleValue() > share.doubleValue()) {
                        twrdemand.setAssigned(Double.valueOf(twrdemand.getAssigned().doubleValue() + share.doubleValue()));
                        twrdemand.setQuantity(Double.valueOf(twrdemand.getQuantity().doubleValue() - share.doubleValue()));
                    } else {
                        twrdemand.setAssigned(Double.valueOf(twrdemand.getAssigned().doubleValue() + twrdemand.getQuantity().doubleValue()));
                        twrdemand.setQuantity(Double.valueOf(0.0));
                        twrdemand.setSatisfied(true);
                        remaining--;
                    }
                    quantity = Double.valueOf(quantity.doubleValue() - twrdemand.getAssigned().doubleValue());
                }
            }
            return twrdList;
        }

        public override void receivedInformBid(AgentAttribute agentAttribute) {
            // Bids need no handling here. The method only rejects them outside W1 and W3.
            if (!(W1.Equals(getStatus().getState()) || W3.Equals(getStatus().getState()))) {
                throw new IllegalStateException("The agent has entered in an unexpected state.");
            }
        }

        public override void receivedInformClose(AgentAttribute agent) {
            winnersList = null;
            winnersListNoQuantityRequested = null;
            winnersListQuantityRequested = null;
            exit();
        }



        public override void receivedInformEndRound(AgentAttribute agent) {
        }

        public override void receivedInformNewIteration(AgentAttribute agent, TWRights rights, Double wateravailable, Long idIteration) {
            // Starts a new iteration with empty demand lists and the new rights. Unlike
            // receivedInformStartRound, it keeps the previous minQuantity.
            finalPrice = Double.valueOf(0.0);
            winnersListQuantityRequested = new ArrayList();
            winnersListNoQuantityRequested = new ArrayList();
            currentTWRights = rights;
        }

        public override void receivedInformOffer(AgentAttribute agent, Double waterperiteration) {
        }

        public override void receivedInformPauseRound(AgentAttribute agent, List list, Double finalPrice, Long pauseWaitTime) {
            string state;
            state = getStatus().getState();
            // Winners are accepted only in W5 or W8. Two separate copies are made, so removing
            // names from winnersListNoQuantityRequested leaves winnersList unchanged.
            if (!W5.Equals(state) && !W8.Equals(state)) {
                throw new IllegalStateException("The agent has entered in an unexpected state.");
            }
            winnersListNoQuantityRequested = new ArrayList(list);
            winnersList = new ArrayList(list);
            // The this. qualifier is needed because the parameter has the same name as the field.
            this.finalPrice = finalPrice;
        }

        public override void receivedInformOpen(AgentAttribute agent) {
        }

        public override void receivedInformStart(AgentAttribute agent) {
        }

        public override void receivedInformStartRound(AgentAttribute agent, TWRights rights, Double wateravailable, Double incPrice, Long idIteraction, Double minquantity) {
            // Same reset as a new iteration, plus the round's minimum quantity that timeout gives
            // to winners who requested nothing.
            finalPrice = Double.valueOf(0.0);
            winnersListQuantityRequested = new ArrayList();
            winnersListNoQuantityRequested = new ArrayList();
            currentTWRights = rights;
            minQuantity = minquantity;

        }

        public override void receivedInformWithdraw(AgentAttribute agent) {
        }

        public override void receivedRequestQuantity(AgentAttribute agentAttribute, Double quantity, string idWR, string area) {
            string state;
            state = getStatus().getState();
            // In W6 a request is answered at once with one agreement for the requested quantity at
            // finalPrice. finalPrice then resets to 0.
            if (W6.Equals(state)) {
                WRights rights;
                Agreement agreement;
                ArrayList list;
                FunctionInstance functionInstance;
                rights = new WRights();
                idAgreement = Long.valueOf(idAgreement.longValue() + 1L);
                agreement = new Agreement(idAgreement.toString(), finalPrice, quantity, rights, currentTWRights, agentAttribute.getName());
                list = new ArrayList();
                list.add(agreement);
                functionInstance = Ontology.buildAgreement(list);
                say("inform", functionInstance);
                finalPrice = Double.valueOf(0.0);
                return;
            }
            // In W8 the request is queued as a TWRDemand and the buyer's name leaves the default
            // list, so timeout does not also give that buyer minQuantity.
            if (W8.Equals(state)) {
                TWRDemand twrd = Ontology.buildTWRDemand();
                twrd.setBuyer(agentAttribute.getName());
                twrd.setQuantity(quantity);
                twrd.setRightsDestination(new WRights());
                winnersListQuantityRequested.add(twrd);
                winnersListNoQuantityRequested.remove(agentAttribute.getName());
                return;
            }
            throw new IllegalStateException("The agent has entered in an unexpected state.");
        }
    }
}
