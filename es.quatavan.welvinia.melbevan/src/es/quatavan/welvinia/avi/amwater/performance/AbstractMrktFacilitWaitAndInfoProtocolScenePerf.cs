/*
 * Checks each incoming message of the wait-and-info scene and routes the one accepted form to an
 * abstract handler that subclasses implement. That form is a request whose content is a function
 * named whichRegistrations. Every other message throws IllegalArgumentException rather than being
 * ignored.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.avi.amwater.performance
{
    public abstract class AbstractMrktFacilitWaitAndInfoProtocolScenePerf : AbstractWaitingProtocolScenePerf
    {
        public AbstractMrktFacilitWaitAndInfoProtocolScenePerf()
            : base()
        {
        }

        /**
         * A agent has received a request message.
         *
         * @param message the agent has received.
         */
        public override void received(es.quatavan.welvinia.melbevan.ameli.content.SceneMessage message)
        {
            // A null message is rejected before any getter is called on it.
            if (message == null)
            {
                string msg = "Unexpected 'null' message";
                throw new java.lang.IllegalArgumentException(msg);
            }
            es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute sender = message.getSender();
            string particle = message.getParticle();
            object content = message.getContent();


            // The particle and the function name are compared by string value. Any other particle,
            // non-function content or function name falls to the throwing branches below.
            if ("request" == (particle))
            {
                if (content is FunctionInstance)
                {
                    FunctionInstance function = (FunctionInstance)content;
                    string name = function.getName();
                    if ("whichRegistrations" == (name))
                    {
                        // Returning here ends the handling once the subclass has dealt with the
                        // sender.
                        receivedRequestWhichRegistrations(sender);
                        return;
                    }
                    else
                    {
                        // Each error text embeds the whole message, not just the field that failed
                        // the check.
                        string msg = "Unexpected message content function '" + message + "'.";
                        throw new java.lang.IllegalArgumentException(msg);
                    }
                }
                else
                {
                    string msg = "Unexpected message content '" + message + "'.";
                    throw new java.lang.IllegalArgumentException(msg);
                }
            }
            else
            {
                string msg = "Unexpected message particle '" + message + "'.";
                throw new java.lang.IllegalArgumentException(msg);
            }
        }

        /**
     * The registrations are requested.
     *
     * @param aa the message sender.
     */
        public abstract void receivedRequestWhichRegistrations(AgentAttribute aa);

    }
}
