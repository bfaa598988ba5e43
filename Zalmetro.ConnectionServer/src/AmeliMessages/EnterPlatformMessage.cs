/*
 * Platform entry request that adds no arguments of its own and is rendered through
 * EnterPlatform.xslt; it expects two responses, counts a reply rooted at EnteredAgentPlatformEvent
 * as positive, and inherits monitor responses equal to those names.
 */
namespace Zalmetro.ConnectionServer.AmeliMessages
{
    public class EnterPlatformMessage : MessageBase {
        private const string PositiveResponseValue = "EnteredAgentPlatformEvent";
        private const string NegativeResponseValue = "EnterAgentPlatformFailedEvent";
        private const string MessageName = "EnterPlatformMessage";
        private const string TranfomId = "EnterPlatform";

        public EnterPlatformMessage() {
            Name = MessageName;
        }

        public override string TransformationId {
            get { return TranfomId;  }
        }

        public override int TotalResponses {
            get { return 2; }
        }

        public override string PositiveResponse {
            get { return PositiveResponseValue; }
        }

        public override string NegativeResponse {
            get { return NegativeResponseValue; }
        }
    }
}
