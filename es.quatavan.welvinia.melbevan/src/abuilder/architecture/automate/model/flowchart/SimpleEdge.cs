/*
 * A plain edge from a SingleOutputNode, such as InitialNode, to any Node; both ends start null.
 * setSource casts, so null passes but another node kind throws, and addEdge accepts only this edge
 * type from a single-output source.
 */
using es.quatavan.welvinia.melbevan.common.grapheditor;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{

	using DefaultGraphEdgeData = es.quatavan.welvinia.melbevan.common.grapheditor.DefaultGraphEdgeData;
	using GraphEdgeData = es.quatavan.welvinia.melbevan.common.grapheditor.GraphEdgeData;

	public class SimpleEdge : DefaultGraphEdgeData, Edge
	{

		protected internal SingleOutputNode source;
		protected internal Node target;

		public virtual Node getTarget()
		{
			return target;
		}

		public virtual void setSource(Node source)
		{
			this.source = (SingleOutputNode) source;
		}

		public virtual Node getSource()
		{
			return source;
		}

		public SimpleEdge() : base()
		{
			source = null;
			target = null;
		}

		public virtual void setTarget(Node target)
		{
			this.target = target;
		}
	}


}
