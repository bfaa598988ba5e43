namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// An event about an agent of the scene, matched by its name and role (null matches any).
	/// </summary>
	public class AgentConstraint : EventConstraint
	{
		protected internal string name;

		protected internal string role;

		public AgentConstraint()
		{
		}

		public AgentConstraint(string name, string role)
		{
			this.name = name;
			this.role = role;
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual string getRole()
		{
			return role;
		}

		public virtual void setRole(string role)
		{
			this.role = role;
		}
	}
}
