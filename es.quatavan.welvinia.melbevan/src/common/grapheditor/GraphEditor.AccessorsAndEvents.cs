/*
 * Provides the part of the graph editor panel that creates edges between two nodes, keeps the
 * per-node and per-edge bounding-box tables in step with the graph data, and exposes the editor's
 * current drawing defaults and selection. Edge creation and port refitting turn shape-local port
 * positions into canvas positions through the shared aTransform, then pick the nearest port. The
 * GraphDataListener callbacks fill missing node and edge attributes from those defaults, move the
 * selection to the new element, and repaint both the old and new selection areas. The remaining
 * methods switch editor modes, repaint single elements, run or stop a RelaxThread, render the
 * graph into an image, and pass graph-editor edits to the undo manager and back after undo or
 * redo.
 */
using System;
using System.Text;
using java.lang;
using security = java.security;
using java.security;

using IKVM.Attributes;
using ikvm.lang;

using javax.swing.undo;
using java.util;
using javax.swing;
using java.awt;
using java.awt.image;
using java.awt.geom;
using java.awt.@event;

using System.Resources;

using es.quatavan.welvinia.renvilor.app;

using es.quatavan.welvinia.melbevan.common.grapheditor.undo;

#nullable disable

namespace es.quatavan.welvinia.melbevan.common.grapheditor 
{
	////////////////////////////////////////////////////////////////
	/// class GraphEditor
	////////////////////////////////////////////////////////////////
	public partial class GraphEditor : JPanel, GraphDataListener, es.quatavan.welvinia.renvilor.app.UndoActionListener, es.quatavan.welvinia.renvilor.app.ApplicationUndoManagerListener, es.quatavan.welvinia.renvilor.app.RedoActionListener
	{
	////////////////////////////////////////////////////////////////
	/// method addEdgeOld
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 
			166, 107, 130, 159, 3, 108, 108, 108, 140, 136, 
			251, 71, 162, 230, 75, 146, 103, 104, 140, 104, 
			45, 168, 127, 4, 114, 151, 182, 146, 103, 104, 
			140, 104, 45, 168, 127, 4, 114, 119, 182, 107, 
			131, 110, 127, 10, 102, 100, 228, 60, 232, 72, 
			107, 131, 110, 127, 10, 102, 100, 228, 60, 232, 
			72, 117, 117, 117, 149, 104, 168, 223, 1, 112, 
			116, 148, 110, 110, 112, 112, 112, 112, 208, 110, 
			135, 98, 255, 59, 72, 141, 104, 109, 162, 113, 
			130, 103
		})]
		public virtual GraphEdge addEdgeOld() 
		{
			// The edge is added to the graph data first, so selectedNode and secondNode must both
			// be set, and it then takes the editor's current edge type, type id, stroke and draw
			// color. The listener's return value only serves as a veto. On null the edge is
			// removed again and the method returns null. Otherwise the edge from the graph data is
			// configured and returned, not the listener's object.
			GraphEdge edge = graphData.addEdge(selectedNode.getId(), secondNode.getId());
			edge.setEdgeType(this.edgeType);
			edge.setEdgeTypeId(this.edgeTypeId);
			edge.setStrokeId(this.strokeId);
			edge.setFgColor(this.drawColor);
			GraphEdge graphEdge;
			if (this.graphEditorListener != null) 
			{
				graphEdge = this.graphEditorListener.addEdge(selectedNode, secondNode, edge);
			}
			else 
			{
				graphEdge = edge;
			}
			if (graphEdge != null) 
			{
				// Each output port of the selected node's shape is mapped to canvas coordinates.
				// Translation is set first and rotation appended, so a point is rotated about the
				// node origin and then moved to the node's position. For example, port (10,0) on a
				// node at (100,50) with no rotation becomes (110,50). The result is kept in the
				// outPorts field.
				NodeShape nShape = getNodeShape(selectedNode.getShapeId());
				int portCount = nShape.numOutputPorts;
				Point2D.Float[] src = new Point2D.Float[portCount];
				outPorts = new Point2D.Float[portCount];
				for (int i = 0; i < portCount; i++) 
				{
					src[i] = nShape.getOutputPort(i);
				}
				// setToTranslation resets the shared transform, so a rotation left from an earlier
				// call does not carry over.
				this.aTransform.setToTranslation((double)selectedNode.getX(), (double)selectedNode.getY());
				if (selectedNode.getRotation() != 0f) 
				{
					this.aTransform.rotate((double)selectedNode.getRotation());
				}
				this.aTransform.transform(src, 0, this.outPorts, 0, portCount);
				// The second node's input ports go through the same steps and are stored in
				// inPorts.
				nShape = getNodeShape(secondNode.getShapeId());
				portCount = nShape.numInputPorts;
				src = new Point2D.Float[portCount];
				inPorts = new Point2D.Float[portCount];
				for (int i = 0; i < portCount; i++) 
				{
					src[i] = nShape.getInputPort(i);
				}
				this.aTransform.setToTranslation((double)secondNode.getX(), (double)secondNode.getY());
				if (secondNode.getRotation() != 0f) 
				{
					aTransform.rotate((double)secondNode.getRotation());
				}
				this.aTransform.transform(src, 0, this.inPorts, 0, portCount);
				// The source port is the output port nearest the second node's reference point
				// (x,y), not nearest to any of its ports. For example, out ports (110,50) and
				// (90,50) against a node at (200,50) give distances 90 and 110, so port 0 is
				// chosen. Strict < sends ties to the lowest index. Index 0 is read afterwards, so
				// each shape needs at least one port of the kind used.
				double minDistance = double.MaxValue;
				int sourcePort = 0;
				for (int i = 0; i < this.outPorts.Length; i++) 
				{
					double distance = (double)this.outPorts[i].distance((double)secondNode.getX(), (double)secondNode.getY());
					if (distance < minDistance) 
					{
						sourcePort = i;
						minDistance = distance;
					}
				}
				// Likewise, the target port is the input port nearest the selected node's
				// reference point.
				minDistance = double.MaxValue;
				int targetPort = 0;
				for (int i = 0; i < this.inPorts.Length; i++) 
				{
					double distance = (double)this.inPorts[i].distance((double)selectedNode.getX(), (double)selectedNode.getY());
					if (distance < minDistance) 
					{
						targetPort = i;
						minDistance = distance;
					}
				}
				edge.setSourceX((float)this.outPorts[sourcePort].getX());
				edge.setSourceY((float)this.outPorts[sourcePort].getY());
				edge.setTargetX((float)this.inPorts[targetPort].getX());
				edge.setTargetY((float)this.inPorts[targetPort].getY());
				edge.setSourcePortIndex(sourcePort);
				edge.setTargetPortIndex(targetPort);
				// A self-loop, where both ends share an id, is drawn as a Bezier curve. Control
				// points default to 0. X offsets of +30 apply only when both port x values are
				// non-negative, and Y offsets only when the source y is at least the target y. For
				// example, source (110,60) and target (110,40) give controls (140,90) and
				// (140,10).
				if (selectedNode.getId().Equals(secondNode.getId())) {
					float control2Y = 0f;
					float control1Y = 0f;
					float control2X = 0f;
					float control1X = 0f;
					Point2D.Float sourcePoint = (Point2D.Float)this.outPorts[edge.getSourcePortIndex()];
					Point2D.Float targetPoint = (Point2D.Float)this.inPorts[edge.getTargetPortIndex()];
					if (sourcePoint.x >= 0.0 && targetPoint.x >= 0.0) {
						control1X = (float)(sourcePoint.x + 30.0);
						control2X = (float)(targetPoint.x + 30.0);
						if (sourcePoint.y >= (double)targetPoint.y) {
							control1Y = (float)(sourcePoint.y + 30.0);
							control2Y = (float)(targetPoint.y - 30.0);
						}
					}
					edge.setControlPoints(control1X, control1Y, control2X, control2Y);
					edge.setIsBezierCurve(true);
				}
				else 
				{
					// For an edge between two different nodes, both control points sit at the
					// midpoint of the ends. Source (0,0) and target (100,40) give (50,20) twice.
					edge.setControlPoints((float)(edge.getSourceX() + edge.getTargetX()) / 2f, (float)(edge.getSourceY() + edge.getTargetY()) / 2f, (float)(edge.getSourceX() + edge.getTargetX()) / 2f, (float)(edge.getSourceY() + edge.getTargetY()) / 2f);
				}
				// The edge's bounding box is registered, so it can be hit-tested, and its
				// rectangle is the area repainted.
				this.repaint(addEdgeToBoundingBoxEdgeTable(edge));
				if (this.graphEditorUpdateListener != null) 
				{
					this.graphEditorUpdateListener.addedGraphEdge(this, edge);
				}
			}
			else 
			{
				this.graphData.removeEdge(edge.getId());
				return null;
			}
			// Focus returns to the panel so that it receives keyboard input after the edge is
			// added.
			this.requestFocusInWindow();
			return edge;
		}

	////////////////////////////////////////////////////////////////
	/// method addNodeToBoundingBoxNodeTable
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 167, 14, 109 })]
		public virtual Rectangle addNodeToBoundingBoxNodeTable(string nodeId) 
		{
			// Looks up the node by id and hands it to the GraphNode overload, whose returned
			// rectangle callers use as the repaint area.
			GraphNode graphNodeById = this.graphData.getNodeById(nodeId);
			return addNodeToBoundingBoxNodeTable(graphNodeById);
		}

	////////////////////////////////////////////////////////////////
	/// method getNodesIdAt
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 
			167, 75, 134, 121, 108, 111, 175
		})]
		public virtual Collection getNodesIdAt(int x, int y) 
		{
			// Scans every node bounding box in turn. When boxes overlap, every node whose box
			// contains the point is returned, in the table's iteration order. With no hit, the
			// list is empty.
			ArrayList arrayList = new ArrayList();
			Iterator enumerator = boundingBoxNodeTable.values().iterator();
			while (true) {
				if (!enumerator.hasNext()) {
					break;
				}
				GraphEditor.BoundingBox box = (BoundingBox)enumerator.next();
				if (box.rect.contains(x, y)) {
					(arrayList).add(box.id);
				}
			}
			return arrayList;
		}

	////////////////////////////////////////////////////////////////
	/// method addEdgeToBoundingBoxEdgeTable
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 167, 138, 109 })]
		public virtual Rectangle addEdgeToBoundingBoxEdgeTable(string edgeId) 
		{
			// Resolves the edge by id and delegates to the GraphEdge overload, which returns the
			// rectangle to repaint.
			GraphEdge graphEdgeById = this.graphData.getEdgeById(edgeId);
			return addEdgeToBoundingBoxEdgeTable(graphEdgeById);
		}

	////////////////////////////////////////////////////////////////
	/// method upDatePortsToTheLessDistance
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 
			168, 155, 134, 183, 103, 103, 136, 104, 44, 200, 
			121, 109, 178, 177, 103, 103, 136, 104, 44, 200, 
			145, 115, 146, 110, 113, 255, 7, 71, 137, 130, 
			115, 146, 110, 113, 255, 7, 72, 130
		})]
		public virtual MultipleGraphEditorUndoableEdit upDatePortsToTheLessDistance(GraphNode node) {
			// Refits every edge at this node to its nearest port and collects each port change
			// into one composite edit, so the caller can record them as a single undo step. Input
			// and output port positions are both mapped with one transform, set once for the
			// node's position and rotation.
			MultipleGraphEditorUndoableEdit multipleEdit = new MultipleGraphEditorUndoableEdit();
			NodeShape nodeShape = (NodeShape)this.nodeShapeTable.get(node.getShapeId());
			int numInputPorts = nodeShape.numInputPorts;
			Point2D.Float[] src = new Point2D.Float[numInputPorts];
			Point2D.Float[] dst = new Point2D.Float[numInputPorts];
			for (int i = 0; i < numInputPorts; i++) {
				src[i] = nodeShape.getInputPort(i);
			}
			this.aTransform.setToTranslation((double)node.getX(), (double)node.getY());
			if (node.getRotation() != 0f) {
				this.aTransform.rotate((double)node.getRotation());
			}
			this.aTransform.transform(src, 0, dst, 0, numInputPorts);
			int numOutputPorts = nodeShape.numOutputPorts;
			src = new Point2D.Float[numOutputPorts];
			Point2D.Float[] dst2 = new Point2D.Float[numOutputPorts];
			for (int j = 0; j < numOutputPorts; j++) {
				src[j] = nodeShape.getOutputPort(j);
			}
			// The transform is not reset after the input ports, so the output ports get the same
			// translation and rotation.
			this.aTransform.transform(src, 0, dst2, 0, numOutputPorts);
			Collection outputEdgesFromNode = this.graphData.getOutputEdgesFromNode(node.getId());
			Iterator enumerator = outputEdgesFromNode.iterator();
			while (enumerator.hasNext()) {
				GraphEdge edge = (GraphEdge)enumerator.next();
				// Each outgoing edge gets the output port nearest its target, and its bounding box
				// is re-registered.
				int portId = indexOfTheNearest(edge.getTarget(), dst2);
				multipleEdit.appendEdit(edge.setSourcePort((float)dst2[portId].getX(), (float)dst2[portId].getY(), portId));
				addEdgeToBoundingBoxEdgeTable(edge);
			}
			Collection inputEdgesFromNode = this.graphData.getInputEdgesFromNode(node.getId());
			Iterator enumerator2 = inputEdgesFromNode.iterator();
			while (enumerator2.hasNext()) {
				GraphEdge edge2 = (GraphEdge)enumerator2.next();
				// Each incoming edge gets the input port nearest its source.
				int portId2 = indexOfTheNearest(edge2.getSource(), dst);
				multipleEdit.appendEdit(edge2.setTargetPort((float)dst[portId2].getX(), (float)dst[portId2].getY(), portId2));
			}
			return multipleEdit;
		}

	////////////////////////////////////////////////////////////////
	/// method removeNodeShape
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 169, 135, 109, 117 })]
		public virtual void removeNodeShape(string shapeId) 
		{
			// Clearing the current default matters because graphNodeInserted copies nodeShapeId
			// into nodes that arrive without a shape. This keeps new nodes from getting a shape
			// that is no longer in the table.
			nodeShapeTable.remove(shapeId);
			if (nodeShapeId.Equals(shapeId))
			{
				nodeShapeId = null;
			}
		}

	////////////////////////////////////////////////////////////////
	/// method getNodeShapeId
	////////////////////////////////////////////////////////////////

		public virtual string getNodeShapeId()
		{
			return nodeShapeId;
		}

	////////////////////////////////////////////////////////////////
	/// method removeStroke
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 169, 163, 109, 117 })]
		public virtual void removeStroke(string strokeId) 
		{
			// Same rule for strokes: new nodes without a stroke id take this.strokeId, so a
			// removed stroke stops being the default.
			strokeTable.remove(strokeId);
			if (this.strokeId.Equals(strokeId))
			{
				this.strokeId = null;
			}
		}

	////////////////////////////////////////////////////////////////
	/// method getStrokeId
	////////////////////////////////////////////////////////////////

		public virtual string getStrokeId()
		{
			return strokeId;
		}

	////////////////////////////////////////////////////////////////
	/// method getDrawColor
	////////////////////////////////////////////////////////////////

		public virtual Color getDrawColor()
		{
			return drawColor;
		}

		public virtual Color getFillColor()
		{
			return fillColor;
		}

	////////////////////////////////////////////////////////////////
	/// method setRenderQualityHigh
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 169, 203, 108, 208, 208, 208, 208, 102 })]
		public virtual void setRenderQualityHigh() 
		{
			// Sets quality-over-speed hints for antialiasing, color, rendering and text on the
			// panel's graphics context, then requests a repaint.
			Graphics2D graphics2D = (Graphics2D)this.getGraphics();
			graphics2D.setRenderingHint(RenderingHints.KEY_ANTIALIASING, RenderingHints.VALUE_ANTIALIAS_ON);
			graphics2D.setRenderingHint(RenderingHints.KEY_COLOR_RENDERING, RenderingHints.VALUE_COLOR_RENDER_QUALITY);
			graphics2D.setRenderingHint(RenderingHints.KEY_RENDERING, RenderingHints.VALUE_RENDER_QUALITY);
			graphics2D.setRenderingHint(RenderingHints.KEY_TEXT_ANTIALIASING, RenderingHints.VALUE_TEXT_ANTIALIAS_ON);
			this.repaint();
		}

	////////////////////////////////////////////////////////////////
	/// method setRenderQualityLow
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 169, 226, 108, 208, 208, 208, 208, 102 })]
		public virtual void setRenderQualityLow() 
		{
			// The speed-over-quality mirror of setRenderQualityHigh, with antialiasing turned off.
			Graphics2D graphics2D = (Graphics2D)this.getGraphics();
			graphics2D.setRenderingHint(RenderingHints.KEY_ANTIALIASING, RenderingHints.VALUE_ANTIALIAS_OFF);
			graphics2D.setRenderingHint(RenderingHints.KEY_COLOR_RENDERING, RenderingHints.VALUE_COLOR_RENDER_SPEED);
			graphics2D.setRenderingHint(RenderingHints.KEY_RENDERING, RenderingHints.VALUE_RENDER_SPEED);
			graphics2D.setRenderingHint(RenderingHints.KEY_TEXT_ANTIALIASING, RenderingHints.VALUE_TEXT_ANTIALIAS_OFF);
			this.repaint();
		}

	////////////////////////////////////////////////////////////////
	/// method getSelectedNodeUserId
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 170, 0, 136, 174 })]
		public virtual string getSelectedNodeUserId() 
		{
			// Returns null when no node is selected.
			if (this.selectedNode != null)
			{
				return this.selectedNode.getUserId();
			}
			return null;
		}

	////////////////////////////////////////////////////////////////
	/// method getSelectedEdgeUserId
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 170, 36, 136, 174 })]
		public virtual string getSelectedEdgeUserId() 
		{
			// Returns null when no edge is selected.
			if (this.selectedEdge != null)
			{
				return this.selectedEdge.getUserId();
			}
			return null;
		}

	////////////////////////////////////////////////////////////////
	/// method getEdgeType
	////////////////////////////////////////////////////////////////

		public virtual int getEdgeType()
		{
			return edgeType;
		}

	////////////////////////////////////////////////////////////////
	/// method setEdgeTypeId
	////////////////////////////////////////////////////////////////

		public virtual void setEdgeTypeId(string edgeTypeId)
		{
			this.edgeTypeId = edgeTypeId;
		}

	////////////////////////////////////////////////////////////////
	/// method getEdgeTypeId
	////////////////////////////////////////////////////////////////

		public virtual string getEdgeTypeId()
		{
			return edgeTypeId;
		}

	////////////////////////////////////////////////////////////////
	/// method getSelectedGraphElement
	////////////////////////////////////////////////////////////////

		public virtual GraphElement getSelectedGraphElement()
		{
			// A selected node takes precedence over a selected edge. The selection code in this
			// class clears one whenever it sets the other.
			if (selectedNode != null)
			{
				return selectedNode;
			}
			return selectedEdge;
		}

	////////////////////////////////////////////////////////////////
	/// method getSelectedGraphNode
	////////////////////////////////////////////////////////////////

		public virtual GraphNode getSelectedGraphNode()
		{
			return selectedNode;
		}

	////////////////////////////////////////////////////////////////
	/// method getSelectedGraphEdge
	////////////////////////////////////////////////////////////////

		public virtual GraphEdge getSelectedGraphEdge()
		{
			return selectedEdge;
		}

	////////////////////////////////////////////////////////////////
	/// method setSelectedGraphElementByUserObject
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 170, 174, 103, 135 })]
		public virtual void setSelectedGraphElementByUserObject(object userObject) 
		{
			// Tries the node lookup first, then the edge lookup, with the same object.
			setSelectedGraphNodeByUserObject(userObject);
			setSelectedGraphEdgeByUserObject(userObject);
		}

	////////////////////////////////////////////////////////////////
	/// method setSelectedGraphEdgeByUserId
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 
			171, 52, 141, 196, 103, 103, 103, 135, 140, 124, 
			135, 104, 146, 99, 119, 106, 137, 99, 119, 106, 
			135
		})]
		public virtual void setSelectedGraphEdgeByUserId(string userId) 
		{
			// An unknown user id leaves the selection and the display unchanged. The old selection
			// is captured before it is replaced, so its area can be repainted afterwards to erase
			// its highlight.
			GraphEdge graphEdgeByUserId = this.graphData.getEdgeByUserId(userId);
			if (graphEdgeByUserId == null) 
			{
				return;
			}
			GraphNode graphNode = this.selectedNode;
			GraphEdge graphEdge = this.selectedEdge;
			this.selectedNode = null;
			this.selectedEdge = graphEdgeByUserId;
			// Runs for the newly selected edge before its region is repainted.
			computeInOutPortsEdge(this.selectedEdge);
			Rectangle rectangle1 = new Rectangle(getEdgeBoundingBox(this.selectedEdge.getId()));
			this.repaint(rectangle1);
			// Listeners are told about the new selection before the old selection's area is
			// repainted.
			if (this.graphEditorUpdateListener != null)
			{
				this.graphEditorUpdateListener.selectedGraphEdge(this, this.selectedEdge);
			}
			// Only one of the old node or old edge is repainted, node first. The 10-pixel growth
			// covers drawing that extends past the stored box.
			if (graphNode != null) 
			{
				Rectangle rectangle2 = new Rectangle(getNodeBoundingBox(graphNode.getId()));
				rectangle2.grow(10, 10);
				this.repaint(rectangle2);
			}
			else if (graphEdge != null) 
			{
				Rectangle rectangle2 = new Rectangle(getEdgeBoundingBox(graphEdge.getId()));
				rectangle2.grow(10, 10);
				this.repaint(rectangle2);
			}
		}

	////////////////////////////////////////////////////////////////
	/// method startRelaxGraphData
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 174, 26, 108, 107 })]
		public virtual void startRelaxGraphData() 
		{
			// Each call starts a new RelaxThread. Only the most recent one is held, and
			// stopRelaxGraphData acts on that one.
			this.currentRelaxThread = new RelaxThread(this);
			this.currentRelaxThread.start();
		}

	////////////////////////////////////////////////////////////////
	/// method stopRelaxGraphData
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 174, 30, 104, 107 })]
		public virtual void stopRelaxGraphData() 
		{
			// Does nothing if no relax thread has ever been started.
			if (this.currentRelaxThread != null) 
			{
				this.currentRelaxThread.stopThread();
			}
		}

	////////////////////////////////////////////////////////////////
	/// method getImage
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 
			174, 77, 108, 223, 3, 108, 116, 135
		})]
		public virtual BufferedImage getImage() 
		{
			Dimension dimension = graphData.getDimension();
			// The image has no alpha. Its size comes from
			// the graph data, not the panel, and a width or height of 0 makes the constructor
			// throw.
			BufferedImage bufferedImage = new BufferedImage((int)dimension.getWidth(), (int)dimension.getHeight(), BufferedImage.TYPE_INT_RGB);
			Graphics2D graphics2D = (Graphics2D)bufferedImage.getGraphics();
			// The clip covers the whole image, so paintComponent draws the full graph into it
			// rather than only a dirty region.
			graphics2D.setClip(0, 0, bufferedImage.getWidth(), bufferedImage.getHeight());
			paintComponent(graphics2D);
			return bufferedImage;
		}

	////////////////////////////////////////////////////////////////
	/// method structureChanged
	////////////////////////////////////////////////////////////////	

		public virtual void structureChanged(GraphData gData)
		{
		}

	////////////////////////////////////////////////////////////////
	/// method graphNodeChanged
	////////////////////////////////////////////////////////////////

		public virtual void graphNodeChanged(GraphData gData, GraphNode gNode)
		{
		}

	////////////////////////////////////////////////////////////////
	/// method graphNodeInserted
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 174, 125, 136, 140, 136, 140, 136, 140, 136, 172, 103, 135, 103, 135, 141, 131, 183, 106, 135, 131, 183, 106, 167, 136, 173, 135 })]
		public virtual void graphNodeInserted(GraphData gData, GraphNode node) 
		{
			// Attributes the inserted node lacks are filled from the editor's current defaults.
			// The background takes drawColor, the same as the foreground. The new node then
			// becomes the selection.
			if (node.getShapeId() == null)
			{
				node.setShapeId(nodeShapeId);
			}
			if (node.getStrokeId() == null)
			{
				node.setStrokeId(strokeId);
			}
			if (node.getFgColor() == null)
			{
				node.setFgColor(drawColor);
			}
			if (node.getBgColor() == null)
			{
				node.setBgColor(drawColor);
			}
			// The previous selection is kept so its area can be repainted. Unlike in
			// setSelectedGraphEdgeByUserId, both the old node and the old edge are checked
			// independently.
			GraphNode graphNode = this.selectedNode;
			GraphEdge graphEdge = this.selectedEdge;
			this.selectedNode = node;
			this.selectedEdge = null;
			// Registering the node's bounding box makes it hit-testable, and the returned
			// rectangle is the area repainted.
			this.repaint(addNodeToBoundingBoxNodeTable(node));
			if (graphNode != null) 
			{
				Rectangle rectangle = new Rectangle(getNodeBoundingBox(graphNode.getId()));
				rectangle.grow(10, 10);
				this.repaint(rectangle);
			}
			if (graphEdge != null) 
			{
				Rectangle rectangle = new Rectangle(getEdgeBoundingBox(graphEdge.getId()));
				rectangle.grow(10, 10);
				this.repaint(rectangle);
			}
			// Listeners hear about the node after it is selected and painted.
			if (this.graphEditorUpdateListener != null) 
			{
				this.graphEditorUpdateListener.addedGraphNode(this, node);
			}
			this.requestFocusInWindow();
		}

	////////////////////////////////////////////////////////////////
	/// method graphNodeRemoved
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 
			174, 187, 131, 109, 140, 105, 167, 106, 199
		})]
		public virtual void graphNodeRemoved(GraphData gData, GraphNode gNode) 
		{
			// The box is read before the table entry is removed, because afterwards the id can no
			// longer be looked up. The selection is cleared only if it is this very object, since
			// the test compares references.
			if (gNode != null) 
			{
				Rectangle nodeBoundingBox = getNodeBoundingBox(gNode.getId());
				removeNodeInBoundingBoxNodeTable(gNode.getId());
				if (this.selectedNode == gNode)
				{
					this.selectedNode = null;
				}
				nodeBoundingBox.grow(10, 10);
				this.repaint(nodeBoundingBox);
			}
		}

	////////////////////////////////////////////////////////////////
	/// method graphEdgeChanged
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 174, 212, 108, 136, 140, 136, 172, 103, 135, 103, 135, 141, 131, 183, 106, 135, 131, 183, 106, 167, 136, 173, 135 })]
		public virtual void graphEdgeChanged(GraphData gData, GraphEdge edge) 
		{
			// The editor's current edge type always overwrites the edge's own. The type id and
			// color are filled only when missing. The changed edge becomes the selection, and
			// listeners are told through addedGraphEdge.
			edge.setEdgeType(this.edgeType);
			if (edge.getEdgeTypeId() == null)
			{
				edge.setEdgeTypeId(edgeTypeId);
			}
			if (edge.getFgColor() == null)
			{
				edge.setFgColor(drawColor);
			}
			// The previous selection is captured before it is overwritten, so both the old node
			// and the old edge areas, grown by 10 pixels, can be repainted.
			GraphNode graphNode = this.selectedNode;
			GraphEdge graphEdge = this.selectedEdge;
			this.selectedEdge = edge;
			this.selectedNode = null;
			this.repaint(addEdgeToBoundingBoxEdgeTable(edge));
			if (graphNode != null) 
			{
				Rectangle rectangle = new Rectangle(getNodeBoundingBox(graphNode.getId()));
				rectangle.grow(10, 10);
				this.repaint(rectangle);
			}
			if (graphEdge != null) 
			{
				Rectangle rectangle = new Rectangle(getEdgeBoundingBox(graphEdge.getId()));
				rectangle.grow(10, 10);
				this.repaint(rectangle);
			}
			if (this.graphEditorUpdateListener != null) 
			{
				this.graphEditorUpdateListener.addedGraphEdge(this, edge);
			}
			this.requestFocusInWindow();
		}

	////////////////////////////////////////////////////////////////
	/// method graphEdgeInserted
	////////////////////////////////////////////////////////////////

		public virtual void graphEdgeInserted(GraphData gData, GraphEdge gEdge)
		{
			// As for nodes, an edge added to the data gets its bounding box, so it can be selected.
			this.repaint(addEdgeToBoundingBoxEdgeTable(gEdge));
		}

	////////////////////////////////////////////////////////////////
	/// method graphEdgeRemoved
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 
			175, 22, 99, 109, 140, 105, 167, 99, 106, 199
		})]
		public virtual void graphEdgeRemoved(GraphData gData, GraphEdge gEdge) 
		{
			if (gEdge != null) 
			{
				// The box is read before removal. When the edge had no box, the result is null and
				// nothing is repainted.
				Rectangle edgeBoundingBox = getEdgeBoundingBox(gEdge.getId());
				removeEdgeInBoundingBoxEdgeTable(gEdge.getId());
				// The selection is cleared only if it is this exact edge object, compared by
				// reference.
				if (this.selectedEdge == gEdge)
				{
					this.selectedEdge = null;
				}
				if (edgeBoundingBox != null) 
				{
					edgeBoundingBox.grow(10, 10);
					this.repaint(edgeBoundingBox);
				}
			}
		}

	////////////////////////////////////////////////////////////////
	/// method getEditorMode
	////////////////////////////////////////////////////////////////

		public virtual int getEditorMode()
		{
			return editorMode;
		}

	////////////////////////////////////////////////////////////////
	/// method setEditorMode
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 
			175, 69, 222, 102, 194, 102, 194, 103, 194, 102, 
			194, 102, 162, 223, 16
		})]
		public virtual void setEditorMode(int mode) 
		{
			// Modes -1, 0, 2 and 3 go through their dedicated setters. Mode 1 only stores the
			// value, with no other setup. Any other value, for example 4, throws
			// IllegalArgumentException.
			switch (mode) 
			{
			case -1:
				setShowMode();
				return;
			case 0:
				setSelectModifyMode();
				return;
			case 1:
				this.editorMode = mode;
				return;
			case 2:
				setAddNodeMode();
				return;
			case 3:
				setAddEdgeMode();
				return;
			}
			string message = new java.lang.StringBuilder().append("Udefined mode '").append(mode).append("'.").toString();
			throw new java.lang.IllegalArgumentException(message);
		}

	////////////////////////////////////////////////////////////////
	/// method repaintNode
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 
			175, 110, 163, 151, 131, 109, 204, 173
		})]
		public virtual void repaintNode(GraphNode node) 
		{
			// The node's old box, grown by 5 pixels, is repainted first to erase what was drawn
			// there. Then the box is rebuilt from the node's current state and that area
			// repainted. grow changes the rectangle held in the table itself.
			if (node != null) 
			{
				BoundingBox boundingBox = (BoundingBox)boundingBoxNodeTable.get(node.getId());
				if (boundingBox != null) 
				{
					boundingBox.rect.grow(5, 5);
					this.repaint(boundingBox.rect);
				}
				this.repaint(addNodeToBoundingBoxNodeTable(node));
			}
		}

	////////////////////////////////////////////////////////////////
	/// method repaintEdge
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 
			175, 134, 166, 151, 131, 105, 135, 109, 204, 104, 
			105, 135, 167
		})]
		public virtual void repaintEdge(GraphEdge edge) 
		{
			// Works like repaintNode, erasing the old box and then rebuilding it. For the selected
			// edge, computeInOutPortsEdge runs both before the erase and after the box is rebuilt.
			if (edge != null) 
			{
				BoundingBox boundingBox = (BoundingBox)boundingBoxEdgeTable.get(edge.getId());
				if (boundingBox != null) 
				{
					if (selectedEdge == edge)
					{
						computeInOutPortsEdge(edge);
					}
					boundingBox.rect.grow(5, 5);
					this.repaint(boundingBox.rect);
				}
				Rectangle edgeBoundingBox = addEdgeToBoundingBoxEdgeTable(edge);
				if (selectedEdge == edge)
				{
					computeInOutPortsEdge(edge);
				}
				this.repaint(edgeBoundingBox);
			}
		}

	////////////////////////////////////////////////////////////////
	/// method addEdit
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 175, 167, 136, 173 })]
		protected internal virtual void addEdit(UndoableEdit edit) 
		{
			// Without an undo manager, the edit is dropped and nothing is recorded.
			if (undoManager != null)
			{
				undoManager.addEdit(edit);
			}
		}

	////////////////////////////////////////////////////////////////
	/// method undoActionDone
	////////////////////////////////////////////////////////////////
		
		[LineNumberTable(new byte[] { 175, 215, 248, 69, 241, 69 })]
		public virtual void undoActionDone(ApplicationUndoManagerEvent @event) 
		{
			// Only edits made by a graph editor are handled, and only while this panel is visible.
			// The elements those edits touched are then brought back in sync.
			if (@event != null && @event.getEdit() is GraphEditorUndoableEdit && this.isVisible()) 
			{
				synchronizeModifiedGraphElementsOf((GraphEditorUndoableEdit)@event.getEdit());
			}
		}

	////////////////////////////////////////////////////////////////
	/// method redoActionDone
	////////////////////////////////////////////////////////////////

		[LineNumberTable(new byte[] { 175, 238, 248, 69, 241, 69 })]
		public virtual void redoActionDone(ApplicationUndoManagerEvent @event) 
		{
			// Mirrors undoActionDone for redo, with the same type and visibility checks.
			if (@event != null && @event.getEdit() is GraphEditorUndoableEdit && this.isVisible()) 
			{
				synchronizeModifiedGraphElementsOf((GraphEditorUndoableEdit)@event.getEdit());
			}
		}
	}
}
