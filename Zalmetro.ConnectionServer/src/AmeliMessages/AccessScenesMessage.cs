/*
 * Request whose arguments locate the agent within the institution's main performative structure,
 * rendered through AccessScenes.xslt; success is recognised by a reply rooted at
 * CurrentAccessScenesEvent.
 */
namespace Zalmetro.ConnectionServer.AmeliMessages {
    /// <summary>
    ///     Retrieves the valid / current list of scenes for the specified agent at its current location
    /// </summary>
    public class AccessScenesMessage : MessageBase {
        private const string PositiveResponseValue = "CurrentAccessScenesEvent";
        private const string NegativeResponseValue = "";
        private const string MessageName = "AccessScenesMessage";
        private const string TransfomId = "AccessScenes";

        public override string TransformationId { get { return TransfomId; } }
        public override string PositiveResponse { get { return PositiveResponseValue; } }
        public override string NegativeResponse { get { return NegativeResponseValue; } }
        /// <summary>
        /// Null replaces the MessageBase default, which would mirror PositiveResponse and
        /// NegativeResponse.
        /// </summary>
        public override string AmeliPositiveResponse { get { return null; } }
        public override string AmeliNegativeResponse { get { return null; } }

        /// <summary>
        /// The state must have an institution, a main structure and a position, as each is
        /// dereferenced; each argument name can be added only once, since XsltArgumentList rejects
        /// a repeated name.
        /// </summary>
        public AccessScenesMessage(EiAgentState state) {
            Institution = state.ElectronicInstitution.Name;
            Name = MessageName;
            AddArgument("psId", state.ElectronicInstitution.MainPs.Name);
            AddArgument("source", state.PsPosition.Name);
            AddArgument("sourceId", state.PsPosition.Id);
            AddArgument("sourceType", state.PsPosition.Type);
        }
    }
}
