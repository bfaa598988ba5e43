/*
 * Base for nodes that can carry a properties child. getProperties returns the first direct child
 * that is a PropertiesTreeNode, or null if there is none. If several exist, only the
 * lowest-indexed one is ever reached.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using Runtime = global::IKVM.Runtime;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	[Serializable]
	public class PropertyableTreeNode : PlatformViewTreeNode
	{
		[HideFromJava]
		protected PropertyableTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// The search stops at the first match, and other child types are ignored.
		/// </summary>
		[LineNumberTable(new byte[] { 27, 103, 134, 104, 136, 231, 59, 230, 75 })]
		public virtual PropertiesTreeNode getProperties()
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is PropertiesTreeNode)
				{
					return (PropertiesTreeNode)child;
				}
			}
			return null;
		}

		[LineNumberTable(new byte[] { 12, 166 }), MethodImpl(MethodImplOptions.NoInlining)]
		public PropertyableTreeNode()
			: base(null)
		{
		}

		[System.Runtime.CompilerServices.SpecialName]
		public static void avj()
		{
		}
	}
}
