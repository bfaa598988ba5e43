namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	using AgentInterface = es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface;
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using AgentConjunction = es.quatavan.welvinia.melbevan.common.model.AgentConjunction;
	using AgentTypeImpl = es.quatavan.welvinia.melbevan.common.model.impl.AgentTypeImpl;
	using AgentVariable = es.quatavan.welvinia.melbevan.common.model.AgentVariable;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using EInstitutionInterface = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface;
	using InitialNode = es.quatavan.welvinia.melbevan.common.model.InitialNode;
	using FinalNode = es.quatavan.welvinia.melbevan.common.model.FinalNode;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using PerformativeStructure = es.quatavan.welvinia.melbevan.common.model.PerformativeStructure;
	using PerformativeStructureArc = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc;
	using PerformativeStructureEnvironment = es.quatavan.welvinia.melbevan.ameli.kernel.PerformativeStructureEnvironment;
	using PerformativeStructureNode = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode;
	using RoleTypeImpl = es.quatavan.welvinia.melbevan.common.model.impl.RoleTypeImpl;

	/// <summary>
	/// Specific local implementation of the JADE service, which uses local agents to provide and EInstitution service
	/// to the JADEE Platform.
	/// </summary>
	public class JADEEInstitutionMirror : DefaultJADEEInstitution
	{
		/// <summary>
		/// Starts as null and is never assigned in this class, so enter and isPlaying refuse until
		/// it is set elsewhere.
		/// </summary>
		protected internal EInstitutionMirror manager;

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public JADEEInstitutionMirror() : base()
		{
			manager = null;
		}

		/*
		 * JADEES RELATIVE METHODS
		 */

		/// <summary>
		/// Tests if the specified role is valid as an enter role for the eInstitution model. </summary>
		/// <param name="role"> The role to test. </param>
		/// <returns> If the specified role is a valid enter role. </returns>
		protected internal virtual bool isValidEnterRole(string role)
		{
			// The role must pass the role type check first; a role that fails it is rejected even
			// if it appears in an arc.
			if (!RoleTypeImpl.getInstance().isValidValue(role) || model == null)
			{
				return false;
			}
			es.quatavan.welvinia.melbevan.common.model.PerformativeStructure mainPerS = model.getMainPerformativeStructure();
			if (mainPerS == null)
			{
				return false;
			}
			java.util.List nodes1 = mainPerS.getNodes();
			// The list is fetched twice more here instead of using nodes1; the null check
			// therefore applies to those later fetches.
			if (mainPerS.getNodes() == null || mainPerS.getNodes().isEmpty())
			{
				return false;
			}
			// The node list is locked while it is scanned so its size and indices stay consistent.
			lock (nodes1)
			{
				int size1 = nodes1.size();
				for (int i = 0; i < size1; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode node1 = (es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode) nodes1.get(i);
					// A role counts as an entry role only if it appears on an arc that leaves an
					// initial node of the main structure. Other arcs are ignored.
					if (node1 is es.quatavan.welvinia.melbevan.common.model.InitialNode)
					{
						java.util.List arcsBySource1 = mainPerS.getArcsBySource(node1);
						if (arcsBySource1 == null || arcsBySource1.isEmpty())
						{
							// An initial node with no outgoing arcs gives no entry roles, so the
							// search moves on to the next node.
							continue;
						}
						int size2 = arcsBySource1.size();
						for (int j = 0; j < size2; j++)
						{
							es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc arc1 = (es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc) arcsBySource1.get(j);
							if (isRoleInArc(role,arc1))
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Tests if the specified role is valid in the agent conjunction of the specified arc. </summary>
		/// <param name="arc"> The arc where role must appear. </param>
		/// <param name="role"> The role to test. </param>
		/// <returns> If the specified role is valid as an enter role. </returns>
		protected internal virtual bool isRoleInArc(string role, es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc arc)
		{
			// The search goes through every conjunction and every agent variable, and stops at the
			// first variable whose role name matches.
			java.util.List conjunctions1 = arc.getAgentConjunctions();
			if (conjunctions1 != null && !conjunctions1.isEmpty())
			{
				lock (conjunctions1)
				{
					int size1 = conjunctions1.size();
					for (int i = 0; i < size1; i++)
					{
						es.quatavan.welvinia.melbevan.common.model.AgentConjunction cj1 = (es.quatavan.welvinia.melbevan.common.model.AgentConjunction) conjunctions1.get(i);
						java.util.List ags1 = cj1.getAgentVariables();
						if (ags1 != null && !ags1.isEmpty())
						{
							lock (ags1)
							{
								int size2 = ags1.size();
								for (int j = 0; j < size2; j++)
								{
									es.quatavan.welvinia.melbevan.common.model.AgentVariable ag1 = (es.quatavan.welvinia.melbevan.common.model.AgentVariable) ags1.get(j);
									// Matching is exact and case-sensitive; variables with no role
									// are skipped.
									if (ag1 != null && ag1.getRole() != null && role.Equals(ag1.getRole().getName()))
									{
										return true;
									}
								}
							}
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Starts the execution. Return if execution has been started.
		/// </summary>
		/// <returns> If the execution has been started. </returns>
		public override bool start()
		{
			DefaultSynchronizer synchdev = getSynchronizer();
			// There is no null check on service, unlike JADEEInstitution.start; no managers are
			// started in this variant.
			if (running || synchdev == null)
			{
				return false;
			}
			// synchronize returning false means success, so running becomes its negation.
			running = !(synchdev.synchronize(service.getAID(), service.getURI()));
			return running;
		}

		public override bool stop()
		{
			if (running)
			{
				// A true result means the stop could not be synchronised, and the mirror stays
				// running.
				if (getSynchronizer().synchronize(service.getAID(), null))
				{
					return false;
				}
				running = false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Resets the service interface state, ending the current conversation and returning to the initial state.
		/// Any scene state loaded is also reset, and any existing player profiles are removed.
		/// </summary>
		public override void reset()
		{
			base.reset();
		}

		public override bool isPlaying(string name)
		{
			if (manager == null)
			{
				return false;
			}
			return manager.isPlayer(name);
		}

		/// <summary>
		/// The mirror never reports closing, whatever players remain.
		/// </summary>
		public override bool isClosing()
		{
			return false;
		}

		/// <summary>
		/// This variant returns null instead of an empty array, so callers must check for it.
		/// </summary>
		public override string[] getPlayers()
		{
			return null;
		}

		public override EInstitutionInterface enter(AgentInterface agent, AgentAttribute profile)
		{
			// Entry requires a valid agent type name and a role found on an arc leaving an initial
			// node; anything else gives null.
			if (manager == null || agent == null || profile == null || !AgentTypeImpl.getInstance().isValidValue(profile.getName()) || !isValidEnterRole(profile.getRole()))
			{
				return null;
			}
			return manager.enter(agent, profile);
		}

		public override ConversationAttribute getInitialNode()
		{
			if (model != null)
			{
				es.quatavan.welvinia.melbevan.common.model.PerformativeStructure mainPS1 = model.getMainPerformativeStructure();
				if (mainPS1 != null)
				{
					java.util.List nodes1 = mainPS1.getNodes();
					if (nodes1 != null)
					{
						lock (nodes1)
						{
							int size1 = nodes1.size();
							for (int i = 0; i < size1; i++)
							{
								object element1 = nodes1.get(i);
								if (element1 is es.quatavan.welvinia.melbevan.common.model.InitialNode)
								{
									// A parent entry for the structure itself is made with index
									// -1, and the node under it uses index 0.
									es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute parent1 = new es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute(-1, mainPS1.getName(), mainPS1.getName());
									es.quatavan.welvinia.melbevan.common.model.InitialNode initial1 = (es.quatavan.welvinia.melbevan.common.model.InitialNode) element1;
									// Only the first initial node in list order is returned; any
									// others are ignored.
									return new es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute(0, initial1.getName(), es.quatavan.welvinia.melbevan.ameli.kernel.PerformativeStructureEnvironment.getNodeType(initial1), parent1);
								}
							}
						}
					}
				}
			}
			return null;
		}

		public override ConversationAttribute getFinalNode()
		{
			if (model != null)
			{
				es.quatavan.welvinia.melbevan.common.model.PerformativeStructure mainPS1 = model.getMainPerformativeStructure();
				if (mainPS1 != null)
				{
					java.util.List nodes1 = mainPS1.getNodes();
					if (nodes1 != null)
					{
						lock (nodes1)
						{
							int size1 = nodes1.size();
							for (int i = 0; i < size1; i++)
							{
								object element1 = nodes1.get(i);
								if (element1 is es.quatavan.welvinia.melbevan.common.model.FinalNode)
								{
									es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute parent1 = new es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute(-1, mainPS1.getName(), mainPS1.getName());
									es.quatavan.welvinia.melbevan.common.model.FinalNode final1 = (es.quatavan.welvinia.melbevan.common.model.FinalNode) element1;
									// Only the first final node in list order is returned, built
									// the same way as the initial node.
									return new es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute(0, final1.getName(), es.quatavan.welvinia.melbevan.ameli.kernel.PerformativeStructureEnvironment.getNodeType(final1), parent1);
								}
							}
						}
					}
				}
			}
			return null;
		}
	}
}
