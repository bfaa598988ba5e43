/*
 * Base node for several incoming edges; the list starts null and ActionsFlowChart.addEdge creates
 * or extends it. The getter returns the stored list itself, which the chart locks while iterating.
 */
using es.quatavan.welvinia.melbevan.common.grapheditor;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{

	using DefaultGraphNodeData = es.quatavan.welvinia.melbevan.common.grapheditor.DefaultGraphNodeData;
	using GraphNodeData = es.quatavan.welvinia.melbevan.common.grapheditor.GraphNodeData;

	public abstract class DefaultMultipleInputNode : DefaultGraphNodeData, MultipleInputNode
	{
		protected internal java.util.List inEdges;

		public DefaultMultipleInputNode() : base()
		{
			inEdges = null;
		}

		public virtual void setInEdges(java.util.List inEdges)
		{
			this.inEdges = inEdges;
		}

		public virtual java.util.List getInEdges()
		{
			return inEdges;
		}
	}


}
