/*
 * Same request shape as the scene access message, but rendered through AccessTransitions.xslt and
 * answered by a reply rooted at CurrentAccessTransitionsEvent.
 */
namespace Zalmetro.ConnectionServer.AmeliMessages
{
    /// <summary>
    ///     Retrieves the valid / current list of transiions for the specified agent at its current location
    /// </summary>
    public class AccessTransitionsMessage : MessageBase {
        private const string PositiveResponseValue = "CurrentAccessTransitionsEvent";
        private const string NegativeResponseValue = "";
        private const string MessageName = "AccessTransitionsMessage";
        private const string TransfomId = "AccessTransitions";

        public override string TransformationId { get { return TransfomId; } }
        public override string PositiveResponse { get { return PositiveResponseValue; } }
        public override string NegativeResponse { get { return NegativeResponseValue; } }
        /// <summary>
        /// Both monitor responses are null instead of following PositiveResponse and
        /// NegativeResponse as MessageBase would.
        /// </summary>
        public override string AmeliPositiveResponse { get { return null; } }
        public override string AmeliNegativeResponse { get { return null; } }

        /// <summary>
        /// Reads the institution name, the main structure's name and the agent's current position
        /// id, name and type; a state without a position or institution fails here with a null
        /// dereference.
        /// </summary>
        public AccessTransitionsMessage(EiAgentState state) {
            Institution = state.ElectronicInstitution.Name;
            Name = MessageName;
            AddArgument("psId", state.ElectronicInstitution.MainPs.Name);
            AddArgument("source", state.PsPosition.Name);
            AddArgument("sourceId", state.PsPosition.Id);
            AddArgument("sourceType", state.PsPosition.Type);
        }
    }
}
