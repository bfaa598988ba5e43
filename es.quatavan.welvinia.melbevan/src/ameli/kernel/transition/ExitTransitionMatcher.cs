namespace es.quatavan.welvinia.melbevan.ameli.kernel.transition
{
	using es.quatavan.welvinia.melbevan.common.model;

	/// <summary>What the exit matches (ExitMatchResult) of a transition work with: its environment, the ontology and the properties service.</summary>
	public class ExitTransitionMatcher : java.lang.Object
	{
		protected internal DefaultTransitionEnvironment environment;

		protected internal Ontology ontology;

		protected internal PropertiesService propertiesService;

		public ExitTransitionMatcher(DefaultTransitionEnvironment environment, Ontology ontology)
		{
			this.environment = environment;
			this.ontology = ontology;
		}

		public virtual DefaultTransitionEnvironment getEnvironment() { return environment; }

		public virtual void setPropertiesService(PropertiesService propertiesService) { this.propertiesService = propertiesService; }
	}
}
