/*
 * Serves as the common base node for the platform view tree: a serializable DefaultMutableTreeNode
 * that optionally carries a user object, and that can be rebuilt from serialization info through
 * its protected constructor, which hands the data to the base class.
 */
using System;
using java.util;
using javax.swing.tree;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	[Serializable]
	public class PlatformViewTreeNode : DefaultMutableTreeNode
	{
		public PlatformViewTreeNode() : base(null)
		{
		}

		public PlatformViewTreeNode(object userObject) : base(userObject)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
		public static void ave()
		{
		}

		[IKVM.Attributes.HideFromJava]
		protected PlatformViewTreeNode(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
    }
}
