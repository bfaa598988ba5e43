/*
 * Scene exit request carrying psId and the agent's current position as source, with sourceType
 * taken from the position's Type, rendered through ExitScene.xslt.
 */
namespace Zalmetro.ConnectionServer.AmeliMessages
{
    /// <summary>
    ///     Take the specified agent out of the location of the scene its at
    /// </summary>
    public class ExitSceneMessage : MessageBase {
        private const string PositiveResponseValue = "ExitedSceneEvent";
        private const string NegativeResponseValue = "ExitSceneFailedEvent";
        private const string MessageName = "ExitSceneMessage";
        private const string TransfomId = "ExitScene";

        /// <summary>
        /// One response is expected, and since the monitor responses are not overridden they equal
        /// ExitedSceneEvent and ExitSceneFailedEvent. A reply counts as positive only when its root
        /// is named exactly ExitedSceneEvent.
        /// </summary>
        public override string TransformationId { get { return TransfomId; } }
        public override string PositiveResponse { get { return PositiveResponseValue; } }
        public override string NegativeResponse { get { return NegativeResponseValue; } }

        public ExitSceneMessage(EiAgentState state) {
            Institution = state.ElectronicInstitution.Name;
            Name = MessageName;
            AddArgument("psId", state.ElectronicInstitution.MainPs.Name);
            AddArgument("source", state.PsPosition.Name);
            AddArgument("sourceId", state.PsPosition.Id);
            AddArgument("sourceType", state.PsPosition.Type);
        }       
    }
}
