/*
 * Decides whether an enter or join event can pass through one of the incoming arcs of the
 * structure node named after the environment's conversation. The public match overloads walk the
 * arcs whose source protocol equals the event's origin, then each agent conjunction and each of
 * its variables, and bind the event to a variable whose role fits. searchMatchFor then binds the
 * remaining variables to waiting events by backtracking. A complete binding must pass verifyAgents
 * and the conjunction's constraints, after which its actions run. The loops store the current arc
 * and conjunction in fields that the search and verification read, so those steps are only valid
 * inside a match call.
 */
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.transition
{
	public class EnterTransitionMatcher : java.lang.Object
	{
		/// <summary>
		/// Supplies the conversation whose node is matched and the entered-player results used by
		/// join matching.
		/// </summary>
		protected internal DefaultTransitionEnvironment environment;

		/// <summary>
		/// Arcs whose target is the node with the conversation's name, fixed at construction.
		/// </summary>
		protected internal List inArcs;

		/// <summary>
		/// Holds variable-to-event bindings for one match attempt; it is cleared before each
		/// candidate variable and unbound again on backtracking.
		/// </summary>
		protected internal EnterMatchResult matchResult;

		/// <summary>
		/// Pool of events the search may bind to free variables; each event is used at most once
		/// along one binding path.
		/// </summary>
		protected internal List waitingEvents;

		/// <summary>
		/// Set by the match loops to the conjunction being tried; verifyConstraintsAndDoActions
		/// reads its constraints and actions, so it must be set before the search completes.
		/// </summary>
		protected internal AgentConjunction conjunction;

		/// <summary>
		/// Set by the match loops to the arc being tried; searchMatchFor compares waiting events
		/// against its source protocol.
		/// </summary>
		protected internal ProtocolToTransitionArc arc;

		public EnterTransitionMatcher(DefaultTransitionEnvironment environment, PerformativeStructure performativeStructure)
		{
			this.environment = environment;
			string name = environment.getConversation().getName();
			this.inArcs = performativeStructure.getArcsByTarget(performativeStructure.getNode(name));
			this.matchResult = new EnterMatchResult(this, performativeStructure);
			// Starts empty, so until events are added the search can only complete conjunctions
			// with a single variable.
			this.waitingEvents = new ArrayList(0);
			this.conjunction = null;
			this.arc = null;
		}

		public virtual void setPropertiesService(PropertiesService propertiesService)
		{
			this.matchResult.setPropertiesService(propertiesService);
		}

		/// <summary>
		/// Returns true only when every field the matchers read is non-null and the event's
		/// conversation name and type both equal the environment's; a null event yields false.
		/// </summary>
		public virtual bool verifyEventInformation(EnterTransitionEvent action)
		{
			if (action != null && action.getAgent() != null && action.getAgent().getName() != null && action.getAgent().getRole() != null && action.getConversation() != null && action.getConversation().getName() != null && action.getConversation().getType() != null && action.getFrom() != null && action.getFrom().getName() != null && action.getFrom().getType() != null)
			{
				ConversationAttribute conversation = action.getConversation();
				ConversationAttribute current = this.environment.getConversation();
				return String.instancehelper_equals(conversation.getName(), current.getName()) && String.instancehelper_equals(conversation.getType(), current.getType());
			}
			return false;
		}

		/// <summary>
		/// Returns true once some arc, conjunction and variable give a complete verified binding.
		/// Returns false if at least one candidate failed while other variables were still open, so
		/// later events may complete it. Throws when there are no arcs or no candidate left open
		/// variables.
		/// </summary>
		public virtual bool match(EnterTransitionEvent action)
		{
			if (this.inArcs == null || this.inArcs.isEmpty())
			{
				throw new TransitionEnvironmentException(new Reason(Reason.UNDEFINED_WAY, "Empty input arcs list"));
			}
			AgentAttribute[] agents = action.getAgents();
			ArrayList agentList;
			if (agents != null && agents.Length != 0)
			{
				// Each extra agent listed by the event must take a distinct variable of the
				// conjunction; an empty list skips that check.
				agentList = new ArrayList(Arrays.asList(agents));
			}
			else
			{
				agentList = new ArrayList(0);
			}
			bool pending = false;
			AgentAttribute agent = action.getAgent();
			ConversationAttribute from = action.getFrom();
			int arcCount = inArcs.size();
			for (int i = 0; i < arcCount; i++)
			{
				arc = (ProtocolToTransitionArc)inArcs.@get(i);
				ProtocolNode sourceProtocol = arc.getSourceProtocol();
				if (!equals(from, sourceProtocol))
				{
					continue;
				}
				List agentConjunctions = arc.getAgentConjunctions();
				int conjunctionCount = agentConjunctions.size();
				for (int j = 0; j < conjunctionCount; j++)
				{
					conjunction = (AgentConjunction)agentConjunctions.@get(j);
					List agentVariables = conjunction.getAgentVariables();
					int variableCount = agentVariables.size();
					for (int l = 0; l < variableCount; l++)
					{
						AgentVariable agentVariable = (AgentVariable)agentVariables.@get(l);
						// The event's own agent must fit this variable's role, and the listed
						// agents must be assignable to the conjunction's variables.
						if (matchAgent(agentVariable, agent) && (agentList.isEmpty() || matchAgentVariables(agentVariables, agentList)))
						{
							// Each candidate variable starts from a fresh binding, so bindings
							// from an earlier failed candidate do not carry over.
							matchResult.clear();
							matchResult.addVariable(agentVariable, action);
							// The bound variable is removed by index, and the search only works on
							// copies, so freeVariables keeps its size for the check below.
							// Example: a three-variable conjunction leaves two free, so a failed
							// search marks the event pending instead of rejected.
							ArrayList freeVariables = new ArrayList(agentVariables);
							freeVariables.remove(l);
							if (this.searchMatchFor(freeVariables, new ArrayList(0), this.waitingEvents, new HashSet(agentList)))
							{
								return true;
							}
							if (!freeVariables.isEmpty())
							{
								pending = true;
							}
						}
					}
				}
			}
			// Every candidate either failed the role checks or had no other variables, so no later
			// event could complete a match.
			if (!pending)
			{
				throw new TransitionEnvironmentException(new Reason(Reason.UNDEFINED_WAY, "The event does not match an appropriate incoming arc"));
			}
			return false;
		}

		/// <summary>
		/// Collects each incoming arc at most once if any conjunction on it declares a variable
		/// with the given name; returns an empty list when there are no arcs.
		/// </summary>
		public virtual List getArcsWithVariable(string variableName)
		{
			ArrayList arcs = new ArrayList(0);
			if (this.inArcs != null && !this.inArcs.isEmpty())
			{
				int arcCount = this.inArcs.size();
				for (int i = 0; i < arcCount; i++)
				{
					ProtocolToTransitionArc protocolToTransitionArc = (ProtocolToTransitionArc)this.inArcs.@get(i);
					List agentConjunctions = protocolToTransitionArc.getAgentConjunctions();
					int conjunctionCount = agentConjunctions.size();
					bool found = false;
					for (int j = 0; j < conjunctionCount && !found; j++)
					{
						AgentConjunction agentConjunction = (AgentConjunction)agentConjunctions.@get(j);
						List agentVariables = agentConjunction.getAgentVariables();
						int variableCount = agentVariables.size();
						for (int l = 0; l < variableCount; l++)
						{
							AgentVariable agentVariable = (AgentVariable)agentVariables.@get(l);
							if (String.instancehelper_equals(agentVariable.getName(), variableName))
							{
								arcs.add(protocolToTransitionArc);
								found = true;
								// The break leaves the variable loop and found ends the
								// conjunction loop, so the arc is added only once.
								break;
							}
						}
					}
				}
			}
			return arcs;
		}

		/// <summary>
		/// Works like the enter overload but over the player's remaining join arcs. The gathered
		/// results start with the player's own entered result, so joined players must be compatible
		/// with it.
		/// </summary>
		public virtual bool match(JoinTransitionEvent action, TransitionPlayer player)
		{
			if (player == null || player.restJoinArcs == null || player.restJoinArcs.isEmpty())
			{
				throw new TransitionEnvironmentException(new Reason(Reason.UNDEFINED_WAY, "Empty input arcs list"));
			}
			AgentAttribute[] agents = action.getAgents();
			ArrayList agentList;
			if (agents != null && agents.Length != 0)
			{
				agentList = new ArrayList(Arrays.asList(agents));
			}
			else
			{
				agentList = new ArrayList(0);
			}
			// The player's result is also used to check that named agents in the event agree with
			// players already bound to the same variables.
			EnteredTransitionResult enteredResultOf = this.environment.getEnteredResultOf(player);
			ArrayList enteredResults = new ArrayList(1);
			enteredResults.add(enteredResultOf);
			bool pending = false;
			AgentAttribute agent = action.getAgent();
			ConversationAttribute from = action.getFrom();
			int arcCount = player.restJoinArcs.size();
			for (int i = 0; i < arcCount; i++)
			{
				arc = (ProtocolToTransitionArc)player.restJoinArcs.@get(i);
				ProtocolNode sourceProtocol = arc.getSourceProtocol();
				if (!equals(from, sourceProtocol))
				{
					continue;
				}
				List agentConjunctions = arc.getAgentConjunctions();
				int conjunctionCount = agentConjunctions.size();
				for (int j = 0; j < conjunctionCount; j++)
				{
					conjunction = (AgentConjunction)agentConjunctions.@get(j);
					List agentVariables = conjunction.getAgentVariables();
					int variableCount = agentVariables.size();
					for (int l = 0; l < variableCount; l++)
					{
						AgentVariable agentVariable = (AgentVariable)agentVariables.@get(l);
						if (matchAgent(agentVariable, agent) && (agentList == null || matchAgentVariables(agentVariables, agentList, enteredResultOf)))
						{
							matchResult.clear();
							matchResult.addVariable(agentVariable, action);
							ArrayList freeVariables = new ArrayList(agentVariables);
							freeVariables.remove(l);
							if (this.searchMatchFor(freeVariables, enteredResults, this.waitingEvents, new HashSet(agentList)))
							{
								return true;
							}
							if (!freeVariables.isEmpty())
							{
								pending = true;
							}
						}
					}
				}
			}
			if (!pending)
			{
				throw new TransitionEnvironmentException(new Reason(Reason.UNDEFINED_WAY, "The event does not match an appropriate incoming arc"));
			}
			return false;
		}

		public virtual DefaultTransitionEnvironment getEnvironment()
		{
			return this.environment;
		}

		/// <summary>
		/// A missing agent or missing role matches any variable; otherwise the role string must
		/// equal the variable's role name.
		/// </summary>
		protected internal virtual bool matchAgent(AgentVariable variable, AgentAttribute agent)
		{
			return agent == null || agent.getRole() == null || String.instancehelper_equals(variable.getRole().getName(), agent.getRole());
		}

		/// <summary>
		/// Backtracking assignment: the first agent tries each variable with a fitting role, and
		/// the rest are matched recursively against the remaining variables, so no two agents share
		/// a variable. Example: agents with roles r1 and r2 against variables A:r1 and B:r1 fail
		/// because r2 fits neither; roles r1 and null succeed with A then B.
		/// </summary>
		protected internal virtual bool matchAgentVariables(List agentVariables, List agents)
		{
			if (agents.isEmpty())
			{
				return true;
			}
			// Reached only when agents are left over, so having more agents than variables fails.
			if (agentVariables.isEmpty())
			{
				return agents.isEmpty();
			}
			AgentAttribute agent = (AgentAttribute)agents.@get(0);
			int variableCount = agentVariables.size();
			for (int i = 0; i < variableCount; i++)
			{
				AgentVariable variable = (AgentVariable)agentVariables.@get(i);
				if (matchAgent(variable, agent))
				{
					if (agents.size() == 1)
					{
						return true;
					}
					ArrayList restVariables = new ArrayList(agentVariables);
					restVariables.remove(i);
					ArrayList restAgents = new ArrayList(agents);
					restAgents.remove(0);
					if (this.matchAgentVariables(restVariables, restAgents))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Matches an event's origin against an arc's source node. Two nulls match, names must be
		/// equal, and a multiple node must also recognise the conversation type.
		/// </summary>
		protected internal virtual bool equals(ConversationAttribute conversation, ProtocolNode node)
		{
			if (conversation == null)
			{
				return node == null;
			}
			if (node == null)
			{
				return false;
			}
			string conversationName = conversation.getName();
			string nodeName = node.getName();
			if (conversationName == (object)nodeName || conversationName != null && String.instancehelper_equals(conversationName, nodeName))
			{
				string type = conversation.getType();
				// A type ending in ")" is reduced to the text between the first ':' and the final
				// character, so "group(x:buyer)" gives "buyer". Without a ':', indexOf is -1 and
				// only the last character is dropped.
				if (String.instancehelper_endsWith(type, ")"))
				{
					int length = String.instancehelper_length(type);
					int separator = String.instancehelper_indexOf(type, ':');
					type = String.instancehelper_substring(type, separator + 1, length - 1);
				}
				// Any other node type accepts the conversation on its name alone.
				if (node is MultipleProtocolNode)
				{
					ProtocolNodeType nodeType = ((MultipleProtocolNode)node).getNodeType(type);
					if (nodeType != null)
					{
						return true;
					}
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Binds the first free variable to a waiting event with the same source and role, then
		/// recurses on the rest. When the recursion fails it undoes the binding and any result it
		/// added. The agents set gathers every bound event's listed agents so the final check
		/// covers all of them.
		/// </summary>
		protected internal virtual bool searchMatchFor(List freeVariables, List enteredResults, List events, Set agents)
		{
			if (!freeVariables.isEmpty())
			{
				AgentVariable agentVariable = (AgentVariable)freeVariables.@get(0);
				int count = events.size();
				for (int i = 0; i < count; i++)
				{
					EnterTransitionEvent specialEvent = (EnterTransitionEvent)events.@get(i);
					if (!equals(specialEvent.getFrom(), arc.getSourceProtocol()) || !String.instancehelper_equals(agentVariable.getRole().getName(), specialEvent.getAgent().getRole()))
					{
						continue;
					}
					EnteredTransitionResult enteredTransitionResult = null;
					// For a join event, the players it already entered with must be compatible
					// with every result gathered so far, or the next waiting event is tried.
					if (specialEvent is JoinTransitionEvent)
					{
						// The entered result is looked up by the event agent's name and the
						// conversation identifier.
						enteredTransitionResult = environment.getEnteredResultOf(specialEvent.getAgent().getName(), specialEvent.getConversation().getIdentifier());
						if (enteredTransitionResult != null && !enteredResults.contains(enteredTransitionResult))
						{
							if (!this.verifyResults(enteredTransitionResult, enteredResults))
							{
								continue;
							}
							enteredResults.add(enteredTransitionResult);
						}
						else
						{
							// Cleared so that backtracking below removes only a result this step
							// added, not one that was already present.
							enteredTransitionResult = null;
						}
					}
					matchResult.addVariable(agentVariable, specialEvent);
					ArrayList restVariables = new ArrayList(freeVariables);
					restVariables.remove(0);
					ArrayList restEvents = new ArrayList(events);
					restEvents.remove(i);
					// A new set per branch keeps agents added by a rejected event out of the
					// sibling branches.
					HashSet hashSet = new HashSet(agents);
					AgentAttribute[] eventAgents = specialEvent.getAgents();
					if (eventAgents != null && eventAgents.Length != 0)
					{
						hashSet.addAll(Arrays.asList(eventAgents));
					}
					if (this.searchMatchFor(restVariables, enteredResults, restEvents, hashSet))
					{
						return true;
					}
					matchResult.removeVariable(agentVariable, specialEvent);
					if (enteredTransitionResult != null)
					{
						enteredResults.remove(enteredTransitionResult);
					}
				}
				return false;
			}
			// All variables are bound: the listed agents must agree with the bindings before
			// constraints are evaluated and actions run.
			return this.verifyAgents(agents) && this.verifyConstraintsAndDoActions();
		}

		/// <summary>
		/// True when there is nothing to compare or the result has compatible players with every
		/// gathered result.
		/// </summary>
		protected internal virtual bool verifyResults(EnteredTransitionResult result, List enteredResults)
		{
			if (result == null || enteredResults == null || enteredResults.isEmpty())
			{
				return true;
			}
			int count = enteredResults.size();
			for (int i = 0; i < count; i++)
			{
				EnteredTransitionResult otherResult = (EnteredTransitionResult)enteredResults.@get(i);
				if (!otherResult.hasCompatiblePlayers(result))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Each named agent must have been bound by the match. If it also carries a role, the bound
		/// role must equal it. Agents without names are skipped.
		/// </summary>
		protected internal virtual bool verifyAgents(Set agents)
		{
			if (agents == null || agents.isEmpty())
			{
				return true;
			}
			Iterator iterator = agents.iterator();
			while (iterator.hasNext())
			{
				AgentAttribute agentAttribute = (AgentAttribute)iterator.next();
				string role = matchResult.getAgentRole(agentAttribute.getName());
				if (agentAttribute.getName() != null)
				{
					if (role == null || agentAttribute.getRole() != null && !String.instancehelper_equals(role, agentAttribute.getRole()))
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Loads the current conjunction's constraints and actions into the match result. Actions
		/// run only after the constraints pass, and the properties allocated for the check are
		/// released whichever way it went.
		/// </summary>
		protected internal virtual bool verifyConstraintsAndDoActions()
		{
			if (matchResult.upDateConstraints(conjunction.getConstraints()) && matchResult.upDateActions(conjunction.getActions()) && matchResult.allocateNecessaryProperties())
			{
				bool verified = matchResult.verifyConstraints();
				if (verified)
				{
					matchResult.doActions();
				}
				matchResult.deallocateNecessaryProperties();
				return verified;
			}
			return false;
		}

		/// <summary>
		/// Like the role-only overload, but the first agent's name must also equal the player that
		/// the given result has bound to that variable, when both names are known.
		/// </summary>
		protected internal virtual bool matchAgentVariables(List agentVariables, List agents, EnteredTransitionResult result)
		{
			if (agents.isEmpty())
			{
				return true;
			}
			if (agentVariables.isEmpty())
			{
				return agents.isEmpty();
			}
			AgentAttribute agent = (AgentAttribute)agents.@get(0);
			int variableCount = agentVariables.size();
			for (int i = 0; i < variableCount; i++)
			{
				AgentVariable variable = (AgentVariable)agentVariables.@get(i);
				if (matchAgent(variable, agent))
				{
					string name = agent.getName();
					TransitionPlayer agentByVariable = result.getAgentByVariable(variable.getName());
					if (name == null || agentByVariable == null || String.instancehelper_equals(name, agentByVariable.getName()))
					{
						if (agents.size() == 1)
						{
							return true;
						}
						ArrayList restVariables = new ArrayList(agentVariables);
						restVariables.remove(i);
						ArrayList restAgents = new ArrayList(agents);
						restAgents.remove(0);
						// The remaining agents are matched through the role-only overload.
						if (this.matchAgentVariables(restVariables, restAgents))
						{
							return true;
						}
					}
				}
			}
			return false;
		}
	}
}
