namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.node
{
	/// <summary>
	/// Editor of a task of a performance agent type: the task's actions and, beside them, the
	/// main performative structure the task moves through (the same view the automate
	/// architecture gives its tasks).
	/// </summary>
	[System.Serializable]
	public class PerformativeStructureNavigationEditor : es.quatavan.welvinia.melbevan.abuilder.architecture.automate.editor.AutomateTaskEditor
	{
		public PerformativeStructureNavigationEditor(AgentBuilder agentBuilder, es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator taskGenerator) : base(agentBuilder, taskGenerator)
		{
		}
	}
}
