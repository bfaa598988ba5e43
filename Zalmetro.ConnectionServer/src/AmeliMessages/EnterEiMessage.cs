namespace Zalmetro.ConnectionServer.AmeliMessages {
    /// <summary>
    ///     Enters the specified agent into the specified EI. Assumes the agent's existing session to the platform.
    /// </summary>
    public class EnterEiMessage : MessageBase {
        private const string PositiveResponseValue = "EnteredAgentEInstitutionEvent";
        private const string PositiveAmeliResponseValue = "EnteredSceneEvent";
        private const string NegativeResponseValue = "EnterAgentEInstitutionFailedEvent";
        private const string MessageName = "EnterEiMessage";
        private const string TransfomId = "EnterInstitution";

        public override string TransformationId { get { return TransfomId; } }
        public override string PositiveResponse { get { return PositiveResponseValue; } }
        // the monitor tells the entry before it places the agent at the initial scene; the wait ends there
        public override string AmeliPositiveResponse { get { return PositiveAmeliResponseValue; } }
        public override string NegativeResponse { get { return NegativeResponseValue; } }

        /// <summary>
        /// Leaves Institution and role unset; callers using this constructor must fill them before
        /// rendering.
        /// </summary>
        public EnterEiMessage() {
            Name = MessageName;
        }

        public EnterEiMessage(string institution, string role) : this() {
            Institution = institution;
            // Institution is not added as an argument here; InitStandardArguments adds it when
            // set.
            AddArgument("role", role);
        }
    }
}
