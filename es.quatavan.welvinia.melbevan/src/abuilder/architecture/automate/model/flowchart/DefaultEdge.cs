/*
 * A constraints edge kept in a decision's default-edge field.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{
	public class DefaultEdge : ConstraintsEdge
	{
	}
}
