/*
 * Represents one agent in a Swing tree: it holds the agent's name and has children for platforms,
 * federations and EInstitution nodes. All queries walk the direct children in order and test each
 * one's runtime type. Lookups by name return the first matching child or null. isPlaying reports
 * whether any child of the three checked types is playing.
 */
using IKVM.Attributes;

using System;

using System.Runtime.CompilerServices;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.model.agent
{
	[Serializable]
	public class AgentTreeNode : AgentViewTreeNode
	{
		protected internal string agent;

		/// <summary>
		/// Stops at the first playing child of the three checked types and ignores children of any
		/// other type. With no children, the result is false.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			60, 103, 137, 104, 136, 141, 162, 136, 141, 162,
			136, 141, 226, 43, 233, 91
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isPlaying()
		{
			int childCount = this.getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				javax.swing.tree.TreeNode child = this.getChildAt(i);
				if (child is PlatformTreeNode)
				{
					if (((PlatformTreeNode)child).isPlaying())
					{
						return true;
					}
				}
				else if (child is FederationTreeNode)
				{
					if (((FederationTreeNode)child).isPlaying())
					{
						return true;
					}
				}
				else if (child is EInstitutionTreeNode && ((EInstitutionTreeNode)child).isPlaying())
				{
					return true;
				}
			}
			return false;
		}

		[LineNumberTable(new byte[] { 30, 136, 135 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AgentTreeNode(string agent)
		{
			this.agent = agent;
		}

		/// <summary>
		/// Comparison that handles null: two nulls match, and a stored null never matches a
		/// non-null name. Otherwise it uses case-sensitive String.equals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 101, 136, 200 })]
        public virtual bool equalsAgent(string agent)
		{
			if (this.agent != null)
			{
				return java.lang.String.instancehelper_equals(this.agent, agent);
			}
			return agent == null;
		}

		/// <summary>
		/// Checks only PlatformTreeNode children and returns the first one whose equalsPlatform
		/// accepts the name. It returns null when none match, so callers must check the result.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			124, 103, 134, 104, 136, 103, 137, 226, 56, 230,
			79
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual PlatformTreeNode getPlatform(string name)
		{
			int childCount = this.getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				javax.swing.tree.TreeNode child = this.getChildAt(i);
				if (child is PlatformTreeNode)
				{
					PlatformTreeNode platformTreeNode = (PlatformTreeNode)child;
					if (platformTreeNode.equalsPlatform(name))
					{
						return platformTreeNode;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Same linear search as getPlatform, restricted to FederationTreeNode children and matched
		/// by equalsFederation.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 92, 103, 134, 104, 136, 103, 137, 226, 56,
			230, 79
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual FederationTreeNode getFederation(string name)
		{
			int childCount = this.getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				javax.swing.tree.TreeNode child = this.getChildAt(i);
				if (child is FederationTreeNode)
				{
					FederationTreeNode federationTreeNode = (FederationTreeNode)child;
					if (federationTreeNode.equalsFederation(name))
					{
						return federationTreeNode;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Same linear search, restricted to EInstitutionTreeNode children and matched by
		/// equalsEInstitution; null when nothing matches.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 124, 103, 134, 104, 136, 103, 137, 226, 56,
			230, 79
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual EInstitutionTreeNode getEInstitution(string name)
		{
			int childCount = this.getChildCount();
			for (int i = 0; i < childCount; i++)
			{
				javax.swing.tree.TreeNode child = this.getChildAt(i);
				if (child is EInstitutionTreeNode)
				{
					EInstitutionTreeNode eInstitutionTreeNode = (EInstitutionTreeNode)child;
					if (eInstitutionTreeNode.equalsEInstitution(name))
					{
						return eInstitutionTreeNode;
					}
				}
			}
			return null;
		}

		[HideFromJava]
        protected AgentTreeNode(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
		
		public virtual string getAgent() {
			return agent;
		}
	}
}
