/*
 * Dispatches scene messages of a waiting protocol to one abstract callback for each known inform
 * function, after unpacking and casting that function's arguments. received is the single entry
 * point. It checks the particle, then that the content is a FunctionInstance, then the function
 * name, and throws IllegalArgumentException at whichever check fails. Subclasses implement the
 * seven receivedInform callbacks and get the sender plus typed arguments. The class keeps no state
 * between calls.
 */
using System;

using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;

using java.lang;

namespace es.quatavan.welvinia.avi.amwater.performance {

    public abstract class AbstractBuyerWaitAndInfoProtocolScenePerf : AbstractWaitingProtocolScenePerf {

        /// <summary>
        /// Every accepted message must carry the particle "inform" and a FunctionInstance as
        /// content. Exactly one callback runs per accepted message, and any other message ends in
        /// an exception.
        /// </summary>
        public override void received(SceneMessage message) {

            // A null message is rejected before any getter is called on it, so the later calls
            // never dereference null.
            if (message == null) {
                throw new IllegalArgumentException("Unexpected 'null' message");
            }

            AgentAttribute sender = message.getSender();
            string particle = message.getParticle();
            object content = message.getContent();

            // String comparisons put the literal first, so a null particle or name falls through
            // to the exception branches instead of throwing a null reference error.
            if ("inform".Equals(particle)) {
                if (content is FunctionInstance) {
                    FunctionInstance function = (FunctionInstance) content;
                    System.String name = function.getName();
                    if ("auctionOpened".Equals(name)) {
                        // Argument 0 is the auction id and argument 1 the round time. A value of
                        // another type makes the cast throw InvalidCastException rather than
                        // IllegalArgumentException.
                        string auctionId = (string) function.getArgument(0);
                        java.lang.Long roundTime  = (java.lang.Long) function.getArgument(1);
                        receivedInformAuctionOpened(sender, auctionId, roundTime);
                    } else if ("auctionClosed".Equals(name)) {
                        string auctionId = (string) function.getArgument(0);
                        java.lang.Long roundTime  = (java.lang.Long) function.getArgument(1);
                        receivedInformAuctionClosed(sender, auctionId, roundTime);
                    } else if ("registrationsInfo".Equals(name)) {
                        object registerList = function.getArgument(0);
                        java.util.List twrRegistersList;
                        // A non-list argument, null included, is passed on as a null list instead
                        // of being rejected, so the callback must handle null.
                        if (registerList is java.util.List) {
                            twrRegistersList = (java.util.List)registerList;
                        } else {
                            twrRegistersList = null;
	                    }
                        receivedInformRegistrationsInfo(sender, twrRegistersList);
                    } else if ("close".Equals(name)) {
                        receivedInformClose(sender);
                    } else if ("newRegister".Equals(name)) {
                        object registerO = function.getArgument(0);
                        TWRights twrRegister;
                        // An argument that is already a TWRights is passed through as it is.
                        // Anything else is cast to DataTypeInstance and wrapped in a new TWRights,
                        // and a value of neither type throws InvalidCastException.
                        if (registerO is TWRights) {
                            twrRegister = (TWRights)registerO;
                        } else {
                            twrRegister = new TWRights((DataTypeInstance)registerO);
	                    }
                        receivedInformNewRegister(sender, twrRegister);
                    } else if ("roundFinished".Equals(name)) {
                        // Argument 0 is the auction id and argument 1 the agreements. As with
                        // registrationsInfo, a non-list second argument becomes null.
                        string auctionId = (string) function.getArgument(0);
                        object agreementsList = function.getArgument(1);
                        java.util.List agreements;
                        if (agreementsList is java.util.List) {
                            agreements = (java.util.List)agreementsList;
                        } else {
                            agreements = null;
	                    }
                        receivedInformRoundFinished(sender, auctionId, agreements);
                    } else if ("start".Equals(name)) {
                        receivedInformStart(sender);
                    } else {
                        // The exception text embeds the whole message's string form, not only the
                        // unknown function name.
                        throw new IllegalArgumentException(
                                new java.lang.StringBuilder("Unexpected message content function '").append(message).append("'.").toString());
	                }
	            } else {
	                // Reached when an inform carries content that is not a FunctionInstance, null
	                // content included.
	                throw new IllegalArgumentException(
	                        new java.lang.StringBuilder("Unexpected message content '").append(message).append("'.").toString());
	            }
	        } else {
	            // Any particle other than "inform" lands here, including a null particle.
	            throw new IllegalArgumentException(
	                    new java.lang.StringBuilder("Unexpected message particle '").append(message).append("'.").toString());
	        }

	    }

        /// <summary>
        /// The string is the auction id and the Long is the round time, taken from arguments 0 and
        /// 1 of the function.
        /// </summary>
        public abstract void receivedInformAuctionOpened(AgentAttribute aa, string s, java.lang.Long l);
        public abstract void receivedInformAuctionClosed(AgentAttribute aa, string s, java.lang.Long l);
        public abstract void receivedInformRegistrationsInfo(AgentAttribute aa, java.util.List l);
        public abstract void receivedInformClose(AgentAttribute aa);
        public abstract void receivedInformNewRegister(AgentAttribute aa, TWRights twr);
        public abstract void receivedInformRoundFinished(AgentAttribute aa, string s, java.util.List l);
        public abstract void receivedInformStart(AgentAttribute aa);
    
    }

}
