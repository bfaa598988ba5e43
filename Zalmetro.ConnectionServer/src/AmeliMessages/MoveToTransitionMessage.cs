/*
 * Request to move the agent along a constrained edge into a transition, rendered through
 * MoveToTransition.xslt. Source and target names and types come from the edge's ends, sourceId
 * from the agent's current position and targetId from the caller. One response is expected, and
 * platform and monitor alike report success as EnteredTransitionEvent.
 */
using System;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.AmeliMessages {
    /// <summary>
    ///     Moves the specified agent along the given arc to the specified transition
    /// </summary>
    public class MoveToTransitionMessage : MessageBase {
        private const string PositiveAmeliResponseValue = "EnteredTransitionEvent";
        private const string PositiveResponseValue = "EnteredTransitionEvent";
        private const string NegativeResponseValue = "MoveToTransitionFailedEvent";
        private const string MessageName = "MoveToTransitionMessage";
        private const string TransfomId = "MoveToTransition";

        public IConstrainedEdge Arc { get; private set; }

        /// <summary>
        /// Unlike the scene move, no role argument is sent and targetType is simply the destination
        /// node's Type.
        /// </summary>
        public MoveToTransitionMessage(EiAgentState state, IConstrainedEdge arc, int transitionId) {
            Institution = state.ElectronicInstitution.Name;
            Arc = arc;
            Name = MessageName;
            AddArgument("psId", state.ElectronicInstitution.MainPs.Name);
            AddArgument("sourceId", state.PsPosition.Id);
            AddArgument("source", arc.From.Name);
            AddArgument("sourceType", arc.From.Type);
            AddArgument("target", arc.To.Name);
            AddArgument("targetId", transitionId);
            AddArgument("targetType", arc.To.Type);
        }

        public override string TransformationId {
            get { return TransfomId; }
        }

        public override string PositiveResponse {
            get { return PositiveResponseValue; }
        }

        public override string NegativeResponse {
            get { return NegativeResponseValue; }
        }
    }
}
