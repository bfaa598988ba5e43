namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	/// <summary>
	/// One step of a task through the performative structure: the transition it joins and the
	/// agent variable of the arc it leaves by.
	/// </summary>
	public class TaskPath : java.lang.Object
	{
		protected internal es.quatavan.welvinia.melbevan.common.model.TransitionNode transition;

		protected internal es.quatavan.welvinia.melbevan.common.model.AgentVariable matchingSource;

		public TaskPath(es.quatavan.welvinia.melbevan.common.model.TransitionNode transition, es.quatavan.welvinia.melbevan.common.model.AgentVariable matchingSource)
		{
			this.transition = transition;
			this.matchingSource = matchingSource;
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.TransitionNode getTransition()
		{
			return transition;
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.AgentVariable getMatchingSource()
		{
			return matchingSource;
		}
	}
}
