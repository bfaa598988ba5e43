/*
 * Base for edges leaving a decision: the source is stored as a DecisionNode and the target as any
 * Node. setSource casts, so null passes but a node of another kind throws InvalidCastException.
 */
using es.quatavan.welvinia.melbevan.common.grapheditor;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{

	using DefaultGraphEdgeData = es.quatavan.welvinia.melbevan.common.grapheditor.DefaultGraphEdgeData;
	using GraphEdgeData = es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdgeData;

	public abstract class ConstraintsEdge : DefaultGraphEdgeData, Edge, GraphEdgeData
	{

		protected internal DecisionNode source;
		protected internal Node target;

		public virtual Node getTarget()
		{
			return target;
		}

		public ConstraintsEdge() : base()
		{
			source = null;
			target = null;
		}

		public virtual Node getSource()
		{
			return source;
		}

		public virtual void setSource(Node source)
		{
			this.source = (DecisionNode) source;
		}

		public virtual void setTarget(Node target)
		{
			this.target = target;
		}

	}


}
