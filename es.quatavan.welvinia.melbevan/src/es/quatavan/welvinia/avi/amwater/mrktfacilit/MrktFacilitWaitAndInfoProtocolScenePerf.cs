/*
 * Relays auction events to the agents waiting in the wait-and-info scene and answers requests for
 * the registration list. Other code, such as the registration performance, calls toSay with an
 * event name and a parameter list. Nothing is said until launched or sayClose sets the started
 * flag. Reaching the END state clears the agent's reference to this performance, so later events
 * stop being routed here.
 */
using System;
using System.Collections.Generic;
using es.quatavan.welvinia.melbevan.common.model;
using Ontology = es.quatavan.welvinia.avi.amwater.performance.Ontology;
using java.util;
using es.quatavan.welvinia.avi.amwater.performance;

namespace es.quatavan.welvinia.avi.amwater.mrktfacilit
{
    public class MrktFacilitWaitAndInfoProtocolScenePerf : AbstractMrktFacilitWaitAndInfoProtocolScenePerf
    {
        /// <summary>
        /// False from construction until launched or sayClose runs. While it is false, toSay drops
        /// every event, and toSay clears it again when it sees the END state.
        /// </summary>
        Boolean started;
        public MrktFacilitWaitAndInfoProtocolScenePerf()
            : base()
        {
            started = false;
        }

        /**
     * Given a message return in the list.
     *
     * @param message the message identifier.
     * @param parameters the list to update with the message contents.
     */
        public virtual void toSay(string message, List parameters)
        {
            if (!started)
                return;

            string state = getStatus().getState();
            // In END the performance leaves the scene and unregisters itself from the agent, whose
            // callers check getWaitingPerformance for null before calling. States other than END,
            // W0 and START fall through without any action.
            if (END == state)
            {
                exit();
                ((MrktFacilitAgent)myAgent).setWaitingPerformance(null);
                started = false;
            }
            else if (W0 == state)
            {
                if (message == "newRegister")
                {
                    // Index 0 must hold a TWRights, as the registration performance builds the
                    // list; any other type fails the cast.
                    TWRights twr = (TWRights)parameters.get(0);
                    FunctionInstance content = Ontology.buildNewRegister(twr);
                    say("inform", content);
                }
                else if (message == "roundFinished")
                {
                    string idWR = (string)parameters.get(0);
                    // Expects the water right id at index 0 and the winners list at index 1.
                    List winners = (List)parameters.get(1);
                    FunctionInstance content = Ontology.buildRoundFinished(idWR, winners);
                    say("inform", content);
                }
                else if (message == "auctionOpened")
                {
                    string idWR = (string)parameters.get(0);
                    // The round must be a java.lang.Long at index 1; auctionClosed has the same
                    // layout.
                    java.lang.Long round = (java.lang.Long)parameters.get(1);
                    FunctionInstance content = Ontology.buildAuctionOpened(idWR, round);
                    say("inform", content);
                }
                else if (message == "auctionClosed")
                {
                    string idWR = (string)parameters.get(0);
                    java.lang.Long round = (java.lang.Long)parameters.get(1);
                    FunctionInstance content = Ontology.buildAuctionClosed(idWR, round);
                    say("inform", content);
                    // Without the wait-mode flag, the scene is closed and left after an auction
                    // closes. With the flag set, the performance keeps its place and goes on
                    // relaying events.
                    if (!util.WaitVW.isWaitVW)
                    {
                        //my SceneData is to alive in the W&I
                        sayClose();
                        exit();
                    }
                }
                else
                {
                    // Any event name not listed above throws instead of being ignored.
                    string msg = "Undefined agent action.";
                    throw new java.lang.IllegalStateException(msg);
                }
            }
            else if (START == state)
            {
                //nothing to do
            }
        }

        /**
     * Informs that the scene is closed.
     */
        public virtual void sayClose()
        {
            FunctionInstance content = Ontology.buildClose();
            say("inform", content);
            // Sets started, so toSay keeps relaying events after the close message.
            started = true;
        }

        /**
     * A FMRP launched.
     */
        public override void launched()
        {
            FunctionInstance content = Ontology.buildStart();
            say("inform", content);
            started = true;
        }

        /**
     * The registrations are requested.
     *
     * @param aa the message sender.
     */
        public override void receivedRequestWhichRegistrations(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender)
        {
            es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute aa = sender;
            // The reply goes only to the requesting agent and carries the agent's current list
            // from getTwrList.
            FunctionInstance content = Ontology.buildRegistrationsInfo(((MrktFacilitAgent)myAgent).getTwrList());
            say("inform", aa, content);
        }
    }
}
