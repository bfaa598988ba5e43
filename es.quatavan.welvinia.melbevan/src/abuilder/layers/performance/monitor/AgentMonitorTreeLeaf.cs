using System;
using System.Runtime.Serialization;
using javax.swing.tree;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	/// <summary>
	/// A leaf of the performance monitor's tree: a description and a value.
	/// </summary>
	[Serializable]
	public class AgentMonitorTreeLeaf : DefaultMutableTreeNode
	{
		protected internal string description;

		protected internal object value;

		public AgentMonitorTreeLeaf(string description) : this(description, null)
		{
		}

		public AgentMonitorTreeLeaf(string description, object value) : base(description, false)
		{
			this.description = description;
			this.value = value;
		}

		public virtual string getDescription()
		{
			return description;
		}

		public virtual object getValue()
		{
			return value;
		}

		public virtual void setValue(object value)
		{
			this.value = value;
		}

		/// <summary>
		/// An event of the node the leaf belongs to; leaves that count events override it.
		/// </summary>
		public virtual void addEvent(MonitorEvent monitorEvent)
		{
		}

		public virtual void render(DefaultTreeCellRenderer renderer)
		{
			renderer.setText(toString());
		}

		public override string toString()
		{
			return description + ": " + value;
		}

		protected AgentMonitorTreeLeaf(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
