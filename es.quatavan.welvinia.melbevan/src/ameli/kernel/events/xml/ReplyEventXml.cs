/*
 * Converts reply events to and from JDOM XML elements. Writing first picks a root element: either
 * CurrentSceneInstancesEvent, which lists instance numbers for each scene, or a plain ReplyEvent.
 * addQuery then wraps the answered query, serialised by QueryEventXml, in an Action child, and a
 * timestamp is added last. Reading dispatches on the root tag, recovers the query from the first
 * child of Action and reads the timestamp. It returns null when a required part is missing or
 * malformed.
 */
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using java.lang;
using java.util;
using org.jdom;
using System;


namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml
{
	public class ReplyEventXml : java.lang.Object
	{
		public const string REPLY_EVENT_TAG = "ReplyEvent";
		public const string CURRENT_SCENE_INSTANCES_TAG = "CurrentSceneInstancesEvent";
		public const string QUERY_TAG = "Action";
		public const string INSTANCE_TAG = "instance";
		public const string CURRENT_INSTANCES_TAG = "CurrentInstances";

		/// <summary>
		/// Each step works on the element returned by the step before it. addQuery returns null
		/// when the query cannot be serialised, for example when it is not a SceneInstancesEvent.
		/// </summary>
		public static Element toElement(ReplyEvent @event)
		{
			if (@event == null)
				return null;
			Element element = createElement(@event);
			Element root1 = addQuery(@event, element);
			return EInstitutionEventXml.addTimeStamp(@event, root1);
		}

		public static ReplyEvent toReplyEvent(Element root)
		{
			if (root == null || root.getName() == null)
				return null;
			string name = root.getName();
			if (java.lang.String.instancehelper_equals(CURRENT_SCENE_INSTANCES_TAG, name))
				return createCurrentSceneInstancesEvent(root);
			if (java.lang.String.instancehelper_equals(REPLY_EVENT_TAG, name))
			{
				DefaultReplyEvent @event = new DefaultReplyEvent();
				// A plain ReplyEvent needs both a parsable query under Action and a timestamp; if
				// either fails, the result is null.
				return !ReplyEventXml.setQuery(root, @event) || !EInstitutionEventXml.setTimeStamp(root, @event) ? null : (ReplyEvent)@event;
			}
			else
				return null;
		}

		protected internal static Element createElement(ReplyEvent @event)
		{
			return @event is CurrentSceneInstancesEvent ? createElement((CurrentSceneInstancesEvent)@event) : new Element(REPLY_EVENT_TAG);
		}

		public static Element addQuery(ReplyEvent @event, Element root)
		{
			if (@event == null || root == null)
				return null;
			Element element1 = QueryEventXml.toElement(@event.getQuery());
			if (element1 == null)
				return null;
			Element element2 = new Element(QUERY_TAG);
			element2.addContent(element1);
			root.addContent(element2);
			return root;
		}

		protected internal static CurrentSceneInstancesEvent createCurrentSceneInstancesEvent(Element root)
		{
			DefaultCurrentSceneInstancesEvent instancesEvent = new DefaultCurrentSceneInstancesEvent(null, new Hashtable());
			((ReplyEvent)instancesEvent).setQuery(ReplyEventXml.extractQuery(root));
			java.util.List children1 = root.getChildren(CURRENT_INSTANCES_TAG);
			if (children1 != null && !children1.isEmpty())
			{
				java.util.Iterator iterator = children1.iterator();
				while (iterator.hasNext())
				{
					Element element = (Element)iterator.next();
					string childTextTrim = element.getChildTextTrim(QueryEventXml.SCENE_NAME_TAG);
					// A CurrentInstances block without a SceneName child rejects the whole event.
					if (childTextTrim == null)
						return null;
					java.util.List children2 = element.getChildren(INSTANCE_TAG);
					// getChildren gives an empty list when there are no instance children, so a
					// scene can map to a zero-length array.
					long[] instances = new long[children2.size()];
					for (int index = 0; index < instances.Length; ++index)
					{
						try
						{
							instances[index] = Long.parseLong(((Element)children2.get(index)).getTextTrim());
						}
						catch (NumberFormatException)
						{
							// A single non-numeric instance, such as text "12a", makes the whole
							// event null instead of being skipped.
							return null;
						}
					}
					instancesEvent.putInstances(childTextTrim, instances);
				}
			}
			return !EInstitutionEventXml.setTimeStamp(root, instancesEvent) ? null : (CurrentSceneInstancesEvent)instancesEvent;
		}

		public static bool setQuery(Element root, ReplyEvent @event)
		{
			if (@event == null)
				return false;
			QueryEvent queryEvent = ReplyEventXml.extractQuery(root);
			if (queryEvent == null)
				return false;
			@event.setQuery(queryEvent);
			return true;
		}

		protected internal static QueryEvent extractQuery(Element root)
		{
			if (root == null || root.getChild(QUERY_TAG) == null)
				return null;
			java.util.List children = root.getChild(QUERY_TAG).getChildren();
			// Only the first child of Action is read; any further children are ignored.
			return children.isEmpty() ? null : QueryEventXml.toQueryEvent((Element)children.get(0));
		}

		protected internal static Element createElement(CurrentSceneInstancesEvent @event)
		{
			Element element1 = new Element(CURRENT_SCENE_INSTANCES_TAG);
			QueryEvent query = @event.getQuery();
			// Scene names come from the query, so without a SceneInstancesEvent query there is
			// nothing to list and null is returned.
			if (query == null || !(query is SceneInstancesEvent))
				return null;
			string[] strArray = ((SceneInstancesEvent)query).getScenes();
			if (strArray != null)
			{
				for (int i = 0; i < strArray.Length; ++i)
				{
					long[] instances = @event.getInstances(strArray[i]);
					// Scenes whose lookup returns null are left out. Example: scenes ["a", "b"],
					// with a giving [3, 7] and b giving null, produce one CurrentInstances holding
					// SceneName a, instance 3 and instance 7.
					if (instances != null)
					{
						Element element2 = new Element(CURRENT_INSTANCES_TAG);
						Element element3 = new Element(QueryEventXml.SCENE_NAME_TAG);
						Element element4 = element3.setText(strArray[i]);
						element2.addContent(element3);
						for (int index = 0; index < instances.Length; ++index)
						{
							Element element5 = new Element(INSTANCE_TAG);
							Element text = element5.setText(Long.toString(instances[index]));
							element2.addContent(element5);
						}
						element1.addContent(element2);
					}
				}
			}
			return element1;
		}
	}
}
