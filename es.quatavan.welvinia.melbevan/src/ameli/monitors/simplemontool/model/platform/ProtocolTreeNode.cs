/*
 * Node for one protocol, identified by the name of a conversation attribute. Its children include
 * scene nodes and performative-structure nodes. isActive and finishedByTimeout walk the direct
 * children, act only on those two types and ignore any others. The two lookups return the first
 * child of the requested type whose own equality test accepts the attribute. This node's own
 * identity depends only on the attribute's name.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using Runtime = global::IKVM.Runtime;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	[Serializable]
	public class ProtocolTreeNode : PlatformViewTreeNode
	{
		/// <summary>
		/// Copied once in the constructor; nothing in this class changes it afterward.
		/// </summary>
		protected internal string name;

		[HideFromJava]
		protected ProtocolTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public virtual string getName()
		{
			return name;
		}

		/// <summary>
		/// Stops at the first scene or performative-structure child that reports itself active. It
		/// returns false when there are no children or every such child is inactive. For children
		/// [inactive scene, active structure], the result is true at index 1.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			68, 103, 134, 104, 136, 141, 162, 136, 141, 226,
			50, 230, 85
		})]
		public virtual bool isActive()
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is SceneTreeNode)
				{
					if (((SceneTreeNode)child).isActive())
					{
						return true;
					}
				}
				else if (child is PerformativeStructureTreeNode && ((PerformativeStructureTreeNode)child).isActive())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The node keeps no flag of its own, so after this call its isActive depends only on the
		/// children. For scene children this also marks their agent nodes inactive.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			99, 103, 134, 104, 136, 141, 136, 235, 55, 230,
			78
		})]
		public virtual void finishedByTimeout()
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is SceneTreeNode)
				{
					((SceneTreeNode)child).finishedByTimeout();
				}
				else if (child is PerformativeStructureTreeNode)
				{
					((PerformativeStructureTreeNode)child).finishedByTimeout();
				}
			}
		}

		/// <summary>
		/// Null handling: a null stored name matches either a null instance or an instance whose
		/// name is null. A non-null stored name never matches a null instance. Otherwise the names
		/// are compared with case-sensitive Java string equality.
		/// </summary>
		[LineNumberTable(new byte[] { 126, 136, 144, 131, 194 })]
		public virtual bool equalsProtocol(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
		{
			if (name == null)
			{
				if (instance != null)
				{
					return instance.getName() == null;
				}
				return true;
			}
			if (instance == null)
			{
				return false;
			}
			return global::java.lang.String.instancehelper_equals(name, instance.getName());
		}

		/// <summary>
		/// The instance must be non-null, because getName is called on it directly.
		/// </summary>
		[LineNumberTable(new byte[] { 37, 136, 140 }), MethodImpl(MethodImplOptions.NoInlining)]
		public ProtocolTreeNode(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
			: base(null)
		{
			name = instance.getName();
		}

		/// <summary>
		/// Returns the first performative-structure child whose equalsPerformativeStructure accepts
		/// the attribute, or null.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 92, 103, 134, 104, 136, 135, 137, 226, 55,
			230, 80
		})]
		public virtual PerformativeStructureTreeNode getPerformativeStructure(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is PerformativeStructureTreeNode)
				{
					PerformativeStructureTreeNode performativeStructureTreeNode
						= (PerformativeStructureTreeNode)child;
					if (performativeStructureTreeNode.equalsPerformativeStructure(instance))
					{
						return performativeStructureTreeNode;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first scene child whose equalsScene accepts the attribute, or null. Other
		/// child types are skipped.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 128, 103, 134, 104, 136, 103, 137, 226, 56,
			230, 79
		})]
		public virtual SceneTreeNode getScene(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is SceneTreeNode)
				{
					SceneTreeNode sceneTreeNode = (SceneTreeNode)child;
					if (sceneTreeNode.equalsScene(instance))
					{
						return sceneTreeNode;
					}
				}
			}
			return null;
		}
	}
}
