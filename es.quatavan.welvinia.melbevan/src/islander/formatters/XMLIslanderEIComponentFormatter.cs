/*
 * Extends the base XML component formatter so that dialogical frameworks, performative structures
 * and scene types that are graph subclasses keep their graph data through writing and reading.
 * When writing, the base element is built first, nodes and edges tied to nothing are removed from
 * the graph, and the graph XML is appended as a child. When reading, the base model is built
 * first, and any graphdata child is loaded into it, cleaned the same way and then passed to the
 * matching styler. Models that are not graph subclasses come back exactly as the base class
 * produced them.
 */
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.islander.formatters;
using es.quatavan.welvinia.renvilor.properties;
using JDOMElement = org.jdom.Element;

using es.quatavan.welvinia.melbevan.islander.grapheditor.xml;
using es.quatavan.welvinia.melbevan.islander.grapheditor.styler;

namespace es.quatavan.welvinia.melbevan.islander.formatters
{
	public class XMLIslanderEIComponentFormatter : XMLEIComponentFormatter
	{
		/// <summary>
		/// Removes each node and edge whose user object and user id are both null, deleting through
		/// the values iterator of each table while walking it. It runs before the graph is written
		/// and again after it is loaded.
		/// </summary>
		protected internal virtual void cleanNotAssociatedGraphElements(GraphData gData)
		{
			java.util.Iterator itNodes =
				gData.getNodeTable().values().iterator();
			while (itNodes.hasNext()) {
				GraphNode node = (GraphNode) itNodes.next();
				if (node.getUserObject() == null
				    && node.getUserId() == null) {
					itNodes.remove();
				}
			}
			
			java.util.Iterator itEdges =
				gData.getEdgeTable().values().iterator();
			while (itEdges.hasNext()) {
				GraphEdge edge = (GraphEdge) itEdges.next();
				if (edge.getUserObject() == null
				    && edge.getUserId() == null) {
					itEdges.remove();
				}
			}
		}
		
		public XMLIslanderEIComponentFormatter(ElectronicInstitution eInstitution, XMLIslanderMELBEVANModelFormatterFactory formatterFactory) : base(eInstitution, formatterFactory)
		{
		}

		protected internal override DoubleResourceBundle buildClassResourceBundle()
		{
			// The bundle is built for XMLEIComponentFormatter's type, not this class, so message
			// lookups use the base formatter's bundle.
			return new DoubleResourceBundle(typeof(XMLEIComponentFormatter));
		}

		public override JDOMElement toElement(DialogicalFramework dialogicalFramework)
		{
			JDOMElement element = base.toElement(dialogicalFramework);
			
			// When the base returns no element, no graph data is appended and null is returned.
			if (element != null && dialogicalFramework is DialogicalFrameworkGraph) {
				DialogicalFrameworkGraph dfGraph = (DialogicalFrameworkGraph) dialogicalFramework;
				GraphData gData = dfGraph.getGraphData();
				cleanNotAssociatedGraphElements(gData);
				element.addContent(GraphDataToXml.toElement(gData));
			}
			
			return element;
		}
		
		public override DialogicalFramework
			toDialogicalFramework(JDOMElement element)
		{
			DialogicalFramework df = base.toDialogicalFramework(element);
			
			JDOMElement child = element.getChild("graphdata");
			// graphdata is optional; without it, or for a model that is not a
			// DialogicalFrameworkGraph, the base result is returned unchanged.
			if (child != null && df is DialogicalFrameworkGraph) {
				DialogicalFrameworkGraph dfGraph = (DialogicalFrameworkGraph) df;
				GraphDataToXml.getDataFromElement(child, dfGraph);
				// Cleaning comes after loading so that elements the XML brought in without any
				// association are gone before the styler runs.
				cleanNotAssociatedGraphElements(dfGraph.getGraphData());
				DialogicalFrameworkStyler.style(dfGraph);
			}
			
			return df;
		}
		
		public override JDOMElement
			toElement(PerformativeStructure performativeStructure)
		{
			JDOMElement element = base.toElement(performativeStructure);
			
			if (element != null && performativeStructure is PerformativeStructureGraph) {
				PerformativeStructureGraph pfGraph = (PerformativeStructureGraph) performativeStructure;
				GraphData gData = pfGraph.getGraphData();
				// The same write order as for dialogical frameworks: clean the graph, then append
				// its XML.
				cleanNotAssociatedGraphElements(gData);
				element.addContent(GraphDataToXml.toElement(gData));
			}
			
			return element;
		}

		public override PerformativeStructure
			toPerformativeStructure(JDOMElement element)
		{
			PerformativeStructure pf = base.toPerformativeStructure(element);
			
			JDOMElement child = element.getChild("graphdata");
			if (child != null && pf is PerformativeStructureGraph) {
				PerformativeStructureGraph pfGraph = (PerformativeStructureGraph) pf;
				GraphDataToXml.getDataFromElement(child, pfGraph);
				// The same read order as for dialogical frameworks, ending with
				// PerformativeStructureStyler.
				cleanNotAssociatedGraphElements(pfGraph.getGraphData());
				PerformativeStructureStyler.style(pfGraph);
			}
			
			return pf;
		}
		
		public override JDOMElement toElement(SceneType sceneType)
		{
			JDOMElement element = base.toElement(sceneType);
			
			if (element != null && sceneType is SceneTypeGraph) {
				SceneTypeGraph sceneGraph = (SceneTypeGraph) sceneType;
				GraphData gData = sceneGraph.getGraphData();
				cleanNotAssociatedGraphElements(gData);
				element.addContent(GraphDataToXml.toElement(gData));
			}
			
			return element;
		}

		public override SceneType toSceneType(JDOMElement element)
		{
			SceneType scene = base.toSceneType(element);
			
			JDOMElement child = element.getChild("graphdata");
			if (child != null && scene is SceneTypeGraph) {
				SceneTypeGraph sceneGraph = (SceneTypeGraph) scene;
				GraphDataToXml.getDataFromElement(child, sceneGraph);
				// The same read order again, with SceneStyler as the last step.
				cleanNotAssociatedGraphElements(sceneGraph.getGraphData());
				SceneStyler.style(sceneGraph);
			}
			
			return scene;
		}
	}
}
