using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.content.xml
{
	/// <summary>
	/// Writes and reads a way attribute as
	/// <c>&lt;WayAttribute&gt;&lt;Destination/&gt;&lt;Role/&gt;&lt;SceneName/&gt;&lt;ConversationIds&gt;&lt;Identifier/&gt;…&lt;/ConversationIds&gt;&lt;Agents&gt;&lt;AgentAttribute/&gt;…&lt;/Agents&gt;&lt;/WayAttribute&gt;</c>.
	/// A create node way is a <c>CreateNodeWay</c> element with the same children plus
	/// <c>NodeType</c> and <c>NodeProperties</c> (one <c>Property name="…"</c> child holding
	/// the value written by the instance formatter, for each property).
	/// </summary>
	public class WayAttributeXml : java.lang.Object
	{
		public const string WAY_ATTRIBUTE_TAG = "WayAttribute";
		public const string CREATE_NODE_WAY_TAG = "CreateNodeWay";
		public const string DESTINATION_TAG = "Destination";
		public const string ROLE_TAG = "Role";
		public const string SCENE_NAME_TAG = "SceneName";
		public const string CONVERSATION_IDS_TAG = "ConversationIds";
		public const string IDENTIFIER_TAG = "Identifier";
		public const string AGENTS_TAG = "Agents";
		public const string NODE_TYPE_TAG = "NodeType";
		public const string NODE_PROPERTIES_TAG = "NodeProperties";
		public const string PROPERTY_TAG = "Property";
		public const string NAME_ATTRIBUTE = "name";

		/// <summary>
		/// Whether the element is a way: a WayAttribute or a CreateNodeWay element.
		/// </summary>
		public static bool isValidElementName(Element element)
		{
			return element != null && (WAY_ATTRIBUTE_TAG.Equals(element.getName()) || CREATE_NODE_WAY_TAG.Equals(element.getName()));
		}

		/// <summary>
		/// Returns null for a null way or node properties the instance formatter can not write.
		/// </summary>
		public static Element toElement(WayAttribute way)
		{
			if (way == null)
			{
				return null;
			}
			Element element = new Element(way is CreateNodeWay ? CREATE_NODE_WAY_TAG : WAY_ATTRIBUTE_TAG);
			ConversationAttributeXml.addText(element, DESTINATION_TAG, way.getDestination());
			ConversationAttributeXml.addText(element, ROLE_TAG, way.getRole());
			ConversationAttributeXml.addText(element, SCENE_NAME_TAG, way.getSceneName());
			long[] ids = way.getConversationIds();
			if (ids.Length > 0)
			{
				Element idsElement = new Element(CONVERSATION_IDS_TAG);
				for (int i = 0; i < ids.Length; i++)
				{
					ConversationAttributeXml.addText(idsElement, IDENTIFIER_TAG, java.lang.Long.toString(ids[i]));
				}
				element.addContent(idsElement);
			}
			AgentAttribute[] agents = way.getAgents();
			if (agents.Length > 0)
			{
				Element agentsElement = new Element(AGENTS_TAG);
				for (int i = 0; i < agents.Length; i++)
				{
					if (agents[i] != null)
					{
						agentsElement.addContent(AgentAttributeXml.toElement(agents[i]));
					}
				}
				element.addContent(agentsElement);
			}
			if (way is CreateNodeWay)
			{
				CreateNodeWay createNodeWay = (CreateNodeWay)way;
				ConversationAttributeXml.addText(element, NODE_TYPE_TAG, createNodeWay.getNodeType());
				java.util.Map properties = createNodeWay.getNodeProperties();
				if (properties != null)
				{
					Element propertiesElement = new Element(NODE_PROPERTIES_TAG);
					try
					{
						for (java.util.Iterator iterator = properties.keySet().iterator(); iterator.hasNext(); )
						{
							string key = (string)iterator.next();
							Element property = new Element(PROPERTY_TAG);
							property.setAttribute(NAME_ATTRIBUTE, key);
							property.addContent(SceneMessageXml.getInstanceFormatter().toElement(properties.get(key)));
							propertiesElement.addContent(property);
						}
					}
					catch (java.lang.IllegalArgumentException)
					{
						return null;
					}
					element.addContent(propertiesElement);
				}
			}
			return element;
		}

		/// <summary>
		/// Reads a WayAttribute element, or a CreateNodeWay element as a create node way; returns
		/// null for any other element or an identifier that is not a number.
		/// </summary>
		public static WayAttribute toWayAttribute(Element element)
		{
			if (element == null)
			{
				return null;
			}
			if (CREATE_NODE_WAY_TAG.Equals(element.getName()))
			{
				return toCreateNodeWay(element);
			}
			if (!WAY_ATTRIBUTE_TAG.Equals(element.getName()))
			{
				return null;
			}
			long[] ids = getConversationIds(element);
			AgentAttribute[] agents = getAgents(element);
			if (ids == null || agents == null)
			{
				return null;
			}
			return new WayAttribute(element.getChildText(DESTINATION_TAG), element.getChildText(ROLE_TAG), element.getChildText(SCENE_NAME_TAG), ids, agents);
		}

		/// <summary>
		/// Reads a CreateNodeWay element; returns null for any other element or node properties
		/// the instance formatter can not read.
		/// </summary>
		public static CreateNodeWay toCreateNodeWay(Element element)
		{
			if (element == null || !CREATE_NODE_WAY_TAG.Equals(element.getName()))
			{
				return null;
			}
			AgentAttribute[] agents = getAgents(element);
			if (agents == null)
			{
				return null;
			}
			java.util.Map properties = null;
			Element propertiesElement = element.getChild(NODE_PROPERTIES_TAG);
			if (propertiesElement != null)
			{
				properties = new java.util.HashMap();
				try
				{
					for (java.util.Iterator iterator = propertiesElement.getChildren(PROPERTY_TAG).iterator(); iterator.hasNext(); )
					{
						Element property = (Element)iterator.next();
						object value = property.getChildren().isEmpty() ? null : SceneMessageXml.getInstanceFormatter().toInstance((Element)property.getChildren().get(0));
						properties.put(property.getAttributeValue(NAME_ATTRIBUTE), value);
					}
				}
				catch (java.lang.IllegalArgumentException)
				{
					return null;
				}
			}
			return new CreateNodeWay(element.getChildText(ROLE_TAG), element.getChildText(SCENE_NAME_TAG), element.getChildText(NODE_TYPE_TAG), agents, properties);
		}

		/// <returns> the ids (empty when there are none), or null when one is not a number </returns>
		private static long[] getConversationIds(Element element)
		{
			Element idsElement = element.getChild(CONVERSATION_IDS_TAG);
			if (idsElement == null)
			{
				return new long[0];
			}
			java.util.List children = idsElement.getChildren(IDENTIFIER_TAG);
			long[] ids = new long[children.size()];
			try
			{
				for (int i = 0; i < ids.Length; i++)
				{
					ids[i] = java.lang.Long.parseLong(((Element)children.get(i)).getTextTrim());
				}
			}
			catch (java.lang.NumberFormatException)
			{
				return null;
			}
			return ids;
		}

		/// <returns> the agents (empty when there are none), or null when one can not be read </returns>
		private static AgentAttribute[] getAgents(Element element)
		{
			Element agentsElement = element.getChild(AGENTS_TAG);
			if (agentsElement == null)
			{
				return new AgentAttribute[0];
			}
			java.util.List children = agentsElement.getChildren();
			AgentAttribute[] agents = new AgentAttribute[children.size()];
			for (int i = 0; i < agents.Length; i++)
			{
				agents[i] = AgentAttributeXml.toAgentAttribute((Element)children.get(i));
				if (agents[i] == null)
				{
					return null;
				}
			}
			return agents;
		}
	}
}
