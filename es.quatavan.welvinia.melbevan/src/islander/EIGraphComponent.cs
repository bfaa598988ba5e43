/*
 * An EIComponent, also Named, Comparable and Describable, that exposes a GraphData from the
 * grapheditor package through setGraphData and getGraphData.
 */
using System; 
using Symbol = IKVM.Attributes.SignatureAttribute;
using Implements = IKVM.Attributes.ImplementsAttribute;

namespace es.quatavan.welvinia.melbevan.islander {
	[Implements(new String[]{"es.quatavan.welvinia.melbevan.common.model.EIComponent"})]
	public interface EIGraphComponent : es.quatavan.welvinia.melbevan.common.model.EIComponent, es.quatavan.welvinia.melbevan.common.model.Named, java.lang.Comparable, es.quatavan.welvinia.melbevan.common.model.Describable {
		void setGraphData(es.quatavan.welvinia.melbevan.common.grapheditor.GraphData gd);

		es.quatavan.welvinia.melbevan.common.grapheditor.GraphData getGraphData();
	}
}
