/*
 * Keeps a named group of agent variables, with its constraints and actions, in three lists made at
 * construction, which callers read and change through the getters. Lookups go by variable name or
 * by the name of a variable's role, scanning in list order. Two conjunctions are equal when the
 * other object is an AgentConjunction, the base equality holds and all three lists are equal. The
 * hash mixes the base hash with the variable list only.
 */
using System;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	/// <summary>
	/// A named group of agent variables that go along a performative structure arc together,
	/// with the constraints they must meet and the actions run when they go. The list getters
	/// hand out the live lists.
	/// </summary>
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.AgentConjunction"})]
	public class AgentConjunctionImpl : DefaultNamed, es.quatavan.welvinia.melbevan.common.model.AgentConjunction
	{
		protected internal java.util.List agentVariables;
		protected internal java.util.List constraints;
		protected internal java.util.List actions;

		public AgentConjunctionImpl() : this(null)
		{
		}

		public AgentConjunctionImpl(String name) : base(name)
		{
			agentVariables = NamedLists.create();
			constraints = NamedLists.create();
			actions = NamedLists.create();
		}

		public virtual java.util.List getAgentVariables()
		{
			return agentVariables;
		}

		public virtual java.util.List getConstraints()
		{
			return constraints;
		}

		public virtual java.util.List getActions()
		{
			return actions;
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.AgentVariable getAgentVariable(String name)
		{
			return (es.quatavan.welvinia.melbevan.common.model.AgentVariable)NamedLists.find(agentVariables, name);
		}

		/// <summary>
		/// Returns the first agent variable whose role has the given name, or null.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.common.model.AgentVariable getAgentVariableByRoleName(String roleName)
		{
			// Locks on the list object itself, so this scan only excludes other code that also
			// locks that same list.
			lock (agentVariables)
			{
				int count = agentVariables.size();
				for (int i = 0; i < count; i++)
				{
					es.quatavan.welvinia.melbevan.common.model.AgentVariable variable = (es.quatavan.welvinia.melbevan.common.model.AgentVariable)agentVariables.get(i);
					es.quatavan.welvinia.melbevan.common.model.Role role = variable.getRole();
					// Variables without a role are skipped, and a null roleName matches only a
					// role whose name is null.
					if (role != null && ((roleName == null) ? role.getName() == null : java.lang.String.instancehelper_equals(roleName, role.getName())))
					{
						return variable;
					}
				}
			}
			return null;
		}

		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is es.quatavan.welvinia.melbevan.common.model.AgentConjunction && base.equals(@object))
			{
				es.quatavan.welvinia.melbevan.common.model.AgentConjunction other = (es.quatavan.welvinia.melbevan.common.model.AgentConjunction)@object;
				// java.util.List equality compares element by element in order, so the same
				// variables in another order make two conjunctions unequal.
				return java.lang.Object.instancehelper_equals(agentVariables, other.getAgentVariables())
					&& java.lang.Object.instancehelper_equals(constraints, other.getConstraints())
					&& java.lang.Object.instancehelper_equals(actions, other.getActions());
			}
			return false;
		}

		public override int hashCode()
		{
			// Leaving out constraints and actions keeps the hash consistent with equals, since
			// equal conjunctions have equal variable lists; for example, base hash 2 and list hash
			// 5 give 2*31+5 = 67.
			return base.hashCode() * 31 + java.lang.Object.instancehelper_hashCode(agentVariables);
		}

		[HideFromJava]
		int System.IComparable.CompareTo(object other)
		{
			return compareTo(other);
		}
	}
}
