/*
 * Converts a whole graph to and from a JDOM element named "graphdata". Shared attributes such as
 * id and colours go on that element through GraphElementXml, and GraphNodeXml and GraphEdgeXml
 * write or read one child per node and per edge. Writing puts all node children before all edge
 * children, and reading adds every node to the GraphData before any edge.
 */
using System;

using org.jdom;
using es.quatavan.welvinia.melbevan.common.grapheditor.xml;


namespace es.quatavan.welvinia.melbevan.common.grapheditor.xml
{
public class GraphDataXml : java.lang.Object
{
	public const String ELEMENTNAME = "graphdata";

	public static void setDataToElement(Element el, GraphData gData) 
	{
		if (el == null || gData == null) 
		{
			return;
		}
		
		// The base attributes are set on el itself, so the graph's own id and colours sit on the
		// graphdata element beside its node and edge children.
		GraphElementXml.setDataToElement(el, gData);
		
		java.util.Iterator iter = gData.getNodeTable().values().iterator();
		while (iter.hasNext()) 
		{
			GraphNode gNode = (GraphNode)iter.next();
			org.jdom.Element gNodeEl = GraphNodeXml.toElement(gNode);
			if (gNodeEl != null) 
			{
				el.addContent(gNodeEl);
			}
		}
		
		iter = gData.getEdgeTable().values().iterator();
		while (iter.hasNext())
		{
			GraphEdge gEdge = (GraphEdge)iter.next();
			org.jdom.Element gEdgeEl = GraphEdgeXml.toElement(gEdge);
			// A child is appended only when the converter returns one.
			if (gEdgeEl != null) 
			{
				el.addContent(gEdgeEl);
			}
		}	
	}
	
	public static void getDataFromElement(Element el, GraphData gData) 
	{
		if (el == null || gData == null) 
		{
			return;
		}

		GraphElementXml.getDataFromElement(el, gData);

		// getChildren with a name returns only direct children of that name, so other child
		// elements are skipped.
		java.util.List children = el.getChildren(GraphNodeXml.ELEMENTNAME);
		java.util.Iterator iter = children.iterator();
		while (iter.hasNext())
		{
			org.jdom.Element childEl = (org.jdom.Element)iter.next();
			GraphNode gNode = GraphNodeXml.readElement(childEl);
			if (gNode != null) 
			{
				gData.addNode(gNode);
			}
		}

		children = el.getChildren(GraphEdgeXml.ELEMENTNAME);
		iter = children.iterator();
		while (iter.hasNext()) 
		{
			org.jdom.Element childEl = (org.jdom.Element)iter.next();
			GraphEdge gEdge = GraphEdgeXml.readElement(childEl);
			if (gEdge != null) 
			{
				gData.addEdge(gEdge);
			}
		}		
	}
	
	public static org.jdom.Element toElement(GraphData gData) 
	{
		org.jdom.Element el = new org.jdom.Element(ELEMENTNAME);
		setDataToElement(el, gData);
		return el;
	}
	
	public static GraphData readElement(org.jdom.Element el) 
	{
		GraphData gData = new GraphData();
		// The new GraphData is dropped when the name does not match, so the caller gets null for
		// any element not named "graphdata".
		if (!ELEMENTNAME.Equals(el.getName())) 
		{
			return null;
		}
		getDataFromElement(el, gData);
		return gData;
	}

	public GraphDataXml()
	{
	}
}

}
