/*
 * Converts scene-instance query events to and from JDOM XML elements. Writing builds a
 * SceneInstancesEvent element with one SceneName child per scene, an optional psInstance child
 * that holds the performative structure instance, and a timestamp. Reading reverses this. Both
 * directions give null when the conversation attribute conversion or the timestamp step fails, and
 * reading accepts only the SceneInstancesEvent tag.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using java.lang;
using org.jdom;
using System;


namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml
{
	public class QueryEventXml : java.lang.Object
	{
		public const string SCENE_INSTANCES_TAG = "SceneInstancesEvent";
		public const string SCENE_NAME_TAG = "SceneName";
		public const string PS_INSTANCE_TAG = "psInstance";

		/// <summary>
		/// Only SceneInstancesEvent can be serialised; any other QueryEvent subtype yields null, as
		/// null input does.
		/// </summary>
		public static Element toElement(QueryEvent @event)
		{
			return @event != null ? (@event is SceneInstancesEvent ? createElement((SceneInstancesEvent)@event) : null) : null;
		}

		/// <summary>
		/// The root's tag must be SceneInstancesEvent; any other tag gives null.
		/// </summary>
		public static QueryEvent toQueryEvent(Element root)
		{
			return createSceneInstancesEvent(root);
		}

		protected internal static Element createElement(SceneInstancesEvent @event)
		{
			Element element = new Element(SCENE_INSTANCES_TAG);
			if (@event.getScenes() != null && @event.getScenes().Length != 0)
			{
				for (int index = 0; index < @event.getScenes().Length; ++index)
				{
					Element child = new Element(SCENE_NAME_TAG);
					// A null scene still adds an empty SceneName element, so element positions
					// match array positions. On reading, that element comes back as an empty
					// string, not null.
					if (@event.getScenes()[index] != null)
						child = child.setText(@event.getScenes()[index]);
					element.addContent(child);
				}
			}
			ConversationAttribute performativeStructureInstance = @event.getPerformativeStructureInstance();
			if (performativeStructureInstance != null)
			{
				Element child = ConversationAttributeXml.toElement(performativeStructureInstance);
				if (child != null)
				{
					// Renamed so that createSceneInstancesEvent can find it by PS_INSTANCE_TAG.
					child.setName(PS_INSTANCE_TAG);
					element.addContent(child);
				}
				else
					return null;
			}
			return EInstitutionEventXml.addTimeStamp(@event, element);
		}

		protected internal static SceneInstancesEvent createSceneInstancesEvent(Element root)
		{
			if (root == null || !java.lang.String.instancehelper_equals(SCENE_INSTANCES_TAG, root.getName()))
				return null;
			DefaultSceneInstancesEvent instancesEvent = new DefaultSceneInstancesEvent();
			java.util.List children = root.getChildren(SCENE_NAME_TAG);
			if (children != null && !children.isEmpty())
			{
				string[] scenes = new string[children.size()];
				for (int index = 0; index < scenes.Length; ++index)
					scenes[index] = ((Element)children.get(index)).getTextTrim();
				instancesEvent.setScenes(scenes);
			}
			Element child1 = root.getChild(PS_INSTANCE_TAG);
			if (child1 != null)
			{
				// The tag is set to ConversationAttribute before parsing, which changes the
				// caller's element in place.
				child1.setName("ConversationAttribute");
				ConversationAttribute conversationAttribute = ConversationAttributeXml.toConversationAttribute(child1);
				if (conversationAttribute == null)
					return null;
				instancesEvent.setPerformativeStructureInstance(conversationAttribute);
			}
			return !EInstitutionEventXml.setTimeStamp(root, instancesEvent) ? null : (SceneInstancesEvent)instancesEvent;
		}
	}
}
