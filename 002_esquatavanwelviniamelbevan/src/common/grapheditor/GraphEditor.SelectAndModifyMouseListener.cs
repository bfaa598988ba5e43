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
			/// <summary>
			/// Handles a left-button drag and applies exactly one edit per event: rotate the node,
			/// snap an edge end to a port, move a control point, or move the node. Each branch
			/// repaints only the union of the item's old and new bounding boxes.
			/// </summary>
			[LineNumberTable(new byte[]{172, 117, 148, 119, 119, 114, 146, 140, 112, 127, 12, 191, 12, 159, 17, 159, 10, 191, 8, 103, 191, 7, 113, 163, 112, 123, 112, 135, 113, 127, 18, 110, 103, 237, 60, 230, 72, 123, 223, 12, 118, 127, 9, 159, 9, 191, 7, 223, 45, 118, 111, 145, 195, 123, 112, 135, 113, 127, 18, 110, 103, 237, 60, 230, 72, 123, 223, 12, 118, 127, 9, 159, 9, 191, 7, 223, 45, 118, 111, 145, 163, 155, 223, 12, 124, 156, 191, 7, 127, 11, 118, 111, 113, 163, 123, 223, 12, 124, 156, 191, 7, 127, 11, 118, 111, 113, 227, 70, 112, 127, 12, 191, 29, 135, 127, 9, 127, 7, 241, 70, 154, 172})]
			public override void  mouseDragged(MouseEvent aE)
			{
				// An exact comparison, so a drag with Shift, Ctrl or a second button held does
				// nothing here.
				if (aE.getModifiers() == InputEvent.BUTTON1_MASK)
				{
					// The previous position is kept so the rotate branch can read the direction of
					// this step.
					azd.prevMouseX = azd.mouseX;
					azd.prevMouseY = azd.mouseY;
					azd.mouseX = aE.getX();
					azd.mouseY = aE.getY();
					azd.isDragging = true;
					
					if (!azd.updatingNodes)
					{
						// Rotation is chosen when a node is selected and dragMode is the source
						// connection-point handle. That handle object is the same one the edge
						// branch below tests against.
						if (azd.selectedNode != null && azd.dragMode == azd.selectedEdgeSrcNodeConnPointHandle)
						{
							clipRect = new Rectangle(azd.getNodeBoundingBox(azd.selectedNode.getId()));
							// Moving right-or-still and up-or-still turns the node by -0.05; every
							// other direction turns it by +0.05. A fixed step per event means the
							// total turn follows how many events arrive, not how far the mouse
							// travels.
							if (((azd.prevMouseX <= azd.mouseX) && (azd.prevMouseY >= azd.mouseY)))
							{
								azd.selectedNode.setRotation((float) (azd.selectedNode.getRotation() - 0.05f));
							}
							else
							{
								azd.selectedNode.setRotation((float) (azd.selectedNode.getRotation() + 0.05f));
							}
							// Read on release to pick upDatePortsToTheNearest over the other port
							// updates.
							rotated = true;
						
							// The bounding box is taken before and after the change, so the
							// repaint covers both the old and the new area.
							clipRect.add(azd.addNodeToBoundingBoxNodeTable(azd.selectedNode.getId()));
							azd.repaint(clipRect);
							return;
						}
						
						if (azd.selectedEdge != null)
						{
							if ((azd.dragMode == azd.selectedEdgeSrcNodeConnPointHandle))
							{
								// Finds the port nearest the cursor. On a tie the first port wins
								// because the comparison is strict. With an empty array, index
								// stays 0 and the indexing below would fail.
								best = double.MaxValue;
								index = 0;
								
								for (int i = 0; i < azd.selectedEdgeSrcNodeConnectionPointsArray.Length; i++)
								{
									dist = azd.selectedEdgeSrcNodeConnectionPointsArray[i].distance(azd.mouseX, azd.mouseY);
									if (dist < best)
									{
										index = i;
										best = dist;
									}
								}
								// When the nearest port has not changed, the edge and the handle
								// stay as they are and nothing is repainted.
								if (azd.selectedEdge.getSourcePortIndex() != index)
								{
									clipRect = new Rectangle(azd.getEdgeBoundingBox(azd.selectedEdge.getId()));
									azd.selectedEdge.setSourcePortIndex(index);
									azd.selectedEdge.setSourceX((float) (azd.selectedEdgeSrcNodeConnectionPointsArray[index].getX()));
									azd.selectedEdge.setSourceY((float) (azd.selectedEdgeSrcNodeConnectionPointsArray[index].getY()));
								
									clipRect.add(azd.addEdgeToBoundingBoxEdgeTable(azd.selectedEdge.getId()));
								
									(azd.selectedEdgeSrcNodeConnPointHandle).setLocation(ByteCodeHelper.d2i(azd.selectedEdgeSrcNodeConnectionPointsArray[index].getX()) - 3, ByteCodeHelper.d2i(azd.selectedEdgeSrcNodeConnectionPointsArray[index].getY()) - 3);
									clipRect.add(azd.selectedEdgeSrcNodeConnPointHandle);
									// Widens the area by 10 pixels on each side so handle squares
									// and line edges are not left half drawn.
									clipRect.grow(10, 10);
									azd.repaint(clipRect);
								
								}
								return;
							}
							if ((azd.dragMode == azd.selectedEdgeTrgtNodeConnPointHandle))
							{
								best = double.MaxValue;
								index = 0;
								for (int i = 0; i < azd.selectedEdgeTrgtNodeConnectionPointsArray.Length; i++)
								{
									dist = azd.selectedEdgeTrgtNodeConnectionPointsArray[i].distance(azd.mouseX, azd.mouseY);
									if (dist < best)
									{
										index = i;
										best = dist;
									}
								}
								if (azd.selectedEdge.getTargetPortIndex() != index)
								{
									clipRect = new Rectangle(azd.getEdgeBoundingBox(azd.selectedEdge.getId()));
									azd.selectedEdge.setTargetPortIndex(index);
									azd.selectedEdge.setTargetX((float) (azd.selectedEdgeTrgtNodeConnectionPointsArray[index].getX()));
									azd.selectedEdge.setTargetY((float) (azd.selectedEdgeTrgtNodeConnectionPointsArray[index].getY()));
								
									clipRect.add(azd.addEdgeToBoundingBoxEdgeTable(azd.selectedEdge.getId()));
								
									(azd.selectedEdgeTrgtNodeConnPointHandle).setLocation(ByteCodeHelper.d2i(azd.selectedEdgeTrgtNodeConnectionPointsArray[index].getX()) - 3, ByteCodeHelper.d2i(azd.selectedEdgeTrgtNodeConnectionPointsArray[index].getY()) - 3);
									clipRect.add(azd.selectedEdgeTrgtNodeConnPointHandle);
									clipRect.grow(10, 10);
									azd.repaint(clipRect);
								
								}
								return;
							}
							// Control points follow the mouse freely, with no snapping.
							if ((azd.dragMode == azd.selectedEdgeSrcNodeControlPoint))
							{
								clipRect = new Rectangle(azd.getEdgeBoundingBox(azd.selectedEdge.getId()));
							
								azd.selectedEdge.setCtrlX1((azd.mouseX));
								azd.selectedEdge.setCtrlY1((azd.mouseY));
							
								clipRect.add(azd.addEdgeToBoundingBoxEdgeTable(azd.selectedEdge.getId()));
							
								(azd.selectedEdgeSrcNodeControlPoint).setLocation((azd.mouseX) - 3, (azd.mouseY) - 3);
								clipRect.add(azd.selectedEdgeSrcNodeControlPoint);
								clipRect.grow(10, 10);
								azd.repaint(clipRect);
								return;
							}
							if ((azd.dragMode == azd.selectedEdgeTrgtNodeControlPoint))
							{
								clipRect = new Rectangle(azd.getEdgeBoundingBox(azd.selectedEdge.getId()));
							
								azd.selectedEdge.setCtrlX2((azd.mouseX));
								azd.selectedEdge.setCtrlY2((azd.mouseY));
							
								clipRect.add(azd.addEdgeToBoundingBoxEdgeTable(azd.selectedEdge.getId()));
							
								(azd.selectedEdgeTrgtNodeControlPoint).setLocation((azd.mouseX) - 3, (azd.mouseY) - 3);
								clipRect.add(azd.selectedEdgeTrgtNodeControlPoint);
								clipRect.grow(10, 10);
								azd.repaint(clipRect);
								return;
							}
						}
					}
					
					// Also reached when a drag over a selected edge or node matches no mode, and
					// while updatingNodes is set. The node is then moved to the cursor, which
					// becomes its new x, y.
					if (azd.selectedNode != null)
					{
						clipRect = new Rectangle(azd.getNodeBoundingBox(azd.selectedNode.getId()));
						// Marks the node as moved only if the position actually changes; release
						// uses this to pick the port update.
						if (azd.selectedNode.getX() != azd.mouseX || azd.selectedNode.getY() != azd.mouseY)
						{
							moved = true;
						}
						azd.selectedNode.setLocation(azd.mouseX, azd.mouseY);
					
						clipRect.add(azd.addNodeToBoundingBoxNodeTable(azd.selectedNode.getId()));
						azd.repaint(clipRect);
					}
				}
				
				// Runs for any drag, not just left-button drags, so keyReleased can receive the
				// Delete key.
				if (azd.selectedEdge != null || azd.selectedNode != null)
				{
					this.azd.requestFocusInWindow();
				}
			}

			/// <summary>
			/// Ends a left-button drag. For a node it widens the repaint area to cover attached
			/// edges before and after the change. It then updates the ports and notifies the
			/// listener.
			/// </summary>
			[LineNumberTable(new byte[]{173, 26, 148, 119, 119, 114, 146, 108, 176, 127, 12, 191, 7, 127, 7, 159, 7, 136, 153, 136, 185, 151, 145, 109, 255, 4, 70, 218, 255, 2, 70, 154, 172})]
			public override void  mouseReleased(MouseEvent aE)
			{
				if (aE.getModifiers() == InputEvent.BUTTON1_MASK)
				{
					azd.prevMouseX = azd.mouseX;
					azd.prevMouseY = azd.mouseY;
					azd.mouseX = aE.getX();
					azd.mouseY = aE.getY();
					azd.isDragging = false;
					
					if (azd.selectedNode != null)
					{
						clipRect = new Rectangle(azd.getNodeBoundingBox(azd.selectedNode.getId()));
						clipRect.add(azd.getNodeEdgesBoundingBox(azd.selectedNode.getId()));
						
						// The node's edges are measured again after its box is re-registered.
						// Without this, edges that moved would not be repainted.
						clipRect.add(azd.addNodeToBoundingBoxNodeTable(azd.selectedNode.getId()));
						clipRect.add(azd.getNodeEdgesBoundingBox(azd.selectedNode.getId()));
						
						// Only one port update runs, and rotation takes priority over moving. If
						// neither happened, the edges are only refreshed from the node.
						if (rotated)
						{
							azd.upDatePortsToTheNearest(azd.selectedNode);
						}
						else if (moved)
						{
							azd.upDatePortsToTheLessDistance(azd.selectedNode);
						}
						else
						{
							azd.updateEdgesFromNode(azd.selectedNode);
						}
						azd.repaint(clipRect);
						if (azd.graphEditorUpdateListener != null)
						{
							azd.graphEditorUpdateListener.selectedGraphNode(this.gEditor, azd.selectedNode);
						}
					}
					else if (azd.selectedEdge != null)
					{
						if (azd.graphEditorUpdateListener != null)
							azd.graphEditorUpdateListener.selectedGraphEdge(this.gEditor, azd.selectedEdge);
					}
				}
				
				if (azd.selectedEdge != null || azd.selectedNode != null)
				{
					this.azd.requestFocusInWindow();
				}
			}
			
			public  void  keyTyped(KeyEvent aE)
			{
			}
			
			[LineNumberTable(new byte[]{173, 86, 138, 109, 141, 109, 139})]
			public  void  keyReleased(KeyEvent aE)
			{
				// 127 is the AWT key code for Delete. A selected node is removed in preference to
				// a selected edge.
				if (aE.getKeyCode() == 127)
				{
					if (azd.selectedNode != null)
					{
						azd.removeNode();
					}
					else if (azd.selectedEdge != null)
					{
						azd.removeEdge();
					}
				}
			}
			
			public  void  keyPressed(KeyEvent aE)
			{
			}
		}
	}
}
