using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.content.xml
{
	/// <summary>
	/// Writes and reads an agent attribute as
	/// <c>&lt;AgentAttribute&gt;&lt;Name&gt;bob&lt;/Name&gt;&lt;Role&gt;buyer&lt;/Role&gt;&lt;/AgentAttribute&gt;</c>;
	/// a null name or role is left out and reads back as null.
	/// </summary>
	public class AgentAttributeXml : java.lang.Object
	{
		public const string AGENT_ATTRIBUTE_TAG = "AgentAttribute";
		public const string NAME_TAG = "Name";
		public const string ROLE_TAG = "Role";

		/// <summary>
		/// Returns null for a null attribute.
		/// </summary>
		public static Element toElement(AgentAttribute agent)
		{
			if (agent == null)
			{
				return null;
			}
			Element element = new Element(AGENT_ATTRIBUTE_TAG);
			ConversationAttributeXml.addText(element, NAME_TAG, agent.getName());
			ConversationAttributeXml.addText(element, ROLE_TAG, agent.getRole());
			return element;
		}

		/// <summary>
		/// Returns null for a null element or one of another name.
		/// </summary>
		public static AgentAttribute toAgentAttribute(Element element)
		{
			if (element == null || !AGENT_ATTRIBUTE_TAG.Equals(element.getName()))
			{
				return null;
			}
			return new AgentAttribute(element.getChildText(NAME_TAG), element.getChildText(ROLE_TAG));
		}
	}
}
