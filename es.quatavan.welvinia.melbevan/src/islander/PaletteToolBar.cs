/*
 * Holds the mode buttons for a graph editor. Each mode method passes a fixed shape list to
 * setShapes, which rebuilds the bar as Select, then one add-node button per shape, then Edge.
 * Every button carries a ModeListener. On a click, the listener reads whatever editor is current
 * at that moment, so the editor can be swapped without rebuilding the buttons.
 */
using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// Mode buttons of the graph tabs: select, add an edge, and add a node of each shape
	/// the shown graph kind uses.
	/// </summary>
	[Serializable]
	public class PaletteToolBar : JToolBar
	{
		protected internal Islander islander;
		protected internal GraphEditor graphEditor;

		public PaletteToolBar(Islander islander)
		{
			this.islander = islander;
			setFloatable(false);
		}

		public virtual void setGraphEditor(GraphEditor graphEditor)
		{
			this.graphEditor = graphEditor;
			// Clearing the editor also empties the bar. Setting a non-null editor keeps the
			// current buttons until a mode method rebuilds them.
			if (graphEditor == null)
			{
				removeAll();
			}
		}

		public virtual GraphEditor getGraphEditor()
		{
			return graphEditor;
		}

		public virtual void setToPerformativeStructureMode()
		{
			setShapes(new NodeShape[] { IslanderGraphConstants.sceneShape, IslanderGraphConstants.sceneListShape, IslanderGraphConstants.andShape, IslanderGraphConstants.orShape, IslanderGraphConstants.orxShape });
		}

		public virtual void setToSceneMode()
		{
			setShapes(new NodeShape[] { IslanderGraphConstants.stateShape });
		}

		public virtual void setToRoleHierarchyMode()
		{
			setShapes(new NodeShape[] { IslanderGraphConstants.roleShape });
		}

		protected internal virtual void setShapes(NodeShape[] shapes)
		{
			// The old buttons are removed first, so calling a mode method twice does not pile up
			// buttons.
			removeAll();
			addButton("Select", GraphEditor.SELECT_MODE, null);
			for (int i = 0; i < shapes.Length; i++)
			{
				// The shape id serves both as the button label and as the id handed to the editor.
				addButton(shapes[i].getNodeShapeId(), GraphEditor.ADDNODE_MODE, shapes[i].getNodeShapeId());
			}
			addButton("Edge", GraphEditor.ADDEDGE_MODE, null);
			// Swing needs revalidate and repaint after children change, or the new buttons may not
			// be laid out or drawn.
			revalidate();
			repaint();
		}

		protected internal virtual void addButton(string text, int mode, string nodeShapeId)
		{
			JButton button = new JButton(text);
			button.addActionListener(new ModeListener(this, mode, nodeShapeId));
			add(button);
		}

		protected PaletteToolBar(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		internal sealed class ModeListener : java.lang.Object, java.awt.@event.ActionListener
		{
			internal PaletteToolBar toolBar;
			internal int mode;
			internal string nodeShapeId;

			internal ModeListener(PaletteToolBar toolBar, int mode, string nodeShapeId)
			{
				this.toolBar = toolBar;
				this.mode = mode;
				this.nodeShapeId = nodeShapeId;
			}

			public void actionPerformed(java.awt.@event.ActionEvent e)
			{
				// A click while no editor is set does nothing.
				if (toolBar.graphEditor == null)
				{
					return;
				}
				// The Select and Edge buttons carry no shape id, so they leave the editor's
				// current shape id unchanged and only switch the mode.
				if (nodeShapeId != null)
				{
					toolBar.graphEditor.setNodeShapeId(nodeShapeId);
				}
				toolBar.graphEditor.setEditorMode(mode);
			}
		}
	}
}
