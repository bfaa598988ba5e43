/*
 * Shows a GraphData as a Swing panel and lets the user edit it, registering itself as the graph's
 * listener and as an undo/redo listener on an application undo manager. Each mode setter swaps
 * which mouse and key listener objects receive input, and those listeners read and write the drag
 * coordinates, handle rectangles and selection through the accessors declared here. Hit testing
 * never scans the graph directly: it goes through two hash tables of bounding boxes keyed by node
 * or edge id, which must be rebuilt whenever a graph is attached, relaxed or its edges
 * reorganised. Port reassignment returns one compound undoable edit, and the current graph can be
 * rendered into a raster image file.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	using MultipleGraphEditorUndoableEdit = es.quatavan.welvinia.melbevan.common.grapheditor.undo.MultipleGraphEditorUndoableEdit;
	using ApplicationUndoManager = es.quatavan.welvinia.renvilor.app.ApplicationUndoManager;
	using RedoActionListener = es.quatavan.welvinia.renvilor.app.RedoActionListener;
	using UndoActionListener = es.quatavan.welvinia.renvilor.app.UndoActionListener;


		[Serializable]
		public  partial class GraphEditor
: javax.swing.JPanel, GraphDataListener, es.quatavan.welvinia.renvilor.app.UndoActionListener, es.quatavan.welvinia.renvilor.app.RedoActionListener
		{

	// Edition modes   
			public const int SHOW_MODE          = -1;
			/// <summary>
			/// Mode codes stored in editorMode; SHOW_MODE is the only negative one, and the setters
			/// below assign 0, 2 and 3.
			/// </summary>
			public const int SELECT_MODE        =  0;
			public const int DELETE_MODE        =  1;
			public const int ADDNODE_MODE       =  2;
			public const int ADDEDGE_MODE       =  3;       

			/// <summary>
			/// Static, so one highlight colour is shared by every editor instance.
			/// </summary>
			internal static java.awt.Color highlightColor;

			// Export SVG
			public const string SVG_EXTENSION = "svg";
    
			public const int GROW_HORIZONTAL = 10;
			public const int GROW_VERTICAL   = 10;        
	
			/// <summary>
			/// Holds one of the *_MODE constants and tracks which listener set was registered last.
			/// </summary>
			private int editorMode;

			// if something is being dragged
	        internal bool isDragging;
    
			// NodeShapes
			private java.util.HashMap nodeShapeTable;
			/// <summary>
			/// Key into nodeShapeTable naming the shape used for new nodes; addNodeShape also
			/// updates it.
			/// </summary>
			private string nodeShapeId;

			// Strokes
			private java.util.HashMap strokeTable;
			/// <summary>
			/// Key into strokeTable naming the current stroke; addStroke also updates it.
			/// </summary>
			private string strokeId;
	
			private java.awt.Color fillColor;
			private java.awt.Color drawColor;
			/// <summary>
			/// Current edge type, stored as given with no range check.
			/// </summary>
			private int edgeType;
			private string edgeTypeId;

			/// <summary>
			/// Maps node id to a BoundingBox; getFirstNodeAt and getNodeBoundingBox read only this
			/// table, so a node with no entry cannot be hit or measured.
			/// </summary>
			private java.util.HashMap boundingBoxNodeTable;
			/// <summary>
			/// Maps edge id to a BoundingBox used as a cheap prefilter before the exact line or
			/// curve test in getFirstEdgeAt.
			/// </summary>
			private java.util.HashMap boundingBoxEdgeTable;
	
			// Selected element
			protected internal GraphNode selectedNode;
			/// <summary>
			/// At most one node and one edge are tracked here; setGraphData resets both to null.
			/// </summary>
			protected internal GraphEdge selectedEdge;    
    
			// Dragging
			private int oldX;
			/// <summary>
			/// Previous and current pointer positions, written by the mouse listeners through the
			/// static accessors or the alias properties.
			/// </summary>
			private int oldY;
			private int currentX;
			private int currentY;

			/// <summary>
			/// Port positions for the selected edge's source and target nodes, aliased below as the
			/// connection point arrays.
			/// </summary>
			private java.awt.geom.Point2D[] outPorts;
			private java.awt.geom.Point2D[] inPorts;
			/// <summary>
			/// One transform reused by upDatePortsToTheNearest; it is reset with setToTranslation
			/// on each call so no earlier rotation carries over.
			/// </summary>
			private java.awt.geom.AffineTransform aTransform;
	
			// Second node connection.
			private GraphNode secondNode;
    
			// Two small rectangles for the nodes
			private java.awt.Rectangle rect1;
			/// <summary>
			/// Each rect is created 6 by 6 at the origin in the constructor; the listeners move
			/// them onto the handles.
			/// </summary>
			private java.awt.Rectangle rect2;
	
			// Two small rectangle for the edges
			private java.awt.Rectangle rect3;
			private java.awt.Rectangle rect4;

/// <summary>
/// Aliased below as dragMode and updatingNodes.
/// </summary>
private java.awt.Rectangle ctrlRect;
private bool ctrlPressOut;


			// The GraphData
private GraphData graphData;


			
			// The GraphEditorListener
			private GraphEditorListener graphEditorListener;

			// The GraphEditorUpdateListener
			private GraphEditorUpdateListener graphEditorUpdateListener;
			
			// Mouse listeners
			private AddNodeMouseListener addNodeMouseListener;
			private SelectAndModifyMouseListener selectAndModifyMouseListener;
			private AddEdgeMouseListener addEdgeMouseListener;
	
	
			// Fonts
			public  java.awt.Font reallySmallFont = null;
			public  java.awt.Font smallFont       = null;
			public  java.awt.Font defaultFont     = null;
			public  java.awt.Font boldFont        = null;
			public  java.awt.Font bigFont         = null;
			public  java.awt.Font bigBoldFont     = null;
			public  java.awt.Font reallyBigFont   = null;
			public  java.awt.Font reallyBigBoldFont = null;
    
			/// <summary>
			/// The relax thread currently running, if any; its class and lifecycle are defined
			/// elsewhere.
			/// </summary>
			internal GraphEditor.RelaxThread currentRelaxThread;

			// Label colour, set in the static constructor and read through labelColor.
			internal static java.awt.Color labelColorValue;

			// Accessors the inner classes of GraphEditor.NestedClasses.cs use; each setter returns the value.
			internal static int accessCurrentX(GraphEditor e) { return e.currentX; }
			/// <summary>
			/// Static helpers take the editor as a parameter, so nested listener classes can reach
			/// these private fields without extra instance members.
			/// </summary>
			internal static int accessCurrentY(GraphEditor e) { return e.currentY; }
			internal static int accessSetCurrentX(GraphEditor e, int v) { return e.currentX = v; }
			internal static int accessSetCurrentY(GraphEditor e, int v) { return e.currentY = v; }
			internal static int accessSetOldX(GraphEditor e, int v) { return e.oldX = v; }
			internal static int accessSetOldY(GraphEditor e, int v) { return e.oldY = v; }
			internal static int accessOldX(GraphEditor e) { return e.oldX; }
			internal static int accessOldY(GraphEditor e) { return e.oldY; }
			internal static GraphNode accessSetSecondNode(GraphEditor e, GraphNode n) { return e.secondNode = n; }
			internal static GraphNode accessSecondNode(GraphEditor e) { return e.secondNode; }
			internal static GraphEditorUpdateListener accessGraphEditorUpdateListener(GraphEditor e) { return e.graphEditorUpdateListener; }
			internal static java.awt.Rectangle accessRect1(GraphEditor e) { return e.rect1; }

			// The names GraphEditor.SelectAndModifyMouseListener.cs uses for the same fields (handles in the order source,
			// first control point, second control point, target).
			internal int mouseX { get { return currentX; } set { currentX = value; } }
			/// <summary>
			/// Each property reads and writes the backing field directly, so a value set through
			/// one name is seen at once through the other.
			/// </summary>
			internal int mouseY { get { return currentY; } set { currentY = value; } }
			internal int prevMouseX { get { return oldX; } set { oldX = value; } }
			internal int prevMouseY { get { return oldY; } set { oldY = value; } }
			internal java.awt.Rectangle dragMode { get { return ctrlRect; } set { ctrlRect = value; } }
			internal bool updatingNodes { get { return ctrlPressOut; } set { ctrlPressOut = value; } }
			internal java.awt.Rectangle selectedEdgeSrcNodeConnPointHandle { get { return rect1; } set { rect1 = value; } }
			internal java.awt.Rectangle selectedEdgeSrcNodeControlPoint { get { return rect2; } set { rect2 = value; } }
			internal java.awt.Rectangle selectedEdgeTrgtNodeControlPoint { get { return rect3; } set { rect3 = value; } }
			internal java.awt.Rectangle selectedEdgeTrgtNodeConnPointHandle { get { return rect4; } set { rect4 = value; } }
			internal java.awt.geom.Point2D[] selectedEdgeSrcNodeConnectionPointsArray { get { return outPorts; } set { outPorts = value; } }
			internal java.awt.geom.Point2D[] selectedEdgeTrgtNodeConnectionPointsArray { get { return inPorts; } set { inPorts = value; } }
	    
			/** 
			 * Editor's undoManager
			 */
			protected internal javax.swing.undo.UndoManager undoManager;
    
			/**
			 * Assign the following modified GraphData in order to modify the network
			 * and visualize the graph. The graphData may contain nodes and edges
			 *
			 * @param graphData The graph which is going to be modified
			 */
			public virtual void  setGraphData(GraphData graphData)
			{
            // Detach from the previous graph first, so its later changes no longer reach this
            // editor.
            if (this.graphData != null)
            {
                this.graphData.removeGraphDataListener(this);
            }
                this.graphData               = graphData;

			    // The bounding boxes describe the old graph's ids; both tables are emptied and
			    // replaced before anything new is built.
			    boundingBoxEdgeTable.clear();
			    boundingBoxEdgeTable = new java.util.HashMap();
			    boundingBoxNodeTable.clear();
    			boundingBoxNodeTable = new java.util.HashMap();
    
                // Attaching a graph always leaves the editor in show mode, whatever mode was
                // active.
                setShowMode();
    
				// Selections refer to elements of the old graph, so they are dropped.
				selectedNode                 = null;
				selectedEdge                 = null;
            // With a null graph the tables stay empty, so getFirstNodeAt and getFirstEdgeAt then
            // return null.
            if (this.graphData != null)
            {
                // Tables are filled before the editor subscribes, so the boxes already exist when
                // the first change notification arrives.
                buildBoundingBoxEdgeTable();
                buildBoundingBoxNodeTable();
                this.graphData.addGraphDataListener(this);
		}
    }

        
			/**
			 * Sets the graph editor mode to Select/Modify.
			 *
			 */
			public virtual void  setSelectModifyMode()
			{
				// Every listener is removed before the chosen ones are added; AWT delivers events
				// twice to a listener added twice, and removing one that is not registered does
				// nothing.
				this.removeMouseListener(addNodeMouseListener);
				this.removeMouseMotionListener(addNodeMouseListener);
       
				this.removeMouseListener(selectAndModifyMouseListener);
				this.removeMouseMotionListener(selectAndModifyMouseListener);
				this.removeKeyListener(selectAndModifyMouseListener);

				this.removeMouseListener(addEdgeMouseListener);
				this.removeMouseMotionListener(addEdgeMouseListener);
       
				// Select/modify is the only mode that also listens to the keyboard.
				this.addMouseListener(selectAndModifyMouseListener);
				this.addMouseMotionListener(selectAndModifyMouseListener);
				this.addKeyListener(selectAndModifyMouseListener);
       
				editorMode = SELECT_MODE;
			}
    
			/** 
			 * Connects the edges of the node to its nearest ports.
			 *
			 * @param node The node whose edges are updated
			 * @return The edit holding all the port changes
			 */
			public virtual MultipleGraphEditorUndoableEdit upDatePortsToTheNearest(GraphNode node)
			{
			    // Collects one edit per moved edge end, so the whole reassignment can be undone as
			    // a single step by whoever registers the returned edit.
			    MultipleGraphEditorUndoableEdit multipleGraphEditorUndoableEdit = new MultipleGraphEditorUndoableEdit();
				// The shape must be in nodeShapeTable; an unknown shape id yields null and the
				// field access below throws.
				NodeShape nShape = (NodeShape) nodeShapeTable.get(node.getShapeId());
    
				// Ports are read in shape-local coordinates and then copied, transformed, into the
				// parallel *T2 arrays.
				int n = nShape.numInputPorts;
                java.awt.geom.Point2D.Float[] inT1 = new java.awt.geom.Point2D.Float[n];
                java.awt.geom.Point2D.Float[] inT2 = new java.awt.geom.Point2D.Float[n];
        
				for (int c=0; c < n; c++)
					inT1[c] = nShape.getInputPort(c);
               
    
				// setToTranslation replaces the whole matrix, and rotate is appended after it, so
				// each port is rotated about the node's origin and then moved to the node
				// position. Example: port (10,0), rotation pi/2, node at (100,50) gives (0,10) and
				// then (100,60).
				aTransform.setToTranslation(node.getX(), node.getY());
    
				if (node.getRotation() != 0.0f)
					aTransform.rotate(node.getRotation());
                        
				// Transforms n points from inT1 into inT2 starting at index 0 in both arrays.
				aTransform.transform(inT1, 0, inT2, 0, n);
    
				n = nShape.numOutputPorts;
				java.awt.geom.Point2D.Float[] outT1 = new java.awt.geom.Point2D.Float[n];
				java.awt.geom.Point2D.Float[] outT2 = new java.awt.geom.Point2D.Float[n];
        
				for (int c=0; c < n; c++)
					outT1[c] = nShape.getOutputPort(c);
	        
				// Output ports use the same transform set above, because they belong to the same
				// node.
				aTransform.transform(outT1, 0, outT2, 0, n);
    
				// Outgoing edges leave this node, so only their source end moves, to the output
				// port indexOfTheNearest picks from the transformed positions.
				java.util.Collection edges = graphData.getOutputEdgesFromNode(node.getId());
				java.util.Iterator edgeI = edges.iterator(); 
        
				GraphEdge edge;
				int nPort;
				while (edgeI.hasNext())
				{
					edge  = (GraphEdge) edgeI.next();
					nPort = indexOfTheNearest(edge.getSource(), outT2);
					// The edge stores both the absolute port position and its index; the edit
					// returned by setSourcePort is kept for undo.
					multipleGraphEditorUndoableEdit.appendEdit(edge.setSourcePort((float)outT2[nPort].getX(), (float)outT2[nPort].getY(), nPort));
					// The edge's end moved, so its bounding box is refreshed right away to keep
					// hit testing current.
					addEdgeToBoundingBoxEdgeTable(edge);
				}
    
				// Incoming edges end at this node, so only their target end is reattached, to an
				// input port.
				edges       = graphData.getInputEdgesFromNode(node.getId());
				edgeI       = edges.iterator();
    
				while (edgeI.hasNext())
				{
					edge  = (GraphEdge) edgeI.next();
					nPort = indexOfTheNearest(edge.getTarget(), inT2);
					multipleGraphEditorUndoableEdit.appendEdit(edge.setTargetPort((float)inT2[nPort].getX(), (float)inT2[nPort].getY(), nPort));
					addEdgeToBoundingBoxEdgeTable(edge);
				}
				
				// When the node has no edges, the compound edit is returned empty.
				return multipleGraphEditorUndoableEdit;
			}

			/** 
			 * Sets the draw color.
			 *
			 * @param col The Color for drawing
			 */
			public virtual void  setDrawColor(java.awt.Color col)
			{
				drawColor = col;
			}

			/**
			 * Sets the fill color.
			 *
			 * @param col The Color for filling
			 */
			public virtual void  setFillColor(java.awt.Color col)
			{
				fillColor = col;
			}
    
			/** 
			 * Sets the node shape id.
			 *
			 * @param nodeShapeId The node shape id
			 */
			public virtual void  setNodeShapeId(string nodeShapeId)
			{
				this.nodeShapeId = nodeShapeId;
			}
    
			/** 
			 * Sets the stroke id.
			 *
			 * @param strokeId The stroke id
			 */
			public virtual void  setStrokeId(string strokeId)
			{
				this.strokeId = strokeId;
			}
    
			/**
			 * Sets the graph editor mode to Add Node.
			 *
			 */
			public virtual void  setAddNodeMode()
			{
				this.removeMouseListener(addNodeMouseListener);
				this.removeMouseMotionListener(addNodeMouseListener);
       
				this.removeMouseListener(selectAndModifyMouseListener);
				this.removeMouseMotionListener(selectAndModifyMouseListener);
				this.removeKeyListener(selectAndModifyMouseListener);

				this.removeMouseListener(addEdgeMouseListener);
				this.removeMouseMotionListener(addEdgeMouseListener);
       
				this.addMouseListener(addNodeMouseListener);
				this.addMouseMotionListener(addNodeMouseListener);
       
				editorMode = ADDNODE_MODE;
			}
    
			/**
			 * Sets the edge type.
			 *
			 * @param edgeType The edge type
			 */
			public virtual void  setEdgeType(int edgeType)
			{
				this.edgeType = edgeType;
			}
    
			/**
			 * Sets the graph editor mode to Add Edge.
			 */
			public virtual void  setAddEdgeMode()
			{
				this.removeMouseListener(addNodeMouseListener);
				this.removeMouseMotionListener(addNodeMouseListener);
       
				this.removeMouseListener(selectAndModifyMouseListener);
				this.removeMouseMotionListener(selectAndModifyMouseListener);
				this.removeKeyListener(selectAndModifyMouseListener);

				this.removeMouseListener(addEdgeMouseListener);
				this.removeMouseMotionListener(addEdgeMouseListener);
        
				this.addMouseListener(addEdgeMouseListener);
				this.addMouseMotionListener(addEdgeMouseListener);
       
				editorMode = ADDEDGE_MODE;
			}


			/**
			 * Gets the user object contained in the selected node.
			 *
			 * @return A Object reference to the user object
			 */
			public virtual object getSelectedNodeUserObject()
			{
				// Returns null when nothing is selected, so callers cannot tell no selection from
				// a node whose user object is null.
				if (selectedNode != null)
					return selectedNode.getUserObject();
				else
					return null;        
			}

			/**
			 * Gets the user object contained in the selected edge.
			 *
			 * @return A Object reference to the user object
			 */
			public virtual object getSelectedEdgeUserObject()
			{
				if (selectedEdge != null)
					return selectedEdge.getUserObject();
				else
					return null;        
			}

			/** 
			 * Checks if there are any nodes or edges.
			 *
			 * @return A boolean indicating if there are nodes or edges
			 */
			public virtual bool hasGraphElements()
			{
				// False both when no graph is attached and when the graph is empty.
				return graphData != null && !graphData.isEmpty();
			}

			
			/**
			 * Returns first node at this point.
			 *
			 * @param x the x coordinate
			 * @param y the y coordinate
			 * @return the first node at this point.
			 */
			public virtual GraphNode getFirstNodeAt(int x, int y)
			{
	    
				// HashMap iteration order is unspecified, so with overlapping boxes the node
				// returned is the first in hash order, not the one drawn on top.
				java.util.Iterator nodeI = boundingBoxNodeTable.values().iterator();
				GraphEditor.BoundingBox bbox;
				while (nodeI.hasNext())
				{                       
						bbox       = (GraphEditor.BoundingBox) nodeI.next();
						// Hit testing uses only the rectangle, not the node's actual shape
						// outline.
						if (bbox.rect.contains(x, y))
							return graphData.getNodeById(bbox.id);
				}
		
				return null;
			}

			/**
			 * Returns the first edge at this point.
			 *
			 * @param x the x coordinate
			 * @param y the y coordinate
			 * @return the first edge at this point.
			 */
			public virtual GraphEdge getFirstEdgeAt(int x, int y)
			{
			    // Scratch control points and line reused for every candidate edge, so no objects
			    // are made per edge.
			    java.awt.geom.Point2D.Float[] points = new java.awt.geom.Point2D.Float[4];
			    java.awt.geom.Line2D line = new java.awt.geom.Line2D.Float(0.0f, 0.0f, 0.0f, 0.0f);
    
			    // Curve parameter step: about 20 chords approximate each Bezier edge.
			    float dSize = 0.05f;
	    
				java.util.Iterator edgeI = boundingBoxEdgeTable.values().iterator();
				while (edgeI.hasNext())
				{
					GraphEditor.BoundingBox bbox = (GraphEditor.BoundingBox) edgeI.next();
					// The box test rejects distant edges before the more costly geometric test.
					if (bbox.rect.contains(x, y))                              
					{
					    GraphEdge edge = graphData.getEdgeById(bbox.id);
					    
					    // A straight edge counts as hit when its segment crosses a 12 pixel
					    // horizontal or vertical cross centred on the point.
					    if (!edge.isBezierCurve())
					    {
					        line.setLine(edge.getSourceX(), edge.getSourceY(),
					                     edge.getTargetX(), edge.getTargetY());
        
					        if (line.intersectsLine(x-6, y, x+6, y))
					            return edge;
        
					        if (line.intersectsLine(x, y-6, x, y+6))
					            return edge;
					    }
					    else
					    {
					        points[0] = new java.awt.geom.Point2D.Float(edge.getSourceX(), edge.getSourceY());
					        points[1] = new java.awt.geom.Point2D.Float(edge.getCtrlX1(),  edge.getCtrlY1());
					        points[2] = new java.awt.geom.Point2D.Float(edge.getCtrlX2(),  edge.getCtrlY2());
					        points[3] = new java.awt.geom.Point2D.Float(edge.getTargetX(), edge.getTargetY());

					        // Samples the cubic Bezier B(t) = (1-t)^3 P0 + 3(1-t)^2 t P1 + 3(1-t)
					        // t^2 P2 + t^3 P3 at t and t+dSize, and tests the chord between them
					        // with the same cross. At t = 0 the first point is exactly the source
					        // point P0.
					        for (float t=0.0f; t <=1.0f; t+=dSize)
					        {
					            float x1 = points[0].x * (1.0f-t) * (1.0f-t) * (1.0f-t) + points[1].x * 3 * (1.0f-t) * (1.0f-t) * t + points[2].x * 3 * (1.0f-t) * t * t + points[3].x * t * t * t;
					            float y1 = points[0].y * (1.0f-t) * (1.0f-t) * (1.0f-t) + points[1].y * 3 * (1.0f-t) * (1.0f-t) * t + points[2].y * 3 * (1.0f-t) * t * t + points[3].y * t * t * t;
					            
					            float x2 = points[0].x * (1.0f-t-dSize) * (1.0f-t-dSize) * (1.0f-t-dSize) + points[1].x * 3 * (1.0f-t-dSize) * (1.0f-t-dSize) * (t+dSize) + points[2].x * 3 * (1.0f-t-dSize) * (t+dSize) * (t+dSize) + points[3].x * (t+dSize) * (t+dSize) * (t+dSize);
					            float y2 = points[0].y * (1.0f-t-dSize) * (1.0f-t-dSize) * (1.0f-t-dSize) + points[1].y * 3 * (1.0f-t-dSize) * (1.0f-t-dSize) * (t+dSize) + points[2].y * 3 * (1.0f-t-dSize) * (t+dSize) * (t+dSize) + points[3].y * (t+dSize) * (t+dSize) * (t+dSize);

					            line.setLine(x1, y1, x2, y2);

        
					            if (line.intersectsLine(x-6, y, x+6, y))
					                return edge;
        
					            if (line.intersectsLine(x, y-6, x, y+6))
					                return edge;

						}
					}
				}
				}

				// Reached when no box contains the point, or when the point is inside a box but
				// near none of that edge's segments.
				return null;
			}


			/**
			 * Store de image in a file.
			 *
			 * @param file The image file
			 * @exception IOException if an error ocurred while storing the image
			 */
			public virtual void  storeImage(java.io.File file)
			{        
				// A null file is refused before any rendering starts.
				if (file == null)
				{
                  throw new java.lang.IllegalArgumentException("Can't store the image in a 'null' file.");
				}

				string   fileName      = file.getName();
				// The format is whatever follows the last dot; a name with no dot makes
				// LastIndexOf return -1, so the whole name is used. Example: "graph.png" gives
				// "png".
				string   imageFileType = fileName.Substring(fileName.LastIndexOf(".") + 1);
        
				if (SVG_EXTENSION.Equals(imageFileType))
				{
				    throw new java.lang.NoClassDefFoundError("org.apache.batik.dom.GenericDOMImplementation");
				}
				else{
					// Image size comes from the graph's own dimension, not from the panel's size,
					// so the whole graph is captured even if the panel shows only part of it.
					java.awt.Dimension dim = graphData.getDimension();
     
					java.awt.image.BufferedImage bImage = new java.awt.image.BufferedImage((int) dim.getWidth(), (int) dim.getHeight(), java.awt.image.BufferedImage.TYPE_INT_RGB);
					java.awt.Graphics2D    gc     = (java.awt.Graphics2D) bImage.getGraphics();
					// Paints the panel background into the image first, because TYPE_INT_RGB has
					// no alpha and would otherwise start black.
					base.paintComponent(gc);
     
					java.util.Collection edgeV    = graphData.getEdgeTable().values();
					java.util.Collection nodeV    = graphData.getNodeTable().values();
					// Draw order sets stacking: nodes cover edge ends, and both kinds of label
					// come last so they stay readable.
					drawEdges(gc, edgeV);
					drawNodes(gc, nodeV);
        
					drawLabels(gc, nodeV);
					drawEdgeLabels(gc, edgeV);
        
					// ImageIO chooses the writer by the format name taken from the extension.
					javax.imageio.ImageIO.write(bImage, imageFileType, file);
				}				
			}

			/** 
			 * Relaxes the graph's nodes positions.
			 */
			public virtual void  relaxGraphData()
			{
				// With no graph attached this method does nothing.
				if (graphData != null)
				{
					GraphOrganizer graphOrganizer = new GraphOrganizer();
					// Runs the organizer with a value of 1000 and the shape table; the node
					// positions in graphData are changed in place.
					graphOrganizer.relaxGraph(graphData, nodeShapeTable, 1000);
				    					
					// Nodes moved, so both tables are rebuilt before the repaint; otherwise hit
					// testing would use the old positions.
					buildBoundingBoxNodeTable();
					buildBoundingBoxEdgeTable();    				
					this.repaint();				
				}
			}
    
			/** 
			 * Organizes the edges order in nodes.
			 */
			public virtual void  organizeGraphDataEdges()
			{
			    if (graphData != null)
				{
					GraphOrganizer graphOrganizer = new GraphOrganizer();
					// Only edge routing is reorganised here, so only the edge box table is
					// rebuilt.
					graphOrganizer.organizeGraphDataEdges(graphData, nodeShapeTable);
					
					buildBoundingBoxEdgeTable();
					this.repaint();				
				}
			}
    
			/**
			 * Gets the bounding box for the specified node.
			 *
			 * @param nodeId The node's Id
			 * @return the bounding box.
			 */
			public virtual java.awt.Rectangle getNodeBoundingBox(string nodeId)
			{
				// Returns the stored Rectangle itself, not a copy, so a caller that mutates it
				// changes the box used for hit testing.
				GraphEditor.BoundingBox temp = (GraphEditor.BoundingBox) boundingBoxNodeTable.get(nodeId);
				if (temp != null)
					return temp.rect;
				// Null when the node has no bounding box entry, for example before a graph is
				// attached.
				return null;

			}

			/**
			 * Creates an empty graph editor in Select/Modify mode.
			 */
			public GraphEditor()
			{
				// Dialog is a logical Java font family, so these fonts resolve on any platform.
				reallySmallFont   = new java.awt.Font("Dialog", java.awt.Font.PLAIN, 8);
				smallFont         = new java.awt.Font("Dialog", java.awt.Font.PLAIN, 10);
				defaultFont       = new java.awt.Font("Dialog", java.awt.Font.PLAIN, 12);
				boldFont          = new java.awt.Font("Dialog", java.awt.Font.BOLD, 12);
				bigFont           = new java.awt.Font("Dialog", java.awt.Font.PLAIN, 18);
				bigBoldFont       = new java.awt.Font("Dialog", java.awt.Font.BOLD, 18);
				reallyBigFont     = new java.awt.Font("Dialog", java.awt.Font.PLAIN, 18);
				reallyBigBoldFont = new java.awt.Font("Dialog", java.awt.Font.BOLD, 24);

				// An opaque white panel paints its whole area, which storeImage relies on for the
				// image background.
				this.setOpaque(true);
				this.setBackground(java.awt.Color.white);
				// Preferred size is only a hint for scroll panes and layouts; the exported image
				// uses the graph's dimension instead.
				this.setPreferredSize(new java.awt.Dimension(1280, 920));

				graphData                 = null;
				graphEditorListener       = null;
				graphEditorUpdateListener = null;

				fillColor = java.awt.Color.white;
				drawColor = java.awt.Color.black;

				// Tables start empty, so setGraphData can clear them and hit tests can run before
				// any graph is attached.
				nodeShapeTable       = new java.util.HashMap();
				strokeTable          = new java.util.HashMap();
				boundingBoxNodeTable = new java.util.HashMap();
				boundingBoxEdgeTable = new java.util.HashMap();

				selectedNode = null;
				secondNode   = null;
				selectedEdge = null;

				// Created once and reused by upDatePortsToTheNearest.
				aTransform = new java.awt.geom.AffineTransform();

				// The listeners must exist before setSelectModifyMode, which registers them; each
				// receives this editor twice, in two roles.
				addNodeMouseListener         = new AddNodeMouseListener(this, this);
				selectAndModifyMouseListener = new SelectAndModifyMouseListener(this, this);
				addEdgeMouseListener         = new AddEdgeMouseListener(this, this);

				// A new editor therefore starts in select mode, while setGraphData later switches
				// to show mode.
				setSelectModifyMode();

				isDragging = false;

				rect1 = new java.awt.Rectangle(0, 0, 6, 6);
				rect2 = new java.awt.Rectangle(0, 0, 6, 6);
				rect3 = new java.awt.Rectangle(0, 0, 6, 6);
				rect4 = new java.awt.Rectangle(0, 0, 6, 6);

				// A null layout means any child components keep the absolute bounds they are
				// given.
				this.setLayout(null);

				// No undo manager is set until setUndoManager is called.
				undoManager = null;
			}

			public virtual void  setGraphEditorListener(GraphEditorListener graphEditorListener)
			{
                this.graphEditorListener = graphEditorListener;
            }

			public virtual void addNodeShape(string shapeId, NodeShape nShape)
			{
				// Adding a shape also makes it current; an existing id is overwritten.
				nodeShapeTable.put(shapeId, nShape);
				nodeShapeId = shapeId;
			}

			public virtual void addStroke(string strokeId, java.awt.BasicStroke bStroke)
			{
				// Same pattern as addNodeShape: the added stroke becomes the current one.
				strokeTable.put(strokeId, bStroke);
				this.strokeId = strokeId;
			}

			public virtual void setUndoManager(javax.swing.undo.UndoManager undoManager)
			{
			    
				// Only an ApplicationUndoManager sends undo and redo callbacks, so only that type
				// needs detaching; the is test is false for null.
				if (this.undoManager is ApplicationUndoManager) {
					ApplicationUndoManager appUndoManager = (ApplicationUndoManager) this.undoManager;
					appUndoManager.removeUndoActionListener(this);
					appUndoManager.removeRedoActionListener(this);
				}
				
				// Null is accepted; it simply leaves the editor with no manager and no callbacks.
				this.undoManager = undoManager;
				
				// Registers for both callbacks, so this editor hears undo and redo actions from
				// the new manager.
				if (this.undoManager is ApplicationUndoManager) {
					ApplicationUndoManager appUndoManager = (ApplicationUndoManager) this.undoManager;
					appUndoManager.addUndoActionListener(this);
					appUndoManager.addRedoActionListener(this);
				}

			}
		}

}
