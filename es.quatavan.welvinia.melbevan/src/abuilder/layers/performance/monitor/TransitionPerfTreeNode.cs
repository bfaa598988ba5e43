using System;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	/// <summary>
	/// Tree node of a transition performance in the performance monitor.
	/// </summary>
	[Serializable]
	public class TransitionPerfTreeNode : DefaultAgentMonitorTreeNode
	{
		public TransitionPerfTreeNode(TransitionPerfModel model) : base(model)
		{
		}

		protected TransitionPerfTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
