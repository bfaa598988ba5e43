/*
 * Supplies GraphEditor's static label color, a serialization constructor, static accessors into
 * private editor state, and nested classes for mouse editing and background layout. Three mouse
 * listeners each drive one editing mode: selecting elements or grabbing their control rectangles,
 * drawing an edge between two nodes, and placing and dragging new nodes. They share state only by
 * reading and writing the editor's pointer position, selectedNode, selectedEdge, secondNode and
 * control-rectangle fields. Every left-button handler here first copies the current pointer
 * position into the old one and then records the event position, so repaint regions can cover
 * both. RelaxThread runs a GraphOrganizer over the editor's graph data and node shape table,
 * repainting after each batch, until stopThread is called.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using java.awt;
using java.awt.datatransfer;
using java.awt.dnd;
using java.awt.@event;
using java.awt.geom;
using java.lang;
using javax.swing;
using javax.swing.@event;
using java.util;
using java.io;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	public partial class GraphEditor : JPanel, GraphDataListener, es.quatavan.welvinia.renvilor.app.UndoActionListener, es.quatavan.welvinia.renvilor.app.ApplicationUndoManagerListener, es.quatavan.welvinia.renvilor.app.RedoActionListener
	{
		/// <summary>
		/// Deserialization constructor; it adds no state of its own and passes everything to the
		/// base class.
		/// </summary>
		[HideFromJava]
		protected GraphEditor(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static Color labelColor
		{
			// Read-only; the value is assigned once, in the static constructor.
			[HideFromJava]
			get
			{
				return GraphEditor.labelColorValue;
			}
		}
		/// <summary>
		/// The accessors below let the nested listener and thread classes read or write the
		/// editor's private fields. Each setter returns the value it stored, so a call can also be
		/// used as an expression.
		/// </summary>
		[LineNumberTable(131)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static Rectangle accessSetCtrlRect(GraphEditor editor, Rectangle rect)
		{
			editor.ctrlRect = rect;
			return rect;
		}
		[LineNumberTable(131)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static bool accessSetCtrlPressOut(GraphEditor editor, bool pressOut)
		{
			editor.ctrlPressOut = pressOut;
			return pressOut;
		}
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(131)]
		internal static Rectangle accessRect2(GraphEditor editor)
		{
			return editor.rect2;
		}
		[LineNumberTable(131)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static Rectangle accessRect3(GraphEditor editor)
		{
			return editor.rect3;
		}
		[LineNumberTable(131)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static Rectangle accessRect4(GraphEditor editor)
		{
			return editor.rect4;
		}
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(131)]
		internal static bool accessCtrlPressOut(GraphEditor editor)
		{
			return editor.ctrlPressOut;
		}
		[LineNumberTable(131)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static Rectangle accessCtrlRect(GraphEditor editor)
		{
			return editor.ctrlRect;
		}
		[LineNumberTable(131)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static Point2D[] accessOutPorts(GraphEditor editor)
		{
			return editor.outPorts;
		}
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(131)]
		internal static Point2D[] accessInPorts(GraphEditor editor)
		{
			return editor.inPorts;
		}
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(131)]
		internal static GraphData accessGraphData(GraphEditor editor)
		{
			return editor.graphData;
		}
		[LineNumberTable(131)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static HashMap accessNodeShapeTable(GraphEditor editor)
		{
			return editor.nodeShapeTable;
		}
		[Modifiers(Modifiers.Public)]
		public Thread relaxThread
		{
			// Exposes the running relax thread as a plain Thread.
			[HideFromJava]
			get
			{
				return this.currentRelaxThread;
			}
			// The value is cast to RelaxThread, so assigning any other kind of Thread throws
			// InvalidCastException. Null passes the cast and clears the field.
			[HideFromJava]
			set
			{
				this.currentRelaxThread = (GraphEditor.RelaxThread)value;
			}
		}
		[LineNumberTable(150)]
		static GraphEditor()
		{
			GraphEditor.labelColorValue = new Color(246, 230, 139);
		}
		/// <summary>
		/// Background layout worker. It shares the editor's graph data and node shape table with
		/// its GraphOrganizer, so each relax step changes the live graph that the editor paints.
		/// </summary>
		[SourceFile("GraphEditor.java")]
		[InnerClass(null, 0)]
		internal sealed class RelaxThread : Thread
		{
			[LineNumberTable(new byte[]
			{
				174,
				38,
				239,
				61,
				199,
				107,
				119
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal RelaxThread(GraphEditor graphEditor)
			{
				// The organizer is bound to the editor's graph data and shape table once, here. If
				// the editor later replaces those objects, this thread keeps working on the ones
				// it captured.
				this.editor = graphEditor;
				this.stop = false;
				this.graphOrganizer = new GraphOrganizer();
				this.graphOrganizer.setGraphDataInfo(GraphEditor.accessGraphData(graphEditor), GraphEditor.accessNodeShapeTable(graphEditor));
			}
			[LineNumberTable(new byte[]
			{
				174,
				46,
				106,
				107,
				5,
				230,
				72,
				139,
				104
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void run()
			{
				// Runs relax 1000 times, yielding after each step, then repaints once. stop is
				// tested only after a whole batch, so stopThread takes effect when the current
				// 1000 steps finish. Because this is a do-while, at least one batch runs even if
				// stop is already true.
				do
				{
					for (int k = 0; k < 1000; k++)
					{
						this.graphOrganizer.relax();
						Thread.@yield();
					}
					this.editor.repaint();
				}
				while (!this.stop);
			}
			[LineNumberTable(new byte[]
			{
				174,
				66,
				104,
				103,
				111
			})]
			public void stopThread()
			{
				// Sets the flag under this object's monitor, the same lock sendNotify uses. The
				// loop in run reads the flag without taking the lock.
				lock (this)
				{
					this.stop = true;
				}
			}
			[LineNumberTable(new byte[]
			{
				174,
				60,
				104,
				102,
				111
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void sendNotify()
			{
				// notify requires the caller to hold this object's monitor, hence the lock. It
				// wakes at most one thread waiting on this object.
				lock (this)
				{
					java.lang.Object.instancehelper_notify(this);
				}
			}
			internal bool stop;
			internal GraphOrganizer graphOrganizer;
			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			internal GraphEditor editor;
		}
		[SourceFile("GraphEditor.java")]
		[InnerClass(null, 0)]
		[Implements(new string[] { "java.awt.event.KeyListener" })]
		internal sealed partial class SelectAndModifyMouseListener : MouseInputAdapter, KeyListener
		{
			// The first editor is the one whose selection and pointer state is changed. The second
			// is the one reported to the update listener callbacks.
			[LineNumberTable(new byte[]
			{
				171,
				227,
				143,
				103,
				103,
				135
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public SelectAndModifyMouseListener(GraphEditor graphEditor, GraphEditor graphEditor2)
			{
				this.editor = graphEditor;
				this.gEditor = graphEditor2;
				this.rotated = false;
				this.moved = false;
			}
			// Handles a press in selection mode. A left press first tries to grab a control
			// rectangle of the current selection; otherwise it reselects whatever lies under the
			// pointer. A right press changes nothing.
			[LineNumberTable(new byte[]
			{
				171,
				237,
				103,
				135,
				158,
				119,
				119,
				114,
				210,
				112,
				255,
				112,
				69,
				115,
				115,
				119,
				109,
				161,
				112,
				255,
				109,
				69,
				119,
				109,
				161,
				255,
				109,
				69,
				119,
				109,
				161,
				255,
				109,
				69,
				119,
				109,
				129,
				255,
				109,
				69,
				119,
				109,
				193,
				141,
				113,
				145,
				108,
				140,
				127,
				13,
				109,
				127,
				12,
				145,
				112,
				255,
				7,
				71,
				127,
				13,
				112,
				191,
				12,
				111,
				113,
				118,
				109,
				255,
				4,
				70,
				109,
				214,
				104,
				159,
				7,
				111,
				147,
				104,
				159,
				7,
				111,
				243,
				74,
				154,
				172
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void mousePressed(MouseEvent mouseEvent)
			{
				// Cleared on every press, so whatever a previous gesture set does not carry over.
				this.rotated = false;
				this.moved = false;
				int modifiers = mouseEvent.getModifiers();
				// The switch compares the whole modifier mask. In AWT, 16 is BUTTON1_MASK and 4 is
				// BUTTON3_MASK, so a press with Shift or Ctrl held matches neither case. Such a
				// press only reaches the focus check at the end.
				switch (modifiers)
				{
				case 4:
					break;
				case 16:
					// Current coordinates become the old ones before the event position is stored,
					// which keeps the previous point available for redraw regions.
					GraphEditor.accessSetOldX(this.editor, GraphEditor.accessCurrentX(this.editor));
					GraphEditor.accessSetOldY(this.editor, GraphEditor.accessCurrentY(this.editor));
					GraphEditor.accessSetCurrentX(this.editor, mouseEvent.getX());
					GraphEditor.accessSetCurrentY(this.editor, mouseEvent.getY());
					if (this.editor.selectedNode != null)
					{
						// Hit test with a 6-pixel tolerance: two short segments form a cross
						// around the pointer. A click at (100,50) tests (94,50)-(106,50) and
						// (100,44)-(100,56) against rect1, so a click near a small handle still
						// counts.
						if (GraphEditor.accessRect1(this.editor).intersectsLine(GraphEditor.accessCurrentX(this.editor) - 6, GraphEditor.accessCurrentY(this.editor), GraphEditor.accessCurrentX(this.editor) + 6, GraphEditor.accessCurrentY(this.editor)) || GraphEditor.accessRect1(this.editor).intersectsLine(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor) - 6, GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor) + 6))
						{
							// Starting point of a possible rotation gesture on the selected node.
							this.firstXRot = GraphEditor.accessCurrentX(this.editor);
							this.firstYRot = GraphEditor.accessCurrentY(this.editor);
							// The grabbed rectangle is recorded and ctrlPressOut is set false,
							// meaning the press landed on a control. The return skips reselection
							// and the focus request at the end.
							GraphEditor.accessSetCtrlRect(this.editor, GraphEditor.accessRect1(this.editor));
							GraphEditor.accessSetCtrlPressOut(this.editor, false);
							return;
						}
					}
					else if (this.editor.selectedEdge != null)
					{
						// For an edge, rect1 to rect4 are tested in that order with the same cross
						// test. The first rectangle hit becomes ctrlRect, so overlapping handles
						// resolve to the lower number.
						if (GraphEditor.accessRect1(this.editor).intersectsLine(GraphEditor.accessCurrentX(this.editor) - 6, GraphEditor.accessCurrentY(this.editor), GraphEditor.accessCurrentX(this.editor) + 6, GraphEditor.accessCurrentY(this.editor)) || GraphEditor.accessRect1(this.editor).intersectsLine(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor) - 6, GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor) + 6))
						{
							GraphEditor.accessSetCtrlRect(this.editor, GraphEditor.accessRect1(this.editor));
							GraphEditor.accessSetCtrlPressOut(this.editor, false);
							return;
						}
						if (GraphEditor.accessRect2(this.editor).intersectsLine(GraphEditor.accessCurrentX(this.editor) - 6, GraphEditor.accessCurrentY(this.editor), GraphEditor.accessCurrentX(this.editor) + 6, GraphEditor.accessCurrentY(this.editor)) || GraphEditor.accessRect2(this.editor).intersectsLine(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor) - 6, GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor) + 6))
						{
							GraphEditor.accessSetCtrlRect(this.editor, GraphEditor.accessRect2(this.editor));
							GraphEditor.accessSetCtrlPressOut(this.editor, false);
							return;
						}
						if (GraphEditor.accessRect3(this.editor).intersectsLine(GraphEditor.accessCurrentX(this.editor) - 6, GraphEditor.accessCurrentY(this.editor), GraphEditor.accessCurrentX(this.editor) + 6, GraphEditor.accessCurrentY(this.editor)) || GraphEditor.accessRect3(this.editor).intersectsLine(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor) - 6, GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor) + 6))
						{
							GraphEditor.accessSetCtrlRect(this.editor, GraphEditor.accessRect3(this.editor));
							GraphEditor.accessSetCtrlPressOut(this.editor, false);
							return;
						}
						if (GraphEditor.accessRect4(this.editor).intersectsLine(GraphEditor.accessCurrentX(this.editor) - 6, GraphEditor.accessCurrentY(this.editor), GraphEditor.accessCurrentX(this.editor) + 6, GraphEditor.accessCurrentY(this.editor)) || GraphEditor.accessRect4(this.editor).intersectsLine(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor) - 6, GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor) + 6))
						{
							GraphEditor.accessSetCtrlRect(this.editor, GraphEditor.accessRect4(this.editor));
							GraphEditor.accessSetCtrlPressOut(this.editor, false);
							return;
						}
					}
					// Reached when no control was hit or nothing was selected: the press is
					// outside any control. Both selections are cleared before picking a new one,
					// so at most one of node and edge ends up selected.
					GraphEditor.accessSetCtrlPressOut(this.editor, true);
					this.prevSelectedNode = this.editor.selectedNode;
					this.prevSelectedEdge = this.editor.selectedEdge;
					this.editor.selectedNode = null;
					this.editor.selectedEdge = null;
					// Nodes take priority: an edge is looked up only when no node lies under the
					// pointer.
					this.editor.selectedNode = this.editor.getFirstNodeAt(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor));
					if (this.editor.selectedNode != null)
					{
						// The newly selected node's box is repainted as is, while edge boxes below
						// are grown by 10 on every side.
						this.clipRect = new Rectangle(this.editor.getNodeBoundingBox(this.editor.selectedNode.getId()));
						this.editor.repaint(this.clipRect);
						if (GraphEditor.accessGraphEditorUpdateListener(this.editor) != null)
						{
							GraphEditor.accessGraphEditorUpdateListener(this.editor).selectedGraphNode(this.gEditor, this.editor.selectedNode);
						}
					}
					else
					{
						// Edge selection also recomputes the editor's in/out port positions for
						// that edge before the listener is told.
						this.editor.selectedEdge = this.editor.getFirstEdgeAt(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor));
						if (this.editor.selectedEdge != null)
						{
							this.clipRect = new Rectangle(this.editor.getEdgeBoundingBox(this.editor.selectedEdge.getId()));
							this.clipRect.grow(10, 10);
							this.editor.repaint(this.clipRect);
							this.editor.computeInOutPortsEdge(this.editor.selectedEdge);
							if (GraphEditor.accessGraphEditorUpdateListener(this.editor) != null)
							{
								GraphEditor.accessGraphEditorUpdateListener(this.editor).selectedGraphEdge(this.gEditor, this.editor.selectedEdge);
							}
						}
						else if (GraphEditor.accessGraphEditorUpdateListener(this.editor) != null)
						{
							GraphEditor.accessGraphEditorUpdateListener(this.editor).selectedNothing(this.gEditor);
						}
					}
					// Repaints the old selection's area so its highlight is erased. grow(10,10)
					// adds 10 pixels to each side: a box at (50,50) sized 30x20 becomes (40,40)
					// sized 50x40. Only one of the two previous selections is redrawn, with the
					// node checked first.
					if (this.prevSelectedNode != null)
					{
						this.clipRect = new Rectangle(this.editor.getNodeBoundingBox(this.prevSelectedNode.getId()));
						this.clipRect.grow(10, 10);
						this.editor.repaint(this.clipRect);
					}
					else if (this.prevSelectedEdge != null)
					{
						this.clipRect = new Rectangle(this.editor.getEdgeBoundingBox(this.prevSelectedEdge.getId()));
						this.clipRect.grow(10, 10);
						this.editor.repaint(this.clipRect);
					}
					break;
				}
				// Runs for every press that does not return early, whatever its modifiers. Taking
				// focus when something is selected lets this listener's key handling act on the
				// selection.
				if (this.editor.selectedEdge != null || this.editor.selectedNode != null)
				{
					this.editor.requestFocusInWindow();
				}
			}
			internal GraphEditor gEditor;
			internal Rectangle clipRect;
			internal double dist;
			internal double best;
			internal int index;
			// Snapshot of the selection from before the current press, kept so its area can be
			// repainted after the selection changes.
			internal GraphNode prevSelectedNode;
			internal GraphEdge prevSelectedEdge;
			// Pointer position at the moment a selected node's rect1 was grabbed.
			internal double firstXRot;
			internal double firstYRot;
			protected internal bool rotated;
			protected internal bool moved;
			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			internal GraphEditor editor;
		}
		/// <summary>
		/// Draws edges. Press picks the start node, drag repaints the rubber-band region, and
		/// release picks the end node and adds the edge.
		/// </summary>
		[SourceFile("GraphEditor.java")]
		[InnerClass(null, 0)]
		internal sealed class AddEdgeMouseListener : MouseInputAdapter
		{
			[LineNumberTable(new byte[]
			{
				173,
				169,
				111,
				135
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public AddEdgeMouseListener(GraphEditor graphEditor, GraphEditor graphEditor2)
			{
				// The first editor holds the state being changed; the second is stored as gEditor.
				this.editor = graphEditor;
				this.gEditor = graphEditor2;
			}
			[LineNumberTable(new byte[]
			{
				173,
				176,
				158,
				119,
				119,
				114,
				146,
				144,
				127,
				12,
				127,
				2,
				127,
				2,
				111,
				108,
				177,
				127,
				13,
				226,
				70
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void mousePressed(MouseEvent mouseEvent)
			{
				// Only an exact left-button mask starts an edge; a right press, code 4, is
				// ignored.
				int modifiers = mouseEvent.getModifiers();
				switch (modifiers)
				{
				case 4:
					break;
				case 16:
					GraphEditor.accessSetOldX(this.editor, GraphEditor.accessCurrentX(this.editor));
					GraphEditor.accessSetOldY(this.editor, GraphEditor.accessCurrentY(this.editor));
					GraphEditor.accessSetCurrentX(this.editor, mouseEvent.getX());
					GraphEditor.accessSetCurrentY(this.editor, mouseEvent.getY());
					// A node still selected from an earlier gesture is cleared. The repaint covers
					// its box, the old and new pointer positions and a 10-pixel margin, so any
					// line drawn toward the old point is erased too.
					if (this.editor.selectedNode != null)
					{
						this.clipRect = new Rectangle(this.editor.getNodeBoundingBox(this.editor.selectedNode.getId()));
						this.clipRect.add(GraphEditor.accessOldX(this.editor), GraphEditor.accessOldY(this.editor));
						this.clipRect.add(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor));
						this.clipRect.grow(10, 10);
						this.editor.selectedNode = null;
						this.editor.repaint(this.clipRect);
					}
					// The start node is whatever lies under the pointer, or null. A null start
					// makes the later drag and release do no edge work.
					this.editor.selectedNode = this.editor.getFirstNodeAt(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor));
					break;
				}
			}
			[LineNumberTable(new byte[]
			{
				173,
				203,
				148,
				119,
				119,
				114,
				178,
				140,
				112,
				127,
				12,
				127,
				2,
				127,
				2,
				111,
				209
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void mouseDragged(MouseEvent mouseEvent)
			{
				if (mouseEvent.getModifiers() == 16)
				{
					GraphEditor.accessSetOldX(this.editor, GraphEditor.accessCurrentX(this.editor));
					GraphEditor.accessSetOldY(this.editor, GraphEditor.accessCurrentY(this.editor));
					GraphEditor.accessSetCurrentX(this.editor, mouseEvent.getX());
					GraphEditor.accessSetCurrentY(this.editor, mouseEvent.getY());
					// Set on each left drag and cleared on release, so editor code can tell that a
					// drag is in progress.
					this.editor.isDragging = true;
					if (this.editor.selectedNode != null)
					{
						// Rectangle.add stretches the box to include a point. Covering both the
						// previous and current pointer erases the old rubber-band position and
						// draws the new one in a single repaint.
						this.clipRect = new Rectangle(this.editor.getNodeBoundingBox(this.editor.selectedNode.getId()));
						this.clipRect.add(GraphEditor.accessOldX(this.editor), GraphEditor.accessOldY(this.editor));
						this.clipRect.add(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor));
						this.clipRect.grow(10, 10);
						this.editor.repaint(this.clipRect);
					}
				}
			}
			[LineNumberTable(new byte[]
			{
				173,
				225,
				148,
				119,
				119,
				114,
				146,
				140,
				112,
				127,
				14,
				109,
				172,
				109,
				191,
				12,
				127,
				2,
				111,
				177,
				108,
				205
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void mouseReleased(MouseEvent mouseEvent)
			{
				if (mouseEvent.getModifiers() == 16)
				{
					GraphEditor.accessSetOldX(this.editor, GraphEditor.accessCurrentX(this.editor));
					GraphEditor.accessSetOldY(this.editor, GraphEditor.accessCurrentY(this.editor));
					GraphEditor.accessSetCurrentX(this.editor, mouseEvent.getX());
					GraphEditor.accessSetCurrentY(this.editor, mouseEvent.getY());
					this.editor.isDragging = false;
					if (this.editor.selectedNode != null)
					{
						// The node under the release point becomes the end node. addEdge takes no
						// arguments and is called while selectedNode and secondNode are still set;
						// both are cleared only afterwards.
						GraphEditor.accessSetSecondNode(this.editor, this.editor.getFirstNodeAt(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor)));
						if (GraphEditor.accessSecondNode(this.editor) != null)
						{
							this.editor.addEdge();
						}
						// selectedNode is checked again after addEdge, because the repaint needs
						// the node's id.
						if (this.editor.selectedNode != null)
						{
							this.clipRect = new Rectangle(this.editor.getNodeBoundingBox(this.editor.selectedNode.getId()));
							this.clipRect.add(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor));
							this.clipRect.grow(10, 10);
							this.editor.repaint(this.clipRect);
						}
						// Both ends are reset, so the next press starts a fresh edge.
						this.editor.selectedNode = null;
						GraphEditor.accessSetSecondNode(this.editor, null);
					}
				}
			}
			internal GraphEditor gEditor;
			internal Rectangle clipRect;
			internal GraphNode node;
			internal NodeShape nShape;
			internal Point2D[] ports;
			internal int numPorts;
			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			internal GraphEditor editor;
		}
		/// <summary>
		/// Creates a node on a single left click and moves it while the button is dragged.
		/// </summary>
		[SourceFile("GraphEditor.java")]
		[InnerClass(null, 0)]
		internal sealed class AddNodeMouseListener : MouseInputAdapter
		{
			[LineNumberTable(new byte[]
			{
				171,
				142,
				111,
				135
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public AddNodeMouseListener(GraphEditor graphEditor, GraphEditor graphEditor2)
			{
				this.editor = graphEditor;
				this.gEditor = graphEditor2;
			}
			[LineNumberTable(new byte[]
			{
				171,
				149,
				185,
				119,
				119,
				114,
				146,
				182,
				122,
				223,
				2
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void mousePressed(MouseEvent mouseEvent)
			{
				// getClickCount()==1 keeps a double click from adding a second node. The pointer
				// position is updated before addNode, which takes no arguments.
				if (mouseEvent.getModifiers() == 16 && mouseEvent.getClickCount() == 1)
				{
					GraphEditor.accessSetOldX(this.editor, GraphEditor.accessCurrentX(this.editor));
					GraphEditor.accessSetOldY(this.editor, GraphEditor.accessCurrentY(this.editor));
					GraphEditor.accessSetCurrentX(this.editor, mouseEvent.getX());
					GraphEditor.accessSetCurrentY(this.editor, mouseEvent.getY());
					this.editor.selectedNode = this.editor.addNode();
					// The listener is told only when addNode actually returned a node.
					if (GraphEditor.accessGraphEditorUpdateListener(this.editor) != null && this.editor.selectedNode != null)
					{
						GraphEditor.accessGraphEditorUpdateListener(this.editor).selectedGraphNode(this.gEditor, this.editor.selectedNode);
					}
				}
			}
			[LineNumberTable(new byte[]
			{
				171,
				169,
				185,
				119,
				119,
				114,
				114,
				112,
				127,
				12,
				123,
				159,
				9,
				191,
				13,
				220
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void mouseDragged(MouseEvent mouseEvent)
			{
				if (mouseEvent.getModifiers() == 16 && mouseEvent.getClickCount() == 1)
				{
					GraphEditor.accessSetOldX(this.editor, GraphEditor.accessCurrentX(this.editor));
					GraphEditor.accessSetOldY(this.editor, GraphEditor.accessCurrentY(this.editor));
					GraphEditor.accessSetCurrentX(this.editor, mouseEvent.getX());
					GraphEditor.accessSetCurrentY(this.editor, mouseEvent.getY());
					// The node is taken out of the bounding-box table before it moves and put back
					// afterwards, so the table holds the box for the new position. The old box is
					// united with the re-added one to repaint both places. For example,
					// (10,10,20,20) and (40,10,20,20) unite to (10,10,50,20).
					if (this.editor.selectedNode != null)
					{
						this.clipRect = new Rectangle(this.editor.getNodeBoundingBox(this.editor.selectedNode.getId()));
						this.editor.removeNodeInBoundingBoxNodeTable(this.editor.selectedNode.getId());
						this.editor.selectedNode.setLocation(GraphEditor.accessCurrentX(this.editor), GraphEditor.accessCurrentY(this.editor));
						this.clipRect = this.clipRect.union(this.editor.addNodeToBoundingBoxNodeTable(this.editor.selectedNode.getId()));
						this.editor.repaint(this.clipRect.union(this.clipRect));
					}
				}
			}
			internal GraphEditor gEditor;
			internal GraphNode node;
			internal Rectangle clipRect;
			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			internal GraphEditor editor;
		}
		/// <summary>
		/// Pairs a graph element id with its rectangle.
		/// </summary>
		[SourceFile("GraphEditor.java")]
		[InnerClass(null, Modifiers.Protected)]
		public class BoundingBox : java.lang.Object
		{
			[LineNumberTable(new byte[]
			{
				171,
				117,
				111,
				103,
				103
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal BoundingBox(GraphEditor graphEditor, string id, Rectangle rectangle)
			{
				this.editor = graphEditor;
				this.id = id;
				this.rect = rectangle;
			}
			[LineNumberTable(3053)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string toString()
			{
				// Renders as the id, one space, then the rectangle's own toString.
				return new StringBuilder().append(this.id).append(" ").append(this.rect).toString();
			}
			internal string id;
			internal Rectangle rect;
			[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
			internal GraphEditor editor;
		}
	}
}
