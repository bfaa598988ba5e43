/*
 * Holds an editable graph as two id-keyed tables of nodes and edges, and notifies registered
 * listeners whenever the content changes. Nodes and edges draw their ids from one shared
 * IdController, so they share a single id space and each id string is the decimal form of an int.
 * The add methods either take a fresh id or check a given one against the controller, put the
 * element in its table, and then fire an insert event. Removing a node first removes and announces
 * every edge touching it. The stream methods write and read node count, nodes, edge count and
 * edges, in that order.
 */
namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	using System;
	
	[Serializable]
	public class GraphData:GraphElement
	{
		/// <summary>
		/// Maps each node's id string to its GraphNode.
		/// </summary>
		protected internal java.util.Hashtable nodeTable;
		/// <summary>
		/// Maps each edge's id string to its GraphEdge.
		/// </summary>
		protected internal java.util.Hashtable edgeTable;
		/// <summary>
		/// Hands out and tracks the int ids used by both tables.
		/// </summary>
		internal IdController idManager;
		/// <summary>
		/// Stays null until the first listener is added, and goes back to null when the last one is
		/// removed.
		/// </summary>
		protected internal java.util.List listeners;
		
		public GraphData()
		{
			nodeTable = new java.util.Hashtable();
			edgeTable = new java.util.Hashtable();
			idManager = new IdController();
			setBgColor(java.awt.Color.white);
			listeners = null;
		}

		protected GraphData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		
		/// <summary>
		/// Fails with null when the data or its center location is missing, or when the id
		/// controller signals exhaustion with -1.
		/// </summary>
		public virtual GraphNode addNode(GraphNodeData nodeData)
		{
			if (nodeData == null || nodeData.getCenterLocation() == null)
			{
				return null;
			}
			
			int nodeId = idManager.newId();
			if (nodeId == - 1)
			{
				return null;
			}
			
			GraphNode newNode = new GraphNode(nodeData);
			newNode.setId(System.Convert.ToString(nodeId));
			nodeTable.put(newNode.getId(), newNode);
			fireGraphNodeInserted(newNode);
			return newNode;
		}
		
		/// <summary>
		/// Matches by reference, not by equals, and returns the first hit in table iteration order.
		/// </summary>
		public virtual GraphNode getNodeByUserObject(object userObject)
		{
			if (userObject == null)
			{
				return null;
			}
			
			java.util.Iterator i = nodeTable.values().iterator();
			while (i.hasNext())
			{
				GraphNode node = (GraphNode) i.next();
				if (userObject == node.getUserObject())
				{
					return node;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Both node ids must already be keys in nodeTable, and the edge data must carry source and
		/// target locations, or no id is drawn and null is returned.
		/// </summary>
		public virtual GraphEdge addEdge(System.String sourceNodeId, System.String targetNodeId, GraphEdgeData edgeData)
		{
			if (!nodeTable.containsKey(sourceNodeId) || !nodeTable.containsKey(targetNodeId) || edgeData == null || edgeData.getSourceLocation() == null || edgeData.getTargetLocation() == null)
			{
				return null;
			}
			
			int edgeId = idManager.newId();
			if (edgeId == - 1)
			{
				return null;
			}
			
			GraphEdge newEdge = new GraphEdge(edgeData);
			newEdge.setId(System.Convert.ToString(edgeId));
			newEdge.setSourceNodeId(sourceNodeId);
			newEdge.setTargetNodeId(targetNodeId);
			edgeTable.put(newEdge.getId(), newEdge);
			fireGraphEdgeInserted(newEdge);
			return newEdge;
		}
		
		/// <summary>
		/// Returns 1 on success and -1 on failure. A node without an id gets a fresh one; a node
		/// that brings its own id is refused if the controller already knows that id.
		/// </summary>
		public virtual int addNode(GraphNode newNode)
		{
			if (newNode.id == null)
			{
				int nodeId = idManager.newId();
				if (nodeId == - 1)
				{
					return - 1;
				}
				newNode.id = System.Convert.ToString(nodeId);
			}
			else
			{
				if (idManager.containsId(java.lang.Integer.parseInt(newNode.getId())))
				{
					return - 1;
				}
			}
			
			// Registers the id in both branches, so a later node or edge carrying the same id is
			// refused.
			idManager.addId(java.lang.Integer.parseInt(newNode.getId()));
			
			nodeTable.put(newNode.getId(), newNode);
			
			fireGraphNodeInserted(newNode);
			return 1;
		}
		
		/// <summary>
		/// Follows the same id rules and return codes as addNode(GraphNode).
		/// </summary>
		public virtual int addEdge(GraphEdge newEdge)
		{
			if (newEdge.id == null)
			{
				int edgeId = idManager.newId();
				if (edgeId == - 1)
				{
					return - 1;
				}
				newEdge.id = System.Convert.ToString(edgeId);
			}
			else
			{
				if (idManager.containsId(java.lang.Integer.parseInt(newEdge.getId())))
				{
					return - 1;
				}
			}
			
			idManager.addId(java.lang.Integer.parseInt(newEdge.getId()));
			
			edgeTable.put(newEdge.getId(), newEdge);
			
			fireGraphEdgeInserted(newEdge);
			return 1;
		}
		
		public virtual java.util.Hashtable getNodeTable()
		{
			return nodeTable;
		}
		
		public virtual java.util.Hashtable getEdgeTable()
		{
			return edgeTable;
		}

		/// <summary>
		/// Every fire method iterates over a snapshot array, so a listener that adds or removes
		/// listeners during dispatch does not disturb the current loop.
		/// </summary>
		public virtual void fireGraphNodeInserted(GraphNode gNode)
		{
			if (listeners != null)
			{
				System.Object[] listenersArray = getGraphDataListenersArray();
				for (int i = 0; i < listenersArray.Length; i++)
				{
					((GraphDataListener) listenersArray[i]).graphNodeInserted(this, gNode);
				}
			}
		}
		
		/// <summary>
		/// Scans every edge and returns a new list of those whose source id equals nodeId; an
		/// unknown id yields an empty list.
		/// </summary>
		public virtual java.util.Collection getOutputEdgesFromNode(System.String nodeId)
		{
			java.util.ArrayList outputEdges = new java.util.ArrayList();
			
			java.util.Iterator i = edgeTable.values().iterator();
			while (i.hasNext())
			{
				GraphEdge edge = (GraphEdge) i.next();
				if (edge.getSourceNodeId().Equals(nodeId))
				{
					outputEdges.add(edge);
				}
			}
			
			return outputEdges;
		}
		
		/// <summary>
		/// Mirrors getOutputEdgesFromNode, matching on the target id instead.
		/// </summary>
		public virtual java.util.Collection getInputEdgesFromNode(System.String nodeId)
		{
			java.util.ArrayList inputEdges = new java.util.ArrayList();
			
			java.util.Iterator i = edgeTable.values().iterator();
			while (i.hasNext())
			{
				GraphEdge edge = (GraphEdge) i.next();
				if (edge.getTargetNodeId().Equals(nodeId))
				{
					inputEdges.add(edge);
				}
			}
			
			return inputEdges;
		}
		
		public virtual void fireGraphEdgeRemoved(GraphEdge gEdge)
		{
			if (listeners != null)
			{
				System.Object[] listenersArray = getGraphDataListenersArray();
				for (int i = 0; i < listenersArray.Length; i++)
				{
					((GraphDataListener) listenersArray[i]).graphEdgeRemoved(this, gEdge);
				}
			}
		}
		
		public virtual void fireGraphNodeRemoved(GraphNode gNode)
		{
			if (listeners != null)
			{
				System.Object[] listenersArray = getGraphDataListenersArray();
				for (int i = 0; i < listenersArray.Length; i++)
				{
					((GraphDataListener) listenersArray[i]).graphNodeRemoved(this, gNode);
				}
			}
		}
		
		public virtual void fireGraphEdgeInserted(GraphEdge gEdge)
		{
			if (listeners != null)
			{
				System.Object[] listenersArray = getGraphDataListenersArray();
				for (int i = 0; i < listenersArray.Length; i++)
				{
					((GraphDataListener) listenersArray[i]).graphEdgeInserted(this, gEdge);
				}
			}
		}
		
		public virtual GraphNode getNodeById(System.String nodeId)
		{
			return (GraphNode) nodeTable.get(nodeId);
		}
		
		/// <summary>
		/// The new edge's end coordinates are copied from the nodes' current X and Y; they are not
		/// updated afterwards by this class.
		/// </summary>
		public virtual GraphEdge addEdge(GraphNode source, GraphNode target)
		{
			int edgeId = idManager.newId();
			if (edgeId == - 1 || source == null || target == null)
			{
				return null;
			}
			
			GraphEdge newEdge = new GraphEdge();
			newEdge.setId(System.Convert.ToString(edgeId));
			newEdge.setSourceNodeId(source.getId());
			newEdge.setTargetNodeId(target.getId());
			newEdge.setSourceX(source.getX());
			newEdge.setSourceY(source.getY());
			newEdge.setTargetX(target.getX());
			newEdge.setTargetY(target.getY());
			edgeTable.put(newEdge.getId(), newEdge);
			fireGraphEdgeInserted(newEdge);
			return newEdge;
		}
		
		/// <summary>
		/// Returns the existing node when one already holds this user object, so repeated calls do
		/// not create duplicates.
		/// </summary>
		public virtual GraphNode addNodeOnTop(System.Object newUserObject, float initialDistance, float distance)
		{
			GraphNode node = getNodeByUserObject(newUserObject);
			if (node == null)
			{
				node = new GraphNode();
				// The new node starts at (initialDistance, initialDistance) and gets a text built
				// from "nodeAt" and the current time in milliseconds.
				node.setId(System.Convert.ToString(idManager.newId()));
				node.setUserObject(newUserObject);
				node.setX((float) initialDistance);
				node.setY((float) initialDistance);
				System.Text.StringBuilder buffer = new System.Text.StringBuilder();
				buffer.Append("nodeAt");
				buffer.Append(java.lang.System.currentTimeMillis());
				node.setText(buffer.ToString());
				
				// set the place for this node
				if (!nodeTable.isEmpty())
				{
					java.util.ArrayList nodes = new java.util.ArrayList(nodeTable.values());
					// The new node itself serves as the comparator for sorting the existing nodes.
					java.util.Collections.sort(nodes, node);
					int nnodes = nodes.size();
					for (int i = 0; i < nnodes; i++)
					{
						GraphNode k = (GraphNode) nodes.get(i);
						// Each sorted node that compares closer than distance pushes the new node
						// diagonally past it. With the defaults 45 and 40, a first node k at
						// (45,45) that compares below 40 moves the new node to (85,85), and the
						// walk continues with the next k.
						if (node.compareTo(k) >= distance)
							break;
						node.setX((float) (k.getX() + distance));
						node.setY((float) (k.getY() + distance));
					}
				}
				nodeTable.put(node.getId(), node);
				
				fireGraphNodeInserted(node);
			}
			
			return node;
		}

		/// <summary>
		/// Gives an empty array rather than null when no listeners exist.
		/// </summary>
		public virtual System.Object[] getGraphDataListenersArray()
		{
			if (listeners != null)
			{
				return listeners.toArray();
			}
			else
			{
				return new System.Object[0];
			}
		}
		
		public virtual bool isEmpty()
		{
			return nodeTable.isEmpty() && edgeTable.isEmpty();
		}
		
		/// <summary>
		/// Writes the node count and each node, then the edge count and each edge;
		/// readObjectInputStream depends on this exact order.
		/// </summary>
		public override void writeObjectOutputStream(java.io.ObjectOutputStream s)
		{
			int nnodes = nodeTable.size();
			s.writeInt(nnodes);
			
			java.util.Iterator i = nodeTable.values().iterator();
			while (i.hasNext())
			{
				GraphNode node = (GraphNode) i.next();
				node.writeObjectOutputStream(s);
			}
			nnodes = edgeTable.size();
			s.writeInt(nnodes);
			
			i = edgeTable.values().iterator();
			while (i.hasNext())
			{
				GraphEdge edge = (GraphEdge) i.next();
				edge.writeObjectOutputStream(s);
			}
		}
		
		/// <summary>
		/// Nodes are read before edges, and each goes through addNode or addEdge, so ids are
		/// registered and insert events fire. An element whose id is already known returns -1 and
		/// is left out. Existing content is not cleared first.
		/// </summary>
		public override void  readObjectInputStream(java.io.ObjectInputStream s)
		{
			int nnodes = s.readInt();
			for (int i = 0; i < nnodes; i++)
			{
				GraphNode node = new GraphNode();
				node.readObjectInputStream(s);
				addNode(node);
			}
			
			int nedges = s.readInt();
			for (int i = 0; i < nedges; i++)
			{
				GraphEdge edge = new GraphEdge();
				edge.readObjectInputStream(s);
				addEdge(edge);
			}
		}
		
		public override System.Object clone()
		{
			GraphData newData = new GraphData();
			java.util.Hashtable newNodeTable = newData.getNodeTable();
			java.util.Hashtable newEdgeTable = newData.getEdgeTable();
			
			// Nodes and edges are put straight into the new tables, so the copy fires no insert
			// events. Their ids are registered in the copy's own idManager.
			java.util.Iterator ie = nodeTable.values().iterator();
			while (ie.hasNext())
			{
				GraphNode node = (GraphNode) ie.next();
				GraphNode newNode = (GraphNode) node.clone();
				newNodeTable.put(newNode.getId(), newNode);
				newData.idManager.addId(java.lang.Integer.parseInt(newNode.getId()));
			}
			
			ie = edgeTable.values().iterator();
			while (ie.hasNext())
			{
				GraphEdge edge = (GraphEdge) ie.next();
				GraphEdge newEdge = (GraphEdge) edge.clone();
				newEdgeTable.put(newEdge.getId(), newEdge);
				newData.idManager.addId(java.lang.Integer.parseInt(newEdge.getId()));
			}
			
			// The copy keeps its own IdController, so freeing an id in one graph does not affect
			// the ids handed out by the other.
			copy(newData);
			return newData;
		}
		
		/// <summary>
		/// Creates a node with empty text and no position set here.
		/// </summary>
		public virtual GraphNode addNode()
		{
			int nodeId = idManager.newId();
			if (nodeId == - 1)
			{
				return null;
			}
			System.String userText = "";
			GraphNode newNode = new GraphNode();
			newNode.setId(System.Convert.ToString(nodeId));
			newNode.setText(userText);
			nodeTable.put(newNode.getId(), newNode);
			fireGraphNodeInserted(newNode);
			return newNode;
		}
		
		/// <summary>
		/// Both edge lists are collected before anything is removed. Edges are removed and
		/// announced before the node, so when graphNodeRemoved fires, no edge in the table refers
		/// to the node any more.
		/// </summary>
		public virtual void removeNode(System.String nodeId)
		{
			GraphNode node = (GraphNode) nodeTable.get(nodeId);
			if (node != null)
			{
				java.util.Collection outputEdges = getOutputEdgesFromNode(nodeId);
				java.util.Collection inputEdges = getInputEdgesFromNode(nodeId);
				
				java.util.Iterator i = outputEdges.iterator();
				while (i.hasNext())
				{
					GraphEdge edge = (GraphEdge) i.next();
					edgeTable.remove(edge.getId());
					fireGraphEdgeRemoved(edge);
				}
				
				i = inputEdges.iterator();
				while (i.hasNext())
				{
					GraphEdge edge = (GraphEdge) i.next();
					edgeTable.remove(edge.getId());
					fireGraphEdgeRemoved(edge);
				}
				// Only the node's own id is released back to the controller here.
				idManager.deleteId(java.lang.Integer.parseInt(nodeId));
				nodeTable.remove(nodeId);
				fireGraphNodeRemoved(node);
			}
		}
		
		/// <summary>
		/// String.Equals treats a null node user id as a non-match, so nodes without one are
		/// skipped.
		/// </summary>
		public virtual GraphNode getNodeByUserId(System.String userId)
		{
			if (userId == null)
			{
				return null;
			}
			
			java.util.Iterator i = nodeTable.values().iterator();
			while (i.hasNext())
			{
				GraphNode node = (GraphNode) i.next();
				if (System.String.Equals(userId, node.getUserId()))
				{
					return node;
				}
			}
			return null;
		}
		
		/// <summary>
		/// An unknown id gives a null node, which makes addEdge(GraphNode, GraphNode) return null.
		/// </summary>
		public virtual GraphEdge addEdge(System.String sourceNodeId, System.String targetNodeId)
		{
			GraphNode source = getNodeById(sourceNodeId);
			GraphNode target = getNodeById(targetNodeId);
			return addEdge(source, target);
		}
		
		/// <summary>
		/// The id is released and the removal event is fired with whatever the table lookup
		/// returned.
		/// </summary>
		public virtual void removeEdge(System.String edgeId)
		{
			idManager.deleteId(java.lang.Integer.parseInt(edgeId));
			GraphEdge edge = (GraphEdge) edgeTable.get(edgeId);
			edgeTable.remove(edgeId);
			fireGraphEdgeRemoved(edge);
		}
		
		public virtual GraphEdge getEdgeById(System.String edgeId)
		{
			return (GraphEdge) edgeTable.get(edgeId);
		}
		
		public virtual GraphEdge getEdgeByUserObject(System.Object userObject)
		{
			if (userObject == null)
			{
				return null;
			}
			
			java.util.Iterator i = edgeTable.values().iterator();
			while (i.hasNext())
			{
				GraphEdge edge = (GraphEdge) i.next();
				if (userObject == edge.getUserObject())
				{
					return edge;
				}
			}
			return null;
		}
		
		/// <summary>
		/// A null userId never matches, because only edges with a non-null user id are compared.
		/// </summary>
		public virtual GraphEdge getEdgeByUserId(System.String userId)
		{
			java.util.Iterator i = edgeTable.values().iterator();
			while (i.hasNext())
			{
				GraphEdge edge = (GraphEdge) i.next();
				if (edge.getUserId() != null && System.String.Equals(edge.getUserId(), userId))
				{
					return edge;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Each node is given a 100-unit margin past its position. For nodes at (10,20) and
		/// (150,5), max_x is 250 and max_y is 120, so the result is 250 by 120. An empty graph
		/// gives 0 by 0.
		/// </summary>
		public virtual java.awt.Dimension getDimension()
		{
			java.util.Collection nodes = nodeTable.values();
			float max_x = 0;
			float max_y = 0;
			
			java.util.Iterator ie = nodes.iterator();
			while (ie.hasNext())
			{
				GraphNode node = (GraphNode) ie.next();
				if (max_x < (node.getX() + 100))
				{
					max_x = node.getX() + 100;
				}
				if (max_y < (node.getY() + 100))
				{
					max_y = node.getY() + 100;
				}
			}
			
			return new java.awt.Dimension((int) max_x, (int) max_y);
		}
		
		/// <summary>
		/// Lists the base description, then one line per node and one line per edge, in table
		/// iteration order.
		/// </summary>
		public override System.String toString()
		{
			System.String representation = "GraphData: " + base.toString() + "\n";
			java.util.Iterator ie = nodeTable.values().iterator();
			while (ie.hasNext())
			{
				GraphNode node = (GraphNode) ie.next();
				representation = representation + "Node: " + node.toString() + "\n";
			}
			ie = edgeTable.values().iterator();
			while (ie.hasNext())
			{
				GraphEdge edge = (GraphEdge) ie.next();
				representation = representation + "Edge: " + edge.toString() + "\n";
			}
			return representation;
		}
		
		/// <summary>
		/// The comparison runs one way over nodes only: every node here must have an equal node
		/// under the same id in obj. Edges, and any extra nodes in obj, are not compared.
		/// </summary>
		public override System.Boolean equals(System.Object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (!this.GetType().IsInstanceOfType(obj))
			{
				return false;
			}
			
			GraphData gData = (GraphData) obj;
			
			java.util.Iterator ie = nodeTable.values().iterator();
			while (ie.hasNext())
			{
				GraphNode gNode = (GraphNode) ie.next();
				GraphNode otherNode = (GraphNode) gData.nodeTable.get(gNode.id);
				if (otherNode == null)
				{
					return false;
				}
				
				if (!gNode.equals(otherNode))
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Uses a start offset of 45 and a step of 40.
		/// </summary>
		public virtual GraphNode addNodeOnTop(System.Object newUserObject)
		{
			return addNodeOnTop(newUserObject, 45, 40);
		}

		/// <summary>
		/// Creates the list on first use and ignores a listener that is already registered.
		/// </summary>
		public virtual void addGraphDataListener(GraphDataListener listener)
		{
			if (listeners == null)
			{
				listeners = new java.util.ArrayList();
			}
			if (!listeners.contains(listener))
			{
				listeners.add(listener);
			}
		}
		
		/// <summary>
		/// Resetting an empty list to null lets every fire method return early through its null
		/// check.
		/// </summary>
		public virtual void removeGraphDataListener(GraphDataListener listener)
		{
			if (listeners != null)
			{
				listeners.remove(listener);
				if (listeners.size() == 0)
				{
					listeners = null;
				}
			}
		}
		
		/// <summary>
		/// Returns a copy, so changing the returned list does not change the registered listeners.
		/// </summary>
		public virtual java.util.List getGraphDataListeners()
		{
			if (listeners != null)
			{
				return new java.util.ArrayList(listeners);
			}
			else
			{
				return new java.util.ArrayList(0);
			}
		}

		public virtual void fireStructureChanged()
		{
			if (listeners != null)
			{
				System.Object[] listenersArray = getGraphDataListenersArray();
				for (int i = 0; i < listenersArray.Length; i++)
				{
					((GraphDataListener) listenersArray[i]).structureChanged(this);
				}
			}
		}
		
		public virtual void fireGraphNodeChanged(GraphNode gNode)
		{
			if (listeners != null)
			{
				System.Object[] listenersArray = getGraphDataListenersArray();
				for (int i = 0; i < listenersArray.Length; i++)
				{
					((GraphDataListener) listenersArray[i]).graphNodeChanged(this, gNode);
				}
			}
		}
		
		public virtual void fireGraphEdgeChanged(GraphEdge gEdge)
		{
			if (listeners != null)
			{
				System.Object[] listenersArray = getGraphDataListenersArray();
				for (int i = 0; i < listenersArray.Length; i++)
				{
					((GraphDataListener) listenersArray[i]).graphEdgeChanged(this, gEdge);
				}
			}
		}		
		
		/// <summary>
		/// The setter casts its value to IdController. Replacing the controller changes which ids
		/// count as taken for all later adds and removals.
		/// </summary>
		protected internal System.Object idController {
			get {
				return idManager;
			}
			set {
				idManager = (IdController) value;
			}
		}
	}
}
