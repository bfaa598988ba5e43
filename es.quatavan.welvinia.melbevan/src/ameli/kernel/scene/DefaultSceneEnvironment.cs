/*
 * Adapts an Escena to the SceneEnvironment calls. Most methods forward straight to the Escena that
 * the constructor builds from the scene type and the timeout timer. The property methods walk the
 * Escena's one-value property variables, matched by name. The node timer methods ask the Escena's
 * expression manager for this node, using its agents and roles.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using java.util;
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.ameli.kernel;
	using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
	using es.quatavan.welvinia.melbevan.ameli.norms;
	using es.quatavan.welvinia.melbevan.common.model;
	using es.quatavan.welvinia.melbevan.common.model.impl;

	/// <summary>
	/// The environment of one scene instance: its conversation, the running Escena (state, players,
	/// history, variables, properties), the scene node's timer expressions and the scene's
	/// timeout timer.
	/// </summary>
	public class DefaultSceneEnvironment : java.lang.Object, SceneEnvironment
	{
		protected internal ConversationAttribute conversation;

		protected internal PerformativeStructure performativeStructure;

		protected internal MultipleProtocolNode node;

		protected internal Escena escena;

		protected internal SceneTimeoutTimer timer;

		protected internal NormEngine normEngine;

		public DefaultSceneEnvironment(ConversationAttribute conversation, PerformativeStructure performativeStructure, SceneTimeoutTimer timer, MultipleProtocolNode node, SceneType type, CreateNodeEvent @event)
		{
			this.conversation = conversation;
			this.performativeStructure = performativeStructure;
			this.timer = timer;
			this.node = node;
			// The Escena is built at once, which sets its initial state and declares its variables
			// and properties; the timer is shared by this object and the Escena.
			escena = new Escena(type, timer);
		}

		public virtual ConversationAttribute getConversation() { return conversation; }

		public virtual string getState() { return escena.getState(); }

		/// <summary>
		/// The service goes to the expression manager that Escena creates in its own constructor,
		/// so this can be called any time after construction.
		/// </summary>
		public virtual void setPropertiesService(PropertiesService ps) { escena.setPropertiesService(ps); }

		public virtual void setManager(SceneManager sm) { escena.setSceneManager(sm); }

		public virtual void setNormEngine(NormEngine ne) { normEngine = ne; }

		public virtual void start() { escena.start(); }

		public virtual bool addPlayers(AgentAttribute[] aaarr) { return escena.addPlayers(aaarr); }

		public virtual string say(SceneMessage sm) { return escena.say(sm); }

		public virtual bool removePlayer(AgentAttribute aa) { return escena.removePlayer(aa); }

		public virtual AgentAttribute[] getPlayers() { return escena.getPlayers(); }

		public virtual bool isFinished() { return escena.isFinished(); }

		public virtual bool isFinalState() { return escena.isFinalState(); }

		public virtual string[] agentsToPlay() { return escena.agentsToPlay(); }

		public virtual bool stayAndGoPlayer(AgentAttribute aa) { return escena.stayAndGoPlayer(aa); }

		/// <summary>
		/// Follows the current state's timeout arc, and throws SceneEnvironmentException when none
		/// of its constraints hold.
		/// </summary>
		public virtual string timeout() { return escena.timeout(); }

		/// <summary>Time of the scene node's timer (-1: none), from the node's timer expression.</summary>
		public virtual long getSceneNodeTimerTime() { return escena.expressions.calculeNodeTimerTime(node, escena.expressions.getAgentsRoles()); }

		public virtual void doSceneNodeTimerActions() { escena.expressions.doNodeTimerActions(node, escena.expressions.getAgentsRoles()); }

		/// <summary>The scene's properties with their current values.</summary>
		public virtual List getSceneProperties(string state)
		{
			// Each entry is a new PropertyImpl built from the variable's property type, with the
			// variable's current value put in as its default value.
			ArrayList retorn = new ArrayList();
			for (Iterator it = escena.properties.iterator(); it.hasNext(); )
			{
				OneValueVariable v = (OneValueVariable) it.next();
				PropertyImpl p = new PropertyImpl((Property) v.getType());
				p.setDefaultValue(v.getValue());
				retorn.add(p);
			}
			return retorn;
		}

		public virtual void changePropertyValue(string name, object value)
		{
			for (Iterator it = escena.properties.iterator(); it.hasNext(); )
			{
				OneValueVariable v = (OneValueVariable) it.next();
				// Every property variable with that name is set; an unknown name changes nothing.
				if (java.lang.String.instancehelper_equals(v.getName(), name)) v.setValue(value);
			}
		}

		public virtual Map getCurrentPropertyValues()
		{
			// Keyed by property name, so a later property with the same name replaces the value of
			// an earlier one.
			HashMap values = new HashMap();
			for (Iterator it = escena.properties.iterator(); it.hasNext(); )
			{
				OneValueVariable v = (OneValueVariable) it.next();
				values.put(v.getName(), v.getValue());
			}
			return values;
		}

		public virtual void stop()
		{
			// Only cancels the timer; the players and the history stay until clear is called.
			if (timer != null) timer.cancel();
		}

		/// <summary>
		/// Escena.clear also cancels the timer, then empties the players, the history and the
		/// expression state.
		/// </summary>
		public virtual void clear() { escena.clear(); }
	}
}
