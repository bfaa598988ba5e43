/*
 * Holds one transition node's runtime state, shared by the enter, join, move and leave calls.
 * enterOrWaitPlayer and joinOrWaitPlayer ask the enter matcher whether a conjunction is complete;
 * unmatched events wait in the matcher, and matched ones become players of a group through
 * addMatched. move validates the chosen ways against the outgoing arcs and constraints through the
 * exit matcher, then records them. movedAgents, movedWays and removePlayer then read and release
 * that record. Per-agent maps are keyed "agent@instance", so one agent can be in several instances
 * at once. Only the node-instance list is locked.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.transition
{
	using java.util;
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.ameli.kernel;
	using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
	using es.quatavan.welvinia.melbevan.ameli.norms;
	using es.quatavan.welvinia.melbevan.common.model;

	/// <summary>
	/// The state of one transition of a performative structure. Agents enter it from the scenes of
	/// its incoming arcs: an enter completes when the agents it needs fill an arc's conjunction (the
	/// others wait for companions). Each entered agent then chooses the ways it leaves by (scene,
	/// role, NEW or instances of that scene) along the outgoing arcs whose conjunction admits its
	/// role and whose constraints hold. In an "And" transition the agents of one entered group move
	/// together once all of them have chosen; in "Or"/"OrX" each moves as soon as it has chosen.
	/// </summary>
	public class DefaultTransitionEnvironment : java.lang.Object, TransitionEnvironment
	{
		protected internal ConversationAttribute conversation;

		protected internal PerformativeStructure performativeStructure;

		/// <summary>
		/// Looked up by the conversation's name. When it is null, move and movedAgents treat the
		/// transition as not being And.
		/// </summary>
		protected internal TransitionNode node;

		protected internal EnterTransitionMatcher enterMatcher;

		protected internal ExitTransitionMatcher exitMatcher;

		/// <summary>The entered groups (EnteredTransitionResult).</summary>
		protected internal List entered = new ArrayList();

		/// <summary>"agent@instance" -> role the agent entered with.</summary>
		protected internal Hashtable roles = new Hashtable();

		/// <summary>"agent@instance" -> WayAttribute[] chosen.</summary>
		protected internal Hashtable moves = new Hashtable();

		/// <summary>
		/// The ConversationAttribute of each live node instance, guarded by locking the list
		/// itself.
		/// </summary>
		protected internal List instances = new ArrayList();

		protected internal NormEngine normEngine;

		public DefaultTransitionEnvironment(ConversationAttribute conversation, PerformativeStructure performativeStructure)
		{
			this.conversation = conversation;
			this.performativeStructure = performativeStructure;
			node = (TransitionNode) performativeStructure.getNode(conversation.getName());
			enterMatcher = new EnterTransitionMatcher(this, performativeStructure);
			// Without a dialogical framework the exit matcher gets a null ontology.
			exitMatcher = new ExitTransitionMatcher(this, performativeStructure.getDialogicalFramework() != null ? performativeStructure.getDialogicalFramework().getOntology() : null);
		}

		public virtual ConversationAttribute getConversation() { return conversation; }

		public virtual PerformativeStructure getPerformativeStructure() { return performativeStructure; }

		public virtual void setNormEngine(NormEngine ne) { normEngine = ne; }

		public virtual void setPropertiesService(PropertiesService ps)
		{
			// Both matchers share the same properties service.
			enterMatcher.setPropertiesService(ps);
			exitMatcher.setPropertiesService(ps);
		}

		/// <summary>True when the role is the wanted one or one of its descendants.</summary>
		public virtual bool isRole(string role, string wanted)
		{
			// Equality is tested first, so two null roles count as the same. Otherwise the role
			// must be known to the framework and descend from wanted; a null role or a missing
			// framework gives false.
			if (java.lang.String.instancehelper_equals(role, wanted)) return true;
			DialogicalFramework df = performativeStructure.getDialogicalFramework();
			Role r = role != null && df != null ? df.getRole(role) : null;
			return r != null && r.isRole(wanted);
		}

		/// <summary>
		/// For example, agent "a1" in instance 17 gives "a1@17".
		/// </summary>
		protected internal static string key(string agent, long instance) { return agent + "@" + instance; }

		public virtual List enterOrWaitPlayer(EnterTransitionEvent ete)
		{
			if (!enterMatcher.verifyEventInformation(ete)) throw new TransitionEnvironmentException(new Reason(Reason.UNDEFINED_WAY, "Bad enter event."));
			// An agent may be in only one group per instance.
			if (getEnteredResultOf(ete.getAgent().getName(), ete.getConversation().getIdentifier()) != null) throw new TransitionEnvironmentException(Reason.PLAY_AGENT);
			if (!enterMatcher.match(ete))
			{
				// The event is kept so a later enter can complete a conjunction with it; null
				// tells the caller the agent is waiting.
				enterMatcher.waitingEvents.add(ete);
				return null;
			}
			EnteredTransitionResult result = new EnteredTransitionResult();
			entered.add(result);
			return addMatched(result);
		}

		public virtual List joinOrWaitPlayer(JoinTransitionEvent jte)
		{
			EnteredTransitionResult result = getEnteredResultOf(jte.getAgent().getName(), jte.getConversation().getIdentifier());
			TransitionPlayer player = result != null ? result.getPlayer(jte.getConversation().getIdentifier(), jte.getAgent().getName()) : null;
			if (player == null) throw new TransitionEnvironmentException(Reason.NOT_PLAY_AGENT);
			// On a player's first join its remaining arcs start as a copy of all incoming arcs;
			// later joins keep narrowing the same list.
			if (player.restJoinArcs == null) player.restJoinArcs = new ArrayList(enterMatcher.inArcs);
			if (!enterMatcher.match(jte, player))
			{
				enterMatcher.waitingEvents.add(jte);
				return null;
			}
			return addMatched(result);
		}

		/// <summary>Makes the agents of the last match players of the group and returns their events.</summary>
		protected internal virtual List addMatched(EnteredTransitionResult result)
		{
			ArrayList events = new ArrayList();
			// The last match binds each agent variable name to the event that filled it. An agent
			// already in the group is not added again, but its event is still removed from waiting
			// and returned once.
			for (Iterator it = enterMatcher.matchResult.getBound().entrySet().iterator(); it.hasNext(); )
			{
				Map.Entry entry = (Map.Entry) it.next();
				EnterTransitionEvent e = (EnterTransitionEvent) entry.getValue();
				long instance = e.getConversation().getIdentifier();
				if (result.getPlayer(instance, e.getAgent().getName()) == null)
				{
					result.addPlayer(new TransitionPlayer(e.getAgent().getName(), instance, (string) entry.getKey()));
					roles.put(key(e.getAgent().getName(), instance), e.getAgent().getRole());
				}
				enterMatcher.waitingEvents.remove(e);
				if (!events.contains(e)) events.add(e);
			}
			return events;
		}

		/// <summary>
		/// Records the ways the agent leaves by. Returns 0 while the move waits for the other agents
		/// of its group (And transition), else 1.
		/// </summary>
		public virtual int move(long userTime, string agentName, WayAttribute[] waarr)
		{
			// userTime is the instance the agent entered through, the second half of its key.
			EnteredTransitionResult result = getEnteredResultOf(agentName, userTime);
			if (result == null) throw new TransitionEnvironmentException(Reason.NOT_PLAY_AGENT);
			if (waarr == null || waarr.Length == 0) throw new TransitionEnvironmentException(Reason.UNDEFINED_WAY);
			TransitionPlayer player = result.getPlayer(userTime, agentName);
			string role = (string) roles.get(key(agentName, userTime));
			ExitMatchResult exit = new ExitMatchResult(exitMatcher);
			Hashtable patterns = new Hashtable();
			WayAttribute[] ways = new WayAttribute[waarr.Length];
			for (int i = 0; i < waarr.Length; i++)
			{
				// Ways are cloned so the role and NEW replacement below leave the caller's array
				// unchanged.
				WayAttribute way = (WayAttribute) waarr[i].clone();
				string wayRole = way.getRole() != null ? way.getRole() : role;
				TransitionToProtocolArc arc = getOutArc(way.getSceneName(), wayRole, player.getVariableName());
				// A way with no role takes the entry role. An explicit role must be the entry role
				// or a descendant of it.
				if (arc == null || !isRole(role, wayRole)) throw new TransitionEnvironmentException(Reason.UNDEFINED_WAY);
				way.setRole(wayRole);
				if (java.lang.String.instancehelper_equals(WayAttribute.NEW, way.getDestination()) && !(way is CreateNodeWay))
				{
					// When the target is a multiple scene with exactly one node type, that type is
					// used; otherwise the type is null.
					way = new CreateNodeWay(way, nodeType(arc.getTargetProtocol()), null);
				}
				ways[i] = way;
				// The exit matcher finds each chosen way under a pattern that holds only its role,
				// scene and the player's variable.
				patterns.put(new WayAttribute(null, wayRole, way.getSceneName(), null, new AgentAttribute[] { new AgentAttribute(player.getVariableName(), wayRole) }), way);
				exit.addWay(way);
			}
			exit.addAgent(player.getVariableName(), new VariableValue(userTime, agentName, patterns));
			// On failure nothing is recorded, so the agent can try again. On success, an earlier
			// choice by the same agent is replaced.
			if (!exit.verifyConstraintsAndDoActions()) throw new TransitionEnvironmentException(Reason.NO_SATISFY_CONSTRAINT);
			moves.put(key(agentName, userTime), ways);
			// For example, in an And group of a1 and a2, a1's move returns 0 and a2's returns 1.
			// An agent not found in any group is rejected above, before this point.
			if (node != null && node.getTransitionType() == TransitionNode.__Fields.AND)
			{
				for (Iterator it = result.players.iterator(); it.hasNext(); )
				{
					TransitionPlayer p = (TransitionPlayer) it.next();
					if (!moves.containsKey(key(p.getName(), p.getTransitionId()))) return 0;
				}
			}
			return 1;
		}

		protected internal virtual string nodeType(ProtocolNode target)
		{
			if (target is MultipleProtocolNode)
			{
				List types = ((MultipleProtocolNode) target).getNodeTypes();
				if (types != null && types.size() == 1) return ((ProtocolNodeType) types.get(0)).getName();
			}
			return null;
		}

		/// <summary>The outgoing arc to the scene whose conjunction has the variable (or, failing that, a variable of a role the given one plays).</summary>
		protected internal virtual TransitionToProtocolArc getOutArc(string scene, string role, string variableName)
		{
			// An arc holding the player's own variable is returned at once. Otherwise the first
			// arc with a variable of a role the given one plays is kept as the fallback; it is
			// null if none exists.
			List arcs = performativeStructure.getArcsBySource(node);
			TransitionToProtocolArc byRole = null;
			for (int i = 0; arcs != null && i < arcs.size(); i++)
			{
				TransitionToProtocolArc arc = (TransitionToProtocolArc) arcs.get(i);
				if (arc.getTargetProtocol() == null || !java.lang.String.instancehelper_equals(arc.getTargetProtocol().getName(), scene)) continue;
				for (Iterator c = arc.getAgentConjunctions().iterator(); c.hasNext(); )
				{
					for (Iterator v = ((AgentConjunction) c.next()).getAgentVariables().iterator(); v.hasNext(); )
					{
						AgentVariable variable = (AgentVariable) v.next();
						if (java.lang.String.instancehelper_equals(variable.getName(), variableName)) return arc;
						if (byRole == null && variable.getRole() != null && isRole(role, variable.getRole().getName())) byRole = arc;
					}
				}
			}
			return byRole;
		}

		/// <summary>The conjunctions of the outgoing arcs to the pattern's scene that hold the pattern's agent variable.</summary>
		public virtual List getAgentConjunctions(WayAttribute pattern)
		{
			ArrayList conjunctions = new ArrayList();
			// Only the first agent of the pattern is looked at. A pattern with no agents takes
			// every conjunction of the arcs to that scene.
			string variableName = pattern.hasAgents() ? pattern.getAgents()[0].getName() : null;
			List arcs = performativeStructure.getArcsBySource(node);
			for (int i = 0; arcs != null && i < arcs.size(); i++)
			{
				TransitionToProtocolArc arc = (TransitionToProtocolArc) arcs.get(i);
				if (arc.getTargetProtocol() == null || !java.lang.String.instancehelper_equals(arc.getTargetProtocol().getName(), pattern.getSceneName())) continue;
				for (Iterator c = arc.getAgentConjunctions().iterator(); c.hasNext(); )
				{
					AgentConjunction conjunction = (AgentConjunction) c.next();
					if (variableName == null || conjunction.getAgentVariable(variableName) != null) conjunctions.add(conjunction);
				}
			}
			return conjunctions;
		}

		public virtual Map movedAgents(long userTime, string transitionState)
		{
			HashMap agents = new HashMap();
			EnteredTransitionResult result = getEnteredResultOf(transitionState, userTime);
			// In an And transition the whole group, the agent included, leaves together, mapped by
			// name to its instance. Otherwise, or when the agent is in no group, only the agent
			// itself is returned.
			if (result != null && node != null && node.getTransitionType() == TransitionNode.__Fields.AND)
			{
				for (Iterator it = result.players.iterator(); it.hasNext(); )
				{
					TransitionPlayer p = (TransitionPlayer) it.next();
					agents.put(p.getName(), new java.lang.Long(p.getTransitionId()));
				}
			}
			else
			{
				agents.put(transitionState, new java.lang.Long(userTime));
			}
			return agents;
		}

		public virtual WayAttribute[] movedWays(long userTime, string transitionState)
		{
			// An agent that has not moved gets an empty array, not null.
			WayAttribute[] ways = (WayAttribute[]) moves.get(key(transitionState, userTime));
			return ways != null ? ways : new WayAttribute[0];
		}

		public virtual WayAttribute[] removePlayer(long userTime, string transitionState)
		{
			EnteredTransitionResult result = getEnteredResultOf(transitionState, userTime);
			if (result == null) throw new TransitionEnvironmentException(Reason.NOT_PLAY_AGENT);
			// The group is dropped once its last player leaves, and the agent's role and chosen
			// ways are forgotten with it.
			result.players.remove(result.getPlayer(userTime, transitionState));
			if (result.players.isEmpty()) entered.remove(result);
			roles.remove(key(transitionState, userTime));
			WayAttribute[] ways = (WayAttribute[]) moves.remove(key(transitionState, userTime));
			return ways != null ? ways : new WayAttribute[0];
		}

		public virtual EnteredTransitionResult getEnteredResultOf(string agentName, long instance)
		{
			// A linear scan that returns the first group holding the agent in that instance.
			for (Iterator it = entered.iterator(); it.hasNext(); )
			{
				EnteredTransitionResult result = (EnteredTransitionResult) it.next();
				if (result.getPlayer(instance, agentName) != null) return result;
			}
			return null;
		}

		public virtual EnteredTransitionResult getEnteredResultOf(TransitionPlayer player) { return getEnteredResultOf(player.getName(), player.getTransitionId()); }

		public virtual EnteredTransitionResult getEnteredResultOf(VariableValue value) { return getEnteredResultOf(value.getAgent(), value.getInstance()); }

		public virtual void addNodeInstance(ConversationAttribute ca)
		{
			// Duplicates, as judged by contains, are not added again.
			lock (instances) if (!instances.contains(ca)) instances.add(ca);
		}

		public virtual void removeNodeInstance(ConversationAttribute ca)
		{
			lock (instances) instances.remove(ca);
		}

		public virtual ConversationAttribute getNodeInstance(long createdTime, string state)
		{
			lock (instances)
			{
				for (Iterator it = instances.iterator(); it.hasNext(); )
				{
					ConversationAttribute ca = (ConversationAttribute) it.next();
					if (ca.getIdentifier() == createdTime && java.lang.String.instancehelper_equals(ca.getName(), state)) return ca;
				}
			}
			return null;
		}

		/// <summary>
		/// Agents still waiting to enter also count as players.
		/// </summary>
		public virtual bool hasPlayers() { return !entered.isEmpty() || !enterMatcher.waitingEvents.isEmpty(); }

		public virtual void clear()
		{
			// Players, with their join progress, go with the groups; the roles, the moves and the
			// waiting events are dropped as well.
			entered.clear();
			roles.clear();
			moves.clear();
			enterMatcher.waitingEvents.clear();
			lock (instances) instances.clear();
		}
	}
}
