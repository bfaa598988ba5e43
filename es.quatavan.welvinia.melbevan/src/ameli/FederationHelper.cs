using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;

#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// What an agent can do with a federation: enter and leave it, see its institutions and their
	/// services, and enter an institution playing a role.
	/// </summary>
	public interface FederationHelper
	{
		string getPlatform();

		string getFederation();

		ServiceProfile[] getFederationServices();

		bool enterFederation(string name);

		bool exitFederation();

		string[] getEInstitutions();

		ServiceProfile[] getEInstitutionServices(string name);

		ConversationAttribute getInitialScene(string name);

		EInstitutionInterface enterEInstitution(string eInstitutionName, AgentInterface agent, string role);
	}
}
