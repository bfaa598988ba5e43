/*
 * An end node that accepts incoming edges and declares no outgoing ones.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart
{

	public class FinalNode : DefaultMultipleInputNode
	{
	}

}
