/*
 * Keeps a scene actions flowchart model and a graph editor view in step, in both directions.
 * setModel rebuilds the editor's graph from the model's nodes and edges and styles each graphic
 * element from the type of the model object it wraps. The setAdd*Mode methods preset the editor's
 * colours, shape id and stroke id, and addNode and addEdge later read those same ids back to
 * decide which model object to create. The string ids therefore have to match across the layout,
 * mode and add methods. Rule violations open a localized error dialog chosen by the integer
 * constants, and undo edits are forwarded only once an UndoManager has been set.
 */
using System;
using es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart;
using InitialNode = es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.InitialNode;
using FinalNode = es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.FinalNode;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.controllers
{
	public class SceneActionsGraphController : java.lang.Object, GraphEditorListener
	{
		/// <summary>
		/// Error codes passed to showErrorMessage, which appends them to resource keys; for example
		/// ONLY_ONE_INPUT_NODE (3) selects "DIALOG_ERROR_MESSAGE_3" and
		/// "DIALOG_ERROR_MESSAGE_TITLE_3".
		/// </summary>
		public const int ONLY_ONE_OUTPUT_EDGE = 0;
		public const int ONLY_ONE_DEFAULT_EDGE = 1;
		public const int NO_DEFAULT_EDGE_POSSIBLE = 2;
		public const int ONLY_ONE_INPUT_NODE = 3;

		protected internal SceneActionsGraphView view;
		protected internal SceneActionsFlowChart model;
		protected internal SceneType sceneType;
		protected internal string role;
		protected internal SceneActionsGraphMouseController mouseController;
		/// <summary>
		/// Stays null until setUndoManager is called; addEdit silently drops edits while it is
		/// null.
		/// </summary>
		protected internal javax.swing.undo.UndoManager undoManager;

		/// <summary>
		/// Starts with an empty flowchart and with no scene type or role.
		/// </summary>
		public SceneActionsGraphController() : this(new SceneActionsFlowChart(), null, null)
		{
		}

		public virtual SceneActionsGraphView getView()
		{
			return this.view;
		}

		/// <summary>
		/// The constructor always creates the view, so after construction the manager is passed on
		/// to it as well.
		/// </summary>
		public virtual void setUndoManager(javax.swing.undo.UndoManager undoManager)
		{
			this.undoManager = undoManager;
			if (this.view != null)
			{
				this.view.setUndoManager(this.undoManager);
			}
		}

		/// <summary>
		/// Builds a fresh GraphData rather than editing the current one, so the previous graph is
		/// replaced as a whole. A null model yields an empty graph and leaves the model field null.
		/// </summary>
		public virtual void setModel(SceneActionsFlowChart model)
		{
			java.util.ArrayList graphNodes = null;
			GraphData graph = new GraphData();
			if (model != null)
			{
				java.util.List nodes = model.getNodes();
				if (nodes != null && !nodes.isEmpty())
				{
					// Holds the node list's monitor while copying, so the size read above stays
					// valid for the loop.
					lock (nodes)
					{
						int size = nodes.size();
						graphNodes = new java.util.ArrayList(size);
						for (int i = 0; i < size; i++)
						{
							Node node = (Node)nodes.get(i);
							GraphNode graphNode = graph.addNode(node);
							graphNodes.add(graphNode);
							// Nodes are added before any edge, because the edge loop finds its
							// endpoints by looking up these nodes through their model objects.
							this.setNodeLayout(graphNode);
						}
					}
				}

				java.util.List edges = model.getEdges();
				if (edges != null && !edges.isEmpty())
				{
					lock (edges)
					{
						int size = edges.size();
						for (int i = 0; i < size; i++)
						{
							Edge edge = (Edge)edges.get(i);
							GraphNode source = graph.getNodeByUserObject(edge.getSource());
							GraphNode dest = graph.getNodeByUserObject(edge.getTarget());
							// An edge whose source or target is not among the model's nodes aborts
							// the rebuild. Because the model field and the editor are only updated
							// further down, the controller then keeps its previous model and
							// graph.
							if (source == null || dest == null)
							{
								throw new java.lang.IllegalArgumentException("The model has a bad edge.");
							}

							GraphEdge graphEdge = graph.addEdge(source.getId(), dest.getId(), edge);
							if (graphEdge == null)
							{
								throw new java.lang.IllegalArgumentException("The edge '" + edge + "' doesn't have valid graphical information.");
							}

							this.setEdgeLayout(graphEdge);
						}
					}
				}
			}

			// Assigned only after the whole graph was built without error.
			this.model = model;
			GraphEditor editor = this.view.getGraphEditor();
			editor.setGraphData(graph);
			// Every load resets the editor to select/modify mode and marks the selection button to
			// match.
			editor.setSelectModifyMode();
			this.view.getSelectionButton().setSelected(true);
			// graphNodes stays null for a null or empty model, so the port update is skipped.
			// Otherwise it runs after the graph has been installed in the editor.
			if (graphNodes != null)
			{
				int size = graphNodes.size();
				for (int i = 0; i < size; i++)
				{
					GraphNode graphNode = (GraphNode)graphNodes.get(i);
					editor.upDatePortsToTheNearest(graphNode);
				}
			}
		}

		public virtual void setSceneType(SceneType sceneType)
		{
			this.sceneType = sceneType;
		}

		public virtual void setRole(string role)
		{
			this.role = role;
		}

		/// <summary>
		/// The mouse controller and the view are created before setModel because setModel uses
		/// this.view. The undo manager is cleared afterwards, so no edits are recorded until
		/// setUndoManager is called.
		/// </summary>
		public SceneActionsGraphController(SceneActionsFlowChart model, SceneType sceneType, string role)
		{
			this.mouseController = new SceneActionsGraphMouseController(this);
			this.view = new SceneActionsGraphView(this);
			this.sceneType = sceneType;
			this.role = role;
			this.model = null;
			this.setModel(model);
			this.undoManager = null;
		}

		/// <summary>
		/// The type checks run in order and the first match wins, so EventDecisionNode is tested
		/// before DecisionNode. Any other model type throws.
		/// </summary>
		public virtual void setNodeLayout(GraphNode graphNode)
		{
			if (graphNode == null)
			{
				throw new java.lang.IllegalArgumentException("Can't set the layout to a 'null' node.");
			}

			object node = graphNode.getUserObject();
			if (node is InitialNode)
			{
				this.setInitialNodeLayout(graphNode);
			}
			else if (node is ExceptionNode)
			{
				this.setExceptionNodeLayout(graphNode);
			}
			else if (node is FinalNode)
			{
				this.setFinalNodeLayout(graphNode);
			}
			else if (node is EventDecisionNode)
			{
				this.setEventDecisionNodeLayout(graphNode);
			}
			else if (node is DecisionNode)
			{
				this.setDecisionNodeLayout(graphNode);
			}
			else if (node is ActionSequenceNode)
			{
				this.setActionSequenceNodeLayout(graphNode);
			}
			else
			{
				throw new java.lang.IllegalArgumentException("Unknown the layout for the node '" + node + "'");
			}
		}

		/// <summary>
		/// DefaultEdge is tested before the general Edge case, so a default edge gets the blue
		/// "DefaultEdgeStroke" style and every other Edge gets the plain black one.
		/// </summary>
		public virtual void setEdgeLayout(GraphEdge graphEdge)
		{
			if (graphEdge == null)
			{
				throw new java.lang.IllegalArgumentException("Can't set the layout to a 'null' edge.");
			}

			object edge = graphEdge.getUserObject();
			if (edge is DefaultEdge)
			{
				this.setDefaultEdgeLayout(graphEdge);
			}
			else if (edge is Edge)
			{
				graphEdge.setFgColor(java.awt.Color.BLACK);
				graphEdge.setBgColor(java.awt.Color.GRAY);
				graphEdge.setStrokeId(null);
				graphEdge.setEdgeType(GraphEdge.SINGLE_DIRECTED);
			}
			else
			{
				throw new java.lang.IllegalArgumentException("Unknown the layout for the edge '" + edge + "'");
			}
		}

		/// <summary>
		/// The shape ids set by these layout methods are the same strings that the setAdd*Mode
		/// methods preset and that addNode matches.
		/// </summary>
		public virtual void setInitialNodeLayout(GraphNode graphNode)
		{
			graphNode.setFgColor(java.awt.Color.BLACK);
			graphNode.setBgColor(java.awt.Color.BLACK);
			graphNode.setShapeId("InitialNode");
			graphNode.setStrokeId(null);
		}

		public virtual void setExceptionNodeLayout(GraphNode graphNode)
		{
			graphNode.setFgColor(java.awt.Color.BLACK);
			graphNode.setBgColor(java.awt.Color.RED);
			graphNode.setShapeId("ExceptionNode");
			graphNode.setStrokeId(null);
		}

		public virtual void setFinalNodeLayout(GraphNode graphNode)
		{
			graphNode.setFgColor(java.awt.Color.BLACK);
			graphNode.setBgColor(java.awt.Color.WHITE);
			graphNode.setShapeId("FinalNode");
			graphNode.setStrokeId(null);
		}

		public virtual void setEventDecisionNodeLayout(GraphNode graphNode)
		{
			graphNode.setFgColor(java.awt.Color.BLACK);
			graphNode.setBgColor(java.awt.Color.CYAN);
			graphNode.setShapeId("EventDecisionNode");
			graphNode.setStrokeId(null);
		}

		public virtual void setDecisionNodeLayout(GraphNode graphNode)
		{
			graphNode.setFgColor(java.awt.Color.BLACK);
			graphNode.setBgColor(java.awt.Color.ORANGE);
			graphNode.setShapeId("DecisionNode");
			graphNode.setStrokeId(null);
		}

		public virtual void setActionSequenceNodeLayout(GraphNode graphNode)
		{
			graphNode.setFgColor(java.awt.Color.BLACK);
			graphNode.setBgColor(java.awt.Color.ORANGE);
			graphNode.setShapeId("ActionSequenceNode");
			graphNode.setStrokeId(null);
		}

		public virtual void setDefaultEdgeLayout(GraphEdge graphEdge)
		{
			graphEdge.setFgColor(java.awt.Color.BLUE);
			graphEdge.setBgColor(java.awt.Color.GRAY);
			graphEdge.setStrokeId("DefaultEdgeStroke");
			graphEdge.setEdgeType(GraphEdge.SINGLE_DIRECTED);
		}

		/// <summary>
		/// The code is used as a suffix for both the message key and the title key, and the dialog
		/// is parented to the view.
		/// </summary>
		public virtual void showErrorMessage(int type)
		{
			DoubleResourceBundle properties = this.view.getProperties();
			javax.swing.JOptionPane.showMessageDialog(this.view, properties.getValue("DIALOG_ERROR_MESSAGE_" + type), properties.getValue("DIALOG_ERROR_MESSAGE_TITLE_" + type), javax.swing.JOptionPane.ERROR_MESSAGE);
		}

		public SceneActionsGraphController(SceneActionsFlowChart model) : this(model, null, null)
		{
		}

		public virtual SceneActionsGraphMouseController getMouseController()
		{
			return this.mouseController;
		}

		public virtual SceneActionsFlowChart getModel()
		{
			return this.model;
		}

		public virtual SceneType getSceneType()
		{
			return this.sceneType;
		}

		public virtual string getRole()
		{
			return this.role;
		}

		public virtual void setSelectionMode()
		{
			GraphEditor editor = this.getView().getGraphEditor();
			editor.setSelectModifyMode();
		}

		/// <summary>
		/// Each setAdd*Mode method presets the colours and the shape id that addNode later uses to
		/// pick the node type, then switches the editor to add-node mode.
		/// </summary>
		public virtual void setAddInitialNodeMode()
		{
			GraphEditor editor = this.getView().getGraphEditor();
			editor.setDrawColor(java.awt.Color.BLACK);
			editor.setFillColor(java.awt.Color.BLACK);
			editor.setNodeShapeId("InitialNode");
			editor.setStrokeId(null);
			editor.setAddNodeMode();
		}

		public virtual void setAddFinalNodeMode()
		{
			GraphEditor editor = this.getView().getGraphEditor();
			editor.setDrawColor(java.awt.Color.BLACK);
			editor.setFillColor(java.awt.Color.WHITE);
			editor.setNodeShapeId("FinalNode");
			editor.setStrokeId(null);
			editor.setAddNodeMode();
		}

		public virtual void setAddDecisionNodeMode()
		{
			GraphEditor editor = this.getView().getGraphEditor();
			editor.setDrawColor(java.awt.Color.BLACK);
			editor.setFillColor(java.awt.Color.ORANGE);
			editor.setNodeShapeId("DecisionNode");
			editor.setStrokeId(null);
			editor.setAddNodeMode();
		}

		public virtual void setAddEventDecisionNodeMode()
		{
			GraphEditor editor = this.getView().getGraphEditor();
			editor.setDrawColor(java.awt.Color.BLACK);
			editor.setFillColor(java.awt.Color.CYAN);
			editor.setNodeShapeId("EventDecisionNode");
			editor.setStrokeId(null);
			editor.setAddNodeMode();
		}

		public virtual void setAddActionSequenceNodeMode()
		{
			GraphEditor editor = this.getView().getGraphEditor();
			editor.setDrawColor(java.awt.Color.BLACK);
			editor.setFillColor(java.awt.Color.ORANGE);
			editor.setNodeShapeId("ActionSequenceNode");
			editor.setStrokeId(null);
			editor.setAddNodeMode();
		}

		public virtual void setAddExceptionNodeMode()
		{
			GraphEditor editor = this.getView().getGraphEditor();
			editor.setDrawColor(java.awt.Color.BLACK);
			editor.setFillColor(java.awt.Color.RED);
			editor.setNodeShapeId("ExceptionNode");
			editor.setStrokeId(null);
			editor.setAddNodeMode();
		}

		/// <summary>
		/// A null stroke id marks an ordinary edge; addEdge treats only "DefaultEdgeStroke" as a
		/// request for a default edge.
		/// </summary>
		public virtual void setAddEdgeMode()
		{
			GraphEditor editor = this.getView().getGraphEditor();
			editor.setDrawColor(java.awt.Color.BLACK);
			editor.setFillColor(java.awt.Color.GRAY);
			editor.setNodeShapeId(null);
			editor.setStrokeId(null);
			editor.setEdgeType(GraphEdge.SINGLE_DIRECTED);
			editor.setAddEdgeMode();
		}

		public virtual void setAddDefaultEdgeMode()
		{
			GraphEditor editor = this.getView().getGraphEditor();
			editor.setDrawColor(java.awt.Color.BLUE);
			editor.setFillColor(java.awt.Color.GRAY);
			editor.setNodeShapeId(null);
			editor.setStrokeId("DefaultEdgeStroke");
			editor.setEdgeType(GraphEdge.SINGLE_DIRECTED);
			editor.setAddEdgeMode();
		}

		/// <summary>
		/// Returns the accepted node, or null when it is rejected. If the graphic node already
		/// wraps a model Node, that node is added to the model as is. Otherwise a new model node is
		/// created from the shape id.
		/// </summary>
		public virtual GraphNode addNode(GraphNode graphNode)
		{
			if (graphNode == null || this.model == null)
			{
				return null;
			}

			object userObject = graphNode.getUserObject();
			if (userObject is Node)
			{
				this.model.addNode((Node)userObject);
				return graphNode;
			}

			Node newNode = null;
			string shapeId = graphNode.getShapeId();
			if ("InitialNode".Equals(shapeId))
			{
				java.util.List initialNodes = this.model.getNodesByClass(ikvm.runtime.Util.getClassFromTypeHandle(typeof(InitialNode).TypeHandle));
				// Only one initial node is allowed, so a second one is refused with
				// ONLY_ONE_INPUT_NODE.
				if (!initialNodes.isEmpty())
				{
					this.showErrorMessage(ONLY_ONE_INPUT_NODE);
					return null;
				}

				newNode = new InitialNode();
			}
			else if ("FinalNode".Equals(shapeId))
			{
				newNode = new FinalNode();
			}
			else if ("DecisionNode".Equals(shapeId))
			{
				newNode = new DecisionNode();
			}
			else if ("EventDecisionNode".Equals(shapeId))
			{
				newNode = new EventDecisionNode();
			}
			else if ("ActionSequenceNode".Equals(shapeId))
			{
				newNode = new ActionSequenceNode();
			}
			else if ("ExceptionNode".Equals(shapeId))
			{
				newNode = new ExceptionNode();
			}

			// A shape id that matches none of the six kinds leaves newNode null and returns null
			// without showing a dialog.
			if (newNode != null)
			{
				graphNode.setUserObject(newNode);
				this.model.addNode(newNode);
				return graphNode;
			}

			return null;
		}

		/// <summary>
		/// Returns the accepted edge, or null. Both endpoints must wrap model Nodes. An edge that
		/// already carries an Edge is added to the model unchanged.
		/// </summary>
		public virtual GraphEdge addEdge(GraphNode sourceNode, GraphNode targetNode, GraphEdge graphEdge)
		{
			if (sourceNode == null || !(sourceNode.getUserObject() is Node) || targetNode == null || !(targetNode.getUserObject() is Node) || graphEdge == null || this.model == null)
			{
				return null;
			}

			if (graphEdge.getUserObject() is Edge)
			{
				Edge newEdge = (Edge)graphEdge.getUserObject();
				this.model.addEdge(newEdge);
				return graphEdge;
			}

			// A single-output source accepts no default edge and at most one outgoing edge. For
			// example, a second edge drawn from it finds getOutEdge non-null and is refused with
			// ONLY_ONE_OUTPUT_EDGE.
			if (sourceNode.getUserObject() is SingleOutputNode)
			{
				string graphEdgeStrokeId = graphEdge.getStrokeId();
				if ("DefaultEdgeStroke".Equals(graphEdgeStrokeId))
				{
					this.showErrorMessage(NO_DEFAULT_EDGE_POSSIBLE);
					return null;
				}

				SingleOutputNode outputNode = (SingleOutputNode)sourceNode.getUserObject();
				if (outputNode.getOutEdge() != null)
				{
					this.showErrorMessage(ONLY_ONE_OUTPUT_EDGE);
					return null;
				}

				SimpleEdge simpleEdge = new SimpleEdge();
				simpleEdge.setSource(outputNode);
				simpleEdge.setTarget((Node)targetNode.getUserObject());
				graphEdge.setUserObject(simpleEdge);
				// A curved edge is used only when source and target are the same node.
				graphEdge.setIsBezierCurve(sourceNode == targetNode);
				this.model.addEdge(simpleEdge);
				return graphEdge;
			}

			// A multiple-output source allows one default edge. Its other edges become
			// EventConstraintsEdge for an event decision node and StatusConstraintsEdge otherwise.
			if (sourceNode.getUserObject() is MultipleOutputNode)
			{
				MultipleOutputNode outputNode = (MultipleOutputNode)sourceNode.getUserObject();
				string graphEdgeStrokeId = graphEdge.getStrokeId();
				ConstraintsEdge constraintEdge;
				if ("DefaultEdgeStroke".Equals(graphEdgeStrokeId))
				{
					if (outputNode.getDefaultEdge() != null)
					{
						this.showErrorMessage(ONLY_ONE_DEFAULT_EDGE);
						return null;
					}

					// The default edge is attached to the node before its endpoints are set, and
					// the following getDefaultEdge returns it for the shared setup below.
					outputNode.setDefaultEdge(new DefaultEdge());
					constraintEdge = outputNode.getDefaultEdge();
				}
				else if (outputNode is EventDecisionNode)
				{
					constraintEdge = new EventConstraintsEdge();
				}
				else
				{
					constraintEdge = new StatusConstraintsEdge();
				}

				((Edge)constraintEdge).setSource(outputNode);
				((Edge)constraintEdge).setTarget((Node)targetNode.getUserObject());
				graphEdge.setUserObject(constraintEdge);
				graphEdge.setIsBezierCurve(sourceNode == targetNode);
				this.model.addEdge(constraintEdge);
				return graphEdge;
			}

			// A source node that is neither single-output nor multiple-output is refused without a
			// dialog.
			return null;
		}

		/// <summary>
		/// Returns false without a model or for a graphic node that wraps no model Node; otherwise
		/// it passes on the model's own result.
		/// </summary>
		public virtual bool removeNode(GraphNode node)
		{
			if (this.model == null || node == null || !(node.getUserObject() is Node))
			{
				return false;
			}

			return this.model.removeNode((Node)node.getUserObject());
		}

		/// <summary>
		/// Same guards as removeNode, applied to Edge objects.
		/// </summary>
		public virtual bool removeEdge(GraphEdge graphEdge)
		{
			if (this.model == null || graphEdge == null || !(graphEdge.getUserObject() is Edge))
			{
				return false;
			}

			return this.model.removeEdge((Edge)graphEdge.getUserObject());
		}

		/// <summary>
		/// Forwards the edit only when an undo manager has been set; otherwise the edit is lost.
		/// </summary>
		protected internal virtual void addEdit(javax.swing.undo.UndoableEdit edit)
		{
			if (this.undoManager != null)
			{
				this.undoManager.addEdit(edit);
			}
		}
	}
}
