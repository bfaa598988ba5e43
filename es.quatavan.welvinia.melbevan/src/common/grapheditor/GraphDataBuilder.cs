/*
 * Produces a GraphData through buildGraphData, the same type that the GraphDataListener callbacks
 * receive.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	
	
	public interface GraphDataBuilder
	{
		global::es.quatavan.welvinia.melbevan.common.grapheditor.GraphData buildGraphData();
	}
}
