using org.jdom;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.grapheditor.xml;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.grapheditor.xml
{
	/// <summary>
	/// Layout of a component graph in the specification (the graphdata element). Each node and
	/// edge is written with the name of the element it draws (userid) and linked again to the
	/// element of that name when read: roles and role relations, states and arcs, or
	/// performative structure nodes and arcs.
	/// </summary>
	public sealed class GraphDataToXml
	{
		private GraphDataToXml()
		{
		}

		public static Element toElement(GraphData graphData)
		{
			java.util.Iterator i = graphData.getNodeTable().values().iterator();
			while (i.hasNext())
			{
				nameUser((GraphElement) i.next());
			}
			i = graphData.getEdgeTable().values().iterator();
			while (i.hasNext())
			{
				nameUser((GraphElement) i.next());
			}
			return GraphDataXml.toElement(graphData);
		}

		public static void getDataFromElement(Element element, EIGraphComponent component)
		{
			GraphData graphData = new GraphData();
			GraphDataXml.getDataFromElement(element, graphData);
			java.util.List nodeUsers = null;
			java.util.List edgeUsers = null;
			if (component is DialogicalFramework)
			{
				nodeUsers = ((DialogicalFramework) component).getRoles();
				edgeUsers = ((DialogicalFramework) component).getRoleRelations();
			}
			else if (component is SceneType)
			{
				nodeUsers = ((SceneType) component).getStates();
				edgeUsers = ((SceneType) component).getArcs();
			}
			else if (component is PerformativeStructure)
			{
				nodeUsers = ((PerformativeStructure) component).getNodes();
				edgeUsers = ((PerformativeStructure) component).getArcs();
			}
			java.util.Iterator i = graphData.getNodeTable().values().iterator();
			while (i.hasNext())
			{
				linkUser((GraphElement) i.next(), nodeUsers);
			}
			i = graphData.getEdgeTable().values().iterator();
			while (i.hasNext())
			{
				linkUser((GraphElement) i.next(), edgeUsers);
			}
			component.setGraphData(graphData);
		}

		private static void nameUser(GraphElement graphElement)
		{
			if (graphElement.getUserObject() is Named)
			{
				graphElement.setUserId(((Named) graphElement.getUserObject()).getName());
			}
		}

		private static void linkUser(GraphElement graphElement, java.util.List users)
		{
			string name = graphElement.getUserId();
			for (int i = 0; name != null && users != null && i < users.size(); i++)
			{
				if (name.Equals(((Named) users.get(i)).getName()))
				{
					graphElement.setUserObject(users.get(i));
					return;
				}
			}
		}
	}
}
