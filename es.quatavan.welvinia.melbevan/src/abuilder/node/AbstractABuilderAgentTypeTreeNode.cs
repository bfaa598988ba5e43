/*
 * Base for tree nodes that show one ABuilderAgentType. It keeps a typed copy of the agent type
 * next to the inherited user object and starts with no children, leaving subclasses to add their
 * own. The explicit TreeNode and MutableTreeNode members forward to the inherited public methods,
 * so calls through those interfaces reach the same code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using es.quatavan.welvinia.renvilor.app;
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	[Serializable]
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.abuilder.node.ABuilderAgentTypeTreeNode"
	})]
	public abstract class AbstractABuilderAgentTypeTreeNode : AbstractABuilderTreeNode, ABuilderAgentTypeTreeNode, ABuilderTreeNode, MutableTreeNode, TreeNode
	{
		private const long serialVersionUID = 1L;

		// Set by setUserObject below, which the base constructor calls, so it already holds the
		// agent type when a subclass constructor body runs.
		protected internal ABuilderAgentType userObject;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			38,
			135
		})]
		public AbstractABuilderAgentTypeTreeNode(ABuilderAgentType agentType) : base(agentType)
		{
		}

		public virtual ABuilderAgentType getABuilderAgentType()
		{
			return userObject;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			67,
			108,
			140,
			134
		})]
		public override void setUserObject(object model)
		{
			// A non-null model of another type throws on this cast. Clearing the children means
			// that replacing the agent type drops any nodes a subclass added for the old one.
			userObject = (ABuilderAgentType)model;
			base.setUserObject(userObject);
			removeAllChildren();
		}

		[HideFromJava]
		void MutableTreeNode.insert(MutableTreeNode child, int index)
		{
            insert(child, index);
		}

		[HideFromJava]
		void MutableTreeNode.@remove(int index)
		{
            @remove(index);
        }

		[HideFromJava]
		void MutableTreeNode.@remove(MutableTreeNode node)
		{
            @remove(node);
        }

		[HideFromJava]
		void MutableTreeNode.removeFromParent()
		{
            removeFromParent();
        }

		[HideFromJava]
		void MutableTreeNode.setParent(MutableTreeNode newParent)
		{
            setParent(newParent);
        }

		[HideFromJava]
		TreeNode TreeNode.getChildAt(int index)
		{
            return getChildAt(index);
        }

		[HideFromJava]
		int TreeNode.getChildCount()
		{
            return getChildCount();
        }

		[HideFromJava]
		TreeNode TreeNode.getParent()
		{
            return getParent();
        }

		[HideFromJava]
		int TreeNode.getIndex(TreeNode node)
		{
            return getIndex(node);
        }

		[HideFromJava]
		bool TreeNode.getAllowsChildren()
		{
            return getAllowsChildren();
        }

		[HideFromJava]
		bool TreeNode.isLeaf()
		{
            return isLeaf();
        }

		[HideFromJava]
		Enumeration TreeNode.children()
		{
            return children();
        }

		// Serialization constructor that only forwards to the base.
		[HideFromJava]
		protected AbstractABuilderAgentTypeTreeNode(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
