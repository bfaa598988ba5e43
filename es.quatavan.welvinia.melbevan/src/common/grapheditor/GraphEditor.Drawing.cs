/*
 * Builds and paints a node-and-edge graph on a Swing panel. addEdge creates an edge between the
 * selected node and a second node in the graph data. It picks an output port on the source and an
 * input port on the target, after moving each shape's port points into panel coordinates, then
 * sets control points. It registers the edge's bounding box, lets the editor listener reject the
 * edge, and repaints the touched areas. The paint helpers take nodes or edges whose cached
 * bounding boxes meet a clip rectangle, then draw shapes, labels and the selection highlight. The
 * shared aTransform field is reset by each method before use.
 */
namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using java.awt;
	using java.awt.geom;
	using java.lang;
	using java.util;

	public partial class GraphEditor : javax.swing.JPanel, GraphDataListener, es.quatavan.welvinia.renvilor.app.UndoActionListener, es.quatavan.welvinia.renvilor.app.ApplicationUndoManagerListener, java.util.EventListener, es.quatavan.welvinia.renvilor.app.RedoActionListener
	{
		[LineNumberTable(new byte[]
		{
			165, 189, 98, 103, 167, 159, 3, 108, 108, 108, 140, 130, 230, 75, 147, 105,
			133, 113, 130, 105, 141, 105, 46, 168, 127, 4, 114, 151, 183, 147, 105, 133,
			113, 130, 105, 141, 105, 46, 168, 127, 4, 114, 119, 183, 107, 131, 110, 127,
			10, 102, 100, 228, 60, 232, 72, 107, 131, 142, 127, 0, 102, 100, 228, 59,
			232, 73, 117, 117, 117, 149, 104, 168, 223, 1, 112, 116, 148, 110, 110, 112,
			112, 112, 112, 208, 110, 135, 130, 255, 59, 73, 136, 104, 249, 71, 131, 113,
			162, 103, 135, 146, 131, 120, 107, 136, 131, 120, 107, 168, 104, 141, 103
		})]
		public virtual GraphEdge addEdge()
		{
			// The previous selection is kept in locals so its screen area can be repainted after
			// the fields are overwritten below.
			GraphNode selectedNode = this.selectedNode;
			GraphEdge selectedEdge = this.selectedEdge;
			// The graph data may refuse the edge by returning null; then nothing else is touched
			// and no listener is told.
			GraphEdge graphEdge = this.graphData.addEdge(this.selectedNode.getId(), this.secondNode.getId());
			if (graphEdge == null)
			{
				return null;
			}
			// The new edge takes the editor's current edge type, stroke and drawing colour.
			graphEdge.setEdgeType(this.edgeType);
			graphEdge.setEdgeTypeId(this.edgeTypeId);
			graphEdge.setStrokeId(this.strokeId);
			graphEdge.setFgColor(this.drawColor);
			// With no editor listener the edge is accepted as is, because this value stays
			// non-null.
			GraphEdge acceptedEdge = graphEdge;
			if (graphEdge != null)
			{
				// The source shape needs at least one output port; otherwise the edge just added
				// to the graph data is removed again and null is returned.
				NodeShape nodeShape = this.getNodeShape(this.selectedNode.getShapeId());
				int numOutputPorts = nodeShape.numOutputPorts;
				if (numOutputPorts <= 0)
				{
					this.graphData.removeEdge(graphEdge.getId());
					return null;
				}
				// Port points come from the shape in its own local coordinates; outPorts is a
				// field, so the panel-space points stay available after this call.
				Point2D.Float[] shapePorts = new Point2D.Float[numOutputPorts];
				this.outPorts = new Point2D.Float[numOutputPorts];
				for (int i = 0; i < numOutputPorts; i++)
				{
					shapePorts[i] = nodeShape.getOutputPort(i);
				}
				// Translation is set first and rotation applied after, so a port is rotated about
				// the node origin and then moved. Example: port (10,0), rotation pi/2, node at
				// (100,50) gives (0,10) and then (100,60).
				this.aTransform.setToTranslation((double)this.selectedNode.getX(), (double)this.selectedNode.getY());
				if (this.selectedNode.getRotation() != 0f)
				{
					this.aTransform.rotate((double)this.selectedNode.getRotation());
				}
				this.aTransform.transform(shapePorts, 0, this.outPorts, 0, numOutputPorts);
				// The same steps are repeated for the target shape's input ports; the count
				// variable is reused for the input-port count.
				nodeShape = this.getNodeShape(this.secondNode.getShapeId());
				numOutputPorts = nodeShape.numInputPorts;
				if (numOutputPorts <= 0)
				{
					this.graphData.removeEdge(graphEdge.getId());
					return null;
				}
				shapePorts = new Point2D.Float[numOutputPorts];
				this.inPorts = new Point2D.Float[numOutputPorts];
				for (int j = 0; j < numOutputPorts; j++)
				{
					shapePorts[j] = nodeShape.getInputPort(j);
				}
				this.aTransform.setToTranslation((double)this.secondNode.getX(), (double)this.secondNode.getY());
				if (this.secondNode.getRotation() != 0f)
				{
					this.aTransform.rotate((double)this.secondNode.getRotation());
				}
				this.aTransform.transform(shapePorts, 0, this.inPorts, 0, numOutputPorts);
				// Starting at the largest double means the first port always becomes the initial
				// best. The strict less-than keeps the lowest index on ties.
				double minDistance = 1.7976931348623157E+308;
				int sourcePort = 0;
				int outIndex = 0;
				while (outIndex < this.outPorts.Length)
				{
					// The source port chosen is the output port closest to the second node's
					// position. Example: output ports at (110,50) and (90,50), target node at
					// (200,50): distances 90 and 110, so port 0 wins.
					double distance = (double)this.outPorts[outIndex].distance((double)this.secondNode.getX(), (double)this.secondNode.getY());
					if (distance < minDistance)
					{
						sourcePort = outIndex;
						minDistance = distance;
					}
					outIndex++;
				}
				minDistance = 1.7976931348623157E+308;
				int targetPort = 0;
				int inIndex = 0;
				while (inIndex < this.inPorts.Length)
				{
					// The target port is the input port closest to currentX/currentY, not to the
					// source node.
					double distance = (double)this.inPorts[inIndex].distance(this.currentX, this.currentY);
					if (distance < minDistance)
					{
						targetPort = inIndex;
						minDistance = distance;
					}
					inIndex++;
				}
				// The edge end points are the chosen panel-space port points, stored as floats
				// together with their indexes.
				graphEdge.setSourceX((float)this.outPorts[sourcePort].getX());
				graphEdge.setSourceY((float)this.outPorts[sourcePort].getY());
				graphEdge.setTargetX((float)this.inPorts[targetPort].getX());
				graphEdge.setTargetY((float)this.inPorts[targetPort].getY());
				graphEdge.setSourcePortIndex(sourcePort);
				graphEdge.setTargetPortIndex(targetPort);
				// When both ends are the same node, the edge becomes a Bezier loop. Control points
				// stay at 0 unless both port x values are non-negative; then both are pushed 30 to
				// the right. The y values move only when the source y is not above the target y.
				// Example: source (120,40), target (120,20) gives control points (150,70) and
				// (150,-10).
				if (String.instancehelper_equals(this.selectedNode.getId(), this.secondNode.getId()))
				{
					float control2Y;
					float control2X;
					float control1Y;
					float control1X;
					control1X = (control1Y = (control2X = (control2Y = 0f)));
					Point2D.Float sourcePoint = (Point2D.Float)this.outPorts[graphEdge.getSourcePortIndex()];
					Point2D.Float targetPoint = (Point2D.Float)this.inPorts[graphEdge.getTargetPortIndex()];
					bool sourceXNonNegative = sourcePoint.x >= 0f;
					if (sourceXNonNegative)
					{
						bool targetXNonNegative = targetPoint.x >= 0f;
						if (targetXNonNegative)
						{
							control1X = sourcePoint.x + 30f;
							control2X = targetPoint.x + 30f;
							bool sourceBelowTarget = sourcePoint.y >= targetPoint.y;
							if (sourceBelowTarget)
							{
								control1Y = sourcePoint.y + 30f;
								control2Y = targetPoint.y - 30f;
							}
						}
					}
					graphEdge.setControlPoints(control1X, control1Y, control2X, control2Y);
					graphEdge.setIsBezierCurve(true);
				}
				else
				{
					// For two different nodes, both control points sit at the midpoint of the end
					// points. Example: source (0,0) and target (100,40) give (50,20) twice.
					graphEdge.setControlPoints((graphEdge.getSourceX() + graphEdge.getTargetX()) / 2f, (graphEdge.getSourceY() + graphEdge.getTargetY()) / 2f, (graphEdge.getSourceX() + graphEdge.getTargetX()) / 2f, (graphEdge.getSourceY() + graphEdge.getTargetY()) / 2f);
				}
			}
			// The bounding box is registered before the listener runs, so getEdgeBoundingBox can
			// serve the repaint below.
			this.addEdgeToBoundingBoxEdgeTable(graphEdge);
			if (this.graphEditorListener != null)
			{
				// The listener can reject the edge by returning null. Only that null test uses its
				// result; graphEdge itself is what is selected and returned.
				acceptedEdge = this.graphEditorListener.addEdge(this.selectedNode, this.secondNode, graphEdge);
			}
			if (acceptedEdge == null)
			{
				this.graphData.removeEdge(graphEdge.getId());
				return null;
			}
			// The new edge becomes the selection and the node selection is cleared, so the paint
			// pass no longer highlights the node.
			this.selectedEdge = graphEdge;
			this.selectedNode = null;
			this.repaint(this.getEdgeBoundingBox(graphEdge.getId()));
			// The old node and edge areas are grown by 10 pixels on each side before repainting,
			// so outlines and port marks drawn past the box are cleared. Example: box
			// (40,40,20,20) becomes (30,30,40,40).
			bool hadSelectedNode = selectedNode != null;
			if (hadSelectedNode)
			{
				Rectangle dirtyRect = new Rectangle(this.getNodeBoundingBox(selectedNode.getId()));
				dirtyRect.grow(10, 10);
				this.repaint(dirtyRect);
			}
			bool hadSelectedEdge = selectedEdge != null;
			if (hadSelectedEdge)
			{
				Rectangle dirtyRect = new Rectangle(this.getEdgeBoundingBox(selectedEdge.getId()));
				dirtyRect.grow(10, 10);
				this.repaint(dirtyRect);
			}
			bool hasUpdateListener = this.graphEditorUpdateListener != null;
			if (hasUpdateListener)
			{
				this.graphEditorUpdateListener.addedGraphEdge(this, graphEdge);
			}
			// Focus returns to the panel so keyboard input reaches it after the edge is placed.
			this.requestFocusInWindow();
			return graphEdge;
		}

		[LineNumberTable(new byte[]
		{
			170, 97, 108, 140, 108, 108, 140, 108, 140, 135
		})]
		public virtual void setShowMode()
		{
			// Every mouse and motion listener of the three editing modes is removed, along with
			// the key listener of the select mode, so the panel no longer reacts to input. An
			// editorMode of -1 marks this state.
			base.removeMouseListener(this.addNodeMouseListener);
			base.removeMouseMotionListener(this.addNodeMouseListener);
			base.removeMouseListener(this.selectAndModifyMouseListener);
			base.removeMouseMotionListener(this.selectAndModifyMouseListener);
			base.removeKeyListener(this.selectAndModifyMouseListener);
			base.removeMouseListener(this.addEdgeMouseListener);
			base.removeMouseMotionListener(this.addEdgeMouseListener);
			this.editorMode = -1;
		}

		[LineNumberTable(new byte[]
		{
			167, 118, 118, 136, 108, 136, 130
		})]
		public virtual void buildBoundingBoxEdgeTable()
		{
			// Registers a box for each edge now in the graph data's edge table.
			// getEdgesIntersectRect only sees edges registered here or through addEdge.
			Iterator iterator = this.graphData.getEdgeTable().values().iterator();
			while (iterator.hasNext())
			{
				GraphEdge edge = (GraphEdge)iterator.next();
				this.addEdgeToBoundingBoxEdgeTable(edge);
			}
		}

		[LineNumberTable(new byte[]
		{
			166, 250, 118, 136, 108, 136, 130
		})]
		public virtual void buildBoundingBoxNodeTable()
		{
			// Registers a box for each node in the graph data's node table. getNodesIntersectRect
			// depends on this table being filled.
			Iterator iterator = this.graphData.getNodeTable().values().iterator();
			while (iterator.hasNext())
			{
				GraphNode node = (GraphNode)iterator.next();
				this.addNodeToBoundingBoxNodeTable(node);
			}
		}

		[LineNumberTable(new byte[]
		{
			167, 230, 134, 121, 108, 110, 186
		})]
		public virtual Collection getEdgesIntersectRect(Rectangle clipRect)
		{
			// Does a linear scan over every cached box and looks up each matching edge by id.
			// Rectangle.intersects is false for an empty clip, and for rectangles that only touch
			// at an edge.
			ArrayList edges = new ArrayList();
			Iterator iterator = this.boundingBoxEdgeTable.values().iterator();
			while (iterator.hasNext())
			{
				GraphEditor.BoundingBox boundingBox = (GraphEditor.BoundingBox)iterator.next();
				bool intersects = boundingBox.rect.intersects(clipRect);
				if (intersects)
				{
					edges.add(this.graphData.getEdgeById(boundingBox.id));
				}
			}
			return edges;
		}

		[LineNumberTable(new byte[]
		{
			167, 91, 134, 121, 108, 110, 186
		})]
		public virtual Collection getNodesIntersectRect(Rectangle clipRect)
		{
			// Same scan as for edges, over the node boxes. The result follows the table's
			// iteration order, which is the order drawNodes paints in.
			ArrayList nodes = new ArrayList();
			Iterator iterator = this.boundingBoxNodeTable.values().iterator();
			while (iterator.hasNext())
			{
				GraphEditor.BoundingBox boundingBox = (GraphEditor.BoundingBox)iterator.next();
				bool intersects = boundingBox.rect.intersects(clipRect);
				if (intersects)
				{
					nodes.add(this.graphData.getNodeById(boundingBox.id));
				}
			}
			return nodes;
		}

		[LineNumberTable(new byte[]
		{
			164, 72, 171, 102, 103, 136, 108, 114, 108, 136,
			162
		})]
		public virtual void drawEdges(Graphics2D g2, Collection edges)
		{
			// A null or empty collection draws nothing. One BezierCurve is reused for all edges,
			// with stroke and colour set before each edge.
			bool hasEdges = edges != null && !edges.isEmpty();
			if (hasEdges)
			{
				BezierCurve bezierCurve = new BezierCurve();
				Iterator iterator = edges.iterator();
				while (iterator.hasNext())
				{
					GraphEdge edge = (GraphEdge)iterator.next();
					g2.setStroke(this.getStroke(edge.getStrokeId()));
					g2.setColor(edge.getFgColor());
					bezierCurve.drawEdge(g2, edge);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			161, 48, 114, 108, 121, 109, 178, 109, 113, 108,
			108, 103, 108, 114, 172
		})]
		public virtual void drawNodes(Graphics2D g2, Collection nodeCol)
		{
			Iterator iterator = nodeCol.iterator();
			while (iterator.hasNext())
			{
				GraphNode graphNode = (GraphNode)iterator.next();
				this.aTransform.setToTranslation((double)graphNode.getX(), (double)graphNode.getY());
				bool rotated = graphNode.getRotation() != 0f;
				if (rotated)
				{
					this.aTransform.rotate((double)graphNode.getRotation());
				}
				NodeShape nodeShape = this.getNodeShape(graphNode.getShapeId());
				// The shape path is cloned because transforming in place would move the shared
				// shape for every node that uses it. The clone is filled with the background
				// colour and then outlined with the foreground colour and the node's stroke.
				GeneralPath shapePath = (GeneralPath)nodeShape.path.clone();
				shapePath.transform(this.aTransform);
				g2.setColor(graphNode.getBgColor());
				g2.fill(shapePath);
				g2.setColor(graphNode.getFgColor());
				g2.setStroke(this.getStroke(graphNode.getStrokeId()));
				g2.draw(shapePath);
			}
		}

		[LineNumberTable(new byte[]
		{
			161, 150, 108, 135, 114, 108, 108, 109, 136, 103,
			98, 99, 98, 99, 131, 112, 101, 149, 152, 106,
			102, 102, 168, 141, 203, 98, 99, 108, 112, 101,
			143, 146, 102, 106, 255, 11, 55, 235, 82, 235,
			70, 152, 110, 142, 109, 105, 105, 109, 144, 117,
			150, 120, 137, 110, 110, 112, 136, 168, 113, 133,
			165, 110, 113, 133, 165, 112, 133, 131, 136, 98,
			99, 98, 99, 131, 112, 101, 149, 152, 106, 102,
			102, 136, 173, 135, 101, 155, 101, 149, 101, 149,
			101, 182, 107, 127, 3, 107, 123, 159, 7, 98,
			99, 108, 112, 101, 143, 146, 102, 105, 255, 10,
			55, 235, 79, 133
		})]
		public virtual void drawLabels(Graphics2D g2, Collection nodeCol)
		{
			g2.setFont(this.defaultFont);
			FontMetrics fontMetrics = g2.getFontMetrics();
			Iterator iterator = nodeCol.iterator();
			while (iterator.hasNext())
			{
				GraphNode graphNode = (GraphNode)iterator.next();
				int x = (int)graphNode.getX();
				int y = (int)graphNode.getY();
				string text = graphNode.getText();
				bool hasText = text != null;
				if (hasText)
				{
					// First pass: split on newline to count lines and find the widest one.
					// Example: for "ab\ncd" the first indexOf gives 2, so the line is "ab"; the
					// next gives -1, so the line is "cd" and lineCount is 2. An empty string or a
					// trailing newline still counts one line.
					int lineStart = 0;
					int width = 0;
					int lineCount = 0;
					int lastLineEnd;
					do
					{
						int lineEnd = String.instancehelper_indexOf(text, "\n", lineStart);
						int lineWidth;
						bool hasBreak = lineEnd != -1;
						if (hasBreak)
						{
							lineWidth = fontMetrics.stringWidth(String.instancehelper_substring(text, lineStart, lineEnd));
						}
						else
						{
							lineWidth = fontMetrics.stringWidth(String.instancehelper_substring(text, lineStart, String.instancehelper_length(text)));
						}
						width = Math.max(lineWidth, width);
						lineStart = lineEnd + 1;
						lineCount++;
						lastLineEnd = lineEnd;
					}
					while (lastLineEnd != -1);
					// The text block is centred vertically on the node position. Example: font
					// height 15 and 2 lines give textHeight 31, so the top is y-15 and the first
					// baseline is y-15 plus the ascent.
					int textHeight = fontMetrics.getHeight() * lineCount + 1;
					g2.setColor(Color.black);
					lineStart = 0;
					for (int i = 0; i < lineCount; i++)
					{
						// Second pass: each line is measured again and centred horizontally on x,
						// which overwrites the widest width from the first pass.
						int lineEnd = String.instancehelper_indexOf(text, "\n", lineStart);
						string line;
						bool hasBreak = lineEnd != -1;
						if (hasBreak)
						{
							line = String.instancehelper_substring(text, lineStart, lineEnd);
						}
						else
						{
							line = String.instancehelper_substring(text, lineStart, String.instancehelper_length(text));
						}
						lineStart = lineEnd + 1;
						width = fontMetrics.stringWidth(line);
						g2.drawString(line, x - (width - 2) / 2, y - (textHeight - 1) / 2 + fontMetrics.getAscent() + fontMetrics.getHeight() * i);
					}
				}
				string auxText = graphNode.getAuxText();
				bool hasAuxText = auxText != null;
				if (hasAuxText)
				{
					// The aux label anchor is the shape's text2 point. It is rotated with the node
					// about the node origin and then offset by the node position. This overwrites
					// the shared aTransform with a pure rotation.
					NodeShape nodeShape = (NodeShape)this.nodeShapeTable.get(graphNode.getShapeId());
					int text2X = (int)nodeShape.getText2X();
					int text2Y = (int)nodeShape.getText2Y();
					Point2D.Float labelPoint = new Point2D.Float(text2X, text2Y);
					double rotation = (double)graphNode.getRotation();
					bool rotated = rotation != 0.0;
					if (rotated)
					{
						this.aTransform.setToRotation(rotation);
						this.aTransform.transform(labelPoint, labelPoint);
					}
					x = (int)(labelPoint.x + graphNode.getX());
					y = (int)(labelPoint.y + graphNode.getY());
					int side;
					// The side code follows the anchor's larger offset from the node centre: 1
					// places the box above, 2 right, 3 below and 4 left. Example: (-10,-20) gives
					// 1 and (-20,-10) gives 4; (0,0) falls through to 2.
					bool above = labelPoint.y < 0f;
					if (above)
					{
						bool left = labelPoint.x < 0f;
						if (left)
						{
							bool mostlyHorizontal = labelPoint.x < labelPoint.y;
							if (mostlyHorizontal)
							{
								side = 4;
							}
							else
							{
								side = 1;
							}
						}
						else
						{
							bool mostlyVertical = labelPoint.x < -labelPoint.y;
							if (mostlyVertical)
							{
								side = 1;
							}
							else
							{
								side = 2;
							}
						}
					}
					else
					{
						bool left = labelPoint.x < 0f;
						if (left)
						{
							bool mostlyVertical = -labelPoint.x < labelPoint.y;
							if (mostlyVertical)
							{
								side = 3;
							}
							else
							{
								side = 4;
							}
						}
						else
						{
							bool mostlyVertical = labelPoint.x < labelPoint.y;
							if (mostlyVertical)
							{
								side = 3;
							}
							else
							{
								side = 2;
							}
						}
					}
					text = graphNode.getAuxText();
					// Same newline measuring as for the main text, giving the widest line and the
					// line count of the aux text.
					int lineStart = 0;
					int width = 0;
					int lineCount = 0;
					int lastLineEnd;
					do
					{
						int lineEnd = String.instancehelper_indexOf(text, "\n", lineStart);
						int lineWidth;
						bool hasBreak = lineEnd != -1;
						if (hasBreak)
						{
							lineWidth = fontMetrics.stringWidth(String.instancehelper_substring(text, lineStart, lineEnd));
						}
						else
						{
							lineWidth = fontMetrics.stringWidth(String.instancehelper_substring(text, lineStart, String.instancehelper_length(text)));
						}
						width = Math.max(lineWidth, width);
						lineStart = lineEnd + 1;
						lineCount++;
						lastLineEnd = lineEnd;
					}
					while (lastLineEnd != -1);
					int textHeight = fontMetrics.getHeight() * lineCount + 1;
					// The box touches the anchor on its chosen side: for side 1 the anchor is the
					// box's bottom centre, for side 2 its left middle, for side 3 its top centre
					// and for side 4 its right middle. The four branches cover every value the
					// side logic above can produce.
					Rectangle labelBox = new Rectangle();
					bool isTop = side == 1;
					if (isTop)
					{
						labelBox.setBounds(x - width / 2, y - textHeight, width, textHeight);
					}
					else
					{
						bool isRight = side == 2;
						if (isRight)
						{
							labelBox.setBounds(x, y - textHeight / 2, width, textHeight);
						}
						else
						{
							bool isBottom = side == 3;
							if (isBottom)
							{
								labelBox.setBounds(x - width / 2, y, width, textHeight);
							}
							else
							{
								bool isLeft = side == 4;
								if (isLeft)
								{
									labelBox.setBounds(x - width, y - textHeight / 2, width, textHeight);
								}
							}
						}
					}
					g2.setColor(GraphEditor.labelColorValue);
					g2.fillRect(labelBox.x, labelBox.y, labelBox.width, labelBox.height);
					g2.setColor(Color.black);
					g2.setStroke((Stroke)this.strokeTable.get("thinStroke"));
					// The outline is one pixel smaller than the fill so it stays inside the filled
					// box.
					g2.drawRect(labelBox.x, labelBox.y, labelBox.width - 1, labelBox.height - 1);
					lineStart = 0;
					for (int j = 0; j < lineCount; j++)
					{
						int lineEnd = String.instancehelper_indexOf(text, "\n", lineStart);
						string line;
						bool hasBreak = lineEnd != -1;
						if (hasBreak)
						{
							line = String.instancehelper_substring(text, lineStart, lineEnd);
						}
						else
						{
							line = String.instancehelper_substring(text, lineStart, String.instancehelper_length(text));
						}
						lineStart = lineEnd + 1;
						// Aux lines are left-aligned in the box and start one pixel below its top
						// edge.
						g2.drawString(line, labelBox.x, labelBox.y + 1 + fontMetrics.getAscent() + fontMetrics.getHeight() * j);
					}
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			162, 70, 135, 108, 103, 137, 114, 140, 109, 109,
			109, 173, 104, 103, 170, 104, 110, 110, 137, 210,
			139, 223, 3, 104, 103, 138, 102, 136, 137, 102,
			136, 166, 137, 210, 139, 217, 104, 103, 138, 102,
			139, 134, 102, 136, 166, 137, 210, 139, 190
		})]
		public virtual void drawEdgeLabels(Graphics2D g2, Collection edgeCol)
		{
			g2.setFont(this.defaultFont);
			FontMetrics fontMetrics = g2.getFontMetrics();
			// One line height, the font height plus one, is used to centre every edge label
			// vertically on its anchor y.
			int lineHeight = fontMetrics.getHeight() + 1;
			Iterator iterator = edgeCol.iterator();
			while (iterator.hasNext())
			{
				GraphEdge graphEdge = (GraphEdge)iterator.next();
				int sourceX = (int)graphEdge.getSourceX();
				int sourceY = (int)graphEdge.getSourceY();
				int targetX = (int)graphEdge.getTargetX();
				int targetY = (int)graphEdge.getTargetY();
				string centerText = graphEdge.getCenterText();
				bool hasCenterText = centerText != null;
				if (hasCenterText)
				{
					int textWidth = fontMetrics.stringWidth(centerText);
					// The centre text is centred on the edge's computed centre point and raised 6
					// pixels. A selected edge's labels are drawn in darker orange and all others
					// in black.
					Point2D.Float center = graphEdge.calculateCenterPoint();
					int textX = (int)center.getX();
					int textY = (int)center.getY();
					bool selected = this.selectedEdge == graphEdge;
					Color color;
					if (selected)
					{
						color = Color.orange.darker();
					}
					else
					{
						color = Color.black;
					}
					g2.setColor(color);
					g2.drawString(centerText, textX - (textWidth - 2) / 2, textY - (lineHeight - 1) / 2 - 6 + fontMetrics.getAscent());
				}
				string sourceText = graphEdge.getSourceText();
				bool hasSourceText = sourceText != null;
				if (hasSourceText)
				{
					int textWidth = fontMetrics.stringWidth(sourceText);
					int textX;
					// Source and target texts are each placed near their own end, 5 pixels off
					// horizontally and 8 pixels off vertically. They go on opposite horizontal
					// sides depending on the direction the edge runs. The font height plus one is
					// used as the line height for vertical centring.
					bool leftToRight = sourceX < targetX;
					if (leftToRight)
					{
						textX = sourceX + 5;
					}
					else
					{
						textX = sourceX - 5 - textWidth;
					}
					int textY;
					bool downward = sourceY < targetY;
					if (downward)
					{
						textY = sourceY - 8;
					}
					else
					{
						textY = sourceY + 8;
					}
					bool selected = this.selectedEdge == graphEdge;
					Color color;
					if (selected)
					{
						color = Color.orange.darker();
					}
					else
					{
						color = Color.black;
					}
					g2.setColor(color);
					g2.drawString(sourceText, textX, textY - (lineHeight - 1) / 2 + fontMetrics.getAscent());
				}
				string targetText = graphEdge.getTargetText();
				bool hasTargetText = targetText != null;
				if (hasTargetText)
				{
					int textWidth = fontMetrics.stringWidth(targetText);
					int textX;
					// Target text mirrors the source text, so both labels sit on the inner side of
					// their end. Example: source (0,0), target (100,50), text width 20: the source
					// text starts at x 5, anchor y -8; the target text starts at x 75, anchor y
					// 42.
					bool leftToRight = sourceX < targetX;
					if (leftToRight)
					{
						textX = targetX - 5 - textWidth;
					}
					else
					{
						textX = targetX + 5;
					}
					int textY;
					bool downward = sourceY < targetY;
					if (downward)
					{
						textY = targetY - 8;
					}
					else
					{
						textY = targetY + 8;
					}
					bool selected = this.selectedEdge == graphEdge;
					Color color;
					if (selected)
					{
						color = Color.orange.darker();
					}
					else
					{
						color = Color.black;
					}
					g2.setColor(color);
					g2.drawString(targetText, textX, textY - (lineHeight - 1) / 2 + fontMetrics.getAscent());
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			163, 219, 203, 127, 4, 114, 151, 114, 113, 108,
			113, 135, 112, 119, 231, 71, 103, 103, 136, 104,
			44, 168, 145, 107, 104, 63, 43, 232, 74, 103,
			103, 136, 104, 44, 168, 145, 107, 104, 63, 43,
			232, 75, 115, 100, 255, 14, 70, 113, 107, 108,
			107, 140
		})]
		public virtual void drawSelectedNode(Graphics2D g2)
		{
			bool hasSelection = this.selectedNode != null;
			if (hasSelection)
			{
				// The selected node is repainted on top with a darker orange outline, using the
				// same translate-then-rotate steps as drawNodes.
				this.aTransform.setToTranslation((double)this.selectedNode.getX(), (double)this.selectedNode.getY());
				bool rotated = this.selectedNode.getRotation() != 0f;
				if (rotated)
				{
					this.aTransform.rotate((double)this.selectedNode.getRotation());
				}
				NodeShape nodeShape = this.getNodeShape(this.selectedNode.getShapeId());
				GeneralPath shapePath = (GeneralPath)nodeShape.path.clone();
				shapePath.transform(this.aTransform);
				g2.setColor(this.selectedNode.getBgColor());
				g2.fill(shapePath);
				g2.setColor(Color.orange.darker());
				g2.setStroke(this.getStroke(this.selectedNode.getStrokeId()));
				g2.draw(shapePath);
				int portCount = nodeShape.numInputPorts;
				Point2D.Float[] ports = new Point2D.Float[portCount];
				Point2D.Float[] transformedPorts = new Point2D.Float[portCount];
				for (int i = 0; i < portCount; i++)
				{
					ports[i] = nodeShape.getInputPort(i);
				}
				// aTransform still holds the node's transform here, because only the cloned path
				// was transformed. The port points are mapped through it the same way.
				this.aTransform.transform(ports, 0, transformedPorts, 0, portCount);
				g2.setColor(Color.red);
				for (int j = 0; j < portCount; j++)
				{
					// Input ports are marked with a short red diagonal from upper left to lower
					// right. Output ports use a green diagonal in the other direction.
					g2.drawLine((int)transformedPorts[j].getX() - 1, (int)transformedPorts[j].getY() - 1, (int)transformedPorts[j].getX() + 1, (int)transformedPorts[j].getY() + 1);
				}
				portCount = nodeShape.numOutputPorts;
				ports = new Point2D.Float[portCount];
				transformedPorts = new Point2D.Float[portCount];
				for (int k = 0; k < portCount; k++)
				{
					ports[k] = nodeShape.getOutputPort(k);
				}
				this.aTransform.transform(ports, 0, transformedPorts, 0, portCount);
				g2.setColor(Color.green);
				for (int l = 0; l < portCount; l++)
				{
					g2.drawLine((int)transformedPorts[l].getX() - 1, (int)transformedPorts[l].getY() + 1, (int)transformedPorts[l].getX() + 1, (int)transformedPorts[l].getY() - 1);
				}
				Rectangle nodeBoundingBox = this.getNodeBoundingBox(this.selectedNode.getId());
				bool hasBoundingBox = nodeBoundingBox != null;
				if (hasBoundingBox)
				{
					// rect1 is moved to 7 pixels inside the bottom-right corner of the node's box.
					// With no box registered, it keeps its last location but is still drawn.
					this.rect1.setLocation(nodeBoundingBox.x + nodeBoundingBox.width - 7, nodeBoundingBox.y + nodeBoundingBox.height - 7);
				}
				g2.setStroke(this.getStroke("thinStroke"));
				g2.setColor(Color.red);
				g2.fill(this.rect1);
				g2.setColor(Color.black);
				g2.draw(this.rect1);
			}
		}
	}
}
