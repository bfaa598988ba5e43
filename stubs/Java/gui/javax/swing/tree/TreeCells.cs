// Headless stand-ins for javax.swing.tree.TreeCellRenderer, DefaultTreeCellRenderer, TreeCellEditor and DefaultTreeCellEditor (Swing): the renderer configures its label, the editor hands out and stops its editing component like Swing's.
using System;
using System.Runtime.Serialization;
using java.awt;
using java.awt.@event;
using java.util;
using javax.swing.@event;

namespace javax.swing.tree
{
	/// <summary>
	/// This interface declares no method here, while Swing's TreeCellRenderer declares
	/// getTreeCellRendererComponent; that method exists only on DefaultTreeCellRenderer.
	/// </summary>
	public interface TreeCellRenderer
	{
	}

	public interface TreeCellEditor : CellEditor
	{
		Component getTreeCellEditorComponent(JTree tree, object value, bool isSelected, bool expanded, bool leaf, int row);
	}

	[Serializable]
	public class DefaultTreeCellRenderer : JLabel, TreeCellRenderer
	{
		protected internal bool selected, hasFocus;
		/// <summary>
		/// No icon is ever assigned, so the three icon getters return null and cells show no icon,
		/// whereas Swing's renderer takes these icons from the look and feel.
		/// </summary>
		protected internal Icon closedIcon, leafIcon, openIcon;
		protected internal Color textSelectionColor = Color.white, textNonSelectionColor = Color.black;
		public DefaultTreeCellRenderer() { }
		protected DefaultTreeCellRenderer(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual Icon getOpenIcon() => openIcon;
		public virtual Icon getClosedIcon() => closedIcon;
		public virtual Icon getLeafIcon() => leafIcon;
		public virtual Component getTreeCellRendererComponent(JTree tree, object value, bool sel, bool expanded, bool leaf, int row, bool hasFocus)
		{
			setText(tree.convertValueToText(value, sel, expanded, leaf, row, hasFocus));
			selected = sel; this.hasFocus = hasFocus;
			setForeground(sel ? textSelectionColor : textNonSelectionColor);
			setEnabled(tree.isEnabled());
			setIcon(leaf ? leafIcon : expanded ? openIcon : closedIcon);
			setComponentOrientation(tree.getComponentOrientation());
			return this;
		}
	}

	public class DefaultTreeCellEditor : java.lang.Object, ActionListener, TreeCellEditor, TreeSelectionListener
	{
		protected internal TreeCellEditor realEditor;
		protected internal DefaultTreeCellRenderer renderer;
		protected internal Container editingContainer;
		protected internal Component editingComponent;
		protected internal bool canEdit;
		protected internal int offset;
		protected internal JTree tree;
		protected internal TreePath lastPath;
		protected internal Icon editingIcon;

		public DefaultTreeCellEditor(JTree tree, DefaultTreeCellRenderer renderer) : this(tree, renderer, null) { }
		public DefaultTreeCellEditor(JTree tree, DefaultTreeCellRenderer renderer, TreeCellEditor editor)
		{
			this.renderer = renderer; realEditor = editor ?? createTreeCellEditor();
			editingContainer = createContainer();
			setTree(tree);
		}

		protected virtual void setTree(JTree newTree)
		{
			tree?.removeTreeSelectionListener(this);
			tree = newTree;
			tree?.addTreeSelectionListener(this);
		}
		protected virtual Container createContainer() => new JPanel(new BorderLayout());
		protected virtual TreeCellEditor createTreeCellEditor() { var e = new DefaultCellEditor(new JTextField()); e.setClickCountToStart(1); return e; }
		public virtual Component getTreeCellEditorComponent(JTree tree, object value, bool isSelected, bool expanded, bool leaf, int row)
		{
			setTree(tree);
			lastPath = tree.getPathForRow(row) ?? lastPath;
			determineOffset(tree, value, isSelected, expanded, leaf, row);
			editingContainer.removeAll();
			editingComponent = realEditor.getTreeCellEditorComponent(tree, value, isSelected, expanded, leaf, row);
			editingContainer.add(editingComponent, BorderLayout.CENTER);
			return editingContainer;
		}
		protected virtual void determineOffset(JTree tree, object value, bool isSelected, bool expanded, bool leaf, int row)
		{
			if (renderer != null) { editingIcon = leaf ? renderer.getLeafIcon() : expanded ? renderer.getOpenIcon() : renderer.getClosedIcon(); offset = editingIcon != null ? editingIcon.getIconWidth() + renderer.getIconTextGap() : renderer.getIconTextGap(); }
			else { editingIcon = null; offset = 0; }
		}
		public virtual object getCellEditorValue() => realEditor.getCellEditorValue();
		/// <summary>
		/// A mouse event enables editing only from the third click; Swing's editor also starts
		/// editing after a timer delay when an already selected row is clicked once, which has no
		/// counterpart here.
		/// </summary>
		public virtual bool isCellEditable(EventObject e)
		{
			bool editable = e == null || (e is MouseEvent me ? me.getClickCount() >= 3 : true);
			if (e?.getSource() is JTree t && e is MouseEvent m) lastPath = t.getPathForLocation(m.getX(), m.getY());
			if (editable && !realEditor.isCellEditable(e)) editable = false;
			canEdit = editable && lastPath != null;
			return editable;
		}
		public virtual bool shouldSelectCell(EventObject e) => realEditor.shouldSelectCell(e);
		public virtual bool stopCellEditing()
		{
			if (!realEditor.stopCellEditing()) return false;
			editingContainer.removeAll(); editingComponent = null;
			return true;
		}
		public virtual void cancelCellEditing() { realEditor.cancelCellEditing(); editingContainer.removeAll(); editingComponent = null; }
		public virtual void addCellEditorListener(CellEditorListener l) => realEditor.addCellEditorListener(l);
		public virtual void removeCellEditorListener(CellEditorListener l) => realEditor.removeCellEditorListener(l);
		public virtual void valueChanged(TreeSelectionEvent e) { if (tree != null) lastPath = tree.getSelectionCount() == 1 ? tree.getSelectionPath() : null; }
		public virtual void actionPerformed(ActionEvent e) { if (tree != null && lastPath != null) tree.startEditingAtPath(lastPath); }
	}
}
