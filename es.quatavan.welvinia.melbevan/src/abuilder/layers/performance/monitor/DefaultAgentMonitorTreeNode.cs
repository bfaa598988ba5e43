using System;
using System.Runtime.Serialization;
using java.util;
using javax.swing.tree;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	/// <summary>
	/// Tree node of a monitor model (the agent, a task, a scene or transition performance). Its
	/// leaves show the model's user properties, and every new event of the model is passed to
	/// its leaves (the messages counter counts them).
	/// </summary>
	[Serializable]
	public class DefaultAgentMonitorTreeNode : DefaultMutableTreeNode, AgentMonitorTreeNode
	{
		[NonSerialized]
		protected internal Model model;

		protected internal int eventsSeen;

		public DefaultAgentMonitorTreeNode(Model model) : base(model)
		{
			this.model = model;
		}

		public virtual Model getModel()
		{
			return model;
		}

		/// <summary>
		/// The events of the node's model, oldest first.
		/// </summary>
		public virtual List getEvents()
		{
			return model == null ? Collections.EMPTY_LIST : model.getEvents();
		}

		/// <summary>
		/// Whether a node is this one or below it.
		/// </summary>
		public virtual bool isNodeChild(DefaultMutableTreeNode node)
		{
			return node == this || isNodeDescendant(node);
		}

		public virtual void updateProperties(DefaultTreeModel treeModel)
		{
			if (model == null)
			{
				return;
			}
			List events = model.getEvents();
			lock (events)
			{
				for (; eventsSeen < events.size(); eventsSeen++)
				{
					MonitorEvent @event = (MonitorEvent)events.get(eventsSeen);
					for (int i = 0; i < getChildCount(); i++)
					{
						if (getChildAt(i) is AgentMonitorTreeLeaf)
						{
							((AgentMonitorTreeLeaf)getChildAt(i)).addEvent(@event);
						}
					}
				}
			}
			List children = model.getChildren();
			lock (children)
			{
				for (int i = 0; i < children.size(); i++)
				{
					if (!(children.get(i) is UserProperty))
					{
						continue;
					}
					UserProperty property = (UserProperty)children.get(i);
					UserPropertyLeaf leaf = getLeafOf(property);
					if (leaf == null)
					{
						treeModel.insertNodeInto(new UserPropertyLeaf(property), this, getChildCount());
					}
					else
					{
						leaf.setValue(property.getValue());
						treeModel.nodeChanged(leaf);
					}
				}
			}
			treeModel.nodeChanged(this);
		}

		protected internal virtual UserPropertyLeaf getLeafOf(UserProperty property)
		{
			for (int i = 0; i < getChildCount(); i++)
			{
				if (getChildAt(i) is UserPropertyLeaf && ((UserPropertyLeaf)getChildAt(i)).getProperty() == property)
				{
					return (UserPropertyLeaf)getChildAt(i);
				}
			}
			return null;
		}

		/// <summary>
		/// Shows the model's name; an inactive performance is drawn disabled.
		/// </summary>
		public virtual void render(DefaultTreeCellRenderer renderer)
		{
			renderer.setText(toString());
			if (model is ChildPerformanceModel)
			{
				renderer.setEnabled(((ChildPerformanceModel)model).isActive());
			}
		}

		public override string toString()
		{
			return model == null ? "" : model.getName();
		}

		protected DefaultAgentMonitorTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
