/*
 * An EventConstraint subtype that adds no members of its own.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	public class TimerTimeoutConstraint : EventConstraint
	{
	}
}
