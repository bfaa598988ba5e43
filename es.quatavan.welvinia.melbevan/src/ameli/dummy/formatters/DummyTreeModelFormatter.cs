using java.util;
using javax.swing.@event;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.formatters
{
	/// <summary>
	/// Shows the status of a dummy agent as a tree: the agent, its platform, the federations,
	/// the institutions and, under each performative structure, its conversations (scenes,
	/// transitions and nested structures). The nodes are the status objects themselves.
	/// </summary>
	public class DummyTreeModelFormatter : java.lang.Object, TreeModel
	{
		protected internal DummyAgent dummy;
		protected internal List listeners;

		public DummyTreeModelFormatter(DummyAgent dummy)
		{
			this.dummy = dummy;
			listeners = new ArrayList();
		}

		/// <summary>
		/// The children of a node, in the order the status keeps them; leaves give an empty list.
		/// </summary>
		protected internal virtual List getChildren(object node)
		{
			if (node is DummyAgent)
			{
				List children = new ArrayList(1);
				children.add(((DummyAgent) node).getPlatformStatus());
				return children;
			}
			if (node is PlatformStatus)
			{
				return ((PlatformStatus) node).getFederations();
			}
			if (node is FederationStatus)
			{
				return ((FederationStatus) node).getEInstitutions();
			}
			if (node is PerformativeStructureStatus)
			{
				return ((PerformativeStructureStatus) node).getConversationStatus();
			}
			return Collections.EMPTY_LIST;
		}

		public virtual object getRoot()
		{
			return dummy;
		}

		public virtual object getChild(object parent, int index)
		{
			return getChildren(parent).get(index);
		}

		public virtual int getChildCount(object parent)
		{
			return getChildren(parent).size();
		}

		public virtual bool isLeaf(object node)
		{
			return getChildCount(node) == 0;
		}

		public virtual int getIndexOfChild(object parent, object child)
		{
			return parent == null || child == null ? -1 : getChildren(parent).indexOf(child);
		}

		/// <summary>
		/// The status objects change by themselves; this tells the listeners that the branch of
		/// the path has to be read again.
		/// </summary>
		public virtual void valueForPathChanged(TreePath path, object newValue)
		{
			TreeModelEvent @event = new TreeModelEvent(this, path);
			object[] current = listeners.toArray();
			for (int i = 0; i < current.Length; i++)
			{
				((TreeModelListener) current[i]).treeStructureChanged(@event);
			}
		}

		public virtual void addTreeModelListener(TreeModelListener listener)
		{
			listeners.add(listener);
		}

		public virtual void removeTreeModelListener(TreeModelListener listener)
		{
			listeners.remove(listener);
		}
	}
}
