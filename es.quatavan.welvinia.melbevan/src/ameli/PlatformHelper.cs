using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;

#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// What an agent can do with a platform: enter and leave it, its federations and their
	/// institutions, see their services, and enter an institution playing a role.
	/// </summary>
	public interface PlatformHelper
	{
		string getPlatform();

		ServiceProfile[] getPlatformServices();

		bool enterPlatform(string name);

		bool exitPlatform();

		string[] getFederations();

		ServiceProfile[] getFederationServices(string name);

		bool enterFederation(string name);

		bool exitFederation(string name);

		string[] getEInstitutions(string name);

		ServiceProfile[] getEInstitutionServices(string federationName, string name);

		ConversationAttribute getInitialScene(string federationName, string name);

		EInstitutionInterface enterEInstitution(string federationName, string eInstitutionName, AgentInterface agent, string role);
	}
}
