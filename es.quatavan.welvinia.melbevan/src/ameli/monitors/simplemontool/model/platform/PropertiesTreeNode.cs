/*
 * Container whose children are property nodes, so that a change event can find the node already
 * holding its property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using Runtime = global::IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	[Serializable]
	public class PropertiesTreeNode : PlatformViewTreeNode
	{
		[HideFromJava]
		protected PropertiesTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Every child is cast to PropertyTreeNode, so a child of any other type throws
		/// InvalidCastException here instead of being skipped. The match is by property name only,
		/// and the value is ignored. Returns null when no child matches.
		/// </summary>
		[LineNumberTable(new byte[] { 44, 103, 134, 109, 137, 226, 59, 230, 75 })]
		public virtual PropertyTreeNode getProperty(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedPropertyEvent @event)
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				PropertyTreeNode propertyTreeNode = (PropertyTreeNode)getChildAt(i);
				if (propertyTreeNode.equalsProperty(@event))
				{
					return propertyTreeNode;
				}
			}
			return null;
		}

		[LineNumberTable(new byte[] { 23, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
		public PropertiesTreeNode()
			: base(null)
		{
		}
	}
}
