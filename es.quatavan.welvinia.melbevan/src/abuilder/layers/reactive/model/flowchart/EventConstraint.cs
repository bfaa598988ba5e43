namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	/// <summary>
	/// The scene event an edge of a decision waits for (a message, an agent entering, a
	/// timeout, ...); each kind is a subclass.
	/// </summary>
	public abstract class EventConstraint : java.lang.Object
	{
		protected internal EventConstraint()
		{
		}

		public override string toString()
		{
			return getClass().getSimpleName();
		}
	}
}
