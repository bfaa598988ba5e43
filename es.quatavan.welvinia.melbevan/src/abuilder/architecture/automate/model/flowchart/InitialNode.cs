/*
 * A start node holding one outgoing SimpleEdge, null at first; ActionsFlowChart.addEdge sets it,
 * replacing any earlier one, and removeEdge clears it only when it is that same edge.
 */
using es.quatavan.welvinia.melbevan.common.grapheditor;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{

	using DefaultGraphNodeData = es.quatavan.welvinia.melbevan.common.grapheditor.DefaultGraphNodeData;
	using GraphNodeData = es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData;

	public class InitialNode : DefaultGraphNodeData, SingleOutputNode
	{
		protected internal SimpleEdge outEdge;

		public virtual SimpleEdge getOutEdge()
		{
			return outEdge;
		}

		public InitialNode() : base()
		{
			outEdge = null;
		}

		public virtual void setOutEdge(SimpleEdge outEdge)
		{
			this.outEdge = outEdge;
		}
	}


}
