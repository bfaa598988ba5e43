/*
 * Keeps the editor panel's selection, port geometry, cached bounding boxes and repaint regions in
 * step with the graph model held in graphData. The selection setters swap selectedNode and
 * selectedEdge, repaint the new element and the one selected before it, and notify the single
 * graphEditorUpdateListener. Port positions are found by moving a shape's local ports through the
 * shared aTransform into the shared inPorts and outPorts arrays, which the edge-update code reads
 * straight afterwards, so ports must be computed before those arrays are indexed. Undo and redo
 * edits are dispatched by runtime type to node or edge synchronization, which refresh cached boxes
 * and repaint the union of old and new areas. Adding and removing elements lets
 * graphEditorListener veto the change, and removal detaches this panel from graphData's listeners
 * while it runs.
 */
using System.Linq;
using java.awt;
using java.awt.geom;
using javax.swing;
using javax.swing.undo;
using java.lang;
using java.util;
using Point2D = java.awt.geom.Point2D.Float;

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
    public partial class GraphEditor : javax.swing.JPanel, GraphDataListener, es.quatavan.welvinia.renvilor.app.UndoActionListener,
                             es.quatavan.welvinia.renvilor.app.RedoActionListener
    {
        /**
       * Sets the selected GraphNode. 
       * Assures the selected GraphEdge is null.
       * Notifies other software who registered themselves as GraphEditorUpdateListeners.
       * @param gNode The selected node.
       */
        public virtual void setSelectedGraphNode(GraphNode gNode)
        {
            // A null argument is not stored; it routes to setSelectedNothing, so this method never
            // leaves both selectedNode and selectedEdge null with a stale highlight on screen.
            if (gNode != null)
            {
                // The old selection is captured before being overwritten, so its area can be
                // repainted afterwards to erase its selection highlight.
                GraphNode prevGNode = selectedNode;
                GraphEdge prevGEdge = selectedEdge;
                selectedNode = gNode;
                selectedEdge = null;
                // Copying the cached box into a new Rectangle keeps the later grow calls on rect
                // from changing the cached entry.
                java.awt.Rectangle rect = new java.awt.Rectangle(getNodeBoundingBox(selectedNode.getId()));
                this.repaint(rect);
                // Only one update listener is held, and it is optional.
                if (graphEditorUpdateListener != null)
                {
                    graphEditorUpdateListener.selectedGraphNode(this, selectedNode);
                }
                //We also repaint because selectedNode or selectedEdge was previously selected.
                if (prevGNode != null)
                {
                    // Growing by 10 on every side covers the selection border drawn outside the
                    // box, e.g. a box at (100,50) sized 40x30 becomes (90,40) sized 60x50.
                    rect = new java.awt.Rectangle(getNodeBoundingBox(prevGNode.getId()));
                    rect.grow(10, 10);
                    this.repaint(rect);
                }
                else
                {
                    // The setters here leave at most one of the two selected, so the previous edge
                    // is only checked when no node was selected.
                    if (prevGEdge != null)
                    {
                        rect = new java.awt.Rectangle(getEdgeBoundingBox(prevGEdge.getId()));
                        rect.grow(10, 10);
                        this.repaint(rect);
                    }
                }
            }
            else
            {
                setSelectedNothing();
            }
        }

        /**
       * Sets the selected GraphEdge. 
       * Assures the selected GraphNode is null.
       * Computes the nearest input port to selectedNode.
       * Notifies other software who registered themselves as GraphEditorUpdateListeners.
       * @param gNode The selected edge.
       */
        public virtual void setSelectedGraphEdge(GraphEdge gEdge)
        {
            // A null edge clears the selection, just as in setSelectedGraphNode.
            if (gEdge != null)
            {
                GraphNode prevGNode = selectedNode;
                GraphEdge prevGEdge = selectedEdge;
                selectedNode = null;
                selectedEdge = gEdge;
                // Refreshes the shared inPorts and outPorts arrays from this edge's target and
                // source nodes, so they describe the newly selected edge before it is repainted.
                computeInOutPortsEdge(selectedEdge);
                java.awt.Rectangle rect = new java.awt.Rectangle(getEdgeBoundingBox(selectedEdge.getId()));
                this.repaint(rect);
                // Listeners are notified after the new selection is stored and its ports computed,
                // so a listener that queries the editor sees the new state.
                if (graphEditorUpdateListener != null)
                {
                    graphEditorUpdateListener.selectedGraphEdge(this, selectedEdge);
                }
                //We also repaint because selectedNode or selectedEdge was previously selected.
                if (prevGNode != null)
                {
                    rect = new java.awt.Rectangle(getNodeBoundingBox(prevGNode.getId()));
                    rect.grow(10, 10);
                    this.repaint(rect);
                }
                else
                {
                    if (prevGEdge != null)
                    {
                        rect = new java.awt.Rectangle(getEdgeBoundingBox(prevGEdge.getId()));
                        rect.grow(10, 10);
                        this.repaint(rect);
                    }
                }
            }
            else
            {
                setSelectedNothing();
            }
        }

        /**
       * Sets the selected Nothing. Assures both selectedNode and selectedEdge are null.
       * Notifies other software who registered themselves as GraphEditorUpdateListeners.
       */
        public virtual void setSelectedNothing()
        {
            // Listeners are told of the cleared selection even when nothing was selected before;
            // the repaint below only happens if something was.
            GraphNode prevGNode = selectedNode;
            GraphEdge prevGEdge = selectedEdge;
            selectedNode = null;
            selectedEdge = null;
            if (graphEditorUpdateListener != null)
            {
                graphEditorUpdateListener.selectedNothing(this);
            }
            //We repaint because selectedNode or selectedEdge was previously selected.
            if (prevGNode != null)
            {
                java.awt.Rectangle rect = new java.awt.Rectangle(getNodeBoundingBox(prevGNode.getId()));
                rect.grow(10, 10);
                this.repaint(rect);
            }
            else
            {
                if (prevGEdge != null)
                {
                    java.awt.Rectangle rect = new java.awt.Rectangle(getEdgeBoundingBox(prevGEdge.getId()));
                    rect.grow(10, 10);
                    this.repaint(rect);
                }
            }
        }

        /**
       * Given an edge, computes the output ports within source node adjacent to edge
       * and the input ports within target node adjacent to edge.
       * @param edge - GraphEdge to which we should compute in and out ports.
       */
        public virtual void computeInOutPortsEdge(GraphEdge edge)
        {
            //Computes the input ports of the target node.
            GraphNode gNode = graphData.getNodeById(edge.getTargetNodeId());
            // The node's shapeId must be a key in nodeShapeTable; the number of ports comes from
            // the shape, not from the node or edge.
            NodeShape nShape = (NodeShape)nodeShapeTable.get(gNode.getShapeId());
            int numberInputPorts = nShape.numInputPorts;
            Point2D[] nShapeInPorts = new Point2D[numberInputPorts];
            // inPorts is replaced with a new array on each call, so any earlier array held
            // elsewhere is not updated.
            inPorts = new Point2D[numberInputPorts];
            for (int i = 0; i < numberInputPorts; i++)
            {
                nShapeInPorts[i] = nShape.getInputPort(i);
            }
            // setToTranslation discards whatever aTransform held before, then rotate appends a
            // rotation about the node's position, so a port at local offset (10,0) on a node at
            // (100,200) maps to (110,200) with no rotation and to (100,210) with a rotation of
            // pi/2 radians.
            aTransform.setToTranslation(gNode.getX(), gNode.getY());
            if (gNode.getRotation() != 0.0f)
            {
                aTransform.rotate(gNode.getRotation());
            }
            // The shape's own ports stay in local coordinates; only the inPorts array receives the
            // placed positions.
            aTransform.transform(nShapeInPorts, 0, inPorts, 0, numberInputPorts);

            //Computes the output ports of the source node.
            gNode = graphData.getNodeById(edge.getSourceNodeId());
            // The same aTransform is reset for the source node, which is safe because inPorts was
            // already filled.
            nShape = (NodeShape)nodeShapeTable.get(gNode.getShapeId());
            int numberOutputPorts = nShape.numOutputPorts;
            Point2D[] nShapeOutPorts = new Point2D[numberOutputPorts];
            outPorts = new Point2D[numberOutputPorts];
            for (int i = 0; i < numberOutputPorts; i++)
            {
                nShapeOutPorts[i] = nShape.getOutputPort(i);
            }
            aTransform.setToTranslation(gNode.getX(), gNode.getY());
            if (gNode.getRotation() != 0.0f)
            {
                aTransform.rotate(gNode.getRotation());
            }
            aTransform.transform(nShapeOutPorts, 0, outPorts, 0, numberOutputPorts);
        }

        /** Returns the bounding box resulting from the union of the bounding box computed
       * over node associated to nodeId and bounding boxes associated to edges attached to node.
       * @param nodeId - Node's identifier.
       */
        public virtual java.awt.Rectangle getNodeEdgesBoundingBox(string nodeId)
        {
            //Gets the node's bounding box.
            java.awt.Rectangle rect = getNodeBoundingBox(nodeId);
            //Gets the edges adjacent to nodeId.
            Collection outputEdges = graphData.getOutputEdgesFromNode(nodeId);
            // Both collections come from graphData, so they reflect the edges currently attached
            // to the node.
            Collection inputEdges = graphData.getInputEdgesFromNode(nodeId);
            //Makes bb(node) US bb(edge_0) US ... US bb(edge_n).
            Iterator it = outputEdges.iterator();
            GraphEdge edge;
            while (it.hasNext())
            {
                edge = (GraphEdge)it.next();
                java.awt.Rectangle edgeRect = getEdgeBoundingBox(edge.getId());
                // Edges with no cached box are skipped instead of failing the union.
                if (edgeRect != null)
                {
                    // Rectangle.union returns a new rectangle, so the cached node box is not
                    // changed; when no edge adds to it, though, the returned object is the cached
                    // node box itself.
                    rect = rect.union(edgeRect);
                }
            }
            it = inputEdges.iterator();
            while (it.hasNext())
            {
                edge = (GraphEdge)it.next();
                // Input edges are also null-checked here before their id is read.
                if (edge != null)
                {
                    java.awt.Rectangle edgeRect = getEdgeBoundingBox(edge.getId());
                    if (edgeRect != null)
                    {
                        rect = rect.union(edgeRect);
                    }
                }
            }
            return rect;
        }

        /** Update all edges attached to node.
       * @param node - The observable node.
       */
        public virtual es.quatavan.welvinia.melbevan.common.grapheditor.undo.MultipleGraphEditorUndoableEdit updateEdgesFromNode(GraphNode node)
        {
            // Each endpoint move below is appended to this compound edit, so the caller can undo
            // the whole node update as one step.
            es.quatavan.welvinia.melbevan.common.grapheditor.undo.MultipleGraphEditorUndoableEdit multi = new es.quatavan.welvinia.melbevan.common.grapheditor.undo.MultipleGraphEditorUndoableEdit();
            //Computes the input ports of node.
            NodeShape nShape = (NodeShape)nodeShapeTable.get(node.getShapeId());
            // Input and output ports share one transform because both belong to the same node.
            int numberInputPorts = nShape.numInputPorts;
            Point2D[] nShapeInPorts = new Point2D[numberInputPorts];
            inPorts = new Point2D[numberInputPorts];
            for (int i = 0; i < numberInputPorts; i++)
            {
                nShapeInPorts[i] = nShape.getInputPort(i);
            }
            aTransform.setToTranslation(node.getX(), node.getY());
            if (node.getRotation() != 0.0f)
            {
                aTransform.rotate(node.getRotation());
            }
            aTransform.transform(nShapeInPorts, 0, inPorts, 0, numberInputPorts);


            //Computes the output ports of node.
            int numberOutputPorts = nShape.numOutputPorts;
            Point2D[] nShapeOutPorts = new Point2D[numberOutputPorts];
            outPorts = new Point2D[numberOutputPorts];
            for (int i = 0; i < numberOutputPorts; i++)
            {
                nShapeOutPorts[i] = nShape.getOutputPort(i);
            }
            aTransform.transform(nShapeOutPorts, 0, outPorts, 0, numberOutputPorts);

            // Updates all edges adjacent to node, output and input edges.
            Collection outputEdges = graphData.getOutputEdgesFromNode(node.getId());
            Collection inputEdges = graphData.getInputEdgesFromNode(node.getId());

            Iterator it = outputEdges.iterator();
            while (it.hasNext())
            {
                GraphEdge edge = (GraphEdge)it.next();

                int sourcePortIndex = edge.getSourcePortIndex();

                //search in previous versions the port index
                if (sourcePortIndex < 0 || sourcePortIndex >= outPorts.Length)
                {
                    sourcePortIndex = indexOfTheNearest(edge.getSource(), outPorts);
                    edge.setSourcePortIndex(sourcePortIndex);
                }

                // setSourcePort both moves the endpoint and yields the edit that is collected for
                // undo.
                multi.appendEdit(edge.setSourcePort((float)outPorts[sourcePortIndex].getX(), (float)outPorts[sourcePortIndex].getY(), sourcePortIndex));
                // The edge's cached box is refreshed so hit tests and clip queries see the moved
                // endpoint.
                addEdgeToBoundingBoxEdgeTable(edge);
            }

            it = inputEdges.iterator();
            while (it.hasNext())
            {
                GraphEdge edge = (GraphEdge)it.next();

                int targetPortIndex = edge.getTargetPortIndex();
                //search in previous versions the port index
                if (targetPortIndex < 0 || targetPortIndex >= inPorts.Length)
                {
                    // Same fallback as for source ports, matching against the edge's current
                    // target point and the input ports.
                    targetPortIndex = indexOfTheNearest(edge.getTarget(), inPorts);
                    edge.setTargetPortIndex(targetPortIndex);
                }

                multi.appendEdit(edge.setTargetPort((float)inPorts[targetPortIndex].getX(), (float)inPorts[targetPortIndex].getY(), targetPortIndex));
                addEdgeToBoundingBoxEdgeTable(edge);
            }
            // Callers may keep or drop this edit; updateNode drops it.
            return multi;
        }


        /**
         * Paints the component.
         */
        public override void paintComponent(java.awt.Graphics g)
        {
            // With no graph data nothing at all is painted, not even the base background.
            GraphData graphDatalocal = this.graphData;
            if (graphDatalocal != null)
            {
                base.paintComponent(g);

                {
                    Graphics2D g2 = (Graphics2D)g;
                    // Only elements intersecting the clip area are fetched, so partial repaints
                    // from repaint(rect) draw just the affected nodes and edges.
                    java.awt.Rectangle rect = g2.getClipBounds();
                    g2.setRenderingHint(RenderingHints.KEY_ANTIALIASING, RenderingHints.VALUE_ANTIALIAS_ON);

                    // editorMode -1 shows the graph, 0 is selection, 2 is edge creation and 3 is
                    // an edge being dragged; any other value leaves only the background painted.
                    switch (editorMode)
                    {
                        //Show mode.
                        case -1:
                            {
                                // In show mode edges are drawn first, so nodes cover edge ends,
                                // and labels come last so nothing hides them.
                                ArrayList edges = (ArrayList)getEdgesIntersectRect(rect);
                                ArrayList nodes = (ArrayList)getNodesIntersectRect(rect);
                                drawEdges(g2, edges);
                                drawNodes(g2, nodes);
                                drawLabels(g2, nodes);
                                drawEdgeLabels(g2, edges);
                            }
                            break;

                        //Selection mode.
                        case 0:
                            {
                                ArrayList edges = (ArrayList)this.getEdgesIntersectRect(rect);
                                this.drawEdges(g2, edges);
                                ArrayList nodes = (ArrayList)this.getNodesIntersectRect(rect);
                                this.drawNodes(g2, nodes);

                                // The selected node's highlight is drawn over the plain nodes but
                                // before labels, and the selected edge is drawn last over
                                // everything.
                                this.drawSelectedNode(g2);

                                this.drawLabels(g2, nodes);

                                this.drawEdgeLabels(g2, edges);

                                this.drawSelectedEdge(g2);
                            }
                            break;
                        //Create edge mode: draws selected node and selected edge.
                        case 2:
                            {
                                //Draws nodes.
                                ArrayList nodes = (ArrayList)this.getNodesIntersectRect(rect);
                                // In edge-creation modes nodes are drawn first and edges after
                                // them, so edges appear on top of nodes.
                                this.drawNodes(g2, nodes);

                                //Draws selected Node.
                                this.drawSelectedNode2(g2);

                                //Draws labels.
                                this.drawLabels(g2, nodes);

                                //Draws edges.
                                ArrayList edges = (ArrayList)this.getEdgesIntersectRect(rect);
                                this.drawEdges(g2, edges);

                                //Draws selected edge.
                                this.drawSelectedEdge2(g2);

                                this.drawEdgeLabels(g2, edges);
                            }
                            break;
                        //Edge creation is in progress. Draws also the edge being created.
                        case 3:
                            {
                                //Draws nodes.
                                ArrayList nodes = (ArrayList)this.getNodesIntersectRect(rect);
                                // Mode 3 repeats mode 2's order and then adds the edge being
                                // created.
                                this.drawNodes(g2, nodes);

                                //Draws selected node.
                                this.drawSelectedNode2(g2);

                                //Draws labels.
                                this.drawLabels(g2, nodes);

                                //Draws edges.
                                ArrayList edges = (ArrayList)this.getEdgesIntersectRect(rect);
                                this.drawEdges(g2, edges);

                                //Draws selected edge.
                                this.drawSelectedEdge2(g2);

                                this.drawEdgeLabels(g2, edges);

                                // Draws the edge being created.
                                if (isDragging)
                                {
                                    // The in-progress edge is drawn only while a drag is active,
                                    // so releasing the mouse removes it on the next paint.
                                    drawCreatingEdge(g2);
                                }
                            }
                            break;
                    }
                }
            }
        }

        /**
         * Called by undo and redo actions, to revert or redo the edit of the graph.
         * @param edit
         */
        protected internal virtual void synchronizeModifiedGraphElementsOf(es.quatavan.welvinia.melbevan.common.grapheditor.undo.GraphEditorUndoableEdit edit)
        {
            // Picks the specific overload by runtime type; the casts make C# bind to the node,
            // edge or compound overload instead of recursing into this one.
            if (edit is es.quatavan.welvinia.melbevan.common.grapheditor.undo.AbstractGraphNodeDataUndoableEdit)
            {
                synchronizeModifiedGraphElementsOf((es.quatavan.welvinia.melbevan.common.grapheditor.undo.AbstractGraphNodeDataUndoableEdit)edit);
            }
            else if (edit is es.quatavan.welvinia.melbevan.common.grapheditor.undo.AbstractGraphEdgeDataUndoableEdit)
            {
                synchronizeModifiedGraphElementsOf((es.quatavan.welvinia.melbevan.common.grapheditor.undo.AbstractGraphEdgeDataUndoableEdit)edit);
            }
            else if (edit is es.quatavan.welvinia.melbevan.common.grapheditor.undo.MultipleGraphEditorUndoableEdit)
            {
                synchronizeModifiedGraphElementsOf((es.quatavan.welvinia.melbevan.common.grapheditor.undo.MultipleGraphEditorUndoableEdit)edit);
            }
            else
            {
                // An edit of any other kind gives no element to refresh, so the whole panel is
                // repainted.
                this.repaint();
            }
        }

        /**
         * Node edit synchronization.
         * @param edit - The modified edit.
         */
        protected internal virtual void synchronizeModifiedGraphElementsOf(es.quatavan.welvinia.melbevan.common.grapheditor.undo.AbstractGraphNodeDataUndoableEdit edit)
        {
            // The edit's model is cast to GraphNodeData; a null model or missing graph data makes
            // this a no-op.
            GraphNodeData nodeData = (GraphNodeData)edit.getModel();
            if (nodeData != null && graphData != null)
            {
                // The node is found by the model object it carries, then given that object again
                // and re-laid out, so its box, its edges and the screen follow the undone or
                // redone values.
                GraphNode node = graphData.getNodeByUserObject(nodeData);
                if (node != null)
                {
                    node.setUserObject(nodeData);
                    updateNode(node);
                }
            }
        }

        /**
         * Edge edit synchronization.
         * @param edit - The modified edit.
         */
        protected internal virtual void synchronizeModifiedGraphElementsOf(es.quatavan.welvinia.melbevan.common.grapheditor.undo.AbstractGraphEdgeDataUndoableEdit edit)
        {
            GraphEdgeData edgeData = (GraphEdgeData)edit.getModel();
            if (edgeData != null && graphData != null)
            {
                // The edge is found by its model object; an edge no longer in the graph is
                // ignored.
                GraphEdge edge = graphData.getEdgeByUserObject(edgeData);
                if (edge != null)
                {
                    edge.setUserObject(edgeData);
                    updateEdge(edge);
                }
            }
        }

        /**
         * Synchronizes for a set of simple edits.
         * @param edits - The modified edit.
         */
        protected internal virtual void synchronizeModifiedGraphElementsOf(es.quatavan.welvinia.melbevan.common.grapheditor.undo.MultipleGraphEditorUndoableEdit edits)
        {
            // Each nested edit goes back through the general overload, so compound edits nested
            // inside this one are handled recursively and edits of other types are skipped.
            int numberOfEdits = edits.getCountEdits();
            for (int idx = 0; idx < numberOfEdits; idx++)
            {
                UndoableEdit edit = edits.getEdit(idx);
                if (edit is es.quatavan.welvinia.melbevan.common.grapheditor.undo.GraphEditorUndoableEdit)
                {
                    synchronizeModifiedGraphElementsOf((es.quatavan.welvinia.melbevan.common.grapheditor.undo.GraphEditorUndoableEdit)edit);
                }
            }
        }

        /// <summary>
        /// Re-anchors an edge on its nodes' current ports and repaints both its old and new extent.
        /// </summary>
        public virtual void updateEdge(GraphEdge edge)
        {
            //Computes the bounding box of the old edge and edge's end points.
            java.awt.Rectangle rect = new java.awt.Rectangle(getEdgeBoundingBox(edge.getId()));

            //Updates edges source node's ports.
            computeInOutPortsEdge(edge);

            int sourcePortIndex = edge.getSourcePortIndex();

            //search in previous versions the port index
            if (sourcePortIndex < 0 || sourcePortIndex >= outPorts.Length)
            {
                sourcePortIndex = indexOfTheNearest(edge.getSource(), outPorts);
                edge.setSourcePortIndex(sourcePortIndex);
            }

            edge.setSourceX((float)outPorts[sourcePortIndex].getX());
            edge.setSourceY((float)outPorts[sourcePortIndex].getY());

            int targetPortIndex = edge.getTargetPortIndex();

            //search in previous versions the port index
            if (targetPortIndex < 0 || targetPortIndex >= inPorts.Length)
            {
                targetPortIndex = indexOfTheNearest(edge.getTarget(), inPorts);
                edge.setTargetPortIndex(targetPortIndex);
            }
            edge.setTargetX((float)inPorts[targetPortIndex].getX());
            edge.setTargetY((float)inPorts[targetPortIndex].getY());
            // The newly cached box is added to the old one, so the repaint clears the old position
            // and draws the new one.
            rect.add(addEdgeToBoundingBoxEdgeTable(edge));
            repaint(rect);
        }

        /** Updates node bounding box and node's edges bounding boxes.
       * @param node - The observable node
       */
        public virtual void updateNode(GraphNode node)
        {
            //Computes the bounding box of the old node and node's edges.
            java.awt.Rectangle rect;

            // A node with no cached box gets one first, so the starting rectangle is never built
            // from a missing box.
            if (getNodeBoundingBox(node.getId()) != null)
            {
                rect = new java.awt.Rectangle(getNodeBoundingBox(node.getId()));
            }
            else
            {
                rect = new java.awt.Rectangle(addNodeToBoundingBoxNodeTable(node));
            }
            // The old area covers the node and its attached edges before anything moves.
            rect.add(getNodeEdgesBoundingBox(node.getId()));

            //Computes the bounding box of the new node and new node's edges.
            rect.add(addNodeToBoundingBoxNodeTable(node));
            rect.add(getNodeEdgesBoundingBox(node.getId()));

            //Updates selected node edges ports
            updateEdgesFromNode(node);

            //Repaints bounding boxes.
            repaint(rect);
        }

        /**
         * @return graph visual data
         */
        public virtual GraphData getGraphData()
        {
            return this.graphData;
        }

        /**
         * Connects a listener for a graph viewer updates.
         * @param GraphEditorUpdateListener
         */
        public virtual void setGraphEditorUpdateListener(GraphEditorUpdateListener graphEditorUpdateListener)
        {
            this.graphEditorUpdateListener = graphEditorUpdateListener;
        }

        /**
         * Draws the nodes bounding box of the stored nodes.
         */
        public virtual void drawNodesBoundingBox(Graphics2D g2)
        {
            // Draws every cached node box as a thin blue outline; coordinates are cast to int, so
            // fractional parts are dropped.
            GraphEditor.BoundingBox bBox;
            g2.setColor(Color.blue);
            g2.setStroke(getStroke("thinStroke"));
            for (Iterator it = boundingBoxNodeTable.values().iterator(); it.hasNext(); )
            {
                bBox = (GraphEditor.BoundingBox)it.next();
                g2.drawRect((int)bBox.rect.getX(), (int)bBox.rect.getY(), (int)bBox.rect.getWidth(), (int)bBox.rect.getHeight());
            }
        }

        /**
         * Draws the edges bounding box of the stored edges.
         */
        public virtual void drawEdgesBoundingBox(Graphics2D g2)
        {
            // Same outline drawing as for nodes, over every cached edge box.
            GraphEditor.BoundingBox bBox;
            g2.setColor(Color.blue);
            g2.setStroke(getStroke("thinStroke"));
            for (Iterator it = boundingBoxEdgeTable.values().iterator(); it.hasNext(); )
            {
                bBox = (GraphEditor.BoundingBox)it.next();
                g2.drawRect((int)bBox.rect.getX(), (int)bBox.rect.getY(), (int)bBox.rect.getWidth(), (int)bBox.rect.getHeight());
            }
        }

        /// <summary>
        /// Creates a node in graphData using the editor's current shape, stroke, colors and
        /// position, lets the listener accept, replace or reject it, and selects the result.
        /// </summary>
        public virtual GraphNode addNode()
        {
            GraphNode previousGNode = selectedNode;
            GraphEdge previousGEdge = selectedEdge;
            GraphNode gNode = graphData.addNode();
            gNode.setShapeId(nodeShapeId);
            gNode.setStrokeId(strokeId);
            gNode.setFgColor(drawColor);
            gNode.setBgColor(fillColor);
            gNode.setLocation(currentX, currentY);
            //Check if node can be added to graph, or not.
            if (graphEditorListener != null)
            {
                // The listener may return a different node, which is then the one selected, cached
                // and reported; returning null rejects the new node.
                GraphNode graphNode = graphEditorListener.addNode(gNode);

                if (graphNode == null)
                {
                    // A rejected node is removed from graphData again and null is returned,
                    // leaving the selection unchanged.
                    graphData.removeNode(gNode.getId());

                    return null;
                }
                selectedNode = graphNode;
                selectedEdge = null;
                // Caching the new node's box also yields the rectangle to repaint it.
                repaint(addNodeToBoundingBoxNodeTable(graphNode));
                // Unlike the selection setters, previous node and previous edge are checked
                // independently here.
                if (previousGNode != null)
                {
                    java.awt.Rectangle rect = new java.awt.Rectangle(this.getNodeBoundingBox(previousGNode.getId()));
                    //We grow it because we have to repaint the border.
                    rect.grow(10, 10);
                    repaint(rect);
                }
                if (previousGEdge != null)
                {
                    java.awt.Rectangle rect = new java.awt.Rectangle(this.getEdgeBoundingBox(previousGEdge.getId()));
                    //We grow it because we have to repaint the border.
                    rect.grow(10, 10);
                    repaint(rect);
                }
                if (graphEditorUpdateListener != null)
                {
                    graphEditorUpdateListener.addedGraphNode(this, graphNode);
                }
                // Focus goes to the panel so keyboard input reaches the editor after adding.
                this.requestFocusInWindow();
                return graphNode;
            }
            else
            {
                // With no listener the node is accepted as created.
                selectedNode = gNode;
                selectedEdge = null;
                repaint(addNodeToBoundingBoxNodeTable(gNode));
                if (previousGNode != null)
                {
                    java.awt.Rectangle rect = new java.awt.Rectangle(this.getNodeBoundingBox(previousGNode.getId()));
                    //We grow it because we have to repaint the border.
                    rect.grow(10, 10);
                    repaint(rect);
                }
                if (previousGEdge != null)
                {
                    java.awt.Rectangle rect = new java.awt.Rectangle(this.getEdgeBoundingBox(previousGEdge.getId()));
                    //We grow it because we have to repaint the border.
                    rect.grow(10, 10);
                    repaint(rect);
                }
                if (graphEditorUpdateListener != null)
                {
                    graphEditorUpdateListener.addedGraphNode(this, gNode);
                }
                this.requestFocusInWindow();
                return gNode;
            }
        }

        public virtual void removeNode()
        {
            // The panel stops listening to graphData during removal so the model's change
            // notifications do not call back into it; every exit path below listens again.
            this.graphData.removeGraphDataListener(this);
            int nodeRemovable = 0;
            // Requires a selected node; its edges are read from graphData by id.
            ArrayList inputEdges = (ArrayList)graphData.getInputEdgesFromNode(selectedNode.getId());
            ArrayList outputEdges = (ArrayList)graphData.getOutputEdgesFromNode(selectedNode.getId());
            // A node that still has input or output edges is not removed, and the method returns
            // after listening again.
            if (inputEdges.size() != 0 || outputEdges.size() != 0)
            {
                //Check if node can be removed from graph, there are edges attached, or not.
                this.graphData.addGraphDataListener(this);
                return;
            }
            if (graphEditorListener != null)
            {
                // The listener can refuse removal; with no listener the node is always removable.
                if (graphEditorListener.removeNode(selectedNode))
                {
                    nodeRemovable = 1;
                }
            }
            else
            {
                nodeRemovable = 1;
            }
            if (nodeRemovable != 0)
            {
                // The node's box is read before the node leaves graphData and the cache, since
                // both would no longer have it afterwards.
                java.awt.Rectangle rect = getNodeBoundingBox(selectedNode.getId());
                inputEdges = (ArrayList)graphData.getInputEdgesFromNode(selectedNode.getId());
                outputEdges = (ArrayList)graphData.getOutputEdgesFromNode(selectedNode.getId());
                if (inputEdges.size() != 0 || outputEdges.size() != 0)
                {
                    this.graphData.addGraphDataListener(this);
                    return;
                }
                Iterator it = inputEdges.iterator();
                GraphEdge edge;
                while (it.hasNext())
                {
                    edge = (GraphEdge)it.next();
                    rect = rect.union(getEdgeBoundingBox(edge.getId()));
                    this.removeEdgeInBoundingBoxEdgeTable(edge.getId());
                    this.graphData.removeEdge(edge.getId());
                }

                it = outputEdges.iterator();
                while (it.hasNext())
                {
                    edge = (GraphEdge)it.next();
                    rect = rect.union(getEdgeBoundingBox(edge.getId()));
                    this.removeEdgeInBoundingBoxEdgeTable(edge.getId());
                    this.graphData.removeEdge(edge.getId());
                }
                // The node is kept aside so listeners can still receive it after selectedNode is
                // cleared.
                GraphNode removedNode = selectedNode;
                // The node is dropped from the model first and then from the box cache;
                // selectedEdge is left as it was.
                this.graphData.removeNode(selectedNode.getId());
                this.removeNodeInBoundingBoxNodeTable(selectedNode.getId());
                selectedNode = null;
                //We grow its size because we have to repaint nodes borders.
                rect.grow(10, 10);
                repaint(rect);
                // Listeners hear of the removal only after the model, cache and screen are
                // updated.
                if (graphEditorUpdateListener != null)
                {
                    graphEditorUpdateListener.removedGraphNode(this, removedNode);
                }
            }
            // Listening is restored on the normal path as well, whether or not the node was
            // removed.
            this.graphData.addGraphDataListener(this);
        }

        public virtual void removeEdge()
        {
            // Listening is suspended for the same reason as in removeNode and restored at the end.
            this.graphData.removeGraphDataListener(this);
            int edgeRemovable = 0;
            //Check if edge can be removed from graph, or not.
            if (graphEditorListener != null)
            {
                // Requires a selected edge; the listener can refuse removal, and with no listener
                // the edge is always removable.
                if (graphEditorListener.removeEdge(selectedEdge))
                {
                    edgeRemovable = 1;
                }
            }
            else
            {
                edgeRemovable = 1;
            }
            if (edgeRemovable != 0)
            {
                GraphEdge removedEdge = selectedEdge;
                // The box is read before the edge leaves graphData and the cache, then grown by 10
                // so its border is repainted.
                java.awt.Rectangle rect = getEdgeBoundingBox(selectedEdge.getId());
                this.graphData.removeEdge(selectedEdge.getId());
                this.removeEdgeInBoundingBoxEdgeTable(selectedEdge.getId());
                selectedEdge = null;
                //We grow its size because we have to repaint edge's borders.
                rect.grow(10, 10);
                repaint(rect);
                // The removed edge is reported after selectedEdge is cleared and its area
                // repainted.
                if (graphEditorUpdateListener != null)
                {
                    graphEditorUpdateListener.removedGraphEdge(this, removedEdge);
                }
            }
            this.graphData.addGraphDataListener(this);
        }
    }
}
