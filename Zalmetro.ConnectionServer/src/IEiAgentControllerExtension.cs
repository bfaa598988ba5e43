/*
 * Extensions create per-controller instances via GetInstance; GetExtension locates them by Id.
 */
using Zalmetro.Common;

namespace Zalmetro.ConnectionServer
{
    public interface IEiAgentControllerExtension
    {
        IEiAgentControllerExtension GetInstance(EiAgentController agentController);

        string Id { get; }
    }
}
