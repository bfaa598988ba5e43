/*
 * Paints selection highlights for the chosen edge or node and the line drawn while an edge is
 * being created, and keeps padded bounding rectangles for nodes and edges in two tables keyed by
 * element id. A node's box is its shape path moved to the node's position and rotation; an edge's
 * box is the bounds of a four-point curve. Each is merged with its label extents from
 * getNodeLabelBoundingBox or getEdgeLabelBoundingBox and grown by 10 pixels on every side. Label
 * sizes come from smallFont metrics when the panel yields a Graphics, otherwise from a
 * 10-pixel-per-character and per-row estimate. The shared aTransform is set afresh by each method
 * that uses it.
 */
using java.awt;
using java.awt.geom;
using IKVM.Runtime;
using es.quatavan.welvinia.renvilor.app;

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
    public partial class GraphEditor : javax.swing.JPanel, GraphDataListener, UndoActionListener, ApplicationUndoManagerListener, global::java.util.EventListener, RedoActionListener
    {
        /// <summary>
        /// Draws the selected edge as a thin dark-orange curve plus square handles: red at both
        /// endpoints, green at the two control points for curved edges, each outlined in black.
        /// Does nothing when no edge is selected.
        /// </summary>
        public virtual void drawSelectedEdge(Graphics2D g2)
        {
            if (selectedEdge != null)
            {
                global::java.awt.geom.Point2D.Float[] p;
                BezierCurve p2;
                // A curved edge passes source, both control points and target to BezierCurve; a
                // straight edge passes only source and target, with the edge type given in both
                // cases.
                if (selectedEdge.isBezierCurve())
                {
                    p = new global::java.awt.geom.Point2D.Float[4];
                    p[0] = new global::java.awt.geom.Point2D.Float(selectedEdge.getSourceX(), selectedEdge.getSourceY());
                    p[1] = new global::java.awt.geom.Point2D.Float(selectedEdge.getCtrlX1(), selectedEdge.getCtrlY1());
                    p[2] = new global::java.awt.geom.Point2D.Float(selectedEdge.getCtrlX2(), selectedEdge.getCtrlY2());
                    p[3] = new global::java.awt.geom.Point2D.Float(selectedEdge.getTargetX(), selectedEdge.getTargetY());
                    p2 = new BezierCurve(p, selectedEdge.getEdgeType());
                    g2.setStroke(getStroke("thinStroke"));
                    g2.setColor(global::java.awt.Color.orange.darker());
                    g2.draw(p2);
                    // The handle rectangles are shared fields that are moved, not recreated; each
                    // is placed 3 pixels up and left of its point, e.g. a source at (100.7, 40.2)
                    // truncates to (100, 40) and the handle sits at (97, 37).
                    rect1.setLocation(ByteCodeHelper.d2i(p[0].getX()) - 3, ByteCodeHelper.d2i(p[0].getY()) - 3);
                    rect2.setLocation(ByteCodeHelper.d2i(p[1].getX()) - 3, ByteCodeHelper.d2i(p[1].getY()) - 3);
                    rect3.setLocation(ByteCodeHelper.d2i(p[2].getX()) - 3, ByteCodeHelper.d2i(p[2].getY()) - 3);
                    rect4.setLocation(ByteCodeHelper.d2i(p[3].getX()) - 3, ByteCodeHelper.d2i(p[3].getY()) - 3);
                    g2.setColor(global::java.awt.Color.red);
                    g2.fill(rect1);
                    g2.fill(rect4);
                    g2.setColor(global::java.awt.Color.green);
                    g2.fill(rect2);
                    g2.fill(rect3);
                    g2.setColor(global::java.awt.Color.black);
                    g2.draw(rect1);
                    g2.draw(rect2);
                    g2.draw(rect3);
                    g2.draw(rect4);
                }
                else
                {
                    // Only rect1 and rect4 are moved and drawn here; rect2 and rect3 keep whatever
                    // location an earlier curved edge left them, but they are not painted.
                    p = new global::java.awt.geom.Point2D.Float[2];
                    p[0] = new global::java.awt.geom.Point2D.Float(selectedEdge.getSourceX(), selectedEdge.getSourceY());
                    p[1] = new global::java.awt.geom.Point2D.Float(selectedEdge.getTargetX(), selectedEdge.getTargetY());
                    p2 = new BezierCurve(p, selectedEdge.getEdgeType());
                    g2.setStroke(getStroke("thinStroke"));
                    g2.setColor(global::java.awt.Color.orange.darker());
                    g2.draw(p2);
                    rect1.setLocation(ByteCodeHelper.d2i(p[0].getX()) - 3, ByteCodeHelper.d2i(p[0].getY()) - 3);
                    rect4.setLocation(ByteCodeHelper.d2i(p[1].getX()) - 3, ByteCodeHelper.d2i(p[1].getY()) - 3);
                    g2.setColor(global::java.awt.Color.red);
                    g2.fill(rect1);
                    g2.fill(rect4);
                    g2.setColor(global::java.awt.Color.black);
                    g2.draw(rect1);
                    g2.draw(rect4);
                }
            }
        }
        
        /// <summary>
        /// Redraws the selected node's shape at its position and rotation, filled with its
        /// background color and outlined in dark orange with the node's own stroke. The node's
        /// shape id must be present in nodeShapeTable, because the lookup result is dereferenced
        /// directly.
        /// </summary>
        public virtual void drawSelectedNode2(Graphics2D g2)
        {
            if (selectedNode != null)
            {
                // setToTranslation replaces whatever aTransform held before, so leftovers from
                // other methods do not carry over; the rotation is then applied about the node's
                // position, which acts as the shape's origin.
                aTransform.setToTranslation((double)selectedNode.getX(), (double)selectedNode.getY());
                if (selectedNode.getRotation() != 0f)
                {
                    aTransform.rotate((double)selectedNode.getRotation());
                }
                NodeShape _nodeShape = getNodeShape(selectedNode.getShapeId());
                // The table's path is cloned before transforming so the shared shape template
                // stays in shape-local coordinates for later nodes.
                GeneralPath _path = (GeneralPath)_nodeShape.path.clone();
                _path.transform(aTransform);
                g2.setColor(selectedNode.getBgColor());
                g2.fill(_path);
                g2.setColor(global::java.awt.Color.orange.darker());
                g2.setStroke(getStroke(selectedNode.getStrokeId()));
                g2.draw(_path);
            }
        }
        
        /// <summary>
        /// Same curve drawing as drawSelectedEdge, but without the endpoint and control-point
        /// handles.
        /// </summary>
        public virtual void drawSelectedEdge2(Graphics2D g2)
        {
            if (selectedEdge != null)
            {
                global::java.awt.geom.Point2D.Float[] p;
                BezierCurve p2;
                if (selectedEdge.isBezierCurve())
                {
                    p = new global::java.awt.geom.Point2D.Float[4];
                    p[0] = new global::java.awt.geom.Point2D.Float(selectedEdge.getSourceX(), selectedEdge.getSourceY());
                    p[1] = new global::java.awt.geom.Point2D.Float(selectedEdge.getCtrlX1(), selectedEdge.getCtrlY1());
                    p[2] = new global::java.awt.geom.Point2D.Float(selectedEdge.getCtrlX2(), selectedEdge.getCtrlY2());
                    p[3] = new global::java.awt.geom.Point2D.Float(selectedEdge.getTargetX(), selectedEdge.getTargetY());
                    p2 = new BezierCurve(p, selectedEdge.getEdgeType());
                    g2.setStroke(getStroke("thinStroke"));
                    g2.setColor(global::java.awt.Color.orange.darker());
                    g2.draw(p2);
                }
                else
                {
                    p = new global::java.awt.geom.Point2D.Float[2];
                    p[0] = new global::java.awt.geom.Point2D.Float(selectedEdge.getSourceX(), selectedEdge.getSourceY());
                    p[1] = new global::java.awt.geom.Point2D.Float(selectedEdge.getTargetX(), selectedEdge.getTargetY());
                    p2 = new BezierCurve(p, selectedEdge.getEdgeType());
                    g2.setStroke(getStroke("thinStroke"));
                    g2.setColor(global::java.awt.Color.orange.darker());
                    g2.draw(p2);
                }
            }
        }
        
        /// <summary>
        /// Draws a straight line from the selected node's truncated position to the current pointer
        /// coordinates currentX and currentY; selectedNode must be non-null when this is called.
        /// </summary>
        public virtual void drawCreatingEdge(Graphics2D g2)
        {
            g2.setStroke(getStroke("thinStroke"));
            g2.setColor(global::java.awt.Color.orange.darker());
            g2.drawLine(ByteCodeHelper.f2i(selectedNode.getX()), ByteCodeHelper.f2i(selectedNode.getY()), currentX, currentY);
        }
        
        /// <summary>
        /// Returns null for an id with no entry in nodeShapeTable; callers in this class
        /// dereference the result without checking.
        /// </summary>
        public virtual NodeShape getNodeShape(string shapeId)
        {
            return (NodeShape)nodeShapeTable.get(shapeId);
        }
        
        /// <summary>
        /// Unknown stroke ids fall back to a newly allocated default BasicStroke, so drawing never
        /// receives a null stroke.
        /// </summary>
        public virtual global::java.awt.BasicStroke getStroke(string strokeId)
        {
            global::java.awt.BasicStroke _stroke = (global::java.awt.BasicStroke)strokeTable.get(strokeId);
            if (_stroke == null)
            {
                return new global::java.awt.BasicStroke();
            }
            return _stroke;
        }
        
        /// <summary>
        /// Computes, stores and returns a node's padded box. Example: a shape path spanning -20..20
        /// on both axes, at node position (100, 50) with no rotation, gives bounds x=80, y=30,
        /// w=40, h=40; after a union with any label box and grow(10, 10) it becomes x=70, y=20,
        /// w=60, h=60. A later call for the same id replaces the stored entry.
        /// </summary>
        public virtual Rectangle addNodeToBoundingBoxNodeTable(GraphNode node)
        {
            aTransform.setToIdentity();
            aTransform.setToTranslation((double)node.getX(), (double)node.getY());
            if (node.getRotation() != 0f)
            {
                aTransform.rotate((double)node.getRotation());
            }
            NodeShape nodeShape = getNodeShape(node.getShapeId());
            global::java.awt.geom.GeneralPath generalPath = nodeShape.path;
            // Clone first, since transform() changes the path in place and the original belongs to
            // the shared NodeShape.
            generalPath = (GeneralPath)generalPath.clone();
            generalPath.transform(aTransform);
            Rectangle rectangle = generalPath.getBounds();
            // getNodeLabelBoundingBox may overwrite aTransform with a rotation; that does not
            // affect this result because the path has already been transformed.
            Rectangle nodeLabelBoundingBox = getNodeLabelBoundingBox(node);
            if (nodeLabelBoundingBox != null)
            {
                rectangle = rectangle.union(nodeLabelBoundingBox);
            }
            // grow adds 10 to each side, so width and height each increase by 20.
            rectangle.grow(10, 10);
            string id = node.getId();
            boundingBoxNodeTable.put(id, new BoundingBox(this, id, rectangle));
            return rectangle;
        }
        
        /// <summary>
        /// Returns the stored rectangle itself rather than a copy, or null when no box has been
        /// recorded for the id.
        /// </summary>
        public virtual Rectangle getEdgeBoundingBox(string edgeId)
        {
            BoundingBox boundingBox = (BoundingBox)boundingBoxEdgeTable.get(edgeId);
            if (boundingBox != null)
            {
                return boundingBox.rect;
            }
            return null;
        }
        
        /// <summary>
        /// After removal getEdgeBoundingBox returns null for this id until
        /// addEdgeToBoundingBoxEdgeTable stores it again.
        /// </summary>
        public virtual void removeEdgeInBoundingBoxEdgeTable(string edgeId)
        {
            boundingBoxEdgeTable.remove(edgeId);
        }
        
        public virtual void removeNodeInBoundingBoxNodeTable(string nodeId)
        {
            boundingBoxNodeTable.remove(nodeId);
        }
        
        /// <summary>
        /// Always builds four points including both control points and passes type 3, whatever the
        /// edge's own type, so for straight edges the box also takes in the control-point
        /// coordinates and can be larger than the drawn line.
        /// </summary>
        public virtual Rectangle addEdgeToBoundingBoxEdgeTable(GraphEdge edge)
        {
            global::java.awt.geom.Point2D.Float[] starter = new global::java.awt.geom.Point2D.Float[4];
            starter[0] = new global::java.awt.geom.Point2D.Float(edge.getSourceX(), edge.getSourceY());
            starter[1] = new global::java.awt.geom.Point2D.Float(edge.getCtrlX1(), edge.getCtrlY1());
            starter[2] = new global::java.awt.geom.Point2D.Float(edge.getCtrlX2(), edge.getCtrlY2());
            starter[3] = new global::java.awt.geom.Point2D.Float(edge.getTargetX(), edge.getTargetY());
            BezierCurve bezierCurve = new BezierCurve(starter, 3);
            Rectangle rectangle = bezierCurve.getBounds();
            Rectangle edgeLabelBoundingBox = getEdgeLabelBoundingBox(edge);
            if (edgeLabelBoundingBox != null)
            {
                rectangle = rectangle.union(edgeLabelBoundingBox);
            }
            rectangle.grow(10, 10);
            string id = edge.getId();
            boundingBoxEdgeTable.put(id, new BoundingBox(this, id, rectangle));
            return rectangle;
        }
        
        /// <summary>
        /// Returns the union of the node's main-text box, centered on the node position, and its
        /// aux-text box, which is placed at the shape's text2 offset. Returns null when the node
        /// has neither text.
        /// </summary>
        public virtual Rectangle getNodeLabelBoundingBox(GraphNode node)
        {
            Rectangle rectangle = null;
            // getGraphics can be null, for example before the panel is displayable; the size
            // estimate below is then used instead of real font metrics.
            Graphics graphics = getGraphics();
            FontMetrics fontMetrics = null;
            if (graphics != null)
            {
                graphics.setFont(smallFont);
                fontMetrics = graphics.getFontMetrics();
            }
            int _x = ByteCodeHelper.f2i(node.getX());
            int _y = ByteCodeHelper.f2i(node.getY());
            string text = node.getText();
            if (text != null)
            {
                int start = 0;
                int maxWidth = 0;
                int totalRows = 0;
                int index;
                // Splits the text on newline characters, tracking the widest line and the row
                // count; after the last segment index is -1, so the loop ends. Example without
                // metrics for "ab\ncde": widths 20 and 30, giving maxWidth=30 and totalRows=2.
                while (true)
                {
                    index = global::java.lang.String.instancehelper_indexOf(text, "\n", start);
                    int lineWidth;
                    if (index != -1)
                    {
                        if (fontMetrics != null)
                        {
                            lineWidth = fontMetrics.stringWidth(global::java.lang.String.instancehelper_substring(text, start, index));
                        }
                        else
                        {
                            lineWidth = (index - start) * 10;
                        }
                    }
                    else if (fontMetrics != null)
                    {
                        lineWidth = fontMetrics.stringWidth(global::java.lang.String.instancehelper_substring(text, start, global::java.lang.String.instancehelper_length(text)));
                    }
                    else
                    {
                        lineWidth = (global::java.lang.String.instancehelper_length(text) - start) * 10;
                    }
                    if (lineWidth > maxWidth)
                    {
                        maxWidth = lineWidth;
                    }
                    // When index is -1 this sets start to 0, but the break below ends the loop
                    // before start is used again.
                    start = index + 1;
                    totalRows++;
                    if (index == -1)
                    {
                        break;
                    }
                }
                
                int h;
                if (fontMetrics != null)
                {
                    // Continuing the example without metrics, h = 10*2 + 1 = 21, so the box is at
                    // (x-15, y-10) with width 29 and height 20, centered on the node.
                    h = fontMetrics.getHeight() * totalRows + 1;
                }
                else
                {
                    h = 10 * totalRows + 1;
                }
                // An empty string still counts as one row of width 0, so width becomes -1 here.
                rectangle = new Rectangle(_x - maxWidth / 2, _y - h / 2, maxWidth - 1, h - 1);
            }
            if (node.getAuxText() != null)
            {
                NodeShape ns = (NodeShape)nodeShapeTable.get(node.getShapeId());
                // The text2 offset is truncated to whole pixels before rotation; the rotation then
                // turns it by the node's angle about the node's position.
                int n = ByteCodeHelper.f2i(ns.getText2X());
                int n2 = ByteCodeHelper.f2i(ns.getText2Y());
                global::java.awt.geom.Point2D.Float pf = new global::java.awt.geom.Point2D.Float(n, n2);
                double _rotation = node.getRotation();
                if (_rotation != 0f)
                {
                    // setToRotation resets aTransform to a pure rotation; transform(pf, pf) writes
                    // the result back into the same point.
                    aTransform.setToRotation(_rotation);
                    aTransform.transform(pf, pf);
                }
                _x = ByteCodeHelper.f2i(pf.x + node.getX());
                _y = ByteCodeHelper.f2i(pf.y + node.getY());
                int quadrant;
                // Picks the side of the anchor on which the aux label is placed, using the offset
                // axis with the larger magnitude. In screen coordinates, with y growing downward:
                // 1 is above, 2 right, 3 below, 4 left. Example: offset (-5, -20) is mostly
                // upward, giving 1; (-20, -5) gives 4; (20, 5) gives 2; a zero offset (0, 0) falls
                // to 2.
                if (pf.y < 0f)
                {
                    if (pf.x < 0f)
                    {
                        if (pf.x < pf.y)
                        {
                            quadrant = 4;
                        }
                        else
                        {
                            quadrant = 1;
                        }
                    }
                    else if (pf.x < -pf.y)
                    {
                        quadrant = 1;
                    }
                    else
                    {
                        quadrant = 2;
                    }
                }
                else if (pf.x < 0f)
                {
                    if (-pf.x < pf.y)
                    {
                        quadrant = 3;
                    }
                    else
                    {
                        quadrant = 4;
                    }
                }
                else if (pf.x < pf.y)
                {
                    quadrant = 3;
                }
                else
                {
                    quadrant = 2;
                }
                // Measures the aux text with the same newline-splitting loop used for the main
                // text.
                text = node.getAuxText();
                int start = 0;
                int maxWidth = 0;
                int totalRows = 0;
                int index;
                while (true)
                {
                    index = global::java.lang.String.instancehelper_indexOf(text, "\n", start);
                    int lineWidth;
                    if (index != -1)
                    {
                        if (fontMetrics != null)
                        {
                            lineWidth = fontMetrics.stringWidth(global::java.lang.String.instancehelper_substring(text, start, index));
                        }
                        else
                        {
                            lineWidth = (index - start) * 10;
                        }
                    }
                    else if (fontMetrics != null)
                    {
                        lineWidth = fontMetrics.stringWidth(global::java.lang.String.instancehelper_substring(text, start, global::java.lang.String.instancehelper_length(text)));
                    }
                    else
                    {
                        lineWidth = (global::java.lang.String.instancehelper_length(text) - start) * 10;
                    }
                    if (lineWidth > maxWidth)
                    {
                        maxWidth = lineWidth;
                    }
                    start = index + 1;
                    totalRows++;
                    if (index == -1)
                    {
                        break;
                    }
                }
                
                int h;
                if (fontMetrics != null)
                {
                    h = fontMetrics.getHeight() * totalRows + 1;
                }
                else
                {
                    h = 10 * totalRows + 1;
                }
                // Unlike the main-text box, this box uses the full maxWidth and h without
                // subtracting 1. It is anchored so the text grows away from the node: its bottom
                // edge sits at the anchor for 1, its left edge for 2, its top edge for 3 and its
                // right edge for 4.
                Rectangle rectangle2 = new Rectangle();
                if (quadrant == 1)
                {
                    rectangle2.setBounds(_x - maxWidth / 2, _y - h, maxWidth, h);
                }
                else if (quadrant == 2)
                {
                    rectangle2.setBounds(_x, _y - h / 2, maxWidth, h);
                }
                else if (quadrant == 3)
                {
                    rectangle2.setBounds(_x - maxWidth / 2, _y, maxWidth, h);
                }
                else if (quadrant == 4)
                {
                    rectangle2.setBounds(_x - maxWidth, _y - h / 2, maxWidth, h);
                }
                // The aux box alone is returned when there was no main text.
                if (rectangle != null)
                {
                    rectangle = rectangle.union(rectangle2);
                }
                else
                {
                    rectangle = rectangle2;
                }
            }
            return rectangle;
        }
        
        /// <summary>
        /// Returns the union of boxes for an edge's center, source and target texts, or null when
        /// all three are null. Every box is height-1 tall and textWidth-1 wide.
        /// </summary>
        public virtual Rectangle getEdgeLabelBoundingBox(GraphEdge edge)
        {
            Rectangle rectangle = null;
            Graphics graphics = getGraphics();
            FontMetrics fontMetrics = null;
            if (graphics != null)
            {
                graphics.setFont(smallFont);
                fontMetrics = graphics.getFontMetrics();
            }
            global::java.awt.geom.Point2D.Float[] points = new global::java.awt.geom.Point2D.Float[4];
            int height;
            // height is one row plus 1 pixel, or 11 without a Graphics.
            if (graphics != null)
            {
                height = fontMetrics.getHeight() + 1;
            }
            else
            {
                height = 11;
            }
            int sourceX = ByteCodeHelper.f2i(edge.getSourceX());
            int sourceY = ByteCodeHelper.f2i(edge.getSourceY());
            int targetX = ByteCodeHelper.f2i(edge.getTargetX());
            int targetY = ByteCodeHelper.f2i(edge.getTargetY());
            string text = edge.getCenterText();
            int textWidth;
            int x;
            int y;
            if (text != null)
            {
                if (fontMetrics != null)
                {
                    textWidth = fontMetrics.stringWidth(text);
                }
                else
                {
                    textWidth = global::java.lang.String.instancehelper_length(text) * 10;
                }
                // The center label sits at the average of the cubic Bezier evaluated at t=0.4 and
                // t=0.6, raised 6 pixels. Example: source (0,0), controls (0,0) and (100,0),
                // target (100,0) give x=35.2 at t=0.4 and x=64.8 at t=0.6, averaging to 50.
                if (edge.isBezierCurve())
                {
                    points[0] = new global::java.awt.geom.Point2D.Float(edge.getSourceX(), edge.getSourceY());
                    points[1] = new global::java.awt.geom.Point2D.Float(edge.getCtrlX1(), edge.getCtrlY1());
                    points[2] = new global::java.awt.geom.Point2D.Float(edge.getCtrlX2(), edge.getCtrlY2());
                    points[3] = new global::java.awt.geom.Point2D.Float(edge.getTargetX(), edge.getTargetY());
                    float step = 0.2f;
                    float t = 0.4f;
                    float rest = 1f - t;
                    float restNext = 1f - t - step;
                    float tNext = t + step;
                    float x1 = points[0].x * rest * rest * rest + points[1].x * 3f * rest * rest * t + points[2].x * 3f * rest * t * t + points[3].x * t * t * t;
                    float x2 = points[0].x * restNext * restNext * restNext + points[1].x * 3f * restNext * restNext * tNext + points[2].x * 3f * restNext * tNext * tNext + points[3].x * tNext * tNext * tNext;
                    float y1 = points[0].y * rest * rest * rest + points[1].y * 3f * rest * rest * t + points[2].y * 3f * rest * t * t + points[3].y * t * t * t;
                    float y2 = points[0].y * restNext * restNext * restNext + points[1].y * 3f * restNext * restNext * tNext + points[2].y * 3f * restNext * tNext * tNext + points[3].y * tNext * tNext * tNext;
                    x = ByteCodeHelper.f2i((x1 + x2) / 2f);
                    y = ByteCodeHelper.f2i((y1 + y2) / 2f) - 6;
                }
                else
                {
                    // Straight edges use the integer midpoint of the truncated endpoints, e.g.
                    // source x 10 and target x 25 give 17, also raised 6 pixels.
                    x = (sourceX + targetX) / 2;
                    y = (sourceY + targetY) / 2 - 6;
                }
                rectangle = new Rectangle(x - textWidth / 2, y - height / 2, textWidth - 1, height - 1);
            }
            text = edge.getSourceText();
            if (text != null)
            {
                if (fontMetrics != null)
                {
                    textWidth = fontMetrics.stringWidth(text);
                }
                else
                {
                    textWidth = global::java.lang.String.instancehelper_length(text) * 10;
                }
                // The source label starts 5 pixels right of the source when the target lies to the
                // right; otherwise, including equal x, it ends 5 pixels left of the source. It is
                // centered vertically 6 pixels above the source.
                if (sourceX < targetX)
                {
                    x = sourceX + 5;
                    y = sourceY - 6;
                }
                else
                {
                    x = sourceX - 5 - textWidth;
                    y = sourceY - 6;
                }
                if (rectangle == null)
                {
                    rectangle = new Rectangle(x, y - height / 2, textWidth - 1, height - 1);
                }
                else
                {
                    rectangle = rectangle.union(new Rectangle(x, y - height / 2, textWidth - 1, height - 1));
                }
            }
            text = edge.getTargetText();
            if (text != null)
            {
                if (fontMetrics != null)
                {
                    textWidth = fontMetrics.stringWidth(text);
                }
                else
                {
                    textWidth = global::java.lang.String.instancehelper_length(text) * 10;
                }
                // Mirrors the source rule: the target label lies on the side of the target facing
                // away from the source, 5 pixels off and centered 6 pixels above it.
                if (sourceX < targetX)
                {
                    x = targetX - 5 - textWidth;
                    y = targetY - 6;
                }
                else
                {
                    x = targetX + 5;
                    y = targetY - 6;
                }
                if (rectangle == null)
                {
                    rectangle = new Rectangle(x, y - height / 2, textWidth - 1, height - 1);
                }
                else
                {
                    rectangle = rectangle.union(new Rectangle(x, y - height / 2, textWidth - 1, height - 1));
                }
            }
            return rectangle;
        }
        
        /// <summary>
        /// Returns the index of the point at the smallest Euclidean distance from point, or -1 for
        /// a null point, a null array or an empty array. Because only a strictly smaller distance
        /// replaces the best so far, ties resolve to the lowest index, e.g. (0,0) against [(3,4),
        /// (0,5), (1,1)] gives distances 5, 5 and about 1.41, so 2.
        /// </summary>
        protected internal virtual int indexOfTheNearest(global::java.awt.geom.Point2D point, global::java.awt.geom.Point2D[] points)
        {
            if (point == null || points == null || points.Length == 0)
            {
                return -1;
            }
            if (points.Length == 1)
            {
                return 0;
            }
            int nearestIndex = 0;
            // Every element is passed to distance, so a null entry in points is not skipped.
            double minDistance = (double)point.distance(points[0]);
            int count = points.Length;
            for (int i = 1; i < count; i++)
            {
                double distance = (double)point.distance(points[i]);
                if (distance < minDistance)
                {
                    minDistance = distance;
                    nearestIndex = i;
                }
            }
            return nearestIndex;
        }
        
        /// <summary>
        /// Selects the graph node bound to the given user object; when graphData has no such node,
        /// the current selection is left unchanged.
        /// </summary>
        public virtual void setSelectedGraphNodeByUserObject(object userObject)
        {
            GraphNode nodeByUserObject = graphData.getNodeByUserObject(userObject);
            if (nodeByUserObject != null)
            {
                setSelectedGraphNode(nodeByUserObject);
            }
        }
        
        /// <summary>
        /// Edge counterpart of the method above: the selection changes only when graphData finds an
        /// edge for the user object.
        /// </summary>
        public virtual void setSelectedGraphEdgeByUserObject(object userObject)
        {
            GraphEdge edgeByUserObject = graphData.getEdgeByUserObject(userObject);
            if (edgeByUserObject != null)
            {
                setSelectedGraphEdge(edgeByUserObject);
            }
        }
    }
}
