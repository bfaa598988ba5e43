using System;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	/// <summary>
	/// Tree node of a scene performance in the performance monitor.
	/// </summary>
	[Serializable]
	public class ScenePerfTreeNode : DefaultAgentMonitorTreeNode
	{
		/// <summary>
		/// The node counts the messages the agent says, receives and fails to say in the scene.
		/// </summary>
		public ScenePerfTreeNode(string agentName, ScenePerfModel model) : base(model)
		{
			add(new MessagesProperty(agentName));
		}

		protected ScenePerfTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
