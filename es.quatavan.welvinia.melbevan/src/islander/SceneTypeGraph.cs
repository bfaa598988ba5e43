/*
 * Pairs a scene type model with its own GraphData, which each constructor creates fresh.
 */
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.islander
{
	[Implements(new[] { "es.quatavan.welvinia.melbevan.islander.EIGraphComponent" })]
	public class SceneTypeGraph : SceneTypeImpl, EIGraphComponent
	{
		protected internal GraphData graphData;

		public virtual GraphData getGraphData()
		{
			return graphData;
		}

		public SceneTypeGraph() : this((string)null)
		{
		}

		public SceneTypeGraph(string name) : base(name)
		{
			setGraphData(new GraphData());
		}

		public SceneTypeGraph(SceneType sceneType) : base(sceneType)
		{
			setGraphData(new GraphData());
		}

		// Stores the reference as given, null included; getGraphData returns it unchanged.
		public virtual void setGraphData(GraphData graphData)
		{
			this.graphData = graphData;
		}
	}
}
