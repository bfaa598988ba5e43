using System;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	/// <summary>
	/// Leaf of a user property a performance reported to the monitor.
	/// </summary>
	[Serializable]
	public class UserPropertyLeaf : AgentMonitorTreeLeaf
	{
		[NonSerialized]
		protected internal UserProperty property;

		public UserPropertyLeaf(UserProperty property) : base(property.getName(), property.getValue())
		{
			this.property = property;
		}

		public virtual UserProperty getProperty()
		{
			return property;
		}

		protected UserPropertyLeaf(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
