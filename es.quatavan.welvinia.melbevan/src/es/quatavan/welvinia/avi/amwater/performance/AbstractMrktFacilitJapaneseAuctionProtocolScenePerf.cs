/*
 * Routes inform messages in a Japanese auction scene to two abstract callbacks, one for the
 * "agreement" function and one for "bid". received checks the particle, then that the content is a
 * FunctionInstance, then the function name, and throws IllegalArgumentException when any check
 * fails. Subclasses implement receivedInformAgreement and receivedInformBid.
 */
using System;

using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;

using java.lang;

namespace es.quatavan.welvinia.avi.amwater.performance {

    public abstract class AbstractMrktFacilitJapaneseAuctionProtocolScenePerf : AbstractJapaneseAuctionProtocolScenePerf {

        /// <summary>
        /// A message is accepted only with particle "inform" and FunctionInstance content, and it
        /// then triggers exactly one callback.
        /// </summary>
        public override void received(SceneMessage message) {

            if (message == null) {
                throw new IllegalArgumentException("Unexpected 'null' message");
            }

            AgentAttribute sender = message.getSender();
            string particle = message.getParticle();
            object content = message.getContent();

            if ("inform".Equals(particle)) {
                if (content is FunctionInstance) {
                    FunctionInstance function = (FunctionInstance) content;
                    string name = function.getName();
                    if ("agreement".Equals(name)) {
                        // Argument 0 is expected to be a list of agreements. Anything else, null
                        // included, is forwarded as null.
                        object agreementsList = function.getArgument(0);
                        java.util.List agreements;
                        if (agreementsList is java.util.List) {
                            agreements = (java.util.List)agreementsList;
                        } else {
                            agreements = null;
                        }
                        receivedInformAgreement(sender, agreements);
                    } else if ("bid".Equals(name)) {
                        // A bid inform passes only the sender, and any function arguments are
                        // ignored.
                        receivedInformBid(sender);
                    } else {
                        // The exception text contains the full message's string form.
                        throw new IllegalArgumentException(
                                new java.lang.StringBuilder("Unexpected message content function '").append(message).append("'.").toString());
                    }
                } else {
                    throw new IllegalArgumentException(
                            new java.lang.StringBuilder("Unexpected message content '").append(message).append("'.").toString());
                }
            } else {
                throw new IllegalArgumentException(
                        new java.lang.StringBuilder("Unexpected message particle '").append(message).append("'.").toString());
            }
        }

        public abstract void receivedInformAgreement(AgentAttribute aa, java.util.List l);

        public abstract void receivedInformBid(AgentAttribute aa);
    
    }

}
