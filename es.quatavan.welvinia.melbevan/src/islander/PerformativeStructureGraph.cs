/*
 * Keeps a performative structure model and its drawable GraphData in step. Each add method first
 * finds or creates the graph node or edge, styles the element through PerformativeStructureStyler,
 * and only then records it in the inherited nodes or arcs collections. Arc adds look up their
 * endpoints in the graph by user object and create any missing ones on top, so an arc can be added
 * before its nodes. Every constructor installs a fresh GraphData, which setGraphData can replace
 * later.
 */
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using es.quatavan.welvinia.melbevan.islander.grapheditor.styler;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.islander
{
	[Implements(new[] { "es.quatavan.welvinia.melbevan.islander.EIGraphComponent" })]
	public class PerformativeStructureGraph : PerformativeStructureImpl, EIGraphComponent
	{
		public const float INITIAL_DISTANCE = 50f;

		public const float DISTANCE = 75f;

		protected internal GraphData graphData;

		/// <summary>Add a new performative structure node to the Performative Structure on top of other nodes.
		/// 	</summary>
		/// <remarks>
		/// Add a new performative structure node to the Performative Structure on top of other nodes.
		/// </remarks>
		/// <param name="psNode">a performative structure node</param>
		/// <returns>if it was added</returns>
		public virtual bool addPerformativeStructureNodeAndNodeOnTop(PerformativeStructureNode
			 psNode)
		{
			// A null result means the graph did not place the node, so the model's nodes
			// collection is left unchanged.
			GraphNode newNode = graphData.addNodeOnTop(psNode, INITIAL_DISTANCE, DISTANCE);
			if (newNode == null)
			{
				return false;
			}
			PerformativeStructureStyler.style(this, psNode);
			return nodes.add(psNode);
		}

		public virtual bool addProtocolToTransitionArcAndGraphEdge(ProtocolToTransitionArc
			 arc)
		{
			ProtocolNode source = arc.getSourceProtocol();
			TransitionNode target = arc.getTargetTransition();
			// Both typed arc adds take the endpoints from the arc itself and delegate to the
			// general method.
			return addPerformativeStructureArcAndGraphEdge(source, target, arc);
		}

		public virtual bool addTransitionToProtocolArcAndGraphEdge(TransitionToProtocolArc
			 arc)
		{
			TransitionNode source = arc.getSourceTransition();
			ProtocolNode target = arc.getTargetProtocol();
			return addPerformativeStructureArcAndGraphEdge(source, target, arc);
		}

		public virtual GraphData getGraphData()
		{
			return graphData;
		}

		public PerformativeStructureGraph() : this((string)null)
		{
		}

		public PerformativeStructureGraph(string name) : base(name)
		{
			setGraphData(new GraphData());
		}

		public virtual void setGraphData(GraphData graphData)
		{
			this.graphData = graphData;
		}

		// Graph specific methods
		public virtual bool addPerformativeStructureArcAndGraphEdge(PerformativeStructureNode
			 source, PerformativeStructureNode target, PerformativeStructureArc arc)
		{
			if (source == null || target == null || arc == null)
			{
				return false;
			}
			// Reusing an existing graph node for the same model object keeps one drawn node per
			// model node.
			GraphNode sourceGraphNode = graphData.getNodeByUserObject(source);
			if (sourceGraphNode == null)
			{
				sourceGraphNode = graphData.addNodeOnTop(source, INITIAL_DISTANCE, DISTANCE);
				if (sourceGraphNode == null)
				{
					return false;
				}
				PerformativeStructureStyler.style(this, source);
				// The contains check avoids a duplicate entry when the model already held the node
				// but the graph did not.
				if (!nodes.contains(source))
				{
					nodes.add(source);
				}
			}
			GraphNode targetGraphNode = graphData.getNodeByUserObject(target);
			if (targetGraphNode == null)
			{
				// If this fails, the source node added above stays in both the graph and nodes.
				targetGraphNode = graphData.addNodeOnTop(target, INITIAL_DISTANCE, DISTANCE);
				if (targetGraphNode == null)
				{
					return false;
				}
				PerformativeStructureStyler.style(this, target);
				if (!nodes.contains(target))
				{
					nodes.add(target);
				}
			}
			GraphEdge newEdge = graphData.addEdge(sourceGraphNode, targetGraphNode);
			if (newEdge == null)
			{
				return false;
			}
			// The edge keeps the arc as its user object; styling comes after this link.
			newEdge.setUserObject(arc);
			PerformativeStructureStyler.style(this, arc);
			return arcs.add(arc);
		}

		public PerformativeStructureGraph(PerformativeStructure performativeStructure) : 
			base(performativeStructure)
		{
			setGraphData(new GraphData());
		}
	}
}
