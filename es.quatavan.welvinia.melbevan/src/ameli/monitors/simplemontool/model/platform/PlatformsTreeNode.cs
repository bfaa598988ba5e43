/*
 * Root node of the platform view tree that looks up its direct children by name. The three lookups
 * share one pattern: walk the children in index order, skip any child of another node type, and
 * return the first child whose own equality test accepts the name. They return null when nothing
 * matches or the node has no children. Only direct children are searched, so nodes nested deeper
 * are never found from here.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using global::IKVM.Attributes;
	using Runtime = global::IKVM.Runtime;

	[Serializable]
	public class PlatformsTreeNode : PlatformViewTreeNode
	{
		private const long serialVersionUID = 1L;

		[HideFromJava]
		protected PlatformsTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// The scan is linear in the child count. If two platform children match the same name, the
		/// one with the lower index is returned.
		/// </summary>
		[LineNumberTable(new byte[] { 42, 103, 134, 104, 182, 231, 58, 230, 76 })]
		public virtual PlatformTreeNode getPlatform(string name)
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is PlatformTreeNode && ((PlatformTreeNode)child).equalsPlatform(name))
				{
					return (PlatformTreeNode)child;
				}
			}
			return null;
		}

		/// <summary>
		/// Same scan as getPlatform, but only federation children are considered.
		/// </summary>
		[LineNumberTable(new byte[] { 72, 103, 134, 104, 182, 231, 58, 230, 76 })]
		public virtual FederationTreeNode getFederation(string name)
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is FederationTreeNode && ((FederationTreeNode)child).equalsFederation(name))
				{
					return (FederationTreeNode)child;
				}
			}
			return null;
		}

		/// <summary>
		/// Same scan again, restricted to EInstitutionTreeNode children and their
		/// equalsEInstitution test.
		/// </summary>
		[LineNumberTable(new byte[] { 102, 103, 134, 104, 182, 231, 58, 230, 76 })]
		public virtual EInstitutionTreeNode getEInstitution(string name)
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is EInstitutionTreeNode && ((EInstitutionTreeNode)child).equalsEInstitution(name))
				{
					return (EInstitutionTreeNode)child;
				}
			}
			return null;
		}

		[LineNumberTable(new byte[] { 21, 134 }), MethodImpl(MethodImplOptions.NoInlining)]
		public PlatformsTreeNode()
			: base(null)
		{
		}
	}
}
