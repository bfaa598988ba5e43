/*
 * Runs one scene instance as a state machine over its scene type's protocol. The constructor
 * mirrors the type's states as Estat objects, declares a Variable for each variable named in
 * message patterns, and wraps each scene property in a OneValueVariable. The
 * SceneExpressionManager built over this object then checks constraints, runs actions and
 * evaluates time expressions. say and timeout share one path: pick an out-arc, bind variables, let
 * the expression manager load the arc and properties, verify, then move and run the actions. The
 * player list is guarded by its own lock, while arc choice and state changes are serialized on
 * this object.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using java.util;
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.ameli.kernel;
	using es.quatavan.welvinia.melbevan.common.model;
	using es.quatavan.welvinia.melbevan.common.model.impl;
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;
	using Logger = org.apache.log4j.Logger;

	/// <summary>
	/// One running scene of a scene type: the protocol is a graph of states (Estat) joined by arcs.
	/// A player says a message; it follows the first arc from the current state whose illocution
	/// pattern matches it (particle, sender and receiver name and role, content) and whose
	/// constraints hold with the pattern's bindings; the scene moves to the arc's target, the
	/// transition goes into the history and the arc's actions run. Agents enter, leave or stay and
	/// go at states whose input/output actions name their role (or a parent of it). An arc with a
	/// timeout action is followed when the timeout of its source state fires (milliseconds of the
	/// arc's time expression, counted from entering the state).
	/// </summary>
	public class Escena : java.lang.Object
	{
		/// <summary>
		/// Source of the states, arcs, input/output actions and properties; the arcs and states are
		/// read from it on each call instead of being copied.
		/// </summary>
		protected internal SceneType sceneType;

		protected internal DialogicalFramework dialogicalFramework;

		/// <summary>
		/// One Estat per scene state; buscarEstat finds arc targets here by name.
		/// </summary>
		protected internal List estats = new ArrayList();

		/// <summary>
		/// Every transition taken, in order.
		/// </summary>
		protected internal Historia historia = new Historia();

		/// <summary>
		/// Variables declared from message patterns, unique by name.
		/// </summary>
		protected internal List variables = new ArrayList();

		/// <summary>
		/// One OneValueVariable per scene property, read and written through
		/// DefaultSceneEnvironment.
		/// </summary>
		protected internal List properties = new ArrayList();

		protected internal Logger logger;

		protected internal SceneTimeoutTimer timer;

		protected internal SceneManager sceneManager;

		protected internal SceneExpressionManager expressions;

		/// <summary>
		/// Guarded by locking the list itself; getPlayer locks it again inside other locked blocks,
		/// which works because C# monitors are reentrant.
		/// </summary>
		protected internal List players = new ArrayList();

		/// <summary>
		/// Null when the scene type marks no state as initial, which makes getState null and
		/// isFinalState false, and turns start into a no-op.
		/// </summary>
		protected internal Estat actual;

		/// <summary>
		/// Count of transitions taken; move pre-increments it, so the first Transicio gets number
		/// 1.
		/// </summary>
		protected internal int transicions;

		public Escena(SceneType sceneType, SceneTimeoutTimer timer)
		{
			this.sceneType = sceneType;
			this.timer = timer;
			dialogicalFramework = sceneType.getDialogicalFramework();
			// The logger name joins the class name and the scene type name, so each scene type can
			// be configured on its own.
			logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this).getName() + "." + sceneType.getName());
			for (Iterator it = sceneType.getStates().iterator(); it.hasNext(); )
			{
				SceneState state = (SceneState) it.next();
				Estat estat = new Estat(state.getName());
				estats.add(estat);
				// If several states are marked initial, the last one in the list becomes current.
				if (state.isInitialState()) actual = estat;
			}
			for (Iterator it = sceneType.getArcs().iterator(); it.hasNext(); )
			{
				for (Iterator a = ((SceneArc) it.next()).getArcActions().iterator(); a.hasNext(); )
				{
					object action = a.next();
					// Only message actions declare variables; variables in timeout actions are not
					// collected here.
					if (action is SceneMessageAction) addVariables(((SceneMessageAction) action).getMessagePattern());
				}
			}
			List props = sceneType.getProperties();
			for (int i = 0; props != null && i < props.size(); i++) properties.add(new OneValueVariable((Property) props.get(i)));
			// Built last, over this object, once its states, variables and properties are filled
			// in.
			expressions = new SceneExpressionManager(this);
		}

		protected internal virtual void addVariables(IllocutionPattern pattern)
		{
			if (pattern == null) return;
			// Sender and receiver names are typed as agents and their roles as roles; content
			// defaults to string and the time variable to integer, unless the pattern names a type
			// the ontology knows.
			addVariable(pattern.getSender() != null ? pattern.getSender().getAgentName() : null, AgentTypeImpl.getInstance());
			addVariable(pattern.getSender() != null ? pattern.getSender().getAgentRole() : null, RoleTypeImpl.getInstance());
			addVariable(pattern.getReceiver() != null ? pattern.getReceiver().getAgentName() : null, AgentTypeImpl.getInstance());
			addVariable(pattern.getReceiver() != null ? pattern.getReceiver().getAgentRole() : null, RoleTypeImpl.getInstance());
			addVariable(pattern.getContent(), StringTypeImpl.getInstance());
			addVariable(pattern.getTimeVariable(), IntegerTypeImpl.getInstance());
		}

		protected internal virtual void addVariable(TypePattern pattern, Type type)
		{
			if (pattern is VariablePattern)
			{
				VariablePattern vp = (VariablePattern) pattern;
				// A name that is already declared keeps its first type, so a variable used in
				// several patterns maps to a single Variable.
				if (getVariable(vp.getVariableName()) != null) return;
				Type declared = vp.getTypeName() != null && dialogicalFramework != null && dialogicalFramework.getOntology() != null ? dialogicalFramework.getOntology().getTypeByName(vp.getTypeName()) : null;
				variables.add(new Variable(vp.getVariableName(), declared != null ? declared : type));
			}
			else if (pattern is FunctionTypePattern)
			{
				FunctionTypePattern fp = (FunctionTypePattern) pattern;
				// Function arguments take the ontology's declared argument types by position;
				// extra arguments, or a function the ontology does not know, default to string.
				FunctionType function = dialogicalFramework != null && dialogicalFramework.getOntology() != null ? dialogicalFramework.getOntology().getTypeByName(fp.getFunctionName()) as FunctionType : null;
				List args = fp.getArgumentPatterns();
				for (int i = 0; i < args.size(); i++)
				{
					addVariable((TypePattern) args.get(i), function != null && i < function.getArguments().size() ? (Type) function.getArguments().get(i) : StringTypeImpl.getInstance());
				}
			}
			else if (pattern is ListPattern)
			{
				// List and data type elements are given the type passed in, not a type of their
				// own.
				for (Iterator it = ((ListPattern) pattern).getElementPatterns().iterator(); it.hasNext(); ) addVariable((TypePattern) it.next(), type);
			}
			else if (pattern is DataTypePattern)
			{
				DataTypePattern dp = (DataTypePattern) pattern;
				string[] keys = dp.getElementKeys();
				for (int i = 0; keys != null && i < keys.Length; i++) addVariable(dp.getElementPattern(keys[i]), type);
			}
		}

		public virtual Variable getVariable(string name)
		{
			for (Iterator it = variables.iterator(); it.hasNext(); )
			{
				Variable v = (Variable) it.next();
				if (java.lang.String.instancehelper_equals(v.getName(), name)) return v;
			}
			return null;
		}

		public virtual List getVariables() { return variables; }

		public virtual SceneManager getSceneManager() { return sceneManager; }

		public virtual void setSceneManager(SceneManager sceneManager) { this.sceneManager = sceneManager; }

		public virtual void setPropertiesService(PropertiesService propertiesService) { expressions.propertiesService = propertiesService; }

		public virtual string getState() { return actual != null ? actual.getNom() : null; }

		public virtual AgentAttribute[] getPlayers()
		{
			// Returns a copy taken under the lock, so callers can iterate it without holding the
			// lock.
			lock (players) return (AgentAttribute[]) players.toArray(new AgentAttribute[players.size()]);
		}

		public virtual bool isFinalState() { return actual != null && sceneType.getState(actual.getNom()).isFinalState(); }

		public virtual bool isFinished()
		{
			// Finished only when a final state is reached and every player has exited; stay-and-go
			// players are still in the list.
			lock (players) return isFinalState() && players.isEmpty();
		}

		/// <summary>Starts the timeout of the current state, when one of its arcs has one.</summary>
		public virtual void start()
		{
			if (timer == null || actual == null) return;
			// Any timeout of the previous state is cancelled first, so only the current state's
			// timeout can fire.
			timer.cancel();
			for (Iterator it = outArcs(); it.hasNext(); )
			{
				SceneArc arc = (SceneArc) it.next();
				for (Iterator a = arc.getArcActions().iterator(); a.hasNext(); )
				{
					object action = a.next();
					if (action is SceneTimeOutAction)
					{
						long ms = expressions.calculeTimeExpression(new constraints.ExpressioTokenizer(((SceneTimeOutAction) action).getTimeOutExpression()));
						// A negative time means the expression gives no timeout, and the search
						// moves on; only the first usable timeout action starts the timer.
						if (ms >= 0)
						{
							timer.start(ms);
							return;
						}
					}
				}
			}
		}

		protected internal virtual Iterator outArcs()
		{
			ArrayList arcs = new ArrayList();
			for (Iterator it = sceneType.getArcs().iterator(); it.hasNext(); )
			{
				SceneArc arc = (SceneArc) it.next();
				// Arcs belong to the current state when their source state has the same name.
				if (arc.getSourceState() != null && java.lang.String.instancehelper_equals(arc.getSourceState().getName(), getState())) arcs.add(arc);
			}
			return arcs.iterator();
		}

		/// <summary>True when the current state lets an agent of that role do the input/output action.</summary>
		protected internal virtual bool allows(byte actionType, string role)
		{
			SceneState state = sceneType.getState(getState());
			for (Iterator it = state.getIOActions().iterator(); it.hasNext(); )
			{
				SceneIOAction io = (SceneIOAction) it.next();
				// Matches the action type and the role of the input/output action's agent
				// variable; a role descended from that role passes too, through isRole.
				if (io.getActionType() == actionType && io.getAgentVariable() != null && io.getAgentVariable().getRole() != null && isRole(role, io.getAgentVariable().getRole().getName())) return true;
			}
			return false;
		}

		/// <summary>True when the role is the wanted one or one of its descendants.</summary>
		protected internal virtual bool isRole(string role, string wanted)
		{
			if (java.lang.String.instancehelper_equals(role, wanted)) return true;
			// Otherwise asks the dialogical framework's role hierarchy; an unknown role, or a
			// missing framework, gives false.
			Role r = role != null && dialogicalFramework != null ? dialogicalFramework.getRole(role) : null;
			return r != null && r.isRole(wanted);
		}

		protected internal virtual AgentAttribute getPlayer(string name)
		{
			lock (players)
			{
				for (Iterator it = players.iterator(); it.hasNext(); )
				{
					AgentAttribute a = (AgentAttribute) it.next();
					if (java.lang.String.instancehelper_equals(a.getName(), name)) return a;
				}
			}
			return null;
		}

		public virtual bool addPlayers(AgentAttribute[] agents)
		{
			lock (players)
			{
				for (int i = 0; i < agents.Length; i++)
				{
					// A name that is already playing throws with PLAY_AGENT.
					if (getPlayer(agents[i].getName()) != null) throw new SceneEnvironmentException(Reason.PLAY_AGENT);
					// Every agent is checked before any is added, so a refused role leaves the
					// player list unchanged.
					if (!allows(SceneIOAction.__Fields.ENTER_SCENE, agents[i].getRole())) return false;
				}
				for (int i = 0; i < agents.Length; i++) players.add(agents[i]);
				return true;
			}
		}

		public virtual bool removePlayer(AgentAttribute agent)
		{
			return leave(agent, SceneIOAction.__Fields.EXIT_SCENE);
		}

		public virtual bool stayAndGoPlayer(AgentAttribute agent)
		{
			return leave(agent, SceneIOAction.__Fields.STAY_AND_GO);
		}

		protected internal virtual bool leave(AgentAttribute agent, byte actionType)
		{
			lock (players)
			{
				AgentAttribute player = getPlayer(agent.getName());
				// An agent that is not playing gives false instead of throwing.
				if (player == null) return false;
				// The role checked is the one stored when the player entered, not the role on the
				// argument.
				if (!allows(actionType, player.getRole())) throw new SceneEnvironmentException(Reason.UNDEFINED_WAY);
				// Stay-and-go keeps the agent in the list; only exit removes it.
				if (actionType == SceneIOAction.__Fields.EXIT_SCENE) players.remove(player);
				return true;
			}
		}

		/// <summary>
		/// Follows the arc the message matches from the current state and returns the new state;
		/// a message no arc takes is refused with the reason of the closest miss.
		/// </summary>
		public virtual string say(SceneMessage message)
		{
			AgentAttribute sender = message.getSender();
			// The sender must be a current player and must claim the role it entered with.
			if (sender == null || getPlayer(sender.getName()) == null) throw new SceneEnvironmentException(Reason.NOT_PLAY_AGENT);
			if (!java.lang.String.instancehelper_equals(getPlayer(sender.getName()).getRole(), sender.getRole())) throw new SceneEnvironmentException(Reason.BAD_SENDER_ROLE);
			// The refusal reason: the first pattern miss, then any later miss with a larger code.
			// A constraint failure sets NO_SATISFY_CONSTRAINT, which a later miss with a larger
			// code can still replace.
			int reason = Reason.UNDEFINED_MSG;
			// Arc choice and the state change happen under this object's monitor, which timeout
			// also takes, so the two never interleave.
			lock (this)
			{
				for (Iterator it = outArcs(); it.hasNext(); )
				{
					SceneArc sceneArc = (SceneArc) it.next();
					for (Iterator a = sceneArc.getArcActions().iterator(); a.hasNext(); )
					{
						object action = a.next();
						if (!(action is SceneMessageAction)) continue;
						SceneMessageAction sma = (SceneMessageAction) action;
						// Fresh bindings for each candidate, so a failed match leaves nothing
						// behind.
						List bindings = new ArrayList();
						int miss = match(sma.getMessagePattern(), message, bindings);
						if (miss != 0)
						{
							if (reason == Reason.UNDEFINED_MSG || miss > reason) reason = miss;
							continue;
						}
						Arc arc = new Arc(actual, buscarEstat(sceneArc.getTargetState().getName()), sma.getConstraints(), sma.getActions());
						// If the expression manager can't load the arc or its properties, the arc
						// counts as a constraint failure and the next one is tried.
						if (!expressions.actualize(arc, bindings) || !expressions.allocateNecessaryProperties())
						{
							reason = Reason.NO_SATISFY_CONSTRAINT;
							continue;
						}
						bool holds = expressions.verifyConstraints();
						if (holds)
						{
							// move runs before the actions, so the state and the timeout are
							// already updated when the actions run.
							move(arc, bindings);
							expressions.doActions();
						}
						// Properties are released whether or not the constraints held.
						expressions.deallocateNecessaryProperties();
						if (holds) return getState();
						reason = Reason.NO_SATISFY_CONSTRAINT;
					}
				}
			}
			// Reached only when no arc accepts the message.
			throw new SceneEnvironmentException(reason);
		}

		/// <summary>Follows the timeout arc of the current state and returns the new state.</summary>
		public virtual string timeout()
		{
			lock (this)
			{
				for (Iterator it = outArcs(); it.hasNext(); )
				{
					SceneArc sceneArc = (SceneArc) it.next();
					for (Iterator a = sceneArc.getArcActions().iterator(); a.hasNext(); )
					{
						object action = a.next();
						if (!(action is SceneTimeOutAction)) continue;
						SceneTimeOutAction ta = (SceneTimeOutAction) action;
						Arc arc = new Arc(actual, buscarEstat(sceneArc.getTargetState().getName()), ta.getConstraints(), ta.getActions());
						// Timeout arcs have no message, so they get empty bindings.
						if (!expressions.actualize(arc, new ArrayList()) || !expressions.allocateNecessaryProperties()) continue;
						bool holds = expressions.verifyConstraints();
						if (holds)
						{
							move(arc, new ArrayList());
							expressions.doActions();
						}
						expressions.deallocateNecessaryProperties();
						if (holds) return getState();
					}
				}
			}
			// No timeout arc of the current state had constraints that held.
			throw new SceneEnvironmentException(Reason.UNDEFINED_TIMEOUT);
		}

		protected internal virtual void move(Arc arc, List bindings)
		{
			Transicio transicio = new Transicio(++transicions, arc.getOrigen(), arc.getDesti(), bindings);
			historia.addTransicio(transicio);
			// Each bound variable also gets the transition added to it.
			for (Iterator it = bindings.iterator(); it.hasNext(); ) ((Binding) it.next()).getVariable().addTransicio(transicio);
			actual = arc.getDesti();
			// Rearms the timeout for the new state.
			start();
		}

		protected internal virtual Estat buscarEstat(string nom)
		{
			for (Iterator it = estats.iterator(); it.hasNext(); )
			{
				Estat e = (Estat) it.next();
				if (java.lang.String.instancehelper_equals(e.getNom(), nom)) return e;
			}
			return null;
		}

		/// <summary>0 when the message matches the pattern (its variables bound into the list), else the reason code of the first part that doesn't.</summary>
		protected internal virtual int match(IllocutionPattern pattern, SceneMessage message, List bindings)
		{
			if (pattern == null) return Reason.UNDEFINED_MSG;
			// The order of the checks decides the reason returned: particle, sender role then
			// name, receiver role then name, then content. A pattern with no particle accepts any
			// particle.
			if (pattern.getIllocutionParticle() != null && !java.lang.String.instancehelper_equals(pattern.getIllocutionParticle(), message.getParticle())) return Reason.DIFFERENT_PARTICLE;
			AgentAttribute sender = message.getSender(), receiver = message.getReceiver();
			if (pattern.getSender() != null)
			{
				// The true flag lets role instances accept descendant roles.
				if (!match(pattern.getSender().getAgentRole(), sender.getRole(), bindings, true)) return Reason.BAD_SENDER_ROLE;
				if (!match(pattern.getSender().getAgentName(), sender.getName(), bindings, false)) return Reason.BAD_SENDER_NAME;
			}
			if (pattern.getReceiver() != null)
			{
				// A message with no receiver is matched with null values.
				if (!match(pattern.getReceiver().getAgentRole(), receiver != null ? receiver.getRole() : null, bindings, true)) return Reason.BAD_RECEIVER_ROLE;
				if (!match(pattern.getReceiver().getAgentName(), receiver != null ? receiver.getName() : null, bindings, false)) return Reason.BAD_RECEIVER_NAME;
			}
			if (pattern.getContent() != null && !match(pattern.getContent(), message.getContent(), bindings, false)) return Reason.BAD_CONTENT;
			return 0;
		}

		protected internal virtual bool match(TypePattern pattern, object value, List bindings, bool role)
		{
			if (pattern == null) return true;
			// A free variable binds the value; a name with no declared variable fails the match.
			if (pattern is VariablePattern) return bind(getVariable(((VariablePattern) pattern).getVariableName()), value, bindings);
			if (pattern is BoundPattern)
			{
				Variable v = getVariable(((BoundPattern) pattern).getVariableName());
				// Compares with the value bound earlier in this same message if there is one, else
				// with the variable's last value.
				object bound = v != null ? v.getUltimValor() : null;
				for (Iterator it = bindings.iterator(); it.hasNext(); )
				{
					Binding b = (Binding) it.next();
					if (b.getVariable() == v) bound = b.getValor();
				}
				return equal(bound, value);
			}
			if (pattern is InstancePattern)
			{
				object instance = ((InstancePattern) pattern).getInstance();
				// With no value, for example no receiver, only the instance "all" matches.
				if (value == null) return java.lang.String.instancehelper_equals("all", instance);
				// For roles, a string instance accepts that role or any of its descendants.
				return role && value is string && instance is string ? isRole((string) value, (string) instance) : equal(instance, value);
			}
			if (pattern is FunctionTypePattern)
			{
				FunctionTypePattern fp = (FunctionTypePattern) pattern;
				if (!(value is FunctionInstance) || !java.lang.String.instancehelper_equals(fp.getFunctionName(), ((Named) value).getName())) return false;
				FunctionInstance fi = (FunctionInstance) value;
				List args = fp.getArgumentPatterns();
				// The argument count must be equal before the arguments are matched in order.
				if (args.size() != fi.getArgumentsCount()) return false;
				for (int i = 0; i < args.size(); i++)
				{
					if (!match((TypePattern) args.get(i), fi.getArgument(i), bindings, false)) return false;
				}
				return true;
			}
			if (pattern is ListPattern)
			{
				List elements = ((ListPattern) pattern).getElementPatterns();
				// The list must have exactly as many elements as the pattern.
				if (!(value is List) || ((List) value).size() != elements.size()) return false;
				for (int i = 0; i < elements.size(); i++)
				{
					if (!match((TypePattern) elements.get(i), ((List) value).get(i), bindings, false)) return false;
				}
				return true;
			}
			if (pattern is DataTypePattern)
			{
				DataTypePattern dp = (DataTypePattern) pattern;
				if (!(value is DataTypeInstance)) return false;
				string[] keys = dp.getElementKeys();
				// Only the keys named in the pattern are compared; other elements of the instance
				// are ignored.
				for (int i = 0; keys != null && i < keys.Length; i++)
				{
					if (!match(dp.getElementPattern(keys[i]), ((DataTypeInstance) value).getElementValue(keys[i]), bindings, false)) return false;
				}
				return true;
			}
			// Any other kind of pattern fails.
			return false;
		}

		/// <summary>Binds the variable; a variable met twice in one message must take one value.</summary>
		protected internal virtual bool bind(Variable variable, object value, List bindings)
		{
			if (variable == null) return false;
			for (Iterator it = bindings.iterator(); it.hasNext(); )
			{
				Binding b = (Binding) it.next();
				// A second occurrence must carry an equal value: a variable bound to 5 and met
				// again with 5.0 matches, since numbers compare as doubles.
				if (b.getVariable() == variable) return equal(b.getValor(), value);
			}
			bindings.add(new Binding(variable, value));
			return true;
		}

		protected internal static bool equal(object a, object b)
		{
			// Numbers compare by double value, so an Integer 5 equals a Long 5 or a Double 5.0.
			if (a is java.lang.Number && b is java.lang.Number) return ((java.lang.Number) a).doubleValue() == ((java.lang.Number) b).doubleValue();
			// Two nulls are equal; null never equals a value.
			return a == null ? b == null : java.lang.Object.instancehelper_equals(a, b);
		}

		/// <summary>The players' names.</summary>
		public virtual string[] agentsToPlay()
		{
			AgentAttribute[] all = getPlayers();
			string[] names = new string[all.Length];
			for (int i = 0; i < all.Length; i++) names[i] = all[i].getName();
			return names;
		}

		public virtual void clear()
		{
			// Cancels the timer and empties the players, the history and the expression state; the
			// current state and the variables stay as they are.
			if (timer != null) timer.cancel();
			lock (players) players.clear();
			historia.clear();
			expressions.clear();
		}
	}
}
