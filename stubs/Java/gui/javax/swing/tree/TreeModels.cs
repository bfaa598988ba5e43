// Stand-ins for javax.swing.tree.TreeModel, DefaultTreeModel, TreeSelectionModel and DefaultTreeSelectionModel (Swing): the models really work and fire tree model / selection events.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using javax.swing.@event;

namespace javax.swing.tree
{
	public interface TreeModel
	{
		object getRoot();
		object getChild(object parent, int index);
		int getChildCount(object parent);
		bool isLeaf(object node);
		void valueForPathChanged(TreePath path, object newValue);
		int getIndexOfChild(object parent, object child);
		void addTreeModelListener(TreeModelListener l);
		void removeTreeModelListener(TreeModelListener l);
	}

	[Serializable]
	public class DefaultTreeModel : java.lang.Object, TreeModel
	{
		protected internal TreeNode root;
		protected internal bool asksAllowsChildren;
		readonly List<TreeModelListener> listeners = new List<TreeModelListener>();

		public DefaultTreeModel(TreeNode root) : this(root, false) { }
		public DefaultTreeModel(TreeNode root, bool asksAllowsChildren) { this.root = root; this.asksAllowsChildren = asksAllowsChildren; }
		protected DefaultTreeModel(SerializationInfo info, StreamingContext context) { }

		public virtual void setRoot(TreeNode root) { object old = this.root; this.root = root; if (root == null && old == null) return; if (root != null) nodeStructureChanged(root); else fireTreeStructureChanged(this, null, null, null); }
		public virtual object getRoot() => root;
		public virtual int getIndexOfChild(object parent, object child) => parent == null || child == null ? -1 : ((TreeNode)parent).getIndex((TreeNode)child);
		public virtual object getChild(object parent, int index) => ((TreeNode)parent).getChildAt(index);
		public virtual int getChildCount(object parent) => ((TreeNode)parent).getChildCount();
		public virtual bool isLeaf(object node) => asksAllowsChildren ? !((TreeNode)node).getAllowsChildren() : ((TreeNode)node).isLeaf();
		public virtual void reload() => reload(root);
		public virtual void reload(TreeNode node) { if (node != null) fireTreeStructureChanged(this, getPathToRoot(node), null, null); }
		public virtual void valueForPathChanged(TreePath path, object newValue)
		{
			MutableTreeNode aNode = (MutableTreeNode)path.getLastPathComponent();
			aNode.setUserObject(newValue);
			nodeChanged(aNode);
		}
		public virtual void insertNodeInto(MutableTreeNode newChild, MutableTreeNode parent, int index)
		{
			parent.insert(newChild, index);
			nodesWereInserted(parent, new[] { index });
		}
		public virtual void removeNodeFromParent(MutableTreeNode node)
		{
			MutableTreeNode parent = (MutableTreeNode)node.getParent();
			if (parent == null) throw new java.lang.IllegalArgumentException("node does not have a parent.");
			int[] childIndex = { parent.getIndex(node) };
			parent.remove(childIndex[0]);
			nodesWereRemoved(parent, childIndex, new object[] { node });
		}
		public virtual void nodeChanged(TreeNode node)
		{
			if (node == null) return;
			TreeNode parent = node.getParent();
			if (parent != null) { int index = parent.getIndex(node); if (index != -1) nodesChanged(parent, new[] { index }); }
			else if (node == getRoot()) nodesChanged(node, null);
		}
		public virtual void nodesWereInserted(TreeNode node, int[] childIndices)
		{
			if (node == null || childIndices == null || childIndices.Length == 0) return;
			object[] newChildren = new object[childIndices.Length];
			for (int i = 0; i < childIndices.Length; i++) newChildren[i] = node.getChildAt(childIndices[i]);
			fireTreeNodesInserted(this, getPathToRoot(node), childIndices, newChildren);
		}
		public virtual void nodesWereRemoved(TreeNode node, int[] childIndices, object[] removedChildren)
		{
			if (node != null && childIndices != null) fireTreeNodesRemoved(this, getPathToRoot(node), childIndices, removedChildren);
		}
		public virtual void nodesChanged(TreeNode node, int[] childIndices)
		{
			if (node == null) return;
			if (childIndices != null)
			{
				if (childIndices.Length == 0) return;
				object[] cChildren = new object[childIndices.Length];
				for (int i = 0; i < childIndices.Length; i++) cChildren[i] = node.getChildAt(childIndices[i]);
				fireTreeNodesChanged(this, getPathToRoot(node), childIndices, cChildren);
			}
			else if (node == getRoot()) fireTreeNodesChanged(this, getPathToRoot(node), null, null);
		}
		public virtual void nodeStructureChanged(TreeNode node) { if (node != null) fireTreeStructureChanged(this, getPathToRoot(node), null, null); }
		public virtual TreeNode[] getPathToRoot(TreeNode aNode) => getPathToRoot(aNode, 0);
		protected virtual TreeNode[] getPathToRoot(TreeNode aNode, int depth)
		{
			if (aNode == null) return depth == 0 ? null : new TreeNode[depth];
			depth++;
			TreeNode[] r = aNode == root ? new TreeNode[depth] : getPathToRoot(aNode.getParent(), depth);
			r[r.Length - depth] = aNode;
			return r;
		}
		public virtual void addTreeModelListener(TreeModelListener l) { if (l != null) lock (listeners) listeners.Add(l); }
		public virtual void removeTreeModelListener(TreeModelListener l) { lock (listeners) { int i = listeners.LastIndexOf(l); if (i >= 0) listeners.RemoveAt(i); } }
		public virtual TreeModelListener[] getTreeModelListeners() { lock (listeners) return listeners.ToArray(); }
		TreeModelEvent ev(object source, object[] path, int[] idx, object[] ch) => new TreeModelEvent(source, path, idx, ch);
		/// <summary>
		/// Listeners are notified in the order they were added; Swing's DefaultTreeModel walks its
		/// EventListenerList from the end, so the most recently added listener hears first there.
		/// The same difference holds for the three fire methods below.
		/// </summary>
		protected virtual void fireTreeNodesChanged(object source, object[] path, int[] childIndices, object[] children) { var e = ev(source, path, childIndices, children); foreach (var l in getTreeModelListeners()) l.treeNodesChanged(e); }
		protected virtual void fireTreeNodesInserted(object source, object[] path, int[] childIndices, object[] children) { var e = ev(source, path, childIndices, children); foreach (var l in getTreeModelListeners()) l.treeNodesInserted(e); }
		protected virtual void fireTreeNodesRemoved(object source, object[] path, int[] childIndices, object[] children) { var e = ev(source, path, childIndices, children); foreach (var l in getTreeModelListeners()) l.treeNodesRemoved(e); }
		protected virtual void fireTreeStructureChanged(object source, object[] path, int[] childIndices, object[] children) { var e = ev(source, path, childIndices, children); foreach (var l in getTreeModelListeners()) l.treeStructureChanged(e); }
	}

	/// <summary>
	/// This interface declares only part of Swing's TreeSelectionModel: there is no RowMapper, lead
	/// row, or addSelectionPath here.
	/// </summary>
	public interface TreeSelectionModel
	{
		void setSelectionMode(int mode);
		void setSelectionPath(TreePath path);
		void removeSelectionPaths(TreePath[] paths);
		TreePath getSelectionPath();
		TreePath[] getSelectionPaths();
		int getSelectionCount();
		bool isPathSelected(TreePath path);
		void clearSelection();
		void addTreeSelectionListener(TreeSelectionListener x);
		void removeTreeSelectionListener(TreeSelectionListener x);

		public static class __Fields
		{
			public const int SINGLE_TREE_SELECTION = 1, CONTIGUOUS_TREE_SELECTION = 2, DISCONTIGUOUS_TREE_SELECTION = 4;
		}
	}

	[Serializable]
	public class DefaultTreeSelectionModel : java.lang.Object, TreeSelectionModel, java.lang.Cloneable.__Interface
	{
		protected internal int selectionMode = TreeSelectionModel.__Fields.DISCONTIGUOUS_TREE_SELECTION;
		protected internal TreePath leadPath;
		List<TreePath> selection = new List<TreePath>();
		List<TreeSelectionListener> listeners = new List<TreeSelectionListener>();

		public DefaultTreeSelectionModel() { }

		public virtual void setSelectionMode(int mode)
		{
			selectionMode = mode == TreeSelectionModel.__Fields.SINGLE_TREE_SELECTION || mode == TreeSelectionModel.__Fields.CONTIGUOUS_TREE_SELECTION ? mode : TreeSelectionModel.__Fields.DISCONTIGUOUS_TREE_SELECTION;
			if (selectionMode == TreeSelectionModel.__Fields.SINGLE_TREE_SELECTION && selection.Count > 1) setSelectionPath(leadPath);
		}
		public virtual void setSelectionPath(TreePath path) => setSelectionPaths(path == null ? null : new[] { path });
		public virtual void setSelectionPaths(TreePath[] paths)
		{
			var next = new List<TreePath>();
			if (paths != null) foreach (var p in paths) if (p != null && !next.Exists(q => q.equals(p))) next.Add(p);
			if (selectionMode == TreeSelectionModel.__Fields.SINGLE_TREE_SELECTION && next.Count > 1) next = new List<TreePath> { next[0] };
			change(next, next.Count > 0 ? next[next.Count - 1] : null);
		}
		public virtual void removeSelectionPaths(TreePath[] paths)
		{
			if (paths == null) return;
			var next = new List<TreePath>(selection);
			foreach (var p in paths) if (p != null) next.RemoveAll(q => q.equals(p));
			change(next, next.Exists(q => q.equals(leadPath)) ? leadPath : next.Count > 0 ? next[next.Count - 1] : null);
		}
		void change(List<TreePath> next, TreePath newLead)
		{
			var changed = new List<TreePath>(); var isNew = new List<bool>();
			foreach (var p in next) if (!selection.Exists(q => q.equals(p))) { changed.Add(p); isNew.Add(true); }
			foreach (var p in selection) if (!next.Exists(q => q.equals(p))) { changed.Add(p); isNew.Add(false); }
			TreePath oldLead = leadPath;
			selection = next; leadPath = newLead;
			if (changed.Count > 0) fireValueChanged(new TreeSelectionEvent(this, changed.ToArray(), isNew.ToArray(), oldLead, newLead));
		}
		public virtual TreePath getSelectionPath() => selection.Count > 0 ? selection[0] : null;
		public virtual TreePath[] getSelectionPaths() => selection.Count > 0 ? selection.ToArray() : null;
		public virtual int getSelectionCount() => selection.Count;
		public virtual bool isPathSelected(TreePath path) => path != null && selection.Exists(q => q.equals(path));
		public virtual void clearSelection() => change(new List<TreePath>(), null);
		public virtual void addTreeSelectionListener(TreeSelectionListener x) { if (x != null) lock (listeners) listeners.Add(x); }
		public virtual void removeTreeSelectionListener(TreeSelectionListener x) { lock (listeners) listeners.Remove(x); }
		public virtual TreeSelectionListener[] getTreeSelectionListeners() { lock (listeners) return listeners.ToArray(); }
		/// <summary>
		/// As in the tree model, listeners run in order of addition, the reverse of Swing's
		/// notification order.
		/// </summary>
		protected virtual void fireValueChanged(TreeSelectionEvent e) { foreach (var l in getTreeSelectionListeners()) l.valueChanged(e); }
		public override object clone() { var c = (DefaultTreeSelectionModel)MemberwiseClone(); c.selection = new List<TreePath>(selection); c.listeners = new List<TreeSelectionListener>(); return c; }
	}
}
