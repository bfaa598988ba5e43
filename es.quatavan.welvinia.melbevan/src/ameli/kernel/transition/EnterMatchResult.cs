/*
 * Keeps, for each agent variable of a conversation, the enter event of the agent bound to it, and
 * presents those bindings to the inherited expression evaluation. addVariable and removeVariable
 * build up the bindings, and getVariables turns each one into an agent-typed variable whose value
 * is the agent's name. upDateConstraints and upDateActions pass the base methods a name-to-role
 * map that is rebuilt from the bindings on every call. The matcher's environment supplies the
 * conversation, and the performative structure supplies the ontology. Bindings keep their
 * insertion order.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.transition
{
	using java.util;
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.ameli.kernel.constraints;
	using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
	using es.quatavan.welvinia.melbevan.ameli.kernel.scene;
	using es.quatavan.welvinia.melbevan.common.model;
	using es.quatavan.welvinia.melbevan.common.model.impl;
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;

	/// <summary>
	/// The agents an enter match has bound to the agent variables of an incoming arc's
	/// conjunction, with the conjunction's constraints and actions over them (each agent variable
	/// holds the name of its agent).
	/// </summary>
	public class EnterMatchResult : ExpressionManager
	{
		protected internal EnterTransitionMatcher matcher;

		protected internal PerformativeStructure performativeStructure;

		/// <summary>Agent variable name -> the enter event of the agent bound to it.</summary>
		protected internal LinkedHashMap bound = new LinkedHashMap();

		/// <summary>
		/// The logger is named after the matcher class plus "." plus the conversation, so the
		/// matcher must already have an environment when this runs.
		/// </summary>
		public EnterMatchResult(EnterTransitionMatcher matcher, PerformativeStructure performativeStructure)
			: base(org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<EnterTransitionMatcher>.Value.getName() + "." + matcher.getEnvironment().getConversation()), null)
		{
			this.matcher = matcher;
			this.performativeStructure = performativeStructure;
		}

		/// <summary>
		/// Assigns the properties service field inherited from ExpressionManager.
		/// </summary>
		public virtual void setPropertiesService(PropertiesService propertiesService) { this.propertiesService = propertiesService; }

		/// <summary>
		/// A put on a name that is already bound replaces its event, and the LinkedHashMap keeps
		/// the name at its first position in the order.
		/// </summary>
		public virtual void addVariable(AgentVariable variable, EnterTransitionEvent @event) { bound.put(variable.getName(), @event); }

		public virtual void removeVariable(AgentVariable variable, EnterTransitionEvent @event)
		{
			// The check is by reference. An unbind therefore removes the name only while it still
			// holds this very event, and does not undo a later rebinding of it to another event.
			if (bound.get(variable.getName()) == @event) bound.remove(variable.getName());
		}

		/// <summary>Agent variable name -> enter event of the bound agent.</summary>
		public virtual Map getBound() { return bound; }

		/// <summary>The role the agent of that name is bound with, or null.</summary>
		public virtual string getAgentRole(string agentName)
		{
			// Scans the bindings in order, and the first event whose agent has that name gives the
			// role.
			for (Iterator it = bound.values().iterator(); it.hasNext(); )
			{
				EnterTransitionEvent e = (EnterTransitionEvent) it.next();
				if (java.lang.String.instancehelper_equals(e.getAgent().getName(), agentName)) return e.getAgent().getRole();
			}
			return null;
		}

		/// <summary>
		/// If one agent is bound under two variables, the later put overwrites the earlier one, so
		/// the role of the last binding wins. getAgentRole returns the first.
		/// </summary>
		protected internal virtual Map getAgentsRoles()
		{
			HashMap roles = new HashMap();
			for (Iterator it = bound.values().iterator(); it.hasNext(); )
			{
				EnterTransitionEvent e = (EnterTransitionEvent) it.next();
				roles.put(e.getAgent().getName(), e.getAgent().getRole());
			}
			return roles;
		}

		public virtual bool upDateConstraints(List constraints) { return upDateConstraints(constraints, getAgentsRoles()); }

		public virtual bool upDateActions(List actions) { return upDateActions(actions, getAgentsRoles()); }

		public override void clear()
		{
			base.clear();
			bound.clear();
		}

		/// <summary>
		/// Builds a new list in binding order. For example, binding "x" to the event of agent "a1"
		/// gives variable x with value "a1".
		/// </summary>
		public override List getVariables()
		{
			ArrayList variables = new ArrayList();
			for (Iterator it = bound.entrySet().iterator(); it.hasNext(); )
			{
				Map.Entry entry = (Map.Entry) it.next();
				OneValueVariable v = new OneValueVariable((string) entry.getKey(), AgentTypeImpl.getInstance());
				v.setValue(((EnterTransitionEvent) entry.getValue()).getAgent().getName());
				variables.add(v);
			}
			return variables;
		}

		public override List getProperties() { return new ArrayList(0); }

		public override List getStates() { return null; }

		public override Historia getHistory() { return null; }

		/// <summary>
		/// Returns null when the performative structure has no dialogical framework.
		/// </summary>
		public override Ontology getOntology()
		{
			return performativeStructure.getDialogicalFramework() != null ? performativeStructure.getDialogicalFramework().getOntology() : null;
		}

		public override ConversationAttribute getConversation() { return matcher.getEnvironment().getConversation(); }
	}
}
