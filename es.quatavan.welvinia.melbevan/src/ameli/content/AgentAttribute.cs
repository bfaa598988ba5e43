using System;
using java.lang;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.content
{
	/// <summary>
	/// <para>This class implements an agent attribute: the name of an agent and the role it
	/// plays.</para>
	/// </summary>
	[IKVM.Attributes.ImplementsAttribute(new string[] {
			"java.lang.Cloneable"
	}
	)]
	public class AgentAttribute : es.quatavan.welvinia.melbevan.common.model.impl.DefaultNamed, java.lang.Cloneable.__Interface
	{
		//
		// Constructors
		//
		/// <summary>
		/// <para>Constructs an agent attribute with no name and no role.</para>
		/// </summary>
		public AgentAttribute() : this(null, null) {
		}

		/// <summary>
		/// <para>Constructs an agent attribute with a name and no role.</para>
		/// </summary>
		/// <param name="name"> the name of the agent </param>
		public AgentAttribute(string name) : this(name, null) {
		}

		/// <summary>
		/// <para>Constructs an agent attribute with a name and a role.</para>
		/// </summary>
		/// <param name="name"> the name of the agent </param>
		/// <param name="role"> the role the agent plays </param>
		public AgentAttribute(string name, string role) : base(name) {
			this.role = role;
		}

		/// <summary>
		/// <para>Constructs a copy of an agent attribute; a null attribute gives an empty one.</para>
		/// </summary>
		/// <param name="agent"> the agent attribute to copy </param>
		public AgentAttribute(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent) : base(agent) {
			if(agent != null) {
				role = agent.getRole();
			}
		}

		//
		// Methods
		//
		/// <summary>
		/// <para>Returns the role the agent plays.</para>
		/// </summary>
		public virtual string getRole() {
			return role;
		}

		/// <summary>
		/// <para>Assigns the role the agent plays.</para>
		/// </summary>
		/// <param name="role"> the new role of the agent </param>
		public virtual void setRole(string role) {
			this.role = role;
		}

		/// <summary>
		/// <para>Check if the specified agent has an equal role (two null roles are equal).</para>
		/// </summary>
		private bool equalsRole(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent) {
			if(role == null) {
				return agent != null && agent.getRole() == null;
			}
			return agent != null && role.Equals(agent.getRole());
		}

		public override bool equals(object @object) {
			if(this == @object) {
				return true;
			}
			// Same name (through the base) and same role.
			if(!(@object is es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute) || !base.equals(@object)) {
				return false;
			}
			return equalsRole((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)@object);
		}

		public override int hashCode() {
			int hash = base.hashCode();
			hash *= 31;
			if(role != null) {
				hash += java.lang.String.instancehelper_hashCode(role);
			}
			return hash;
		}

		/// <summary>
		/// <para>Orders by name and then by role (a null role first).</para>
		/// </summary>
		public override int compareTo(object @object) {
			int value = base.compareTo(@object);
			if(value != 0 || !(@object is es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)) {
				return value;
			}
			string otherRole = ((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)@object).getRole();
			if(role == null) {
				return otherRole == null ? 0 : -1;
			}
			if(otherRole == null) {
				return 1;
			}
			return java.lang.String.instancehelper_compareTo(role, otherRole);
		}

		public override object clone() {
			return new es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute(this);
		}

		public override string toString() {
			// For example, name "bob" and role "buyer" give "(bob:buyer)".
			return new java.lang.StringBuilder().append("(").append(name).append(":").append(role).append(")").toString();
		}

		[HideFromJava]
		public static implicit operator java.lang.Cloneable(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute a) {
			java.lang.Cloneable result;
			result.__n419d09ce27d40ccf8a2fb2a7 = a;
			return result;
		}

		//
		// Fields
		//
		/// <summary>the role the agent plays.</summary>
		protected internal string role;
	}
}
