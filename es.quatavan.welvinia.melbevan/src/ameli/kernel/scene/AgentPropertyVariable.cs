namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	/// <summary>
	/// Another name for a property variable (an agent's property as "agent.property", or a field of
	/// the value an operation works on): reads and writes the variable it stands for.
	/// </summary>
	public class AgentPropertyVariable : Variable, PropertyVariable
	{
		protected internal Variable variable;

		public AgentPropertyVariable(string name, Variable variable) : base(name, variable.getType())
		{
			this.variable = variable;
		}

		public virtual object getValue()
		{
			return variable is PropertyVariable ? ((PropertyVariable) variable).getValue() : variable.getUltimValor();
		}

		public virtual void setValue(object value)
		{
			if (variable is PropertyVariable) ((PropertyVariable) variable).setValue(value);
		}

		public override object getUltimValor() { return getValue(); }

		public override object getUltimValor(java.util.List variables) { return getValue(); }
	}
}
