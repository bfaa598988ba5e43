/*
 * Request to move the agent along a performative structure arc into a scene, rendered through
 * MoveToScene.xslt. The source name and type come from the arc's origin, while sourceId is the
 * agent's current position id; the target's name and the caller's scene id fill target and
 * targetId. Two responses are expected: the platform answers MovedToSceneEvent and the monitor
 * EnteredSceneEvent.
 */
using System;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.AmeliMessages {
    public class MoveToSceneMessage : MessageBase {
        private const string PositiveAmeliResponseValue = "EnteredSceneEvent";
        private const string PositiveResponseValue = "MovedToSceneEvent";
        private const string NegativeResponseValue = "MoveToScenesFailedEvent";
        private const string MessageName = "MoveToSceneMessage";
        private const string TransfomId = "MoveToScene";

        public string TargetScene { get; private set; }
        public int TargetId { get; private set; }
        public PsArc Arc { get; private set; }

        public MoveToSceneMessage(EiAgentState state, Role role, PsArc.AgentConjunction arc, int targetSceneId) {
            Institution = state.ElectronicInstitution.Name;
            // The conjunction's parent must be a PsArc, or the cast throws.
            Arc = (PsArc) arc.Parent;
            Name = MessageName;
            AddArgument("psId", state.ElectronicInstitution.MainPs.Name);
            AddArgument("source", arc.From.Name);
            AddArgument("sourceId", state.PsPosition.Id);
            AddArgument("sourceType", arc.From.Type);
            TargetScene = arc.To.Name;
            AddArgument("target", arc.To.Name);
            TargetId = targetSceneId;
            AddArgument("targetId", TargetId);
            // Compared in lower case, so 'One' and 'ONE' both take the first branch while the
            // original spelling is passed on as targetType. For 'new' the target must be a Scene
            // and its protocol name becomes targetType, e.g. a protocol named Auction gives
            // targetType Auction. Any other destination type makes construction fail before the
            // role is added.
            switch (Arc.DestinationType.ToLower()) {
                case "one":
                    AddArgument("targetType", Arc.DestinationType);
                    break;
                case "new":
                    AddArgument("targetType", ((Scene) arc.To).SceneProtocol.Name);
                    break;
                default:
                    throw new NotImplementedException(string.Format("Scene arc type '{0}' is not yet implemented!", Arc.DestinationType));
            }
            AddArgument("role", role.Name);
        }

        public override string TransformationId {
            get { return TransfomId; }
        }

        public override int TotalResponses {
            get { return 2; }
        }

        public override string AmeliPositiveResponse {
            get { return PositiveAmeliResponseValue; }
        }

        public override string PositiveResponse {
            get { return PositiveResponseValue; }
        }

        public override string NegativeResponse {
            get { return NegativeResponseValue; }
        }
    }
}
