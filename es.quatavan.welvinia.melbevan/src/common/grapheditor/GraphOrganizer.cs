/*
 * Lays out a graph with a spring-and-repulsion simulation and routes its edges between node ports.
 * relaxGraph copies node positions and edges from a GraphData into the nodes and edges arrays
 * through setGraphDataInfo. It then runs relax on those arrays the requested number of times, and
 * finally writes positions back and recomputes edge geometry in updateGraphData. relax and
 * updateGraphData read only the arrays and counters that setGraphDataInfo fills, so before that
 * call they see zero nodes and edges. organizeGraphDataEdges and addEdgebyUserObject do the same
 * port and control-point computation straight from GraphData positions, without simulating, and
 * GraphRelaxer is a thread that waits for a notify and then loops until stopped.
 */
namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	using global::System;
	
	public class GraphOrganizer : global::java.lang.Object
	{
		public GraphOrganizer()
		{
		}

		/// <summary>
		/// Runs a full layout pass: load the graph into the arrays, take loops simulation steps,
		/// then write the result back; with loops at 0 nodes are only rewritten at their own
		/// positions and edges rerouted.
		/// </summary>
		public virtual void  relaxGraph(GraphData gData_1, global::java.util.Map nodeShapeTable_2, int loops_3)
		{
			setGraphDataInfo(gData_1, nodeShapeTable_2);
			for (int loop = 0; loop < loops_3; ++loop)
				relax();
			updateGraphData(gData_1, nodeShapeTable_2);
		}
		
		/// <summary>
		/// Recomputes endpoints, port indexes and control points for every edge from the current
		/// GraphData node positions and rotations, without moving nodes. Each node's shape id must
		/// be a key in nodeShapeTable. Each source shape needs at least one output port and each
		/// target shape at least one input port, since index 0 is read even when no port was
		/// compared.
		/// </summary>
		public virtual void  organizeGraphDataEdges(GraphData gData_1, global::java.util.Map nodeShapeTable_2)
		{
			// One transform serves both ends of every edge; setToTranslation resets it each time,
			// so a previous node's rotation never carries over.
			global::java.awt.geom.AffineTransform at = new global::java.awt.geom.AffineTransform();
			{
				global::java.util.Iterator connection_iterator = gData_1.getEdgeTable().values().iterator();
				while (connection_iterator.hasNext())
				{
					GraphEdge con = (GraphEdge) (global::java.lang.Object) connection_iterator.next();
					GraphNode sourceNode = gData_1.getNodeById(con.getSourceNodeId());
					GraphNode targetNode = gData_1.getNodeById(con.getTargetNodeId());
					
					// SOURCE NODE antics
					NodeShape sourceNodeShape = (NodeShape) nodeShapeTable_2.get(sourceNode.getShapeId());
					int numOutputPorts = sourceNodeShape.numOutputPorts;
					global::java.awt.geom.Point2D.Float[] sourceNodeOutputPorts = new global::java.awt.geom.Point2D.Float[numOutputPorts];
					global::java.awt.geom.Point2D.Float[] sourceNodeOutputPortsTransformed = new global::java.awt.geom.Point2D.Float[numOutputPorts];
					
					{
						for (int i = 0; i < numOutputPorts; ++i)
						{
							sourceNodeOutputPorts[i] = sourceNodeShape.getOutputPort(i);
						}
					}
					
					// Ports are in shape-local coordinates; translating to the node position and
					// then rotating means each port is rotated about the node origin by the node
					// rotation (radians, as AffineTransform.rotate takes) and then moved into
					// graph coordinates.
					at.setToTranslation((global::System.Double) sourceNode.getX(), (global::System.Double) sourceNode.getY());
					if (sourceNode.getRotation() != 0)
					{
						at.rotate(sourceNode.getRotation());
					}
					at.transform(sourceNodeOutputPorts, 0, sourceNodeOutputPortsTransformed, 0, numOutputPorts);
					// END SOURCE
					
					// TARGET NODE antics
					NodeShape targetNodeShape = (NodeShape) nodeShapeTable_2.get(targetNode.getShapeId());
					numOutputPorts = targetNodeShape.numInputPorts;
					// The local array is reused here to hold the target shape's untransformed
					// input ports.
					sourceNodeOutputPorts = new global::java.awt.geom.Point2D.Float[numOutputPorts];
					global::java.awt.geom.Point2D.Float[] targetNodeInputPortsTransformed = new global::java.awt.geom.Point2D.Float[numOutputPorts];
					{
						for (int i = 0; i < numOutputPorts; ++i)
						{
							sourceNodeOutputPorts[i] = targetNodeShape.getInputPort(i);
						}
					}
					
					at.setToTranslation((global::System.Double) targetNode.getX(), (global::System.Double) targetNode.getY());
					if (targetNode.getRotation() != 0)
					{
						at.rotate(targetNode.getRotation());
					}
					at.transform(sourceNodeOutputPorts, 0, targetNodeInputPortsTransformed, 0, numOutputPorts);
					
					//end target
					double minDist = global::System.Double.MaxValue;
					// Picks the output port closest to the target node's origin (its getX, getY),
					// not to any target port; only a strictly smaller distance replaces the
					// choice, so ties keep the lower index. Example: ports at (10,0) and (0,10)
					// with the target at (50,0) give 40 and about 50.99, so port 0 wins.
					int sourcePortIndex = 0;
					for (int i = 0; i < sourceNodeOutputPortsTransformed.Length; i++)
					{
						double dist = (global::System.Double) sourceNodeOutputPortsTransformed[i].distance(targetNode.getX(), targetNode.getY());
						if (dist < minDist)
						{
							sourcePortIndex = i;
							minDist = dist;
						}
					}
					// The minimum is reset so this search is independent of the source one; the
					// target input port closest to the source node's origin wins.
					minDist = global::System.Double.MaxValue;
					int targetPortIndex = 0;
					for (int i = 0; i < targetNodeInputPortsTransformed.Length; i++)
					{
						double dist = (global::System.Double) targetNodeInputPortsTransformed[i].distance(sourceNode.getX(), sourceNode.getY());
						if (dist < minDist)
						{
							targetPortIndex = i;
							minDist = dist;
						}
					}
					
					con.setSourceX((float) sourceNodeOutputPortsTransformed[sourcePortIndex].getX());
					con.setSourceY((float) sourceNodeOutputPortsTransformed[sourcePortIndex].getY());
					con.setTargetX((float) targetNodeInputPortsTransformed[targetPortIndex].getX());
					con.setTargetY((float) targetNodeInputPortsTransformed[targetPortIndex].getY());
					con.setSourcePortIndex(sourcePortIndex);
					con.setTargetPortIndex(targetPortIndex);
					
					// A self-loop, where source and target are the same node, gets bezier control
					// points offset from its ports instead of midpoints.
					if (global::java.lang.String.instancehelper_equals(sourceNode.getId(), targetNode.getId()))
					{
						// All four control values start at 0 and stay 0 if either port has
						// negative x; the y values also stay 0 unless the start port's y is at
						// least the end port's. Example: start (100,50) and end (100,20) give
						// controls (130,80) and (130,-10).
						float controlY2 = 0;
						float controlY1 = controlY2;
						float controlX1 = controlY2;
						float controlX2 = controlY2;
						global::java.awt.geom.Point2D.Float start = sourceNodeOutputPortsTransformed[con.getSourcePortIndex()];
						global::java.awt.geom.Point2D.Float end = targetNodeInputPortsTransformed[con.getTargetPortIndex()];
						if (start.x >= 0 && end.x >= 0)
						{
							controlX1 = (float) (start.x + 30);
							controlX2 = (float) (end.x + 30);
							if (start.y >= end.y)
							{
								controlY1 = (float) (start.y + 30);
								controlY2 = (float) (end.y - 30);
							}
						}
						con.setControlPoints(controlX1, controlY1, controlX2, controlY2);
						con.setIsBezierCurve(true);
					}
					else
					{
						// Other edges get both control points at the segment midpoint, e.g. ends
						// (0,0) and (40,20) give (20,10) twice, which keeps both on the straight
						// segment.
						con.setControlPoints((float) ((float) (con.getSourceX() + con.getTargetX()) / 2.0f), (float) ((float) (con.getSourceY() + con.getTargetY()) / 2.0f), (float) ((float) (con.getSourceX() + con.getTargetX()) / 2.0f), (float) ((float) (con.getSourceY() + con.getTargetY()) / 2.0f));
					}
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the simulation arrays from scratch for the given graph and remembers the graph
		/// and shape table; the counters restart at 0, so arrays from an earlier call are
		/// discarded.
		/// </summary>
		public virtual void  setGraphDataInfo(GraphData gData_1, global::java.util.Map nodeShapeTable_2)
		{
			this.gData = gData_1;
			this.nodeShapeTable = nodeShapeTable_2;
			
			nnodes = 0;
			global::java.util.Hashtable gDataNodesTable = gData_1.getNodeTable();
			// Arrays are sized exactly to the GraphData counts and never grow, so every edge
			// endpoint id must already be a node id; an unknown id makes findNode add a node past
			// the array's end, which throws.
			nodes = new Node[gDataNodesTable.size()];
			nedges = 0;
			global::java.util.Hashtable gDataEdgesTable = gData_1.getEdgeTable();
			edges = new Edge[gDataEdgesTable.size()];
			// nodes
			{
				global::java.util.Iterator gDataConnectionsIterator = gDataNodesTable.values().iterator();
				while (gDataConnectionsIterator.hasNext())
				{
					GraphNode gDataNode = (GraphNode) (global::java.lang.Object) gDataConnectionsIterator.next();
					int nodeIndex = addNode(gDataNode.getId());
					// The random start position from addNode is overwritten with the node's
					// current location, so relaxation starts from the existing layout.
					nodes[nodeIndex].x = gDataNode.getX();
					nodes[nodeIndex].y = gDataNode.getY();
				}
			}
			
			// edges
			{
				global::java.util.Iterator gDataConnectionsIterator = gDataEdgesTable.values().iterator();
				while (gDataConnectionsIterator.hasNext())
				{
					GraphEdge gDataConnection = (GraphEdge) (global::java.lang.Object) gDataConnectionsIterator.next();
					// Every edge gets the same rest length of 100; its endpoint ids become array
					// indexes through findNode.
					int connectionIndex = addEdge(gDataConnection.getSourceNodeId(), gDataConnection.getTargetNodeId(), 100);
					// Keeping the GraphEdge id lets updateGraphData find the edge again.
					edges[connectionIndex].id = gDataConnection.getId();
				}
			}
		}
		
		/// <summary>
		/// One simulation step, synchronized on this instance. Spring and repulsion forces are
		/// summed into each node's dx and dy, then applied as a clamped move.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void  relax()
		{
			
			// forces caused by edges (edges connections)
			for (int i = 0; i < nedges; ++i)
			{
				// Spring force along the edge toward rest length. Example: rest 100, nodes 50
				// apart on x gives f = 50/150 ≈ 0.33 and fx ≈ 16.7, pushing them apart; at 200
				// apart f = -100/600 and fx ≈ -33.3, pulling them together.
				Edge e = edges[i];
				double dx = nodes[e.to].x - nodes[e.from].x;
				double dy = nodes[e.to].y - nodes[e.from].y;
				double len = (double) global::java.lang.Math.sqrt(dx * dx + dy * dy);
				// A zero length is replaced to avoid dividing by zero; dx and dy are then 0, so
				// the edge adds no force.
				len = len != 0?len:0.0001;
				double f = (double) ((edges[i].len - len) / (len * 3));
				double fx = (double) (f * dx);
				double fy = (double) (f * dy);
				nodes[e.to].dx += fx;
				nodes[e.to].dy += fy;
				nodes[e.from].dx += -fx;
				nodes[e.from].dy += -fy;
			}
			
			// forces between nodes (repulsion)
			for (int i = 0; i < nnodes; ++i)
			{
				// Each node sums a push away from every other node, reading positions that are not
				// moved until the final loop, so the visiting order does not change the result.
				Node n = nodes[i];
				double dx = 0;
				double dy = 0;
				
				for (int j = 0; j < nnodes; ++j)
				{
					if (i == j)
						continue;
					Node n2 = nodes[j];
					double vx = n.x - n2.x;
					double vy = n.y - n2.y;
					double len = vx * vx + vy * vy;
					// Nodes on exactly the same spot get a random push in [0,1) on each axis so
					// they can separate.
					if (len == 0)
					{
						dx += (global::System.Double) global::java.lang.Math.random();
						dy += (global::System.Double) global::java.lang.Math.random();
					}
					else if (len < 10000)
					{
						// Only nodes closer than 100 (squared distance under 10000) push; dividing
						// the offset by the squared distance gives a push of 1 over the distance,
						// e.g. a node 50 away on x adds 0.02.
						dx += vx / len;
						dy += vy / len;
					}
				}
				double dlen = dx * dx + dy * dy;
				if (dlen > 0)
				{
					// Rescales the summed push to length 2 whatever its size. Example: (3,4) has
					// length 5, dlen becomes 2.5, and (1.2,1.6) is added.
					dlen = (double) global::java.lang.Math.sqrt(dlen) / 2;
					n.dx += dx / dlen;
					n.dy += dy / dlen;
				}
			}
			
			for (int i = 0; i < nnodes; ++i)
			{
				Node n = nodes[i];
				// Nodes with fixed set keep their position, but are still clamped below and their
				// dx, dy still halve.
				if (!n.@fixed)
				{
					// Each axis moves at most 5 per step: dx of 12 moves 5, dx of -2 moves -2.
					n.x += global::java.lang.Math.max(- 5d, global::java.lang.Math.min(5d, n.dx));
					n.y += global::java.lang.Math.max(- 5d, global::java.lang.Math.min(5d, n.dy));
				}
				// Positions are kept within x 0 to 640 and y 0 to 800.
				if (n.x < 0)
				{
					n.x = 0;
				}
				else if (n.x > 640)
				{
					n.x = 640;
				}
				if (n.y < 0)
				{
					n.y = 0;
				}
				else if (n.y > 800)
				{
					n.y = 800;
				}
				// Halving leaves half of this step's push in dx, dy for the next call, which damps
				// the motion over repeated steps.
				n.dx /= 2;
				n.dy /= 2;
			}
		}
		
		/// <summary>
		/// Writes simulated positions back to the GraphData, then reroutes each edge. Node and edge
		/// ids come from the last setGraphDataInfo call, so the graph passed here must hold them.
		/// </summary>
		public virtual void  updateGraphData(GraphData gData_1, global::java.util.Map nodeShapeTable_2)
		{
			for (int i = 0; i < nnodes; ++i)
			{
				Node n = nodes[i];
				GraphNode gDataNode = gData_1.getNodeById(n.id);
				// Positions are written first so the port transforms below use the new layout.
				gDataNode.setLocation((float) n.x, (float) n.y);
			}
			global::java.awt.geom.AffineTransform at = new global::java.awt.geom.AffineTransform();
			for (int i = 0; i < nedges; ++i)
			{
				Edge edge = edges[i];
				// Edges are found by the id stored in setGraphDataInfo; the rest is the same
				// computation as organizeGraphDataEdges.
				GraphEdge gDataEdge = gData_1.getEdgeById(edge.id);
				GraphNode sourceNode = gData_1.getNodeById(gDataEdge.getSourceNodeId());
				GraphNode targetNode = gData_1.getNodeById(gDataEdge.getTargetNodeId());
				
				// SOURCE NODE antics
				NodeShape sourceNodeShape = (NodeShape) nodeShapeTable_2.get(sourceNode.getShapeId());
				int numOutputPorts = sourceNodeShape.numOutputPorts;
				global::java.awt.geom.Point2D.Float[] sourceNodeOutputPorts = new global::java.awt.geom.Point2D.Float[numOutputPorts];
				global::java.awt.geom.Point2D.Float[] sourceNodeOutputPortsTransformed = new global::java.awt.geom.Point2D.Float[numOutputPorts];
				
				{
					for (int i1 = 0; i1 < numOutputPorts; ++i1)
					{
						sourceNodeOutputPorts[i1] = sourceNodeShape.getOutputPort(i1);
					}
				}
				
				at.setToTranslation((global::System.Double) sourceNode.getX(), (global::System.Double) sourceNode.getY());
				if (sourceNode.getRotation() != 0)
				{
					at.rotate(sourceNode.getRotation());
				}
				at.transform(sourceNodeOutputPorts, 0, sourceNodeOutputPortsTransformed, 0, numOutputPorts);
				// END SOURCE
				
				// TARGET NODE antics
				NodeShape targetNodeShape = (NodeShape) nodeShapeTable_2.get(targetNode.getShapeId());
				numOutputPorts = targetNodeShape.numInputPorts;
				sourceNodeOutputPorts = new global::java.awt.geom.Point2D.Float[numOutputPorts];
				global::java.awt.geom.Point2D.Float[] targetNodeInputPortsTransformed = new global::java.awt.geom.Point2D.Float[numOutputPorts];
				{
					for (int i1 = 0; i1 < numOutputPorts; ++i1)
					{
						sourceNodeOutputPorts[i1] = targetNodeShape.getInputPort(i1);
					}
				}
				
				at.setToTranslation((global::System.Double) targetNode.getX(), (global::System.Double) targetNode.getY());
				if (targetNode.getRotation() != 0)
				{
					at.rotate(targetNode.getRotation());
				}
				at.transform(sourceNodeOutputPorts, 0, targetNodeInputPortsTransformed, 0, numOutputPorts);
				
				//end target
				double minDist = global::System.Double.MaxValue;
				int sourcePortIndex = 0;
				for (int i1 = 0; i1 < sourceNodeOutputPortsTransformed.Length; i1++)
				{
					double dist = (global::System.Double) sourceNodeOutputPortsTransformed[i1].distance(targetNode.getX(), targetNode.getY());
					if (dist < minDist)
					{
						sourcePortIndex = i1;
						minDist = dist;
					}
				}
				minDist = global::System.Double.MaxValue;
				int targetPortIndex = 0;
				for (int i1 = 0; i1 < targetNodeInputPortsTransformed.Length; i1++)
				{
					double dist = (global::System.Double) targetNodeInputPortsTransformed[i1].distance(sourceNode.getX(), sourceNode.getY());
					if (dist < minDist)
					{
						targetPortIndex = i1;
						minDist = dist;
					}
				}
				
				gDataEdge.setSourceX((float) sourceNodeOutputPortsTransformed[sourcePortIndex].getX());
				gDataEdge.setSourceY((float) sourceNodeOutputPortsTransformed[sourcePortIndex].getY());
				gDataEdge.setTargetX((float) targetNodeInputPortsTransformed[targetPortIndex].getX());
				gDataEdge.setTargetY((float) targetNodeInputPortsTransformed[targetPortIndex].getY());
				gDataEdge.setSourcePortIndex(sourcePortIndex);
				gDataEdge.setTargetPortIndex(targetPortIndex);
				
				if (global::java.lang.String.instancehelper_equals(sourceNode.getId(), targetNode.getId()))
				{
					float controlY2 = 0;
					float controlY1 = controlY2;
					float controlX1 = controlY2;
					float controlX2 = controlY2;
					global::java.awt.geom.Point2D.Float start = sourceNodeOutputPortsTransformed[gDataEdge.getSourcePortIndex()];
					global::java.awt.geom.Point2D.Float end = targetNodeInputPortsTransformed[gDataEdge.getTargetPortIndex()];
					if (start.x >= 0 && end.x >= 0)
					{
						controlX1 = (float) (start.x + 30);
						controlX2 = (float) (end.x + 30);
						if (start.y >= end.y)
						{
							controlY1 = (float) (start.y + 30);
							controlY2 = (float) (end.y - 30);
						}
					}
					gDataEdge.setControlPoints(controlX1, controlY1, controlX2, controlY2);
					gDataEdge.setIsBezierCurve(true);
				}
				else
				{
					gDataEdge.setControlPoints((float) ((float) (gDataEdge.getSourceX() + gDataEdge.getTargetX()) / 2.0f), (float) ((float) (gDataEdge.getSourceY() + gDataEdge.getTargetY()) / 2.0f), (float) ((float) (gDataEdge.getSourceX() + gDataEdge.getTargetX()) / 2.0f), (float) ((float) (gDataEdge.getSourceY() + gDataEdge.getTargetY()) / 2.0f));
				}
			}
		}
		
		//===========================================
		// Internals
		//===========================================
		internal virtual int addNode(System.String id_1)
		{
			// Appends a node at a random position in [10, 390) on each axis; nodes must already be
			// allocated with a free slot.
			Node n = new Node(this);
			n.x = 10 + 380 * global::java.lang.Math.random();
			n.y = 10 + 380 * global::java.lang.Math.random();
			n.id = id_1;
			nodes[nnodes] = n;
			// Returns the slot used, then advances the count.
			return nnodes++;
		}
		
		/// <summary>
		/// Simulation state for one node: position, accumulated push and the GraphNode id it
		/// mirrors.
		/// </summary>
		internal sealed class Node : global::java.lang.Object
		{
			internal Node(GraphOrganizer enclosing_instance)
			{
				this.enclosing_instance = enclosing_instance;
			}
			internal double x;
			internal double y;
			/// <summary>
			/// Accumulated push, added to by relax and halved after each move.
			/// </summary>
			internal double dx;
			internal double dy;
			internal System.String id;
			internal bool @fixed;
			internal GraphOrganizer enclosing_instance;
		}
		
		/// <summary>
		/// Spring between two nodes, held as indexes into nodes.
		/// </summary>
		internal sealed class Edge : global::java.lang.Object
		{
			internal Edge(GraphOrganizer enclosing_instance)
			{
				this.enclosing_instance = enclosing_instance;
			}
			internal int from;
			internal int to;
			internal System.String id;
			/// <summary>
			/// Rest length the spring force pulls toward.
			/// </summary>
			internal double len;
			internal GraphOrganizer enclosing_instance;
		}
		
		/// <summary>
		/// Appends a spring between the nodes with the given ids and returns its index; edges must
		/// have a free slot.
		/// </summary>
		internal virtual int addEdge(System.String from, System.String to, int dist)
		{
			Edge e = new Edge(this);
			e.from = findNode(from);
			e.to = findNode(to);
			e.len = dist;
			edges[nedges] = e;
			return nedges++;
		}
		
		/// <summary>
		/// Linear search by id, so loading E edges over N nodes costs about E times N comparisons;
		/// an id not found is added as a new node.
		/// </summary>
		internal virtual int findNode(System.String id)
		{
			for (int i = 0; i < nnodes; ++i)
			{
				if (global::java.lang.String.instancehelper_equals(nodes[i].id, id))
					return i;
			}
			return addNode(id);
		}
		
		/// <summary>
		/// Adds a node to the GraphData at (20,20); the simulation arrays are not touched.
		/// </summary>
		public virtual GraphNode addNode(GraphData gData_1)
		{
			GraphNode gDataNode = gData_1.addNode();
			gDataNode.setLocation(20, 20);
			return gDataNode;
		}
		/// <summary>
		/// Removes the node with this user id from the graph; an unknown id does nothing.
		/// </summary>
		public virtual void  removeNodebyUserId(System.String userId, GraphData gData_1)
		{
			GraphNode gDataNode = gData_1.getNodeByUserId(userId);
			if (gDataNode != null)
			{
				gData_1.removeNode(gDataNode.getId());
			}
		}
		
		/// <summary>
		/// Adds an edge between the nodes holding the given user objects and routes it the same way
		/// as organizeGraphDataEdges, using the shapes passed in rather than nodeShapeTable.
		/// </summary>
		public virtual GraphEdge addEdgebyUserObject(object sourceNodeUserObject, NodeShape sourceNodeShape, object targetNodeUserObject, NodeShape targetNodeShape, GraphData gData_1)
		{
			GraphNode sourceNode = gData_1.getNodeByUserObject(sourceNodeUserObject);
			GraphNode targetNode = gData_1.getNodeByUserObject(targetNodeUserObject);
			// Returns null before adding anything when either node is missing.
			if (sourceNode == null || targetNode == null)
				return null;
			GraphEdge con = gData_1.addEdge(sourceNode.getId(), targetNode.getId());
			
			// SOURCE NODE antics
			global::java.awt.geom.AffineTransform at = new global::java.awt.geom.AffineTransform();
			NodeShape sourceNodeShape_2 = sourceNodeShape;
			int numOutputPorts = sourceNodeShape_2.numOutputPorts;
			global::java.awt.geom.Point2D.Float[] sourceNodeOutputPorts = new global::java.awt.geom.Point2D.Float[numOutputPorts];
			global::java.awt.geom.Point2D.Float[] sourceNodeOutputPortsTransformed = new global::java.awt.geom.Point2D.Float[numOutputPorts];
			
			{
				for (int i = 0; i < numOutputPorts; ++i)
				{
					sourceNodeOutputPorts[i] = sourceNodeShape_2.getOutputPort(i);
				}
			}
			
			at.setToTranslation((global::System.Double) sourceNode.getX(), (global::System.Double) sourceNode.getY());
			if (sourceNode.getRotation() != 0)
			{
				at.rotate(sourceNode.getRotation());
			}
			at.transform(sourceNodeOutputPorts, 0, sourceNodeOutputPortsTransformed, 0, numOutputPorts);
			// END SOURCE
			
			// TARGET NODE antics
			NodeShape targetNodeShape_3 = targetNodeShape;
			numOutputPorts = targetNodeShape_3.numInputPorts;
			sourceNodeOutputPorts = new global::java.awt.geom.Point2D.Float[numOutputPorts];
			global::java.awt.geom.Point2D.Float[] targetNodeInputPortsTransformed = new global::java.awt.geom.Point2D.Float[numOutputPorts];
			{
				for (int i = 0; i < numOutputPorts; ++i)
				{
					sourceNodeOutputPorts[i] = targetNodeShape_3.getInputPort(i);
				}
			}
			
			at.setToTranslation((global::System.Double) targetNode.getX(), (global::System.Double) targetNode.getY());
			if (targetNode.getRotation() != 0)
			{
				at.rotate(targetNode.getRotation());
			}
			at.transform(sourceNodeOutputPorts, 0, targetNodeInputPortsTransformed, 0, numOutputPorts);
			
			//end target
			double minDist = global::System.Double.MaxValue;
			int sourcePortIndex = 0;
			for (int i = 0; i < sourceNodeOutputPortsTransformed.Length; i++)
			{
				double dist = (global::System.Double) sourceNodeOutputPortsTransformed[i].distance(targetNode.getX(), targetNode.getY());
				if (dist < minDist)
				{
					sourcePortIndex = i;
					minDist = dist;
				}
			}
			minDist = global::System.Double.MaxValue;
			int targetPortIndex = 0;
			for (int i = 0; i < targetNodeInputPortsTransformed.Length; i++)
			{
				double dist = (global::System.Double) targetNodeInputPortsTransformed[i].distance(sourceNode.getX(), sourceNode.getY());
				if (dist < minDist)
				{
					targetPortIndex = i;
					minDist = dist;
				}
			}
			
			con.setSourceX((float) sourceNodeOutputPortsTransformed[sourcePortIndex].getX());
			con.setSourceY((float) sourceNodeOutputPortsTransformed[sourcePortIndex].getY());
			con.setTargetX((float) targetNodeInputPortsTransformed[targetPortIndex].getX());
			con.setTargetY((float) targetNodeInputPortsTransformed[targetPortIndex].getY());
			con.setSourcePortIndex(sourcePortIndex);
			con.setTargetPortIndex(targetPortIndex);
			
			if (global::java.lang.String.instancehelper_equals(sourceNode.getId(), targetNode.getId()))
			{
				float controlY2 = 0;
				float controlY1 = controlY2;
				float controlX1 = controlY2;
				float controlX2 = controlY2;
				global::java.awt.geom.Point2D.Float start = sourceNodeOutputPortsTransformed[con.getSourcePortIndex()];
				global::java.awt.geom.Point2D.Float end = targetNodeInputPortsTransformed[con.getTargetPortIndex()];
				if (start.x >= 0 && end.x >= 0)
				{
					controlX1 = (float) (start.x + 30);
					controlX2 = (float) (end.x + 30);
					if (start.y >= end.y)
					{
						controlY1 = (float) (start.y + 30);
						controlY2 = (float) (end.y - 30);
					}
				}
				con.setControlPoints(controlX1, controlY1, controlX2, controlY2);
				con.setIsBezierCurve(true);
			}
			else
			{
				con.setControlPoints((float) ((float) (con.getSourceX() + con.getTargetX()) / 2.0f), (float) ((float) (con.getSourceY() + con.getTargetY()) / 2.0f), (float) ((float) (con.getSourceX() + con.getTargetX()) / 2.0f), (float) ((float) (con.getSourceY() + con.getTargetY()) / 2.0f));
			}
			return con;
		}
		
		public virtual void  removeEdgebyUserId(System.String userId, GraphData gData_1)
		{
			GraphEdge gDataEdge = gData_1.getEdgeByUserId(userId);
			if (gDataEdge != null)
			{
				gData_1.removeEdge(gDataEdge.getId());
			}
		}
		
		/// <summary>
		/// Graph and shape table from the last setGraphDataInfo call.
		/// </summary>
		internal GraphData gData;
		internal global::java.util.Map nodeShapeTable;
		
		internal double vx;
		internal double vy;
		internal double len;
		internal double f;
		internal double dx;
		internal double dy;
		
		/// <summary>
		/// Count of filled slots in edges and nodes; the arrays are sized once in setGraphDataInfo.
		/// </summary>
		internal int nedges = 0;
		internal int nnodes = 0;
		internal Node[] nodes;
		internal Edge[] edges;
		
		/// <summary>
		/// Worker thread that blocks until notified, then calls relaxGraph repeatedly until stop is
		/// set.
		/// </summary>
		internal sealed class GraphRelaxer : global::java.lang.Thread
		{

			internal bool stop;
			internal int loops;
			public void  relaxGraph()
			{
			}
			public override void  run()
			{
				try
				{
					lock (this)
					{
						// Blocks on this object's monitor until sendNotify; an interrupt during
						// the wait ends the thread without any relaxing.
						java.lang.Object.instancehelper_wait(this);
					}
				}
				catch (global::java.lang.InterruptedException)
				{
					return;
				}
				
				try
				{
					// The body runs at least once after the notify, and stop is checked only
					// between calls.
					do 
					{
						relaxGraph();
					}
					while (!stop);
				}
				catch (global::java.lang.InterruptedException)
				{
				}
			}
			
			/// <summary>
			/// Wakes the thread blocked in run's wait.
			/// </summary>
			public void  sendNotify()
			{
				
				lock (this)
				{
					java.lang.Object.instancehelper_notify(this);
				}
			}
			/// <summary>
			/// Asks run to finish after its current relaxGraph call.
			/// </summary>
			public void  stop_()
			{
				
				lock (this)
				{
					stop = true;
				}
			}
			/// <summary>
			/// Starts with stop cleared and keeps the requested loop count.
			/// </summary>
			internal GraphRelaxer(GraphOrganizer enclosing_instance, int loops)
			{
				this.enclosing_instance = enclosing_instance;
				stop = false;
				this.loops = loops;
			}
			internal GraphOrganizer enclosing_instance;
		}
	}
}
