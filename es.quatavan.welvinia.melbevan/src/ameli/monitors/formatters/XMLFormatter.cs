using System;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.formatters
{
	/// <summary>
	/// Formats a monitor event as a JDOM element and back. The element is named after the simple
	/// class name of the event (e.g. <c>EnteredSceneEvent</c>) and holds one child per property
	/// plus <c>timeStamp</c>; each event family is written by its formatter of
	/// <c>formatters.xml</c>, the most specific family first.
	/// </summary>
	public class XMLFormatter : java.lang.Object, MonitorEventFormatter
	{
		public const string PLATFORM = "platform";
		public const string AGENT = "agent";
		public const string EINSTITUTION = "eInstitution";
		public const string PERFORMATIVESTRUCTUREREF = "performativeStructureRef";
		public const string MY_CONVERSATION_REF = "MyConversationRef";
		public const string TIME_STAMP = "timeStamp";

		/// <summary>
		/// The simple name of a class: "a.b.EnteredSceneEvent" gives "EnteredSceneEvent".
		/// </summary>
		public static string getName(java.lang.Class clazz)
		{
			string name = clazz.getName();
			return name.Substring(name.LastIndexOf('.') + 1);
		}

		/// <summary>
		/// Adds a child with the value as text; a null value adds nothing. Returns the element, or
		/// null for a null element or name.
		/// </summary>
		public static Element addChild(Element element, string name, string value)
		{
			if (element == null || name == null)
			{
				return null;
			}
			if (value != null)
			{
				element.addContent(new Element(name).setText(value));
			}
			return element;
		}

		/// <summary>
		/// Adds the time stamp of the event as a <c>timeStamp</c> child.
		/// </summary>
		public static Element addTimeStamp(Element element, MonitorEvent @event)
		{
			if (element == null || @event == null)
			{
				return null;
			}
			return addChild(element, TIME_STAMP, java.lang.Long.toString(@event.getTimeStamp()));
		}

		/// <summary>
		/// Sets the time stamp of the event from the <c>timeStamp</c> child; false when it is
		/// missing or not a number.
		/// </summary>
		public static bool setTimeStamp(MonitorEvent @event, Element element)
		{
			if (@event == null || element == null)
			{
				return false;
			}
			string text = element.getChildTextTrim(TIME_STAMP);
			if (text == null)
			{
				return false;
			}
			try
			{
				@event.setTimeStamp(java.lang.Long.parseLong(text));
			}
			catch (java.lang.NumberFormatException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the element of the event, or null for an event no formatter knows.
		/// </summary>
		public virtual object format(MonitorEvent @event)
		{
			if (@event is MovementEvent)
			{
				return XMLMovementEventFormatter.toElement((MovementEvent)@event);
			}
			if (@event is ConversationEvent)
			{
				return XMLConversationEventFormatter.toElement((ConversationEvent)@event);
			}
			if (@event is PerformativeStructureMonitorEvent)
			{
				return XMLPerformativeStructureMonitorEventFormatter.toElement((PerformativeStructureMonitorEvent)@event);
			}
			if (@event is EInstitutionMonitorEvent)
			{
				return XMLEInstitutionMonitorEventFormatter.toElement((EInstitutionMonitorEvent)@event);
			}
			if (@event is FederationMonitorEvent)
			{
				return XMLFederationMonitorEventFormatter.toElement((FederationMonitorEvent)@event);
			}
			if (@event is PlatformMonitorEvent)
			{
				return XMLPlatformMonitorEventFormatter.toElement((PlatformMonitorEvent)@event);
			}
			return null;
		}

		/// <summary>
		/// Returns the event of an element, or null for anything no formatter knows.
		/// </summary>
		public virtual MonitorEvent unformat(object @object)
		{
			if (!(@object is Element))
			{
				return null;
			}
			Element element = (Element)@object;
			MonitorEvent @event = XMLConversationEventFormatter.toConversationEvent(element);
			if (@event == null)
			{
				@event = XMLMovementEventFormatter.toMovementEvent(element);
			}
			if (@event == null)
			{
				@event = XMLPerformativeStructureMonitorEventFormatter.toPerformativeStructureMonitorEvent(element);
			}
			if (@event == null)
			{
				@event = XMLEInstitutionMonitorEventFormatter.toEInstitutionMonitorEvent(element);
			}
			if (@event == null)
			{
				@event = XMLFederationMonitorEventFormatter.toFederationMonitorEvent(element);
			}
			if (@event == null)
			{
				@event = XMLPlatformMonitorEventFormatter.toPlatformMonitorEvent(element);
			}
			return @event;
		}
	}
}
