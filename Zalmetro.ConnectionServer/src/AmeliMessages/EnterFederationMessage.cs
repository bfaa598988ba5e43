/*
 * Carries only its Name, with no institution or arguments of its own, so EnterFederation.xslt
 * receives only what InitStandardArguments or SetTimeStamp add later. TotalResponses is two while
 * CheckResponses stays one, and the monitor responses mirror the positive and negative event
 * names.
 */
namespace Zalmetro.ConnectionServer.AmeliMessages
{
    public class EnterFederationMessage : MessageBase {
        private const string PositiveResponseValue = "EnteredAgentFederationEvent";
        private const string NegativeResponseValue = "EnterAgentFederationFailedEvent";
        private const string MessageName = "EnterFederation";
        private const string TranfomId = "EnterFederation";

        public EnterFederationMessage() {
            Name = MessageName;
        }

        public override string PositiveResponse {
            get { return PositiveResponseValue;  }
        }

        public override string NegativeResponse {
            get { return NegativeResponseValue; }
        }

        public override int TotalResponses {
            get { return 2; }
        }

        public override string TransformationId {
            get { return TranfomId; }
        }
    }
}
