using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.islander.grapheditor.styler;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// A dialogical framework with the layout of its role graph (nodes are roles, edges role
	/// relations).
	/// </summary>
	[Implements(new[] { "es.quatavan.welvinia.melbevan.islander.EIGraphComponent" })]
	public class DialogicalFrameworkGraph : DialogicalFrameworkImpl, EIGraphComponent
	{
		public const float INITIAL_DISTANCE = 50f;

		public const float DISTANCE = 75f;

		protected internal GraphData graphData;

		public DialogicalFrameworkGraph() : this(null)
		{
		}

		public DialogicalFrameworkGraph(string name) : base(name)
		{
			setGraphData(new GraphData());
		}

		public virtual GraphData getGraphData()
		{
			return graphData;
		}

		public virtual void setGraphData(GraphData graphData)
		{
			this.graphData = graphData;
		}

		/// <summary>
		/// Adds the role and a node for it on top of the graph.
		/// </summary>
		public virtual bool addRoleAndNodeOnTop(Role role)
		{
			GraphNode newNode = graphData.addNodeOnTop(role, INITIAL_DISTANCE, DISTANCE);
			if (newNode == null)
			{
				return false;
			}
			DialogicalFrameworkStyler.style(this, role);
			return roles.add(role);
		}
	}
}
