/*
 * Keeps an agent's environments inside one performative structure instance: the scene and
 * sub-structure environments it plays in, and the transitions it stands in, each in a synchronized
 * list. Single adds and removes rely on the lists' own locking, while every walk over a list holds
 * that list's lock for the whole loop. A lookup of a scene or sub-structure instance tries this
 * structure's entries and descends into nested structure environments. clear tears down each child
 * before emptying the lists, then drops this environment's own links through the base class.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.agent
{
	/// <summary>
	/// An agent's place in one performative structure instance: the scene and sub-structure
	/// instances it plays in there and the transitions it is in.
	/// </summary>
	public class AgentPerformativeStructureEnvironment : AgentProtocolEnvironment
	{
		protected internal PerformativeStructure performativeStructure;

		protected internal AgentEInstitutionEnvironment eInstitutionEnvironment;

		protected internal List protocolEnvironments;

		protected internal List transitionEnvironments;

		/// <summary>
		/// The main structure of the institution, entered with no role yet.
		/// </summary>
		public AgentPerformativeStructureEnvironment(AgentEInstitutionEnvironment eInstitutionEnvironment, ConversationAttribute instance, PerformativeStructure performativeStructure) : this(null, instance, performativeStructure, null)
		{
			// The chained constructor runs with a null parent and so can't copy the institution
			// environment; the main structure gets it here, after that constructor returns.
			this.eInstitutionEnvironment = eInstitutionEnvironment;
		}

		/// <summary>
		/// A sub-structure entered with a role from a transition of its parent structure.
		/// </summary>
		public AgentPerformativeStructureEnvironment(AgentRoleEnvironment roleEnvironment, ConversationAttribute instance, PerformativeStructure performativeStructure, AgentPerformativeStructureEnvironment parent) : base(roleEnvironment, instance, parent)
		{
			this.performativeStructure = performativeStructure;
			if (parent != null)
			{
				// A sub-structure shares the institution environment of the structure above it.
				eInstitutionEnvironment = parent.eInstitutionEnvironment;
			}
			// The lists start with room for one entry; their wrappers synchronize each single
			// call, but not iteration.
			protocolEnvironments = Collections.synchronizedList(new ArrayList(1));
			transitionEnvironments = Collections.synchronizedList(new ArrayList(1));
		}

		public virtual PerformativeStructure getPerformativeStructure()
		{
			return performativeStructure;
		}

		public virtual List getProtocolEnvironments()
		{
			return protocolEnvironments;
		}

		public virtual List getTransitionEnvironments()
		{
			return transitionEnvironments;
		}

		public virtual void addProtocolEnvironment(AgentProtocolEnvironment environment)
		{
			protocolEnvironments.add(environment);
		}

		public virtual bool removeProtocolEnvironment(AgentProtocolEnvironment environment)
		{
			return protocolEnvironments.remove(environment);
		}

		/// <summary>
		/// The agent's environment of a scene or sub-structure instance in this structure or in
		/// any sub-structure it plays in; null when it doesn't play there.
		/// </summary>
		public virtual AgentProtocolEnvironment getProtocolEnvironment(ConversationAttribute conversation)
		{
			if (conversation == null)
			{
				return null;
			}
			// Held across the loop so that no add or remove from another thread changes the list
			// between size and get.
			lock (protocolEnvironments)
			{
				for (int i = 0; i < protocolEnvironments.size(); i++)
				{
					AgentProtocolEnvironment environment = (AgentProtocolEnvironment)protocolEnvironments.get(i);
					// Each entry is checked itself before its nested environments, in list order,
					// so the search is depth-first and the first match found is returned.
					if (conversation.equals(environment.getInstance()))
					{
						return environment;
					}
					if (environment is AgentPerformativeStructureEnvironment)
					{
						AgentProtocolEnvironment inner = ((AgentPerformativeStructureEnvironment)environment).getProtocolEnvironment(conversation);
						if (inner != null)
						{
							return inner;
						}
					}
				}
			}
			return null;
		}

		public virtual AgentTransitionEnvironment addTransitionEnvironment(ConversationAttribute transition)
		{
			AgentTransitionEnvironment environment = new AgentTransitionEnvironment(transition, this);
			// The same transition can be added twice; getTransitionEnvironment then finds only the
			// earlier entry.
			transitionEnvironments.add(environment);
			return environment;
		}

		public virtual AgentTransitionEnvironment getTransitionEnvironment(ConversationAttribute transition)
		{
			lock (transitionEnvironments)
			{
				for (int i = 0; i < transitionEnvironments.size(); i++)
				{
					AgentTransitionEnvironment environment = (AgentTransitionEnvironment)transitionEnvironments.get(i);
					// A null transition never matches, so the lookup returns null for it.
					if (transition != null && transition.equals(environment.getTransition()))
					{
						return environment;
					}
				}
			}
			return null;
		}

		public virtual bool removeTransitionEnvironment(AgentTransitionEnvironment environment)
		{
			return transitionEnvironments.remove(environment);
		}

		public virtual bool isFinalNode(ConversationAttribute conversation)
		{
			// The node is looked up by the conversation's name in this structure's model; the
			// conversation's identifier plays no part.
			return conversation != null && performativeStructure.getNode(conversation.getName()) is FinalNode;
		}

		public override void clear()
		{
			lock (protocolEnvironments)
			{
				for (int i = 0; i < protocolEnvironments.size(); i++)
				{
					((AgentProtocolEnvironment)protocolEnvironments.get(i)).clear();
				}
				// Each child is cleared before the list is emptied so that it drops its own links;
				// base.clear runs last and nulls this environment's role and parent links.
				protocolEnvironments.clear();
			}
			lock (transitionEnvironments)
			{
				for (int i = 0; i < transitionEnvironments.size(); i++)
				{
					((AgentTransitionEnvironment)transitionEnvironments.get(i)).clear();
				}
				transitionEnvironments.clear();
			}
			base.clear();
		}
	}
}
