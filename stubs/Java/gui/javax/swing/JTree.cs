// Headless stand-in for javax.swing.JTree (Swing): a tree view over a real TreeModel with working selection, expansion, visible rows (fixed row height), editing and the events these fire.
using System;
using System.Collections.Generic;
using java.awt;
using javax.swing.@event;
using javax.swing.tree;

namespace javax.swing
{
	[Serializable]
	public class JTree : JComponent
	{
		public const string CELL_RENDERER_PROPERTY = "cellRenderer", TREE_MODEL_PROPERTY = "model", ROOT_VISIBLE_PROPERTY = "rootVisible", EDITABLE_PROPERTY = "editable", SELECTION_MODEL_PROPERTY = "selectionModel";
		protected internal TreeModel treeModel;
		protected internal TreeSelectionModel selectionModel;
		protected internal TreeCellRenderer cellRenderer;
		protected internal TreeCellEditor cellEditor;
		protected internal bool rootVisible = true, editable, showsRootHandles;
		protected internal int rowHeight = 16;
		protected internal TreeModelListener treeModelListener;
		bool expandsSelectedPaths = true;
		readonly HashSet<TreePath> expanded = new HashSet<TreePath>(), everExpanded = new HashSet<TreePath>();
		bool dragEnabled;
		TreePath editingPath; Component editingComponent;
		readonly SelectionRedirector redirector;
		readonly EditorStopper stopper;

		public JTree(TreeModel newModel)
		{
			redirector = new SelectionRedirector(this); stopper = new EditorStopper(this); background = Color.white;
			treeModelListener = createTreeModelListener();
			cellRenderer = new DefaultTreeCellRenderer();
			setSelectionModel(new DefaultTreeSelectionModel());
			setModel(newModel);
		}

		// model
		public virtual TreeModel getModel() => treeModel;
		public virtual void setModel(TreeModel newModel)
		{
			clearSelection();
			TreeModel old = treeModel;
			if (old != null && treeModelListener != null) old.removeTreeModelListener(treeModelListener);
			treeModel = newModel;
			expanded.Clear(); everExpanded.Clear();
			if (newModel != null)
			{
				if (treeModelListener != null) newModel.addTreeModelListener(treeModelListener);
				if (newModel.getRoot() != null && !newModel.isLeaf(newModel.getRoot())) { expanded.Add(new TreePath(newModel.getRoot())); everExpanded.Add(new TreePath(newModel.getRoot())); }
			}
			firePropertyChange(TREE_MODEL_PROPERTY, old, newModel);
			invalidate();
		}
		protected virtual TreeModelListener createTreeModelListener() => new TreeModelHandler(this);

		public virtual void setCellRenderer(TreeCellRenderer x) { TreeCellRenderer old = cellRenderer; cellRenderer = x; firePropertyChange(CELL_RENDERER_PROPERTY, old, x); }
		public virtual bool isEditable() => editable;
		public virtual void setEditable(bool b) { bool old = editable; editable = b; firePropertyChange(EDITABLE_PROPERTY, old, b); }
		public virtual void setRootVisible(bool b) { bool old = rootVisible; rootVisible = b; firePropertyChange(ROOT_VISIBLE_PROPERTY, old, b); }
		public virtual void setShowsRootHandles(bool newValue) { bool old = showsRootHandles; showsRootHandles = newValue; firePropertyChange("showsRootHandles", old, newValue); }
		public virtual string convertValueToText(object value, bool selected, bool expanded, bool leaf, int row, bool hasFocus)
		{
			if (value == null) return "";
			string s = java.lang.Object.instancehelper_toString(value);
			return s ?? "";
		}

		// selection
		public virtual TreeSelectionModel getSelectionModel() => selectionModel;
		public virtual void setSelectionModel(TreeSelectionModel m)
		{
			if (m == null) m = new EmptySelectionModel();
			TreeSelectionModel old = selectionModel;
			old?.removeTreeSelectionListener(redirector);
			selectionModel = m;
			m.addTreeSelectionListener(redirector);
			firePropertyChange(SELECTION_MODEL_PROPERTY, old, m);
		}
		public virtual void addTreeSelectionListener(TreeSelectionListener l) => addL(typeof(TreeSelectionListener), l);
		public virtual void removeTreeSelectionListener(TreeSelectionListener l) => removeL(typeof(TreeSelectionListener), l);
		protected virtual void fireValueChanged(TreeSelectionEvent e) { foreach (var l in getL<TreeSelectionListener>()) l.valueChanged(e); }
		void visibleFor(TreePath p) { if (expandsSelectedPaths && p?.getParentPath() != null) makeVisible(p); }
		public virtual void setSelectionPath(TreePath path) { visibleFor(path); selectionModel.setSelectionPath(path); }
		public virtual void clearSelection() => selectionModel?.clearSelection();
		public virtual int getSelectionCount() => selectionModel.getSelectionCount();
		public virtual TreePath getSelectionPath() => selectionModel.getSelectionPath();
		public virtual TreePath[] getSelectionPaths() { TreePath[] p = selectionModel.getSelectionPaths(); return p != null && p.Length > 0 ? p : null; }
		public virtual bool isPathSelected(TreePath path) => selectionModel.isPathSelected(path);
		public virtual object getLastSelectedPathComponent() => getSelectionPath()?.getLastPathComponent();

		// expansion
		public virtual bool isExpanded(TreePath path)
		{
			if (path == null) return false;
			for (TreePath p = path; p != null; p = p.getParentPath()) if (!expanded.Contains(p)) return false;
			return true;
		}
		public virtual void makeVisible(TreePath path) { TreePath parent = path?.getParentPath(); if (parent != null) expandPath(parent); }
		/// <summary>
		/// Unlike Swing's JTree, which fires treeWillExpand and treeExpanded to its listeners,
		/// expanding here only updates the expanded sets and fires no expansion events.
		/// </summary>
		public virtual void expandPath(TreePath path)
		{
			if (path == null || treeModel == null || treeModel.isLeaf(path.getLastPathComponent())) return;
			var toExpand = new List<TreePath>();
			for (TreePath p = path; p != null; p = p.getParentPath()) if (!expanded.Contains(p)) toExpand.Insert(0, p);
			foreach (var p in toExpand) { expanded.Add(p); everExpanded.Add(p); }
		}
		public virtual void expandRow(int row) => expandPath(getPathForRow(row));
		public virtual bool hasBeenExpanded(TreePath path) => path != null && everExpanded.Contains(path);
		public virtual void setExpandsSelectedPaths(bool b) { bool old = expandsSelectedPaths; expandsSelectedPaths = b; firePropertyChange("expandsSelectedPaths", old, b); }
		/// <summary>
		/// Only stores the flag; Swing's setDragEnabled throws HeadlessException when given true in
		/// a headless environment.
		/// </summary>
		public virtual void setDragEnabled(bool b) { dragEnabled = b; }
		/// <summary>
		/// Removes only this one path from the expanded set and fires no events; Swing's
		/// collapsePath fires treeWillCollapse and treeCollapsed events.
		/// </summary>
		public virtual void collapsePath(TreePath path)
		{
			if (path == null || !expanded.Contains(path)) return;
			expanded.Remove(path);
		}

		// rows: the visible paths in display order, each rowHeight high
		List<TreePath> rows()
		{
			var r = new List<TreePath>();
			object root = treeModel?.getRoot();
			if (root == null) return r;
			var rp = new TreePath(root);
			if (rootVisible) r.Add(rp);
			if (!rootVisible || expanded.Contains(rp)) addChildren(rp, r);
			return r;
		}
		void addChildren(TreePath parent, List<TreePath> r)
		{
			object node = parent.getLastPathComponent();
			int n = treeModel.getChildCount(node);
			for (int i = 0; i < n; i++)
			{
				TreePath p = parent.pathByAddingChild(treeModel.getChild(node, i));
				r.Add(p);
				if (expanded.Contains(p)) addChildren(p, r);
			}
		}
		public virtual int getRowCount() => rows().Count;
		public virtual TreePath getPathForRow(int row) { var r = rows(); return row >= 0 && row < r.Count ? r[row] : null; }
		public virtual int getRowForPath(TreePath path) => path == null ? -1 : rows().FindIndex(p => p.equals(path));
		int rowH() => rowHeight > 0 ? rowHeight : 16;
		public virtual int getClosestRowForLocation(int x, int y) { int n = getRowCount(); return n == 0 ? -1 : Math.Max(0, Math.Min(n - 1, y / rowH())); }
		public virtual TreePath getClosestPathForLocation(int x, int y) => getPathForRow(getClosestRowForLocation(x, y));
		/// <summary>
		/// The x coordinate is ignored and every row spans the full width; Swing returns -1 unless
		/// x also falls within the bounds of the row's node.
		/// </summary>
		public virtual int getRowForLocation(int x, int y) { int r = y < 0 ? -1 : y / rowH(); return r < getRowCount() ? r : -1; }
		public virtual TreePath getPathForLocation(int x, int y) => getPathForRow(getRowForLocation(x, y));
		internal override Dimension computePreferredSize() => new Dimension(Math.Max(width, 100), getRowCount() * rowH());

		// editing
		public virtual bool isPathEditable(TreePath path) => isEditable();
		public virtual bool isEditing() => editingPath != null;
		public virtual void startEditingAtPath(TreePath path)
		{
			if (path == null || !isPathEditable(path)) return;
			if (isEditing() && !stopEditing()) return;
			TreeCellEditor ed = cellEditor ?? (cellEditor = new DefaultTreeCellEditor(this, cellRenderer as DefaultTreeCellRenderer));
			makeVisible(path);
			object value = path.getLastPathComponent();
			int row = getRowForPath(path);
			editingComponent = ed.getTreeCellEditorComponent(this, value, isPathSelected(path), isExpanded(path), treeModel.isLeaf(value), row);
			editingPath = path;
			ed.addCellEditorListener(stopper);
			if (editingComponent != null) add(editingComponent);
		}
		public virtual bool stopEditing()
		{
			if (editingPath == null || cellEditor == null) return false;
			return cellEditor.stopCellEditing();
		}
		void endEditing(bool commit)
		{
			TreePath path = editingPath;
			if (path == null) return;
			cellEditor.removeCellEditorListener(stopper);
			object value = commit ? cellEditor.getCellEditorValue() : null;
			if (editingComponent != null && editingComponent.getParent() == this) remove(editingComponent);
			editingPath = null; editingComponent = null;
			if (commit) treeModel.valueForPathChanged(path, value);
		}

		sealed class SelectionRedirector : java.lang.Object, TreeSelectionListener
		{
			readonly JTree tree;
			internal SelectionRedirector(JTree t) { tree = t; }
			public void valueChanged(TreeSelectionEvent e) => tree.fireValueChanged((TreeSelectionEvent)e.cloneWithSource(tree));
		}
		sealed class EditorStopper : java.lang.Object, CellEditorListener
		{
			readonly JTree tree;
			internal EditorStopper(JTree t) { tree = t; }
			public void editingStopped(ChangeEvent e) => tree.endEditing(true);
			public void editingCanceled(ChangeEvent e) => tree.endEditing(false);
		}
		// keeps selection and expansion in step with the model
		protected internal class TreeModelHandler : java.lang.Object, TreeModelListener
		{
			readonly JTree tree;
			protected internal TreeModelHandler(JTree t) { tree = t; }
			public virtual void treeNodesChanged(TreeModelEvent e) { }
			public virtual void treeNodesInserted(TreeModelEvent e) { }
			public virtual void treeStructureChanged(TreeModelEvent e)
			{
				TreePath parent = e.getTreePath();
				if (parent == null) { tree.expanded.Clear(); tree.clearSelection(); return; }
				if (parent.getPathCount() == 1)
				{
					tree.expanded.Clear();
					if (!tree.treeModel.isLeaf(parent.getLastPathComponent())) tree.expanded.Add(parent);
					object root = parent.getLastPathComponent();
					drop(p => p.getPathComponent(0) != root);
				}
				else tree.expanded.RemoveWhere(p => parent.isDescendant(p) && !p.equals(parent));
				drop(p => parent.isDescendant(p) && !p.equals(parent));
			}
			public virtual void treeNodesRemoved(TreeModelEvent e)
			{
				TreePath parent = e.getTreePath(); object[] children = e.getChildren();
				if (parent == null || children == null) return;
				foreach (var c in children)
				{
					TreePath gone = parent.pathByAddingChild(c);
					tree.expanded.RemoveWhere(p => gone.isDescendant(p));
					drop(p => gone.isDescendant(p));
				}
			}
			void drop(Predicate<TreePath> gone)
			{
				TreePath[] sel = tree.getSelectionPaths();
				if (sel == null) return;
				var removed = new List<TreePath>(); foreach (var p in sel) if (gone(p)) removed.Add(p);
				if (removed.Count > 0) tree.selectionModel.removeSelectionPaths(removed.ToArray());
			}
		}
		/// <summary>
		/// Only setSelectionPaths and removeSelectionPaths are made no-ops here; Swing's
		/// EmptySelectionModel also ignores addSelectionPaths and setSelectionMode.
		/// </summary>
		protected internal class EmptySelectionModel : DefaultTreeSelectionModel
		{
			public override void setSelectionPaths(TreePath[] paths) { }
			public override void removeSelectionPaths(TreePath[] paths) { }
		}
	}
}
