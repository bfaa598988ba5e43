/*
 * Runs the expression machinery against one scene. Variables, properties, states, history and
 * ontology are read straight from the Escena, and a fresh player-name-to-role map is built
 * whenever constraints or actions are loaded. actualize clears everything and reloads it for an
 * arc. addConstraintsAndActions appends one agent's input/output-action entries to the tails of
 * the constraint and action lists, and removeConstraintsAndActions trims the same number of
 * entries from those tails. Because the trim only counts entries, it undoes an earlier add only
 * when nothing else was appended in between.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
    using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
    using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
    using ArrayList = java.util.ArrayList;
    using Arrays = java.util.Arrays;
    using HashMap = java.util.HashMap;
    using List = java.util.List;
    using Map = java.util.Map;
    using TreeMap = java.util.TreeMap;
    using TreeSet = java.util.TreeSet;
    using ExpressionManager = es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExpressionManager;
    using ExpressioToken = es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExpressioToken;
    using ExpressioTokenizer = es.quatavan.welvinia.melbevan.ameli.kernel.constraints.ExpressioTokenizer;
    using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
    using Named = es.quatavan.welvinia.melbevan.common.model.Named;
    using SceneIOAction = es.quatavan.welvinia.melbevan.common.model.SceneIOAction;
    using AgentVariable = es.quatavan.welvinia.melbevan.common.model.AgentVariable;
    using Type = es.quatavan.welvinia.melbevan.common.model.Type;
    using AgentTypeImpl = es.quatavan.welvinia.melbevan.common.model.impl.AgentTypeImpl;
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;

	public class SceneExpressionManager : ExpressionManager
	{
		public virtual bool upDateActions(Arc arc)
		{
			// Loads only the arc's actions, using a player-to-role map built afresh from the
			// scene.
			return upDateActions(arc.getActions(), getAgentsRoles());
		}

		[LineNumberTable(new byte[] { 160, 70, 102, 103, 131, 135, byte.MaxValue, 4 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool actualize(Arc arc, List bindings)
		{
			// Prior state is cleared and the bindings replaced before the arc is checked, so a
			// null arc leaves an emptied manager and returns false.
			clear();
			this.bindings = bindings;
			if (arc != null)
			{
				Map agentsRoles = getAgentsRoles();
				// This short-circuits: when the constraints fail to load, the actions are not
				// loaded at all.
				return upDateConstraints(arc.getConstraints(), agentsRoles) && upDateActions(arc.getActions(), agentsRoles);
			}
			return false;
		}

		public virtual bool upDateConstraints(Arc arc)
		{
			return upDateConstraints(arc.getConstraints(), getAgentsRoles());
		}

		[LineNumberTable(new byte[] { 160, 93, 108, 136, 99, 103, 134, 23, 230, 70, 162 }), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual Map getAgentsRoles()
		{
			// Builds a new map on each call. With no players, whether null or empty, it returns
			// null rather than an empty map, and a name repeated among the players keeps the role
			// of the last one.
			AgentAttribute[] players = this.scene.getPlayers();
			if (players != null && players.Length > 0)
			{
				int count = players.Length;
				HashMap hashMap = new HashMap(count);
				for (int i = 0; i < count; i++)
				{
					hashMap.put(players[i].getName(), players[i].getRole());
				}
				return hashMap;
			}
			return null;
		}

		[LineNumberTable(new byte[] { 160, 201, 103, 103, 144, 194, 135, 103, 136, 135, 159, 18, 99, 104, 132, 115, 
			104, 179, 99, 159, 4, 159, 1, 109, 107, 138, 14, 232, 70, 130, 195, 167, 
			109, 107, 138, 116, 137, 105, 107, 233, 57, 232, 76, 109, 107, 138, 116, 137, 105, 104, 
			107, 233, 56, 232, 77, 178 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool addConstraintsAndActions(string agentName, SceneIOAction sceneIOAction)
		{
			List constraints = sceneIOAction.getConstraints();
			List actions = sceneIOAction.getActions();
			// Having nothing to add counts as success and leaves all state untouched.
			if (constraints.isEmpty() && actions.isEmpty())
			{
				return true;
			}
			AgentVariable agentVariable = sceneIOAction.getAgentVariable();
			// The map is built fresh on each call, so adding this agent's entry does not change
			// the scene's players.
			Map agentsRoles = getAgentsRoles();
			if (agentsRoles == null)
			{
				agentsRoles = new HashMap(1);
			}
			// Maps the agent to the role of the action's agent variable, overriding any role it
			// already holds as a player.
			agentsRoles.put(agentName, agentVariable.getRole().getName());
			string text = null;
			if (agentVariable.getName() != null)
			{
				text = agentVariable.getName();
				// A temporary agent-typed variable, named after the agent variable and valued with
				// the agent's name, sits at the front of the scene's variables while the entries
				// are added. It is removed again at index 0 at the end.
				OneValueVariable oneValueVariable = new OneValueVariable(text, AgentTypeImpl.getInstance());
				oneValueVariable.setValue(agentName);
				this.scene.variables.add(0, oneValueVariable);
			}
			bool result = false;
			int count;
			int size;
			int i;
			// If the constraints load but the actions do not, the constraints just added are
			// removed from the tail. For example, with 10 constraints after adding 3, size is 7
			// and index 7 is removed three times, dropping old indices 7 to 9.
			if (addConstraints(constraints, agentsRoles))
			{
				if (!addActions(actions, agentsRoles))
				{
					count = this.constraints.size();
					size = count - constraints.size();
					i = size;
					while (i < count)
					{
						this.constraints.remove(size);
						i++;
					}
				}
				else
				{
					result = true;
				}
			}
			// Assumes the new entries sit at the tail of each list. Rewriting is skipped when
			// adding failed, as the tail then holds older entries.
			if (text != null)
			{
				count = this.constraints.size();
				size = count - constraints.size();
				// On success, rewriting starts at the first new entry; on failure i equals count,
				// so the loop does nothing.
				i = result ? size : count;
				while (i < count)
				{
					ExpressioTokenizer expressioTokenizer = (ExpressioTokenizer)this.constraints.get(i);
					if (expressioTokenizer.hasNextToken())
					{
						// Marking before the rewrite and resetting after it leaves each tokenizer
						// back at its start for later evaluation.
						int mark = expressioTokenizer.mark();
						replaceAgentReferenceWithValue(expressioTokenizer, text, agentName);
						expressioTokenizer.reset(mark);
					}
					i++;
				}
				count = this.actions.size();
				size = count - actions.size();
				i = result ? size : count;
				while (i < count)
				{
					ExpressioTokenizer expressioTokenizer = (ExpressioTokenizer)this.actions.get(i);
					if (expressioTokenizer.hasNextToken())
					{
						int mark = expressioTokenizer.mark();
						// The first token of each action is skipped, so it is never replaced.
						expressioTokenizer.nextToken();
						replaceAgentReferenceWithValue(expressioTokenizer, text, agentName);
						expressioTokenizer.reset(mark);
					}
					i++;
				}
				// This removal relies on the temporary variable still being first in the list.
				this.scene.variables.remove(0);
			}
			return result;
		}

		[LineNumberTable(new byte[] { 161, 100, 103, 108, 111, 134, 13, 230, 70, 104, 108, 112, 136, 13, 232, 70 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeConstraintsAndActions(SceneIOAction sceneIOAction)
		{
			List constraints = sceneIOAction.getConstraints();
			int count = this.constraints.size();
			// Removes as many tail entries as the action has constraints, clamped at 0 so a
			// shorter list is simply emptied. Removing index start repeatedly drops the old
			// indices start through count-1.
			int start = java.lang.Math.max(0, count - constraints.size());
			for (int i = start; i < count; i++)
			{
				this.constraints.remove(start);
			}
			List actions = sceneIOAction.getActions();
			count = this.actions.size();
			start = java.lang.Math.max(count - actions.size(), 0);
			for (int i = start; i < count; i++)
			{
				this.actions.remove(start);
			}
		}

		[LineNumberTable(new byte[] { 161, 44, 98, 98, 139, 103, 103, byte.MaxValue, 17, 70, 
			136, 103, 204, 104, 105, byte.MaxValue, 3, 69, 103, 103, 196, 162, 195, 98, 
			130, 133 }), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void replaceAgentReferenceWithValue(ExpressioTokenizer tokenizer, string varName, string agentName)
		{
			// Tracks the types of the two preceding tokens so each candidate is judged in context.
			int typeBeforePrevious = 0;
			int previousType = 0;
			while (tokenizer.hasNextToken())
			{
				ExpressioToken expressioToken = tokenizer.nextToken();
				int type = expressioToken.getType();
				// A type 4 token whose value equals the variable name is a candidate, unless the
				// previous token's type is 63, 33 or 46.
				if (4 == type && java.lang.String.instancehelper_equals(varName, expressioToken.getValue()) && 63 != previousType && 33 != previousType && 46 != previousType)
				{
					// At the end of the stream, the candidate becomes a type 2 token holding the
					// agent name.
					if (!tokenizer.hasNextToken())
					{
						expressioToken.setType('\u0002');
						expressioToken.setValue(agentName);
					}
					else
					{
						ExpressioToken expressioToken2 = tokenizer.nextToken();
						int type2 = expressioToken2.getType();
						// When another token follows, the candidate is kept if that token's type
						// is 40 or 46, or is 41 or 44 right after types 33 then 40. For example,
						// the types 33, 40, name, 41 leave the name untouched. The following token
						// is consumed here, so it is never itself a candidate, and its type
						// becomes the previous type.
						if (40 != type2 && 46 != type2 && ((41 != type2 && 44 != type2) || previousType != 40 || typeBeforePrevious != 33))
						{
							expressioToken.setType('\u0002');
							expressioToken.setValue(agentName);
							previousType = 2;
						}
						else
						{
							previousType = 4;
						}
						type = type2;
					}
				}
				typeBeforePrevious = previousType;
				previousType = type;
			}
		}

		[LineNumberTable(116)]
		public override List getVariables()
		{
			// Returns the scene's own list, so changes made through it affect the scene.
			return this.scene.variables;
		}

		[LineNumberTable(126)]
		public override List getProperties()
		{
			return this.scene.properties;
		}

		[LineNumberTable(136)]
		public override List getStates()
		{
			return this.scene.estats;
		}

		[LineNumberTable(146)]
		public override Historia getHistory()
		{
			return this.scene.historia;
		}

		[LineNumberTable(new byte[] { 106, 141, 211 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override Ontology getOntology()
		{
			// Without a dialogical framework there is no ontology, and null is returned.
			if (this.scene.dialogicalFramework != null)
			{
				return this.scene.dialogicalFramework.getOntology();
			}
			return null;
		}

		public virtual TreeSet getSystemProperties()
		{
			return systemProperties;
		}

		public virtual TreeMap getAgentProperties()
		{
			return agentProperties;
		}

		[LineNumberTable(new byte[] { 160, 173, 136, 108, 131, 233, 69 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override ConversationAttribute getConversation()
		{
			// Returns null when either the scene or its scene manager is absent.
			if (this.scene != null)
			{
				SceneManager sceneManager = this.scene.getSceneManager();
				if (sceneManager != null)
				{
					return sceneManager.getConversation();
				}
			}
			return null;
		}

		/// <summary>
		/// Reads the scene's logger before the field is assigned, so a null scene fails here.
		/// </summary>
		[LineNumberTable(new byte[] { 50, 143, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		public SceneExpressionManager(Escena scene) : base(scene.logger, null)
		{
			this.scene = scene;
		}

		protected internal Escena scene;
	}
}
