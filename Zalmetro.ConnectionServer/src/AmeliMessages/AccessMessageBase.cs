/*
 * Shared constructor for access requests: it fills the institution and the psId, source and
 * sourceId arguments from the agent state, takes sourceType from the caller, and sets both monitor
 * responses to null.
 */
namespace Zalmetro.ConnectionServer.AmeliMessages {
    public abstract class AccessMessageBase : MessageBase {
        public override string AmeliPositiveResponse {
            get { return null; }
        }

        public override string AmeliNegativeResponse {
            get { return null; }
        }

        protected AccessMessageBase(EiAgentState state, string sourceType) {
            Institution = state.ElectronicInstitution.Name;
            AddArgument("psId", state.ElectronicInstitution.MainPs.Name);
            AddArgument("source", state.PsPosition.Name);
            AddArgument("sourceId", state.PsPosition.Id);
            AddArgument("sourceType", sourceType);
        }
    }
}
