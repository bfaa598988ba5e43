// Headless stand-in for javax.swing.JTree (Swing): a tree view over a real TreeModel with working selection, expansion, visible rows (fixed row height), editing and the events these fire.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.awt;
using javax.swing.@event;
using javax.swing.tree;

namespace javax.swing
{
	[Serializable]
	public class JTree : JComponent
	{
		public const string CELL_RENDERER_PROPERTY = "cellRenderer", TREE_MODEL_PROPERTY = "model", ROOT_VISIBLE_PROPERTY = "rootVisible", SHOWS_ROOT_HANDLES_PROPERTY = "showsRootHandles",
			ROW_HEIGHT_PROPERTY = "rowHeight", CELL_EDITOR_PROPERTY = "cellEditor", EDITABLE_PROPERTY = "editable", SELECTION_MODEL_PROPERTY = "selectionModel";
		protected internal TreeModel treeModel;
		protected internal TreeSelectionModel selectionModel;
		protected internal TreeCellRenderer cellRenderer;
		protected internal TreeCellEditor cellEditor;
		protected internal bool rootVisible = true, showsRootHandles, editable, largeModel, invokesStopCellEditing, scrollsOnExpand = true;
		protected internal int rowHeight = 16, visibleRowCount = 20, toggleClickCount = 2;
		protected internal TreeModelListener treeModelListener;
		bool dragEnabled, expandsSelectedPaths = true;
		readonly HashSet<TreePath> expanded = new HashSet<TreePath>(), everExpanded = new HashSet<TreePath>();
		TreePath editingPath; Component editingComponent;
		readonly SelectionRedirector redirector;
		readonly EditorStopper stopper;

		public JTree() : this(defaultModel()) { }
		public JTree(object[] value) : this(createTreeModel(value)) { setRootVisible(false); setShowsRootHandles(true); }
		public JTree(java.util.Vector value) : this(createTreeModel(value)) { setRootVisible(false); setShowsRootHandles(true); }
		public JTree(java.util.Hashtable value) : this(createTreeModel(value)) { setRootVisible(false); setShowsRootHandles(true); }
		public JTree(TreeNode root) : this(root, false) { }
		public JTree(TreeNode root, bool asksAllowsChildren) : this(new DefaultTreeModel(root, asksAllowsChildren)) { }
		public JTree(TreeModel newModel)
		{
			redirector = new SelectionRedirector(this); stopper = new EditorStopper(this); background = Color.white;
			treeModelListener = createTreeModelListener();
			cellRenderer = new DefaultTreeCellRenderer();
			setSelectionModel(new DefaultTreeSelectionModel());
			setModel(newModel);
		}
		protected JTree(SerializationInfo info, StreamingContext context) : base(info, context) { }

		static TreeModel defaultModel()
		{
			var root = new DefaultMutableTreeNode("JTree");
			return new DefaultTreeModel(root);
		}
		protected static TreeModel createTreeModel(object value)
		{
			var root = new DefaultMutableTreeNode("root");
			fill(root, value);
			return new DefaultTreeModel(root, false);
		}
		static void fill(DefaultMutableTreeNode parent, object value)
		{
			if (value is object[] a) foreach (var o in a) parent.add(child(o));
			else if (value is java.util.Vector v) for (int i = 0; i < v.size(); i++) parent.add(child(v.get(i)));
			else if (value is java.util.Hashtable h) for (var e = h.keys(); e.hasMoreElements();) { object k = e.nextElement(); var n = new DefaultMutableTreeNode(k); fill(n, h.get(k)); parent.add(n); }
		}
		static DefaultMutableTreeNode child(object o) { var n = new DefaultMutableTreeNode(o); fill(n, o); return n; }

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
				if (newModel.getRoot() != null && !newModel.isLeaf(newModel.getRoot())) { var rp = new TreePath(newModel.getRoot()); expanded.Add(rp); everExpanded.Add(rp); }
			}
			firePropertyChange(TREE_MODEL_PROPERTY, old, newModel);
			invalidate();
		}
		protected virtual TreeModelListener createTreeModelListener() => new TreeModelHandler(this);
		public virtual void treeDidChange() => revalidate();

		// settings
		public virtual TreeCellRenderer getCellRenderer() => cellRenderer;
		public virtual void setCellRenderer(TreeCellRenderer x) { TreeCellRenderer old = cellRenderer; cellRenderer = x; firePropertyChange(CELL_RENDERER_PROPERTY, old, x); }
		public virtual TreeCellEditor getCellEditor() => cellEditor;
		public virtual void setCellEditor(TreeCellEditor x) { TreeCellEditor old = cellEditor; cellEditor = x; firePropertyChange(CELL_EDITOR_PROPERTY, old, x); }
		public virtual bool isEditable() => editable;
		public virtual void setEditable(bool b) { bool old = editable; editable = b; firePropertyChange(EDITABLE_PROPERTY, old, b); }
		public virtual bool isRootVisible() => rootVisible;
		public virtual void setRootVisible(bool b) { bool old = rootVisible; rootVisible = b; firePropertyChange(ROOT_VISIBLE_PROPERTY, old, b); }
		public virtual bool getShowsRootHandles() => showsRootHandles;
		public virtual void setShowsRootHandles(bool b) { bool old = showsRootHandles; showsRootHandles = b; firePropertyChange(SHOWS_ROOT_HANDLES_PROPERTY, old, b); }
		public virtual int getRowHeight() => rowHeight;
		public virtual void setRowHeight(int h) { int old = rowHeight; rowHeight = h; firePropertyChange(ROW_HEIGHT_PROPERTY, old, h); }
		public virtual bool isFixedRowHeight() => rowHeight > 0;
		public virtual bool isLargeModel() => largeModel;
		public virtual void setLargeModel(bool b) { largeModel = b; }
		public virtual int getVisibleRowCount() => visibleRowCount;
		public virtual void setVisibleRowCount(int n) { visibleRowCount = n; }
		public virtual int getToggleClickCount() => toggleClickCount;
		public virtual void setToggleClickCount(int n) { toggleClickCount = n; }
		public virtual bool getScrollsOnExpand() => scrollsOnExpand;
		public virtual void setScrollsOnExpand(bool b) { scrollsOnExpand = b; }
		public virtual bool getInvokesStopCellEditing() => invokesStopCellEditing;
		public virtual void setInvokesStopCellEditing(bool b) { invokesStopCellEditing = b; }
		public virtual bool getDragEnabled() => dragEnabled;
		public virtual void setDragEnabled(bool b) { dragEnabled = b; }
		public virtual bool getExpandsSelectedPaths() => expandsSelectedPaths;
		public virtual void setExpandsSelectedPaths(bool b) { expandsSelectedPaths = b; }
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
		public virtual TreeSelectionListener[] getTreeSelectionListeners() => getL<TreeSelectionListener>();
		protected virtual void fireValueChanged(TreeSelectionEvent e) { foreach (var l in getL<TreeSelectionListener>()) l.valueChanged(e); }
		void visibleFor(TreePath p) { if (expandsSelectedPaths && p?.getParentPath() != null) makeVisible(p); }
		public virtual void setSelectionPath(TreePath path) { visibleFor(path); selectionModel.setSelectionPath(path); }
		public virtual void setSelectionPaths(TreePath[] paths) { if (paths != null) foreach (var p in paths) visibleFor(p); selectionModel.setSelectionPaths(paths); }
		public virtual void addSelectionPath(TreePath path) { visibleFor(path); selectionModel.addSelectionPath(path); }
		public virtual void addSelectionPaths(TreePath[] paths) { if (paths != null) foreach (var p in paths) visibleFor(p); selectionModel.addSelectionPaths(paths); }
		public virtual void removeSelectionPath(TreePath path) => selectionModel.removeSelectionPath(path);
		public virtual void removeSelectionPaths(TreePath[] paths) => selectionModel.removeSelectionPaths(paths);
		public virtual void setSelectionRow(int row) => setSelectionPath(getPathForRow(row));
		public virtual void setSelectionRows(int[] rows)
		{
			if (rows == null) { clearSelection(); return; }
			var ps = new List<TreePath>(); foreach (int r in rows) { var p = getPathForRow(r); if (p != null) ps.Add(p); }
			setSelectionPaths(ps.ToArray());
		}
		public virtual void addSelectionRow(int row) => addSelectionPath(getPathForRow(row));
		public virtual void setSelectionInterval(int index0, int index1)
		{
			var ps = new List<TreePath>();
			for (int r = Math.Min(index0, index1); r <= Math.Max(index0, index1); r++) { var p = getPathForRow(r); if (p != null) ps.Add(p); }
			setSelectionPaths(ps.ToArray());
		}
		public virtual void clearSelection() => selectionModel?.clearSelection();
		public virtual bool isSelectionEmpty() => selectionModel.isSelectionEmpty();
		public virtual int getSelectionCount() => selectionModel.getSelectionCount();
		public virtual TreePath getSelectionPath() => selectionModel.getSelectionPath();
		public virtual TreePath[] getSelectionPaths() { TreePath[] p = selectionModel.getSelectionPaths(); return p != null && p.Length > 0 ? p : null; }
		public virtual TreePath getLeadSelectionPath() => selectionModel.getLeadSelectionPath();
		public virtual TreePath getAnchorSelectionPath() => selectionModel.getLeadSelectionPath();
		public virtual bool isPathSelected(TreePath path) => selectionModel.isPathSelected(path);
		public virtual bool isRowSelected(int row) => isPathSelected(getPathForRow(row));
		public virtual int[] getSelectionRows()
		{
			TreePath[] ps = getSelectionPaths(); if (ps == null) return null;
			var rows = new List<int>(); foreach (var p in ps) { int r = getRowForPath(p); if (r >= 0) rows.Add(r); }
			rows.Sort(); return rows.ToArray();
		}
		public virtual int getMinSelectionRow() { int[] r = getSelectionRows(); return r == null || r.Length == 0 ? -1 : r[0]; }
		public virtual int getMaxSelectionRow() { int[] r = getSelectionRows(); return r == null || r.Length == 0 ? -1 : r[r.Length - 1]; }
		public virtual int getLeadSelectionRow() => getRowForPath(getLeadSelectionPath());
		public virtual object getLastSelectedPathComponent() => getSelectionPath()?.getLastPathComponent();

		// expansion
		public virtual bool isExpanded(TreePath path)
		{
			if (path == null) return false;
			for (TreePath p = path; p != null; p = p.getParentPath()) if (!expanded.Contains(p)) return false;
			return true;
		}
		public virtual bool isExpanded(int row) => isExpanded(getPathForRow(row));
		public virtual bool isCollapsed(TreePath path) => !isExpanded(path);
		public virtual bool isCollapsed(int row) => !isExpanded(row);
		public virtual bool hasBeenExpanded(TreePath path) => path != null && everExpanded.Contains(path);
		public virtual bool isVisible(TreePath path)
		{
			if (path == null) return false;
			TreePath parent = path.getParentPath();
			return parent == null || isExpanded(parent);
		}
		public virtual void makeVisible(TreePath path) { TreePath parent = path?.getParentPath(); if (parent != null) expandPath(parent); }
		public virtual void scrollPathToVisible(TreePath path) => makeVisible(path);
		public virtual void scrollRowToVisible(int row) { }
		public virtual void expandPath(TreePath path)
		{
			if (path == null || treeModel == null || treeModel.isLeaf(path.getLastPathComponent())) return;
			var toExpand = new List<TreePath>();
			for (TreePath p = path; p != null; p = p.getParentPath()) if (!expanded.Contains(p)) toExpand.Insert(0, p);
			foreach (var p in toExpand)
			{
				fireTreeWillExpand(p);
				expanded.Add(p); everExpanded.Add(p);
				fireTreeExpanded(p);
			}
		}
		public virtual void expandRow(int row) => expandPath(getPathForRow(row));
		public virtual void collapsePath(TreePath path)
		{
			if (path == null || !expanded.Contains(path)) return;
			fireTreeWillCollapse(path);
			expanded.Remove(path);
			fireTreeCollapsed(path);
		}
		public virtual void collapseRow(int row) => collapsePath(getPathForRow(row));
		public virtual java.util.Enumeration getExpandedDescendants(TreePath parent)
		{
			var r = new List<object>(); foreach (var p in expanded) if (parent != null && parent.isDescendant(p) && isExpanded(p)) r.Add(p);
			return new ListEnumeration(r);
		}
		public virtual void addTreeExpansionListener(TreeExpansionListener l) => addL(typeof(TreeExpansionListener), l);
		public virtual void removeTreeExpansionListener(TreeExpansionListener l) => removeL(typeof(TreeExpansionListener), l);
		public virtual void addTreeWillExpandListener(TreeWillExpandListener l) => addL(typeof(TreeWillExpandListener), l);
		public virtual void removeTreeWillExpandListener(TreeWillExpandListener l) => removeL(typeof(TreeWillExpandListener), l);
		public virtual void fireTreeExpanded(TreePath path) { var e = new TreeExpansionEvent(this, path); foreach (var l in getL<TreeExpansionListener>()) l.treeExpanded(e); }
		public virtual void fireTreeCollapsed(TreePath path) { var e = new TreeExpansionEvent(this, path); foreach (var l in getL<TreeExpansionListener>()) l.treeCollapsed(e); }
		public virtual void fireTreeWillExpand(TreePath path) { var e = new TreeExpansionEvent(this, path); foreach (var l in getL<TreeWillExpandListener>()) l.treeWillExpand(e); }
		public virtual void fireTreeWillCollapse(TreePath path) { var e = new TreeExpansionEvent(this, path); foreach (var l in getL<TreeWillExpandListener>()) l.treeWillCollapse(e); }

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
		public virtual Rectangle getRowBounds(int row) => row >= 0 && row < getRowCount() ? new Rectangle(0, row * rowH(), Math.Max(width, 1), rowH()) : null;
		public virtual Rectangle getPathBounds(TreePath path) => getRowBounds(getRowForPath(path));
		public virtual int getClosestRowForLocation(int x, int y) { int n = getRowCount(); return n == 0 ? -1 : Math.Max(0, Math.Min(n - 1, y / rowH())); }
		public virtual TreePath getClosestPathForLocation(int x, int y) => getPathForRow(getClosestRowForLocation(x, y));
		public virtual int getRowForLocation(int x, int y) { int r = y < 0 ? -1 : y / rowH(); return r < getRowCount() ? r : -1; }
		public virtual TreePath getPathForLocation(int x, int y) => getPathForRow(getRowForLocation(x, y));
		internal override Dimension computePreferredSize() => new Dimension(Math.Max(width, 100), getRowCount() * rowH());

		// editing
		public virtual bool isPathEditable(TreePath path) => isEditable();
		public virtual bool isEditing() => editingPath != null;
		public virtual TreePath getEditingPath() => editingPath;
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
		public virtual void cancelEditing() { if (editingPath != null) cellEditor?.cancelCellEditing(); }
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
					if (!tree.treeModel.isLeaf(parent.getLastPathComponent())) { tree.expanded.Add(parent); tree.everExpanded.Add(parent); }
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
		protected internal class EmptySelectionModel : DefaultTreeSelectionModel
		{
			public override void setSelectionPaths(TreePath[] paths) { }
			public override void addSelectionPaths(TreePath[] paths) { }
			public override void removeSelectionPaths(TreePath[] paths) { }
		}
	}
}
