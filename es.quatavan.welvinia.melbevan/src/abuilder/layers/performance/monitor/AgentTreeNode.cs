using System;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	/// <summary>
	/// Tree node of the agent (the root of the tree) in the performance monitor.
	/// </summary>
	[Serializable]
	public class AgentTreeNode : DefaultAgentMonitorTreeNode
	{
		public AgentTreeNode(AgentModel model) : base(model)
		{
		}

		protected AgentTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
