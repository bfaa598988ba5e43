/*
 * One step of a PlanCreator search path. It holds the element reached, the edge used to reach it,
 * its parent step and its variables. Callers use it to find the enclosing scene and to detect
 * edges already used on the path.
 */
using Zalmetro.Ei;

namespace Zalmetro.ConnectionServer.Plans
{
    public class PlanNode
    {
        public PlanNode()
        {
            Variables = new VariableManager();
        }

        public PlanNode Parent { get; set; }

        public IInstitutionElement Node { get; set; }
        
        public IConstrainedEdge Edge { get; set; }
        
        public VariableManager Variables { get; set; }

        public IInstitutionElement ParentScene
        {
            get
            {
                PlanNode parent = Parent;
                // Only ancestors are searched, not this node. The nearest conjunction edge leads
                // into the scene that encloses this step.
                while (parent != null && (parent.Edge == null || !(parent.Edge is PsArc.AgentConjunction)))
                    parent = parent.Parent;

                return parent == null ? null : parent.Edge.To;
            }
        }

        public bool IsExplored(IConstrainedEdge edge)
        {
            // Recurses up the whole path, so the cost grows with the path's depth.
            return Edge == edge || (Parent != null && Parent.IsExplored(edge));
        }
    }
}
