/*
 * Handles left-button dragging, release and the Delete key for the graph editor's current
 * selection. A drag either rotates the selected node, snaps an edge end to its nearest connection
 * point, moves an edge control point, or moves the node. Each drag step repaints only the union of
 * the old and new bounds. On release, the rotated and moved flags set during the drag choose how
 * the node's edge ports are recomputed, and the listener is told which node or edge is selected.
 * Both mouse handlers request keyboard focus so that keyReleased can receive Delete.
 */
namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using IKVM.Runtime;
	using java.awt;
	using java.awt.@event;
	using java.io;
	using java.lang;
	using javax.swing;
	using javax.swing.@event;
	using es.quatavan.welvinia.renvilor.app;
	using sun.awt;
	
	public partial class GraphEditor : JPanel, GraphDataListener, UndoActionListener, ApplicationUndoManagerListener, RedoActionListener
	{
		internal sealed partial class SelectAndModifyMouseListener : MouseInputAdapter, KeyListener
		{
			[LineNumberTable(new byte[]{172, 117, 148, 119, 119, 114, 146, 140, 112, 127, 12, 191, 12, 159, 17, 159, 10, 191, 8, 103, 191, 7, 113, 163, 112, 123, 112, 135, 113, 127, 18, 110, 103, 237, 60, 230, 72, 123, 223, 12, 118, 127, 9, 159, 9, 191, 7, 223, 45, 118, 111, 145, 195, 123, 112, 135, 113, 127, 18, 110, 103, 237, 60, 230, 72, 123, 223, 12, 118, 127, 9, 159, 9, 191, 7, 223, 45, 118, 111, 145, 163, 155, 223, 12, 124, 156, 191, 7, 127, 11, 118, 111, 113, 163, 123, 223, 12, 124, 156, 191, 7, 127, 11, 118, 111, 113, 227, 70, 112, 127, 12, 191, 29, 135, 127, 9, 127, 7, 241, 70, 154, 172})]
			public override void  mouseDragged(MouseEvent aE)
			{
				// Exact equality means a drag with any extra button or modifier key held (for
				// example Shift plus the left button) skips all editing and only reaches the focus
				// request at the end.
				if (aE.getModifiers() == InputEvent.BUTTON1_MASK)
				{
					// The previous position is kept so the rotation branch below can tell which
					// way the pointer moved.
					editor.prevMouseX = editor.mouseX;
					editor.prevMouseY = editor.mouseY;
					editor.mouseX = aE.getX();
					editor.mouseY = aE.getY();
					editor.isDragging = true;
					
					// While the editor is updating nodes, the handle modes are skipped and the
					// drag falls through to a plain node move.
					if (!editor.updatingNodes)
					{
						// This compares object identity: dragMode holds whichever handle was
						// grabbed, so this branch runs only while that particular handle object is
						// the drag mode and a node is selected.
						if (editor.selectedNode != null && editor.dragMode == editor.selectedEdgeSrcNodeConnPointHandle)
						{
							clipRect = new Rectangle(editor.getNodeBoundingBox(editor.selectedNode.getId()));
							// Moving right or level and up or level (screen y shrinks) turns the
							// node by -0.05, and any other direction turns it by +0.05. For
							// example, going from (10,20) to (12,18) subtracts 0.05.
							if (((editor.prevMouseX <= editor.mouseX) && (editor.prevMouseY >= editor.mouseY)))
							{
								editor.selectedNode.setRotation((float) (editor.selectedNode.getRotation() - 0.05f));
							}
							else
							{
								editor.selectedNode.setRotation((float) (editor.selectedNode.getRotation() + 0.05f));
							}
							// Read on release to choose upDatePortsToTheNearest over the other
							// port updates.
							rotated = true;
						
							// The clip is the union of the box before rotation and the box
							// returned after it, so both the old and the new pixels get repainted.
							clipRect.add(editor.addNodeToBoundingBoxNodeTable(editor.selectedNode.getId()));
							editor.repaint(clipRect);
							return;
						}
						
						if (editor.selectedEdge != null)
						{
							if ((editor.dragMode == editor.selectedEdgeSrcNodeConnPointHandle))
							{
								// Linear nearest-point search. Because the test is strict, a tie
								// keeps the earlier index.
								best = double.MaxValue;
								index = 0;
								
								for (int i = 0; i < editor.selectedEdgeSrcNodeConnectionPointsArray.Length; i++)
								{
									dist = editor.selectedEdgeSrcNodeConnectionPointsArray[i].distance(editor.mouseX, editor.mouseY);
									if (dist < best)
									{
										index = i;
										best = dist;
									}
								}
								// Nothing changes or repaints until the nearest point differs from
								// the current port, so small drags within one point's area are
								// free.
								if (editor.selectedEdge.getSourcePortIndex() != index)
								{
									clipRect = new Rectangle(editor.getEdgeBoundingBox(editor.selectedEdge.getId()));
									editor.selectedEdge.setSourcePortIndex(index);
									editor.selectedEdge.setSourceX((float) (editor.selectedEdgeSrcNodeConnectionPointsArray[index].getX()));
									editor.selectedEdge.setSourceY((float) (editor.selectedEdgeSrcNodeConnectionPointsArray[index].getY()));
								
									clipRect.add(editor.addEdgeToBoundingBoxEdgeTable(editor.selectedEdge.getId()));
								
									(editor.selectedEdgeSrcNodeConnPointHandle).setLocation(ByteCodeHelper.d2i(editor.selectedEdgeSrcNodeConnectionPointsArray[index].getX()) - 3, ByteCodeHelper.d2i(editor.selectedEdgeSrcNodeConnectionPointsArray[index].getY()) - 3);
									clipRect.add(editor.selectedEdgeSrcNodeConnPointHandle);
									// Growing by 10 pixels on each side widens the repaint past
									// the edge's box so the handle and its margin are redrawn too.
									clipRect.grow(10, 10);
									editor.repaint(clipRect);
								
								}
								return;
							}
							if ((editor.dragMode == editor.selectedEdgeTrgtNodeConnPointHandle))
							{
								best = double.MaxValue;
								index = 0;
								for (int i = 0; i < editor.selectedEdgeTrgtNodeConnectionPointsArray.Length; i++)
								{
									dist = editor.selectedEdgeTrgtNodeConnectionPointsArray[i].distance(editor.mouseX, editor.mouseY);
									if (dist < best)
									{
										index = i;
										best = dist;
									}
								}
								if (editor.selectedEdge.getTargetPortIndex() != index)
								{
									clipRect = new Rectangle(editor.getEdgeBoundingBox(editor.selectedEdge.getId()));
									editor.selectedEdge.setTargetPortIndex(index);
									editor.selectedEdge.setTargetX((float) (editor.selectedEdgeTrgtNodeConnectionPointsArray[index].getX()));
									editor.selectedEdge.setTargetY((float) (editor.selectedEdgeTrgtNodeConnectionPointsArray[index].getY()));
								
									clipRect.add(editor.addEdgeToBoundingBoxEdgeTable(editor.selectedEdge.getId()));
								
									(editor.selectedEdgeTrgtNodeConnPointHandle).setLocation(ByteCodeHelper.d2i(editor.selectedEdgeTrgtNodeConnectionPointsArray[index].getX()) - 3, ByteCodeHelper.d2i(editor.selectedEdgeTrgtNodeConnectionPointsArray[index].getY()) - 3);
									clipRect.add(editor.selectedEdgeTrgtNodeConnPointHandle);
									clipRect.grow(10, 10);
									editor.repaint(clipRect);
								
								}
								return;
							}
							if ((editor.dragMode == editor.selectedEdgeSrcNodeControlPoint))
							{
								clipRect = new Rectangle(editor.getEdgeBoundingBox(editor.selectedEdge.getId()));
							
								// A control point follows the pointer directly, with no snapping.
								editor.selectedEdge.setCtrlX1((editor.mouseX));
								editor.selectedEdge.setCtrlY1((editor.mouseY));
							
								clipRect.add(editor.addEdgeToBoundingBoxEdgeTable(editor.selectedEdge.getId()));
							
								(editor.selectedEdgeSrcNodeControlPoint).setLocation((editor.mouseX) - 3, (editor.mouseY) - 3);
								clipRect.add(editor.selectedEdgeSrcNodeControlPoint);
								clipRect.grow(10, 10);
								editor.repaint(clipRect);
								return;
							}
							if ((editor.dragMode == editor.selectedEdgeTrgtNodeControlPoint))
							{
								clipRect = new Rectangle(editor.getEdgeBoundingBox(editor.selectedEdge.getId()));
							
								editor.selectedEdge.setCtrlX2((editor.mouseX));
								editor.selectedEdge.setCtrlY2((editor.mouseY));
							
								clipRect.add(editor.addEdgeToBoundingBoxEdgeTable(editor.selectedEdge.getId()));
							
								(editor.selectedEdgeTrgtNodeControlPoint).setLocation((editor.mouseX) - 3, (editor.mouseY) - 3);
								clipRect.add(editor.selectedEdgeTrgtNodeControlPoint);
								clipRect.grow(10, 10);
								editor.repaint(clipRect);
								return;
							}
						}
					}
					
					// Also reached when an edge is selected but no handle mode matched, or when
					// updatingNodes is set.
					if (editor.selectedNode != null)
					{
						clipRect = new Rectangle(editor.getNodeBoundingBox(editor.selectedNode.getId()));
						// The flag is set only if the node's position actually differs from the
						// pointer, so a drag that ends where the node already is does not count as
						// a move.
						if (editor.selectedNode.getX() != editor.mouseX || editor.selectedNode.getY() != editor.mouseY)
						{
							moved = true;
						}
						editor.selectedNode.setLocation(editor.mouseX, editor.mouseY);
					
						clipRect.add(editor.addNodeToBoundingBoxNodeTable(editor.selectedNode.getId()));
						editor.repaint(clipRect);
					}
				}
				
				// Runs for any button, so the editor keeps focus for the Delete key while
				// something is selected.
				if (editor.selectedEdge != null || editor.selectedNode != null)
				{
					this.editor.requestFocusInWindow();
				}
			}

			[LineNumberTable(new byte[]{173, 26, 148, 119, 119, 114, 146, 108, 176, 127, 12, 191, 7, 127, 7, 159, 7, 136, 153, 136, 185, 151, 145, 109, 255, 4, 70, 218, 255, 2, 70, 154, 172})]
			public override void  mouseReleased(MouseEvent aE)
			{
				// As in mouseDragged, only a pure left-button release finishes the edit.
				if (aE.getModifiers() == InputEvent.BUTTON1_MASK)
				{
					editor.prevMouseX = editor.mouseX;
					editor.prevMouseY = editor.mouseY;
					editor.mouseX = aE.getX();
					editor.mouseY = aE.getY();
					editor.isDragging = false;
					
					if (editor.selectedNode != null)
					{
						// The edge boxes are taken both before and after the node's table entry is
						// refreshed, so edges drawn for the old and the new node position are all
						// repainted.
						clipRect = new Rectangle(editor.getNodeBoundingBox(editor.selectedNode.getId()));
						clipRect.add(editor.getNodeEdgesBoundingBox(editor.selectedNode.getId()));
						
						clipRect.add(editor.addNodeToBoundingBoxNodeTable(editor.selectedNode.getId()));
						clipRect.add(editor.getNodeEdgesBoundingBox(editor.selectedNode.getId()));
						
						// A rotation takes precedence over a move; when neither happened, the
						// edges are only refreshed from the node.
						if (rotated)
						{
							editor.upDatePortsToTheNearest(editor.selectedNode);
						}
						else if (moved)
						{
							editor.upDatePortsToTheLessDistance(editor.selectedNode);
						}
						else
						{
							editor.updateEdgesFromNode(editor.selectedNode);
						}
						editor.repaint(clipRect);
						// A selected node is reported in preference to a selected edge. The
						// listener receives gEditor, not the editor that is being modified.
						if (editor.graphEditorUpdateListener != null)
						{
							editor.graphEditorUpdateListener.selectedGraphNode(this.gEditor, editor.selectedNode);
						}
					}
					else if (editor.selectedEdge != null)
					{
						if (editor.graphEditorUpdateListener != null)
							editor.graphEditorUpdateListener.selectedGraphEdge(this.gEditor, editor.selectedEdge);
					}
				}
				
				if (editor.selectedEdge != null || editor.selectedNode != null)
				{
					this.editor.requestFocusInWindow();
				}
			}
			
			public  void  keyTyped(KeyEvent aE)
			{
			}
			
			[LineNumberTable(new byte[]{173, 86, 138, 109, 141, 109, 139})]
			public  void  keyReleased(KeyEvent aE)
			{
				// 127 is KeyEvent.VK_DELETE. A selected node is removed in preference to a
				// selected edge, and the key is acted on at release, not when pressed.
				if (aE.getKeyCode() == 127)
				{
					if (editor.selectedNode != null)
					{
						editor.removeNode();
					}
					else if (editor.selectedEdge != null)
					{
						editor.removeEdge();
					}
				}
			}
			
			public  void  keyPressed(KeyEvent aE)
			{
			}
		}
	}
}
