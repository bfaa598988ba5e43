using System;
using IKVM.Attributes;
using System.Runtime.Serialization;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.platform
{
	/// <summary>
	/// A transition of a performative structure (name and type: AND, OR or ORX) with the agents
	/// that go through it as TransitionAgentTreeNode children. It is active while one of its
	/// agents is.
	/// </summary>
	[Serializable]
	public class TransitionTreeNode : PlatformViewTreeNode
	{
		protected internal string name;
		protected internal string type;
		[HideFromJava]
		protected TransitionTreeNode(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		public TransitionTreeNode(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
			: base(null)
		{
			name = instance.getName();
			type = instance.getType();
		}
		public virtual string getName()
		{
			return name;
		}
		public virtual string getType()
		{
			return type;
		}
		public virtual bool isActive()
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is TransitionAgentTreeNode && ((TransitionAgentTreeNode)child).isActive())
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Transitions are told apart by name.
		/// </summary>
		public virtual bool equalsTransition(global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute instance)
		{
			if (name == null)
			{
				return instance == null || instance.getName() == null;
			}
			return instance != null && global::java.lang.String.instancehelper_equals(name, instance.getName());
		}
		/// <summary>
		/// The node of an agent that went through the instance, or null.
		/// </summary>
		public virtual TransitionAgentTreeNode getAgent(string agent, long instance)
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is TransitionAgentTreeNode && ((TransitionAgentTreeNode)child).equalsAgent(agent, instance))
				{
					return (TransitionAgentTreeNode)child;
				}
			}
			return null;
		}
		public virtual void finishedByTimeout()
		{
			int childCount = getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				global::javax.swing.tree.TreeNode child = getChildAt(i);
				if (child is TransitionAgentTreeNode)
				{
					((TransitionAgentTreeNode)child).finishedByTimeout();
				}
			}
		}
	}
}
