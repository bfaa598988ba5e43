/*
 * Keeps a performative structure's model in step with its graph editor. The editor callbacks
 * (addNode, addEdge and the GraphNode and GraphEdge removals) build or drop model nodes and arcs.
 * They tie these to graph elements through the user object, restyle them and notify views. The
 * tree-side calls find the graph element by its user object and reuse the same paths. On removal
 * the model side goes first, and the graph element is dropped only once that succeeded.
 */
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.grapheditor.styler;

namespace es.quatavan.welvinia.melbevan.islander.controllers
{
	/// <summary>
	/// Controller of one performative structure: keeps its nodes and arcs in step with the graph
	/// editor and tells the views of every change.
	/// </summary>
	public class PerformativeStructureController : DefaultIslanderController, GraphEditorListener
	{
		protected internal PerformativeStructureGraph performativeStructure;

		public PerformativeStructureController(Islander islander, PerformativeStructureGraph performativeStructure) : base(islander)
		{
			this.performativeStructure = performativeStructure;
		}

		public virtual PerformativeStructureGraph getPerformativeStructure()
		{
			return performativeStructure;
		}

		public virtual PSComponentFactory getPSComponentFactory()
		{
			return islander.getMELBEVANModelFactories().getPSComponentFactory();
		}

		/// <summary>Builds the node a palette shape stands for.</summary>
		protected internal virtual PerformativeStructureNode buildNode(string shapeId)
		{
			// Names come from buildName, given the current node list and a localized prefix.
			java.util.List nodes = performativeStructure.getNodes();
			// The three transition shape ids give a transition of the matching type. Every other
			// shape id, including an unknown or null one, gives a scene node.
			if ("AndTransitionNode".Equals(shapeId) || "OrTransitionNode".Equals(shapeId) || "OrxTransitionNode".Equals(shapeId))
			{
				TransitionNode transition = getPSComponentFactory().buildTransitionNode(buildName(nodes, getLocaleResources().getValue("TRANSITION_PREFIX")));
				transition.setTransitionType("AndTransitionNode".Equals(shapeId) ? TransitionNode.__Fields.AND : ("OrTransitionNode".Equals(shapeId) ? TransitionNode.__Fields.OR : TransitionNode.__Fields.ORX));
				return transition;
			}
			MultipleProtocolNode scene = getPSComponentFactory().buildMultipleProtocolNode(buildName(nodes, getLocaleResources().getValue("SCENE_PREFIX")));
			// Only the ProtocolNodeList shape makes the scene multiply instantiable; any other
			// shape gives a scene that is not.
			scene.setMultipleInstanciable("ProtocolNodeList".Equals(shapeId));
			return scene;
		}

		public virtual GraphNode addNode(GraphNode node)
		{
			if (node == null || performativeStructure == null)
			{
				return null;
			}
			PerformativeStructureNode psNode = buildNode(node.getShapeId());
			// Setting the user object is what lets removeNode and the tree-side lookups find the
			// model node from the graph node later.
			node.setUserObject(psNode);
			performativeStructure.getNodes().add(psNode);
			PerformativeStructureStyler.style(node);
			elementAddedTo(performativeStructure, psNode);
			return node;
		}

		public virtual GraphEdge addEdge(GraphNode sourceNode, GraphNode targetNode, GraphEdge edge)
		{
			if (sourceNode == null || targetNode == null || edge == null)
			{
				return null;
			}
			// Both ends must carry Named user objects, or the casts below throw.
			object source = sourceNode.getUserObject();
			object target = targetNode.getUserObject();
			// The arc name is derived from the end names. For example, source "s1" and target "t1"
			// give "s1 - t1", which is passed to buildName with the existing arcs.
			string name = buildName(performativeStructure.getArcs(), ((Named)source).getName() + " - " + ((Named)target).getName());
			PerformativeStructureArc arc;
			if (source is ProtocolNode && target is TransitionNode)
			{
				ProtocolToTransitionArc ptArc = getPSComponentFactory().buildProtocolToTransitionArc(name);
				ptArc.setSourceProtocol((ProtocolNode)source);
				ptArc.setTargetTransition((TransitionNode)target);
				arc = ptArc;
			}
			else if (source is TransitionNode && target is ProtocolNode)
			{
				TransitionToProtocolArc tpArc = getPSComponentFactory().buildTransitionToProtocolArc(name);
				tpArc.setSourceTransition((TransitionNode)source);
				tpArc.setTargetProtocol((ProtocolNode)target);
				arc = tpArc;
			}
			else
			{
				// Protocol-to-protocol and transition-to-transition pairs get no arc. Null goes
				// back to the editor and nothing in the model changes.
				return null;
			}
			edge.setUserObject(arc);
			performativeStructure.getArcs().add(arc);
			PerformativeStructureStyler.style(edge);
			elementAddedTo(performativeStructure, arc);
			return edge;
		}

		public virtual bool removeNode(GraphNode node)
		{
			// A graph node with no model node behind it has nothing to undo, so it counts as
			// removed.
			if (node == null || !(node.getUserObject() is PerformativeStructureNode))
			{
				return true;
			}
			PerformativeStructureNode psNode = (PerformativeStructureNode)node.getUserObject();
			// A node still used by any arc, as source or as target, is refused, so its arcs must
			// be removed first.
			if (!performativeStructure.getArcsBySource(psNode).isEmpty() || !performativeStructure.getArcsByTarget(psNode).isEmpty())
			{
				return false;
			}
			if (!performativeStructure.getNodes().remove(psNode))
			{
				return false;
			}
			// Clearing the user object unties the graph node, so later lookups by user object no
			// longer find it.
			node.setUserObject(null);
			elementRemovedFrom(performativeStructure, psNode);
			return true;
		}

		public virtual bool removeEdge(GraphEdge edge)
		{
			if (edge == null || !(edge.getUserObject() is PerformativeStructureArc))
			{
				return true;
			}
			PerformativeStructureArc arc = (PerformativeStructureArc)edge.getUserObject();
			if (!performativeStructure.getArcs().remove(arc))
			{
				return false;
			}
			edge.setUserObject(null);
			elementRemovedFrom(performativeStructure, arc);
			return true;
		}

		/// <summary>Removes a node (from the tree), with its graph node, unless arcs still use it.</summary>
		public virtual bool removeNode(PerformativeStructureNode node)
		{
			GraphData graphData = performativeStructure.getGraphData();
			GraphNode graphNode = graphData.getNodeByUserObject(node);
			// A node that is not drawn is removed from the list alone.
			if (graphNode == null)
			{
				if (!performativeStructure.getNodes().remove(node))
				{
					return false;
				}
				elementRemovedFrom(performativeStructure, node);
				return true;
			}
			// Otherwise the removal goes through removeNode(GraphNode) with its arc check. Only on
			// success is the graph node dropped by its id.
			if (!removeNode(graphNode))
			{
				return false;
			}
			graphData.removeNode(graphNode.getId());
			return true;
		}

		/// <summary>Removes an arc (from the tree), with its graph edge.</summary>
		public virtual bool removeArc(PerformativeStructureArc arc)
		{
			GraphData graphData = performativeStructure.getGraphData();
			GraphEdge graphEdge = graphData.getEdgeByUserObject(arc);
			if (graphEdge == null)
			{
				if (!performativeStructure.getArcs().remove(arc))
				{
					return false;
				}
				elementRemovedFrom(performativeStructure, arc);
				return true;
			}
			// The edge goes through removeEdge first, and the graph edge is dropped by id only
			// once the arc has left the model.
			if (!removeEdge(graphEdge))
			{
				return false;
			}
			graphData.removeEdge(graphEdge.getId());
			return true;
		}

		/// <summary>Puts newNode in the place of oldNode: in the node list, the arcs and the graph.</summary>
		public virtual void changeNode(ProtocolNode oldNode, ProtocolNode newNode)
		{
			java.util.List nodes = performativeStructure.getNodes();
			int index = nodes.indexOf(oldNode);
			// An oldNode that is not in the list leaves everything unchanged.
			if (index < 0)
			{
				return;
			}
			// The new node takes the old name and the same list position.
			newNode.setName(oldNode.getName());
			nodes.set(index, newNode);
			java.util.List arcs = performativeStructure.getArcs();
			for (int i = 0; i < arcs.size(); i++)
			{
				object arc = arcs.get(i);
				// Arcs are matched by reference to oldNode. Only their protocol ends are rewired,
				// and transition ends stay as they are.
				if (arc is ProtocolToTransitionArc && ((ProtocolToTransitionArc)arc).getSourceProtocol() == oldNode)
				{
					((ProtocolToTransitionArc)arc).setSourceProtocol(newNode);
				}
				if (arc is TransitionToProtocolArc && ((TransitionToProtocolArc)arc).getTargetProtocol() == oldNode)
				{
					((TransitionToProtocolArc)arc).setTargetProtocol(newNode);
				}
			}
			GraphNode graphNode = performativeStructure.getGraphData().getNodeByUserObject(oldNode);
			if (graphNode != null)
			{
				// The drawing keeps its place and is only given the new user object and restyled.
				graphNode.setUserObject(newNode);
				PerformativeStructureStyler.style(graphNode);
			}
			// Views are told of a removal and then an addition, not of a modification.
			elementRemovedFrom(performativeStructure, oldNode);
			elementAddedTo(performativeStructure, newNode);
		}

		public virtual void changedNode(PerformativeStructureNode node)
		{
			GraphNode graphNode = performativeStructure.getGraphData().getNodeByUserObject(node);
			if (graphNode != null)
			{
				PerformativeStructureStyler.style(graphNode);
			}
			elementModified(performativeStructure, node);
		}

		public virtual void changedNodeName(PerformativeStructureNode node)
		{
			// A rename is treated like any other change: the node is restyled and views are told.
			changedNode(node);
		}
	}
}
