/*
 * A node with several incoming edges that also branches; ActionsFlowChart keeps ordinary outgoing
 * edges in the list and a DefaultEdge in its own field. Both start null, and the list is created
 * on first addEdge.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{

	public class DecisionNode : DefaultMultipleInputNode, MultipleOutputNode
	{
		protected internal java.util.List outEdges;
		protected internal DefaultEdge defaultEdge;

		public virtual java.util.List getOutEdges()
		{
			return outEdges;
		}

		public virtual DefaultEdge getDefaultEdge()
		{
			return defaultEdge;
		}

		public DecisionNode() : base()
		{
			outEdges = null;
			defaultEdge = null;
		}

		public virtual void setOutEdges(java.util.List outEdges)
		{
			this.outEdges = outEdges;
		}

		public virtual void setDefaultEdge(DefaultEdge defaultEdge)
		{
			this.defaultEdge = defaultEdge;
		}
	}


}
