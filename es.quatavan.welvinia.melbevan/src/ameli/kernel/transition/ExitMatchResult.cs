/*
 * Gathers the agents that match an exit from a conversation, checks the constraints bound to their
 * ways and runs the related actions when they hold. Callers register agents with addAgent. Each
 * agent becomes an agent-typed variable and brings the protocol properties of its entered result,
 * and both are handed to the inherited expression machinery through getVariables and
 * getProperties. verifyConstraintsAndDoActions then merges the way patterns of all registered
 * agents and maps each pattern's agents to roles. It searches depth-first for one agent
 * conjunction per pattern whose combined constraints hold, and runs the actions of the first
 * passing combination. Ways recorded with addWay are only reported by getWays and toString.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Logger = org.apache.log4j.Logger;
using OneValueVariable = es.quatavan.welvinia.melbevan.ameli.kernel.scene.OneValueVariable;
using PropertyVariable = es.quatavan.welvinia.melbevan.ameli.kernel.scene.PropertyVariable;
using History = es.quatavan.welvinia.melbevan.ameli.kernel.scene.Historia;
using Type = es.quatavan.welvinia.melbevan.common.model.Type;
using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
using ExpressionManager = es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExpressionManager;
using ExpressioAvaluar = es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExpressioAvaluar;
using WayAttribute = es.quatavan.welvinia.melbevan.ameli.content.WayAttribute;
using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
using AgentConjunction = es.quatavan.welvinia.melbevan.common.model.AgentConjunction;
using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.transition
{
	public class ExitMatchResult : ExpressionManager
	{
		virtual public java.util.Set getWays()
		{
			return ways;
		}
		virtual public java.util.Hashtable getAgents()
		{
			return agents;
		}
		virtual public VariableValue getVariableValue(System.String varId)
		{
			return(VariableValue) agents.get(varId);
		}
		
		protected internal java.util.Hashtable agents;
		protected internal java.util.Set ways;
		protected internal ExitTransitionMatcher matcher;
		protected internal java.util.List protocolProperties;
		protected internal java.util.List variables;
		
		/// <summary>
		/// Backtracking search: index is the pattern being decided, and conjunctions[i] holds the
		/// choice for pattern i, or null when that pattern needs none. The inherited state
		/// accumulates the constraints and actions of the choices made so far.
		/// </summary>
		protected internal virtual bool verifyConstraintsAndDoActions(WayAttribute[] patterns, java.util.Map[] agentRoles, int index, AgentConjunction[] conjunctions)
		{
			bool result;
			// All patterns are decided, so the accumulated constraints are evaluated once. Actions
			// run only on success, and properties are released afterwards whether or not the check
			// passed. A failed allocation returns false before anything is released.
			if (index == patterns.Length)
			{
				if (!allocateNecessaryProperties())
				{
					return false;
				}
				result = verifyConstraints();
				if (result)
				{
					doActions();
				}
				deallocateNecessaryProperties();
				return result;
			}
			DefaultTransitionEnvironment environment = matcher.environment;

			java.util.List mapping = environment.getAgentConjunctions(patterns[index]);
			// A pattern without conjunctions leaves its slot null and adds nothing to the state.
			if (mapping == null || mapping.isEmpty())
			{
				// El agente no necesita restricciones 
				return verifyConstraintsAndDoActions(patterns, agentRoles, index + 1, conjunctions);
			}
			// The first alternative is appended on top of what earlier levels added, without
			// rebuilding.
			conjunctions[index] = (AgentConjunction) mapping.get(0);
			if (addConstraintsAndActions(conjunctions[index], agentRoles[index]))
			{
				// se anyaden bien las restricciones y comprobamos las 
				// de los demas nivel
				if (verifyConstraintsAndDoActions(patterns, agentRoles, index + 1, conjunctions))
				{
					return true;
				}
				// Nulling the slot lets a rebuild at this or a shallower level skip this pattern.
				conjunctions[index] = null;
			}
			// vamos provando con las otras ... 
			int conjunctionCount = mapping.size();
			// A failed attempt may have left its own and deeper constraints in the state, so each
			// later alternative first rebuilds levels 0..index. Example: P0 has [c0] and P1 has
			// [a, b]; if c0 with a fails, the state is cleared and c0 and b are re-added.
			for (int j = 1; j < conjunctionCount; j++)
			{
				conjunctions[index] = (AgentConjunction) mapping.get(j);
				if (upDateConstraintsAndActions(conjunctions, agentRoles, index))
				{
					if (verifyConstraintsAndDoActions(patterns, agentRoles, index + 1, conjunctions))
					{
						return true;
					}
					conjunctions[index] = null;
				}
			}
			return false;
		}
		/// <summary>
		/// Constraints are added before actions, and a failure in the constraints keeps the actions
		/// out. Null or empty lists are skipped.
		/// </summary>
		virtual protected internal bool addConstraintsAndActions(AgentConjunction conjunction,
		                                                         java.util.Map agentRoles)
		{
			java.util.List res = conjunction.getConstraints();
			if (res != null && !res.isEmpty() && !addConstraints(res, agentRoles))
			{
				return false;
			}
			java.util.List actions = conjunction.getActions();
			if (actions != null && !actions.isEmpty() && !addActions(actions, agentRoles))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Clears the inherited state and re-adds levels 0 through index in order, skipping null
		/// slots. The &amp;= keeps adding after a failure, so the state holds every addable choice
		/// while the result reports the failure.
		/// </summary>
		virtual protected internal bool upDateConstraintsAndActions(AgentConjunction[] conjunctions, java.util.Map[] agentRoles, int index)
		{
			base.clear();
			bool result = true;
			for (int i = 0; i <= index; i++)
			{
				if (conjunctions[i] != null)
				{
					result &= addConstraintsAndActions(conjunctions[i], agentRoles[i]);
				}
			}
			
			return result;
		}
		/// <summary>
		/// The logger is named after the matcher class plus "." and the conversation. The
		/// properties service comes from the matcher, and a new evaluator is used.
		/// </summary>
		public ExitMatchResult(ExitTransitionMatcher matcher) : base(Logger.getLogger(new java.lang.StringBuilder().append(ikvm.@internal.ClassLiteral<ExitTransitionMatcher>.Value.getName()).append(".").append(matcher.environment.getConversation()).toString()), new ExpressioAvaluar(), matcher.propertiesService)
		{
			this.matcher = matcher;
			agents = new java.util.Hashtable();
			ways = new java.util.HashSet();
			protocolProperties = new java.util.ArrayList(0);
			variables = new java.util.ArrayList(1);
		}
		
		virtual public bool addAgent(System.String varId, VariableValue agent)
		{
			// A null argument or an id already registered returns false with nothing changed.
			if (varId == null || agent == null || agents.containsKey(varId))
			{
				return false;
			}
			agents.put(varId, agent);
			OneValueVariable agentVariable = new OneValueVariable(varId, es.quatavan.welvinia.melbevan.common.model.impl.AgentTypeImpl.getInstance());
			agentVariable.setValue(agent.getAgent());
			variables.add(agentVariable);
			EnteredTransitionResult enteredResult = matcher.environment.getEnteredResultOf(agent);
			if (enteredResult != null)
			{
				if (enteredResult.protocolProperties != null && !enteredResult.protocolProperties.isEmpty())
				{
					// Properties are appended with no check for names already present from other
					// agents.
					protocolProperties.addAll(enteredResult.protocolProperties);
				}
			}
			return true;
		}
		virtual public bool addWay(WayAttribute way)
		{
			return ways.add(way);
		}
		virtual public java.util.Set getVariableIds()
		{
			return agents.keySet();
		}
		/// <summary>
		/// Resets the inherited state and all four collections; the matcher is kept.
		/// </summary>
		public override void  clear()
		{
			base.clear();
			agents.clear();
			ways.clear();
			protocolProperties.clear();
			variables.clear();
		}
		/// <summary>
		/// Exit matching supplies no states or history to expressions, so both return null.
		/// </summary>
		override public java.util.List getStates()
		{
			return null;
		}
		override public History getHistory()
		{
			return null;
		}
		override public java.util.List getVariables()
		{
			return variables;
		}
		override public java.util.List getProperties()
		{
			return protocolProperties;
		}
		override public Ontology getOntology()
		{
			return matcher.ontology;
		}
		override public ConversationAttribute getConversation()
		{
			return matcher.getEnvironment().getConversation();
		}
		override public System.String toString()
		{
			// Writes the base text, then one tab-indented "id = value" line per agent, then the
			// ways set.
			java.lang.StringBuffer sb = new java.lang.StringBuffer();
			sb.append(base.toString());
			sb.append("\n agents:\n");
			java.util.Iterator iterator = agents.keySet().iterator();
			while (iterator.hasNext())
			{
				System.String key = (System.String) iterator.next();
				sb.append("\t");
				sb.append(key);
				sb.append(" = ");
				VariableValue value = (VariableValue) agents.get(key);
				sb.append(value);
				sb.append("\n");
			}
			sb.append("\n ways: ");
			sb.append(ways);
			return sb.toString();
		}

		
		virtual public bool verifyConstraintsAndDoActions()
		{
			// Starting from an empty state stops repeated calls from piling up constraints. With
			// no agents, or no patterns, the check passes and no actions run.
			base.clear();
			if (agents.isEmpty())
			{
				return true;
			}
			// The HashSet keeps a pattern shared by several agents only once, so each pattern is
			// decided once.
			java.util.HashSet wayPatterns = new java.util.HashSet();
			java.util.Iterator iterator = agents.keySet().iterator();
			while (iterator.hasNext())
			{
				System.Object key = iterator.next();
				VariableValue val = (VariableValue) agents.get(key);
				java.util.Set values = val.getPatterns();
				wayPatterns.addAll(values);
			}
			// Todas las ways del evento
			int wayCount = wayPatterns.size();
			if (wayCount == 0)
			{
				return true;
			}
			// The arrays follow the set's iteration order, which becomes the order in which the
			// search decides patterns.
			WayAttribute[] ways = new WayAttribute[wayCount];
			java.util.Map[] agentRoles = new java.util.Map[wayCount];
			int wayIndex = 0;
			iterator = wayPatterns.iterator();
			while (iterator.hasNext())
			{
				WayAttribute way = (WayAttribute) iterator.next();
				ways[wayIndex] = way;
				AgentAttribute[] patternAgents = way.getAgents();
				if (patternAgents != null && patternAgents.Length > 0)
				{
					int agentCount = patternAgents.Length;
					agentRoles[wayIndex] = new java.util.HashMap(agentCount);
					for (int i = 0; i < agentCount; i++)
					{
						// Each pattern agent's name is looked up as a registered variable id. Its
						// agent is then mapped to the pattern role, so a pattern agent "x" with
						// role "buyer" puts x's agent under "buyer".
						VariableValue agentValue = getVariableValue(patternAgents[i].getName());
						agentRoles[wayIndex].put(agentValue.getAgent(), patternAgents[i].getRole());
					}
				}
				else
				{
					// A pattern with no agents gets a null role map, which is passed on as is.
					agentRoles[wayIndex] = null;
				}
				wayIndex++;
			}
			return verifyConstraintsAndDoActions(ways, agentRoles, 0, new AgentConjunction[wayCount]);
		}
	}
}
