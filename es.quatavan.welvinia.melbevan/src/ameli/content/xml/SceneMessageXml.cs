using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model.impl;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.content.xml
{
	/// <summary>
	/// Writes and reads a scene message as
	/// <c>&lt;SceneMessage&gt;&lt;particle/&gt;&lt;sender&gt;&lt;AgentAttribute/&gt;&lt;/sender&gt;&lt;receiver&gt;&lt;AgentAttribute/&gt;&lt;/receiver&gt;&lt;content&gt;instance&lt;/content&gt;&lt;/SceneMessage&gt;</c>;
	/// the content is written by the instance formatter of the model (a function instance, a
	/// data type instance, a list or a plain value). Null parts are left out.
	/// </summary>
	public class SceneMessageXml : java.lang.Object
	{
		public const string SCENE_MESSAGE_TAG = "SceneMessage";
		public const string PARTICLE_TAG = "particle";
		public const string SENDER_TAG = "sender";
		public const string RECEIVER_TAG = "receiver";
		public const string CONTENT_TAG = "content";

		internal static XMLInstanceFormatter getInstanceFormatter()
		{
			return new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories()).getXMLInstanceFormatter();
		}

		/// <summary>
		/// Returns null for a null message or a content the instance formatter can not write.
		/// </summary>
		public static Element toElement(SceneMessage message)
		{
			if (message == null)
			{
				return null;
			}
			Element element = new Element(SCENE_MESSAGE_TAG);
			ConversationAttributeXml.addText(element, PARTICLE_TAG, message.getParticle());
			addAgent(element, SENDER_TAG, message.getSender());
			addAgent(element, RECEIVER_TAG, message.getReceiver());
			if (message.getContent() != null)
			{
				try
				{
					element.addContent(new Element(CONTENT_TAG).addContent(getInstanceFormatter().toElement(message.getContent())));
				}
				catch (java.lang.IllegalArgumentException)
				{
					return null;
				}
			}
			return element;
		}

		private static void addAgent(Element element, string name, AgentAttribute agent)
		{
			if (agent != null)
			{
				element.addContent(new Element(name).addContent(AgentAttributeXml.toElement(agent)));
			}
		}

		/// <summary>
		/// Returns null for a null element, one of another name, or a content the instance
		/// formatter can not read.
		/// </summary>
		public static SceneMessage toSceneMessage(Element element)
		{
			if (element == null || !SCENE_MESSAGE_TAG.Equals(element.getName()))
			{
				return null;
			}
			object content = null;
			Element contentElement = element.getChild(CONTENT_TAG);
			if (contentElement != null && !contentElement.getChildren().isEmpty())
			{
				try
				{
					content = getInstanceFormatter().toInstance((Element)contentElement.getChildren().get(0));
				}
				catch (java.lang.IllegalArgumentException)
				{
					return null;
				}
			}
			return new SceneMessage(element.getChildText(PARTICLE_TAG), getAgent(element, SENDER_TAG), getAgent(element, RECEIVER_TAG), content);
		}

		private static AgentAttribute getAgent(Element element, string name)
		{
			Element child = element.getChild(name);
			return child == null ? null : AgentAttributeXml.toAgentAttribute(child.getChild(AgentAttributeXml.AGENT_ATTRIBUTE_TAG));
		}
	}
}
