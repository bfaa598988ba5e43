using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;

#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// What an agent can do with one institution: see where it is, its specification and
	/// services, and enter it as the given agent (name and role).
	/// </summary>
	public interface EInstitutionHelper
	{
		string getPlatform();

		string getFederation();

		string getEInstitution();

		global::es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution getElectronicInstitution();

		ServiceProfile[] getEInstitutionServices();

		ConversationAttribute getInitialScene();

		EInstitutionInterface enterEInstitution(AgentInterface agent, AgentAttribute attribute);
	}
}
