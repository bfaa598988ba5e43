/*
 * Turns a "register" request in a registration scene into one typed callback. received checks the
 * particle "request", then that the content is a FunctionInstance named "register". It reads four
 * positional arguments and widens the two numeric ones to java.lang.Double so that subclasses get
 * a single numeric type. Any other particle, content or function name raises
 * IllegalArgumentException.
 */
using System;

using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;

using java.lang;

namespace es.quatavan.welvinia.avi.amwater.performance {

    public abstract class AbstractMrktFacilitRegistrationProtocolScenePerf : AbstractRegisterProtocolScenePerf {

        /// <summary>
        /// Argument order is fixed: 0 quantity, 1 destination, 2 rights string, 3 bid price.
        /// </summary>
        public override void received(SceneMessage message) {

            if (message == null) {
                throw new IllegalArgumentException("Unexpected 'null' message");
            }

            AgentAttribute sender = message.getSender();
            string particle = message.getParticle();
            object content = message.getContent();

            if ("request".Equals(particle)) {
                if (content is FunctionInstance) {
                    FunctionInstance function = (FunctionInstance) content;
                    string name = function.getName();
                    if ("register".Equals(name)) {
                        // Float and Integer values are converted with doubleValue, so an Integer 5
                        // becomes 5.0 and a Float 2.5f becomes 2.5. Any other value is cast
                        // straight to Double.
                        java.lang.Double quantityRequested;
                        if (function.getArgument(0) is java.lang.Float) {
                            java.lang.Float dPrice = (java.lang.Float)function.getArgument(0);
                            quantityRequested = java.lang.Double.valueOf(dPrice.doubleValue());
                        } else if (function.getArgument(0) is java.lang.Integer) {
                            java.lang.Integer dPrice = (java.lang.Integer)function.getArgument(0);
                            quantityRequested = java.lang.Double.valueOf(dPrice.doubleValue());
                        } else {
                            // A null argument survives this cast as null. A non-null value of
                            // another type, such as a Long, throws InvalidCastException.
                            quantityRequested =  (java.lang.Double) function.getArgument(0);
                        }
                        // Arguments 1 and 2 must be strings or null, otherwise the cast throws
                        // InvalidCastException.
                        string destination = (string) function.getArgument(1);
                        string tRights = (string) function.getArgument(2);
                        java.lang.Double bidPrice;
                        // The bid price gets the same Float and Integer widening as the quantity,
                        // and argument 3 is read again for each type test.
                        if (function.getArgument(3) is java.lang.Float) {
                            java.lang.Float dPrice = (java.lang.Float)function.getArgument(3);
                            bidPrice = java.lang.Double.valueOf(dPrice.doubleValue());
                        } else if (function.getArgument(3) is java.lang.Integer) {
                            java.lang.Integer dPrice = (java.lang.Integer)function.getArgument(3);
                            bidPrice =  java.lang.Double.valueOf(dPrice.doubleValue());
                        } else {
                            bidPrice  =  (java.lang.Double) function.getArgument(3);
                        }
                        // The callback receives the arguments in their message order, with both
                        // numbers already as Double.
                        receivedRequestRegister(sender, quantityRequested, destination, tRights, bidPrice);
	                    
	                } else {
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


        public abstract void receivedRequestRegister(AgentAttribute aa, java.lang.Double d1, string s1, string s2, java.lang.Double d2);
    }
}
