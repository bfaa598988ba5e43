using System;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	/// <summary>
	/// Tree node of a task in the performance monitor.
	/// </summary>
	[Serializable]
	public class TaskTreeNode : DefaultAgentMonitorTreeNode
	{
		public TaskTreeNode(TaskModel model) : base(model)
		{
		}

		protected TaskTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
