using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	/// <summary>
	/// The world properties of an institution: a properties group kept apart from the
	/// institution's own properties.
	/// </summary>
	[Serializable]
	public class WorldPropertiesTreeNode : PropertiesTreeNode
	{
		[HideFromJava]
		protected WorldPropertiesTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		public WorldPropertiesTreeNode()
		{
		}
	}
}
