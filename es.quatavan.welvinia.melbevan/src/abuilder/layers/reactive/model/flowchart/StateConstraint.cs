namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// Holds when the scene went from the previous state to the current one (null matches any).
	/// </summary>
	public class StateConstraint : AgentStatusConstraint
	{
		protected internal string previousState;

		protected internal string currentState;

		public StateConstraint()
		{
		}

		public StateConstraint(string previousState, string currentState)
		{
			this.previousState = previousState;
			this.currentState = currentState;
		}

		public virtual string getPreviousState()
		{
			return previousState;
		}

		public virtual void setPreviousState(string previousState)
		{
			this.previousState = previousState;
		}

		public virtual string getCurrentState()
		{
			return currentState;
		}

		public virtual void setCurrentState(string currentState)
		{
			this.currentState = currentState;
		}
	}
}
