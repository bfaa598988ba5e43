// Stand-ins for javax.swing.tree.TreeNode, MutableTreeNode, DefaultMutableTreeNode and TreePath (Swing): a real tree of nodes with user objects and real paths.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using java.util;

namespace javax.swing.tree
{
	public interface TreeNode
	{
		TreeNode getChildAt(int childIndex);
		int getChildCount();
		TreeNode getParent();
		int getIndex(TreeNode node);
		bool getAllowsChildren();
		bool isLeaf();
		Enumeration children();
	}

	public interface MutableTreeNode : TreeNode
	{
		void insert(MutableTreeNode child, int index);
		void remove(int index);
		void remove(MutableTreeNode node);
		void setUserObject(object @object);
		void setParent(MutableTreeNode newParent);
		void removeFromParent();
	}

	// an Enumeration over a snapshot of objects
	internal sealed class ListEnumeration : java.lang.Object, Enumeration
	{
		readonly IList<object> items; int i;
		internal ListEnumeration(IList<object> items) { this.items = items; }
		public bool hasMoreElements() => i < items.Count;
		public object nextElement() { if (i >= items.Count) throw new NoSuchElementException(); return items[i++]; }
	}

	[Serializable]
	public class DefaultMutableTreeNode : java.lang.Object, MutableTreeNode, java.lang.Cloneable.__Interface
	{
		public static readonly Enumeration EMPTY_ENUMERATION = new ListEnumeration(new object[0]);
		protected internal MutableTreeNode parent;
		protected internal object userObject;
		protected internal bool allowsChildren;
		internal List<TreeNode> kids;

		public DefaultMutableTreeNode() : this(null, true) { }
		public DefaultMutableTreeNode(object userObject) : this(userObject, true) { }
		public DefaultMutableTreeNode(object userObject, bool allowsChildren) { this.userObject = userObject; this.allowsChildren = allowsChildren; }
		protected DefaultMutableTreeNode(SerializationInfo info, StreamingContext context) { }

		public virtual void insert(MutableTreeNode newChild, int childIndex)
		{
			if (!allowsChildren) throw new java.lang.IllegalStateException("node does not allow children");
			if (newChild == null) throw new java.lang.IllegalArgumentException("new child is null");
			if (isNodeAncestor(newChild)) throw new java.lang.IllegalArgumentException("new child is an ancestor");
			MutableTreeNode oldParent = (MutableTreeNode)newChild.getParent();
			if (oldParent != null) oldParent.remove(newChild);
			newChild.setParent(this);
			if (kids == null) kids = new List<TreeNode>();
			if (childIndex < 0 || childIndex > kids.Count) throw new java.lang.ArrayIndexOutOfBoundsException(childIndex + " > " + kids.Count);
			kids.Insert(childIndex, newChild);
		}
		public virtual void remove(int childIndex)
		{
			MutableTreeNode child = (MutableTreeNode)getChildAt(childIndex);
			kids.RemoveAt(childIndex);
			child.setParent(null);
		}
		public virtual void remove(MutableTreeNode aChild)
		{
			if (aChild == null) throw new java.lang.IllegalArgumentException("argument is null");
			if (!isNodeChild(aChild)) throw new java.lang.IllegalArgumentException("argument is not a child");
			remove(getIndex(aChild));
		}
		public virtual void add(MutableTreeNode newChild)
		{
			if (newChild != null && newChild.getParent() == this) insert(newChild, getChildCount() - 1);
			else insert(newChild, getChildCount());
		}
		public virtual void removeAllChildren() { for (int i = getChildCount() - 1; i >= 0; i--) remove(i); }
		public virtual void setParent(MutableTreeNode newParent) { parent = newParent; }
		public virtual void removeFromParent() { MutableTreeNode p = (MutableTreeNode)getParent(); if (p != null) p.remove(this); }
		public virtual TreeNode getParent() => parent;
		public virtual TreeNode getChildAt(int index)
		{
			if (kids == null || index < 0 || index >= kids.Count) throw new java.lang.ArrayIndexOutOfBoundsException("node has no children");
			return kids[index];
		}
		public virtual int getChildCount() => kids == null ? 0 : kids.Count;
		public virtual int getIndex(TreeNode aChild)
		{
			if (aChild == null) throw new java.lang.IllegalArgumentException("argument is null");
			return isNodeChild(aChild) ? kids.IndexOf(aChild) : -1;
		}
		/// <summary>
		/// The enumeration reads a copy of the child list, so inserts or removals made after this
		/// call are not seen, unlike Swing, whose enumeration reads the live child vector.
		/// </summary>
		public virtual Enumeration children() => kids == null || kids.Count == 0 ? EMPTY_ENUMERATION : new ListEnumeration(kids.ConvertAll(k => (object)k));
		public virtual bool getAllowsChildren() => allowsChildren;
		public virtual void setUserObject(object userObject) { this.userObject = userObject; }
		public virtual object getUserObject() => userObject;

		public virtual bool isNodeAncestor(TreeNode anotherNode)
		{
			if (anotherNode == null) return false;
			for (TreeNode a = this; a != null; a = a.getParent()) if (a == anotherNode) return true;
			return false;
		}
		public virtual bool isNodeDescendant(DefaultMutableTreeNode anotherNode) => anotherNode != null && anotherNode.isNodeAncestor(this);
		public virtual bool isNodeChild(TreeNode aNode) => aNode != null && getChildCount() != 0 && aNode.getParent() == this;
		public virtual TreeNode[] getPath() => getPathToRoot(this, 0);
		protected virtual TreeNode[] getPathToRoot(TreeNode aNode, int depth)
		{
			if (aNode == null) return depth == 0 ? null : new TreeNode[depth];
			TreeNode[] r = getPathToRoot(aNode.getParent(), depth + 1);
			r[r.Length - depth - 1] = aNode;
			return r;
		}
		public virtual bool isRoot() => getParent() == null;
		public virtual bool isLeaf() => getChildCount() == 0;
		public override object clone() { var n = (DefaultMutableTreeNode)MemberwiseClone(); n.kids = null; n.parent = null; return n; }
		public override string toString() => userObject == null ? null : java.lang.Object.instancehelper_toString(userObject);
	}

	[Serializable]
	public class TreePath : java.lang.Object
	{
		TreePath parentPath;
		object lastPathComponent;

		public TreePath(object[] path)
		{
			if (path == null || path.Length == 0) throw new java.lang.IllegalArgumentException("path in TreePath must be non null and not empty.");
			lastPathComponent = path[path.Length - 1];
			if (path.Length > 1) parentPath = new TreePath(path, path.Length - 1);
		}
		public TreePath(object lastPathComponent)
		{
			if (lastPathComponent == null) throw new java.lang.IllegalArgumentException("path in TreePath must be non null.");
			this.lastPathComponent = lastPathComponent;
		}
		protected TreePath(TreePath parent, object lastPathComponent)
		{
			if (lastPathComponent == null) throw new java.lang.IllegalArgumentException("path in TreePath must be non null.");
			parentPath = parent; this.lastPathComponent = lastPathComponent;
		}
		protected TreePath(object[] path, int length)
		{
			lastPathComponent = path[length - 1];
			if (lastPathComponent == null) throw new java.lang.IllegalArgumentException("Path elements must be non-null");
			if (length > 1) parentPath = new TreePath(path, length - 1);
		}

		public virtual object[] getPath()
		{
			int i = getPathCount(); object[] result = new object[i--];
			for (TreePath p = this; p != null; p = p.getParentPath()) result[i--] = p.getLastPathComponent();
			return result;
		}
		public virtual object getLastPathComponent() => lastPathComponent;
		public virtual int getPathCount() { int n = 0; for (TreePath p = this; p != null; p = p.getParentPath()) n++; return n; }
		public virtual object getPathComponent(int index)
		{
			int count = getPathCount();
			if (index < 0 || index >= count) throw new java.lang.IllegalArgumentException("Index " + index + " is out of the specified range");
			TreePath p = this;
			for (int i = count - 1; i != index; i--) p = p.getParentPath();
			return p.getLastPathComponent();
		}
		public virtual bool isDescendant(TreePath aTreePath)
		{
			if (aTreePath == this) return true;
			if (aTreePath == null) return false;
			int count = getPathCount(), other = aTreePath.getPathCount();
			if (other < count) return false;
			while (other-- > count) aTreePath = aTreePath.getParentPath();
			return equals(aTreePath);
		}
		public virtual TreePath pathByAddingChild(object child)
		{
			if (child == null) throw new java.lang.NullPointerException("Null child not allowed");
			return new TreePath(this, child);
		}
		public virtual TreePath getParentPath() => parentPath;
		public override bool equals(object o)
		{
			if (o == this) return true;
			if (!(o is TreePath other)) return false;
			if (getPathCount() != other.getPathCount()) return false;
			for (TreePath p = this; p != null; p = p.parentPath, other = other.parentPath)
				if (!java.lang.Object.instancehelper_equals(p.lastPathComponent, other.lastPathComponent)) return false;
			return true;
		}
		public override int hashCode() => java.lang.Object.instancehelper_hashCode(lastPathComponent);
		public override string toString()
		{
			object[] p = getPath();
			var parts = new string[p.Length];
			for (int i = 0; i < p.Length; i++) parts[i] = java.lang.Object.instancehelper_toString(p[i]);
			return "[" + string.Join(", ", parts) + "]";
		}
	}
}
