/*
 * Declares one operation that builds an agent controller from an agent and its avatar data.
 */
using Zalmetro.ConnectionServer;
using Zalmetro.ViAgents;

namespace Zalmetro.Controllers
{
    public interface IAgentRunner
    {
        AgentController CreateRunAgent(ViAgent agent, AvatarData avatar);
    }
}
