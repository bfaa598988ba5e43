/*
 * A decision edge carrying one EventConstraint, null until set; the chart wires it like any
 * ConstraintsEdge.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{

	public class EventConstraintsEdge : ConstraintsEdge
	{

		protected internal EventConstraint eventConstraint;

		public virtual EventConstraint getEventConstraint()
		{
			return eventConstraint;
		}

		public EventConstraintsEdge() : base()
		{
			eventConstraint = null;
		}

		public virtual void setEventConstraint(EventConstraint eventConstraint)
		{
			this.eventConstraint = eventConstraint;
		}
	}
}
