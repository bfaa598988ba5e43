using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;
using Ontology = es.quatavan.welvinia.avi.amwater.performance.Ontology;
using es.quatavan.welvinia.avi.amwater.performance;
using java.util;

namespace es.quatavan.welvinia.avi.amwater.mrktfacilit
{
    /// <summary>
    /// Scene performance for the registration scene: validates seller registrations and closes the
    /// scene once enough registrations are held.
    /// </summary>
    public class MrktFacilitRegistrationProtocolScenePerf : AbstractMrktFacilitRegistrationProtocolScenePerf
    {
        private static int registrationCounter = 0;

        public MrktFacilitRegistrationProtocolScenePerf()
            : base()
        {
        }

        /**
        * FMRP launched.
        */
        public override void launched()
        {
            FunctionInstance content = Ontology.buildStart();
            // The start message goes to every participant in the Seller role.
            say("inform", "Seller", content);
        }

        /**
     * FMRP said.
     *
     * @param message the message.
     */
        public override void said(SceneMessage message)
        {
            // Any state other than END or W0 is treated as an error.
            string state = getStatus().getState();
            if (END == state)
            {
                exit();
            }
            else if (W0 != state)
            {
                string msg = "The agent has entered in an unexpected state.";
                throw new java.lang.IllegalStateException(msg);
            }
        }

        /**
     * A Seller registration has been requested.
     *
     * @param sender the message sender.
     * @param quantity the water quantity.
     * @param idWR the id water right.
     * @param idArea the id area.
     * @param price the WR price.
     */
        public override void receivedRequestRegister(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender, java.lang.Double quantity, string idWR, string idArea, java.lang.Double price)
        {
            // t selects the outcome: 2 means an unknown water right and is the default, 1 means
            // the water right was found.
            int t = 2;
            WRights wr = ((MrktFacilitAgent)myAgent).getWRights(idWR, idArea);

            // Check quantity not udpated in the WR
            if (wr != null)
            {
                t = 1;
                // A quantity of zero means "use the quantity registered on the water right".
                if (quantity.doubleValue() == 0)
                {
                    quantity = wr.getQuantity();
                }
            }

            switch (t)
            {
                case 1:
                    //The registration is valid, and a new TWRights is created.
                    Calendar c = Calendar.getInstance();
                    int year = c.get(Calendar.YEAR);
                    // Calendar.MONTH counts from zero, so January appears as 0 in the id.
                    int month = c.get(Calendar.MONTH);
                    int day = c.get(Calendar.DAY_OF_MONTH);
                    int hour = c.get(Calendar.HOUR_OF_DAY);
                    int minute = c.get(Calendar.MINUTE);
                    int second = c.get(Calendar.SECOND);

                    // The id is built from the current time to the second with no padding, followed
                    // by a running counter, for example "#2024/0/5/9/3/7/1". The counter keeps
                    // registrations within the same second apart.
                    string id = "#" + (year).ToString() + "/" + (month).ToString() + "/" + (day).ToString()
                            + "/" + (hour).ToString() + "/" + (minute).ToString() + "/" + (second).ToString() + "/"
                            + System.Threading.Interlocked.Increment(ref registrationCounter).ToString();
                    TWRights twr = new TWRights(id, quantity, wr);

                    TWRRegister twrrreg = new TWRRegister(id, price, twr);

                    //Adding in the twrr list
                    ((MrktFacilitAgent)myAgent).getTwrrList().add(twrrreg);

                    // The seller receives its agreement before waiting participants are told of
                    // the new registration.
                    say("agree", sender, "Registration valid! Identifier: " + id);

                    // sent all BidderAgent of register updates if auction be waiting
                    TWRRegister asRegister = twrrreg;
                    TWRights asList = asRegister.getTwr();
                    ArrayList parameters = new ArrayList();
                    // add twr to list
                    parameters.add(asList);
                    // A waiting performance exists only while some agent is in the wait-and-info
                    // scene; otherwise no notification is sent.
                    if (((MrktFacilitAgent)myAgent).getWaitingPerformance() != null)
                    {
                        ((MrktFacilitAgent)myAgent).getWaitingPerformance().toSay("newRegister", parameters);
                    }

                    // Without WaitVW, the scene closes for all sellers once the register list
                    // reaches numRegisters. With WaitVW, it stays open until an auction has
                    // opened.
                    if (!util.WaitVW.isWaitVW && ((MrktFacilitAgent)myAgent).getTwrrList().size() >= ((MrktFacilitAgent)myAgent).numRegisters.intValue())
                    {
                        FunctionInstance content = Ontology.buildClose();
                        say("inform", "Seller", content);
                        exit();
                    }
                    else if (util.WaitVW.isWaitVW && !MrktFacilitAgent.auctionOpened)
                    {
                        stayAndGo();
                    }
                    break;
                case 2:
                    string msg3 = "Registration NOT valid! Unknown Water Right.";
                    say("failure", sender, msg3);
                    break;
                default:
                    string msg2 = "Undefined agent action.";
                    throw new java.lang.IllegalStateException(msg2);
            }
        }
    }
}
