namespace es.quatavan.welvinia.melbevan.common.model.impl {

    /// <summary>
    /// Implementation of the agent variable component.
    ///          
    /// <para>See <seealso cref="AgentVariable"/> for further reference</para>.
    /// </summary>
    /// <seealso cref= AgentVariable </seealso>
    public class AgentVariableImpl : es.quatavan.welvinia.melbevan.common.model.impl.DefaultNamed , AgentVariable {

        /// <summary>
        /// The role attribute
        /// </summary>
        protected internal Role role;

        /// <summary>
        /// Constructs a new instance of the agent variable from a name and the role
        /// it is attached to.
        ///          
        ///  </summary>
        /// <param name="name">
        ///          the name of the variable </param>
        /// <param name="role">
        ///          the role the variable belongs to  </param>
        public AgentVariableImpl(string name, Role role)
            : base(name) {
            setRole(role);
        }

        /// <summary>
        /// Changes the variable's role.
        ///          
        ///  </summary>
        /// <param name="role">
        ///          the new role for this variable  </param>
        public virtual void setRole(Role role) {
            this.role = role;
        }

        /// <summary>
        /// Checks whether or not the receiver's role is the same as the argument's
        /// role.
        ///          
        ///  </summary>
        /// <param name="agentVariable">
        ///          the Agent Variable to check   </param>
        /// <returns> if the roles the two agent variables belong to are
        ///         the same.
        ///
        ///  </returns>
        protected internal virtual bool equalsRole(AgentVariable agentVariable) {

            // A null role matches only another null role; without this branch role.Equals would
            // throw on a variable created without a role.
            if (role == null) 
                return (agentVariable.getRole() == null); 
            return role.Equals(agentVariable.getRole()); 

        }
        /// <summary>
        /// Default constructor. Builds an empty agent variable. Used for
        ///          method chaining on variable creation.
        ///          
        ///  </summary>
        public AgentVariableImpl()
            : this(null, null) {
        }
        /// <summary>
        /// Constructs a new instance of the agent variable from a name.
        ///          
        ///  </summary>
        /// <param name="name">
        ///          the name of the variable  </param>
        public AgentVariableImpl(string name)
            : this(name, null) {
        }

        /// <summary>
        /// Retrieves the receiver's role.
        ///          
        ///  </summary>
        /// <returns> the variable's role  </returns>
        public virtual Role getRole() {
            return role;
        }

        /// <summary>
        /// Verifies whether the object represents an Agent Variable with the same
        /// name (inherited) and the same role.
        ///          
        ///  </summary>
        /// <param name="object">
        ///          the object to check  </param>
        /// <returns> whether the object is equals the agent variable or not
        ///  </returns>
        public override bool equals(object @object) {
            // Identity short-cut: the same instance is equal without comparing name or role.
            if(this == @object)
                return true;
            // The type test comes first so the cast in equalsRole never fails; the name comparison
            // is delegated to the base class before roles are compared.
            return (@object is AgentVariable && base.equals(@object) && equalsRole((AgentVariable) @object));
        }

        /// <summary>
        /// Retrieves the agent variable's hashCode.
        ///          
        ///  </summary>
        /// <returns> the agent variable's hashCode
        ///  </returns>
        public override int hashCode() {
            // Combines the inherited name hash with the role hash, so variables equal under equals
            // always hash alike. Example: base hash 5 and role hash 7 give 5*31+7 = 162.
            int code = base.hashCode();
            code *= 31;
            // A null role adds nothing, leaving the scaled base hash, which matches equals
            // treating two null roles as equal.
            if (role != null)
                code += role.GetHashCode();
            return code;
        }
        /// <summary>
        /// Provides a text reprentation about the Agent Variable.
        ///          
        ///  </summary>
        /// <returns> a text reprentation about the Agent Variable
        ///  </returns>
        public override string toString() {
            // Renders as "name:roleName", e.g. "x:buyer"; without a role only the name is printed.
            if (role != null)
                return name + ":" + role.getName();
            return name;
        }
    }
}
