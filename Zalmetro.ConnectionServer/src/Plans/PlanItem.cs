/*
 * Base for one plan step. It holds the arc to follow and the agent state it acts for. Subclasses
 * implement Execute to perform the move and return an ActionResult, and ToString shows the arc.
 */
using System.Threading;
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.Plans
{
    public abstract class PlanItem
    {
        public abstract ActionResult Execute(CancellationToken cancel);


        public PlanItem()
        {
        }

        public PlanItem(EiAgentState state, IConstrainedEdge element)
        {
            Arc = element;
            AgentState = state;
        }

        public IConstrainedEdge Arc { get; set; }
        public EiAgentState AgentState { get; private set; }

        public override string ToString()
        {
            return Arc.ToString();
        }
    }
}
