namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model
{
	/// <summary>
	/// Starts a timer; its time comes from an expression evaluated in the scene.
	/// </summary>
	public class TimerAction : ReactiveAction
	{
		protected internal string timeExpression;

		public TimerAction()
		{
		}

		public TimerAction(string timeExpression)
		{
			this.timeExpression = timeExpression;
		}

		public virtual string getTimeExpression()
		{
			return timeExpression;
		}

		public virtual void setTimeExpression(string timeExpression)
		{
			this.timeExpression = timeExpression;
		}

		public override string toString()
		{
			return "(TimerAction " + timeExpression + ")";
		}
	}
}
