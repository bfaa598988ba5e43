/*
 * Dispatches the messages a seller sees in a registration scene, keyed first by particle and then
 * by content shape. For "agree" and "failure", null content selects a plain callback and string
 * content selects the variant that receives the register string. "inform" must carry a
 * FunctionInstance named "close" or "start". Anything else throws IllegalArgumentException, and
 * subclasses implement the six callbacks.
 */
using System;

using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;

using java.lang;

namespace es.quatavan.welvinia.avi.amwater.performance {

    public abstract class AbstractSellerRegistrationProtocolScenePerf : AbstractRegisterProtocolScenePerf {

        /// <summary>
        /// Exactly one callback runs for each accepted message.
        /// </summary>
        public override void received(SceneMessage message) {

            if (message == null) {
                throw new IllegalArgumentException("Unexpected 'null' message");
            }

            AgentAttribute sender = message.getSender();
            string particle = message.getParticle();
            object content = message.getContent();

            // For agree, null content is valid and means no register string; a string selects the
            // TWRRegister callback; any other content type is rejected.
            if ("agree".Equals(particle)) {
                if (content == null) {
                    receivedAgree(sender);
                } else if (content is string) {
                    string twRegister = (string)content;
                    receivedAgreeTWRRegister(sender, twRegister);
                } else {
                    throw new IllegalArgumentException(
                            new java.lang.StringBuilder("Unexpected message content '").append(message).append("'.").toString());
	            }
	        } else if ("failure".Equals(particle)) {
	            // Failure uses the same split as agree: null gives receivedFailure and a string
	            // gives receivedFailureTWRRegister.
	            if (content == null) {
	                receivedFailure(sender);
	            } else if (content is string) {
	                string twRegister = (string)content;
	                receivedFailureTWRRegister(sender, twRegister);
	            } else {
	                throw new IllegalArgumentException(
	                        new java.lang.StringBuilder("Unexpected message content '").append(message).append("'.").toString());
	            }
	        } else if ("inform".Equals(particle)) {
	            // Only the function name is checked here, and arguments of close or start are not
	            // read.
	            if (content is FunctionInstance) {
	                FunctionInstance function = (FunctionInstance) content;
	                string name = function.getName();
	                if ("close".Equals(name)) {
	                    receivedInformClose(sender);
	                } else if ("start".Equals(name)) {
                        receivedInformStart(sender);
                    } else {
                        throw new IllegalArgumentException(
                                new java.lang.StringBuilder("Unexpected message content function '").append(message).append("'.").toString());
                    }
	            } else {
                    throw new IllegalArgumentException(
                            new java.lang.StringBuilder("Unexpected message content '").append(message).append("'.").toString());
                }
	        } else {
	            // Particles other than agree, failure and inform, null included, are rejected
	            // here.
	            throw new IllegalArgumentException(
	                    new java.lang.StringBuilder("Unexpected message particle '").append(message).append("'.").toString());
	        }

	    }

        /// <summary>
        /// Called for an agree whose content is null.
        /// </summary>
        public abstract void receivedAgree(AgentAttribute aa);
        public abstract void receivedAgreeTWRRegister(AgentAttribute aa, string twr);
        public abstract void receivedFailure(AgentAttribute aa);
        public abstract void receivedFailureTWRRegister(AgentAttribute aa, string twr);
        public abstract void receivedInformClose(AgentAttribute aa);
        public abstract void receivedInformStart(AgentAttribute aa);
    }

}
