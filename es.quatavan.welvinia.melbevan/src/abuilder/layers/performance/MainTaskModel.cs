namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// The monitor model of the main task an agent plays in one institution (platform,
	/// federation, institution), below the agent's model.
	/// </summary>
	public class MainTaskModel : TaskModel
	{
		protected internal string platform;

		protected internal string federation;

		protected internal string eInstitution;

		public MainTaskModel(AgentModel parent, string platform, string federation, string eInstitution) : base(null)
		{
			this.parent = parent;
			this.platform = platform;
			this.federation = federation;
			this.eInstitution = eInstitution;
		}

		public virtual string getPlatform()
		{
			return platform;
		}

		public virtual string getFederation()
		{
			return federation;
		}

		public virtual string getEInstitution()
		{
			return eInstitution;
		}
	}
}
