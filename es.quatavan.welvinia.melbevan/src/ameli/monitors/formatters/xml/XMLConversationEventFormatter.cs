/*
 * Converts conversation monitor events to JDOM elements and back. Encoding starts in buildElement,
 * which names a new element after the event's class for eight known event types. It then adds
 * type-specific children: the changed property, or the scene state with any message and failure
 * reason. The conversation attribute follows, and the shared properties come last, through the
 * performative-structure formatter. Decoding mirrors this: buildEvent picks the event class from
 * the element name, then the set* helpers fill fields from the matching children. When a helper
 * cannot convert its part, it gives null or false, and decoding then returns null.
 */
using System;

using org.jdom;

using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml
{
	/// <summary>
	/// Its format and unformat overrides accept only ConversationEvent and Element input, and
	/// return null for anything else.
	/// </summary>
	public class XMLConversationEventFormatter : XMLFormatter
	{

		/// <summary>
		/// Name of the child element that holds a scene state event's state. toElement writes it
		/// and toConversationEvent reads it back as trimmed text, so both sides depend on this one
		/// name.
		/// </summary>
		public const string STATE = "state";

		//////////////////////////////////////////////////////////////////////
		//
		// STATIC FUNCTIONS TO CONTRUCT ELEMENTS FROM OBJECTS
		//
		//////////////////////////////////////////////////////////////////////

		public static Element addMessage(Element element, SceneMessageEvent @event)
		{
			// When either argument is missing it returns null rather than the element, and the
			// addConversation call that follows in toElement then also returns null.
			if (element == null || @event == null)
			{
				return null;
			}
			SceneMessage msg = @event.getMessage();
			// An event without a message gets no SceneMessage child but is still returned; only a
			// message that fails to convert is treated as an error.
			if (msg != null)
			{
				Element msgElement = SceneMessageXml.toElement(msg);
				if (msgElement == null)
				{
					return null;
				}
				element.getChildren().add(msgElement);
			}

			// Only a failed-say event carries a reason, which is appended after the message;
			// setMessage reads it back from a child named Reason.
			if (@event is SayMessageFailedEvent)
			{
				Reason reason = ((SayMessageFailedEvent) @event).getReason();
				if (reason != null)
				{
					Element reasonElement = ReasonXml.toElement(reason);
					if (reasonElement == null)
					{
						return null;
					}
					element.getChildren().add(reasonElement);
				}
			}
			return element;
		}

		public static Element addConversation(Element element, ConversationEvent @event)
		{
			if (element == null || @event == null)
			{
				return null;
			}
			ConversationAttribute conv = @event.getConversation();
			// A missing conversation attribute is not an error: the element is returned without
			// that child.
			if (conv != null)
			{
				Element convElement = ConversationAttributeXml.toElement(conv);
				if (convElement == null)
				{
					return null;
				}
				element.getChildren().add(convElement);
			}
			return element;
		}

		/// <param name="event"> MonitorEvent
		/// </param>
		/// <param name="element"> Element
		/// </param>
		/// <returns> false if there was a problem serialising the message
		/// 
		///  </returns>
		public static bool setConversation(ConversationEvent @event, Element element)
		{
			if (@event == null || element == null)
			{
				return false;
			}
			// If there is no ConversationAttribute child, the event is left unchanged and true is
			// returned, so only a child that fails to convert yields false.
			Element convElement = element.getChild("ConversationAttribute");
			if (convElement != null)
			{
				ConversationAttribute conv = ConversationAttributeXml.toConversationAttribute(convElement);
				if (conv == null)
				{
					return false;
				}
				@event.setConversation(conv);
			}
			return true;
		}

		/// <param name="event"> MonitorEvent
		/// </param>
		/// <param name="element"> Element
		/// </param>
		/// <returns> false if there was a problem serialising the message
		/// 
		///  </returns>
		public static bool setMessage(SceneMessageEvent @event, Element element)
		{
			if (@event == null || element == null)
			{
				return false;
			}
			// Same rule as setConversation: an absent SceneMessage child leaves the message unset,
			// while a child that cannot be converted returns false before the Reason child is
			// looked at.
			Element msgElement = element.getChild("SceneMessage");
			if (msgElement != null)
			{
				SceneMessage msg = SceneMessageXml.toSceneMessage(msgElement);
				if (msg == null)
				{
					return false;
				}
				@event.setMessage(msg);
			}

			if (@event is SayMessageFailedEvent)
			{
				// The variable is reused for the Reason child, which is read only for failed-say
				// events.
				msgElement = element.getChild("Reason");
				if (msgElement != null)
				{
					Reason reason = ReasonXml.toReason(msgElement);
					if (reason == null)
					{
						return false;
					}
					((SayMessageFailedEvent) @event).setReason(reason);
				}
			}
			return true;

		}

		/// <param name="event"> MonitorEvent
		/// </param>
		/// <returns> Element that is the event serialised in XML format
		///  </returns>
		public static Element toElement(ConversationEvent @event)
		{
			// This is null for any event type outside the eight that buildElement accepts, so such
			// events produce no element.
			Element element = buildElement(@event);
			if (element == null)
			{
				return null;
			}
			// A changed-property event takes only this branch and so never gets a state child.
			// addChangedProperty adds its children to element in place, so its return value is not
			// needed here.
			if (@event is ChangedConversationPropertyValueEvent)
			{
				XMLEInstitutionMonitorEventFormatter.addChangedProperty(element, (ChangedConversationPropertyValueEvent) @event);
			}
			else if (@event is SceneStateEvent)
			{
				// Scene message events are also scene state events, so they get the state child
				// first and then the message and reason.
				element = addChild(element, STATE, ((SceneStateEvent) @event).getState());
				if (@event is SceneMessageEvent)
				{
					element = addMessage(element, (SceneMessageEvent) @event);
				}
			}
			// The conversation attribute and the shared properties are added for every built type,
			// after the type-specific children.
			element = addConversation(element, @event);
			return XMLPerformativeStructureMonitorEventFormatter.addProperties(element, @event);
		}


		//////////////////////////////////////////////////////////////////////
		//
		// STATIC FUNCTIONS TO CONTRUCT OBJECTS FROM ELEMENTS
		//
		//////////////////////////////////////////////////////////////////////

		/// <param name="element"> Element
		/// </param>
		/// <returns> MonitorEvent
		///  </returns>
		public static ConversationEvent toConversationEvent(Element element)
		{
			// Null comes back for a missing element or for a name that matches none of the known
			// classes.
			ConversationEvent @event = buildEvent(element);
			if (@event == null)
			{
				return null;
			}
			// If the changed property cannot be read, for example when the propertyValue child
			// holds no element, the whole decode returns null.
			if (@event is ChangedConversationPropertyValueEvent && !XMLEInstitutionMonitorEventFormatter.setChangedProperty((ChangedConversationPropertyValueEvent) @event, element))
			{
				return null;
			}
			if (@event is SceneStateEvent)
			{
				((SceneStateEvent) @event).setState(element.getChildTextTrim(STATE));
				if (@event is SceneMessageEvent && !setMessage((SceneMessageEvent) @event, element))
				{
					return null;
				}
			}
			// The || chain stops at the first helper that returns false, so the remaining parts
			// are not read once one part fails.
			if (!setConversation(@event, element) || !XMLPerformativeStructureMonitorEventFormatter.setProperties(@event, element) || !XMLEInstitutionMonitorEventFormatter.setProperties(@event, element))
			{
				return null;
			}
			return @event;
		}

		protected internal static Element buildElement(ConversationEvent @event)
		{
			// This list must match the names buildEvent recognises, so that an element written by
			// toElement can be read back.
			if (@event is StartedSceneEvent || @event is FinishedSceneEvent || @event is StartedTransitionEvent || @event is FinishedTransitionEvent || @event is SceneTimeoutEvent || @event is SaidMessageEvent || @event is SayMessageFailedEvent || @event is ChangedConversationPropertyValueEvent)
			{
				return new Element(getName(@event.GetType()));
			}
			return null;
		}

		protected internal static ConversationEvent buildEvent(Element element)
		{
			if (element == null)
			{
				return null;
			}
			string name = element.getName();
			if (name == null)
			{
				return null;
			}
			// Each test compares the element name with the name getName gives for a class, the
			// same derivation buildElement uses when writing.
			if (getName(typeof(StartedSceneEvent)).Equals(name))
			{
				return new StartedSceneEvent();
			}
			if (getName(typeof(FinishedSceneEvent)).Equals(name))
			{
				return new FinishedSceneEvent();
			}
			if (getName(typeof(StartedTransitionEvent)).Equals(name))
			{
				return new StartedTransitionEvent();
			}
			if (getName(typeof(FinishedTransitionEvent)).Equals(name))
			{
				return new FinishedTransitionEvent();
			}
			if (getName(typeof(SceneTimeoutEvent)).Equals(name))
			{
				return new SceneTimeoutEvent();
			}
			if (getName(typeof(SaidMessageEvent)).Equals(name))
			{
				return new SaidMessageEvent();
			}
			if (getName(typeof(SayMessageFailedEvent)).Equals(name))
			{
				return new SayMessageFailedEvent();
			}
			if (getName(typeof(ChangedConversationPropertyValueEvent)).Equals(name))
			{
				return new ChangedConversationPropertyValueEvent();
			}
			return null;
		}

		public XMLConversationEventFormatter()
		{
		}


		//////////////////////////////////////////////////////////////////////
		//
		// FUNCTIONS DEFINED IN XMLFormatter (OVERRIDE)
		//
		//////////////////////////////////////////////////////////////////////

		public override object format(MonitorEvent @event)
		{
			// Other monitor events give null instead of an exception.
			if (@event is ConversationEvent)
			{
				return toElement((ConversationEvent) @event);
			}
			return null;
		}


		//////////////////////////////////////////////////////////////////////
		//
		// METHODS TO BE IMPLEMENTED BY THE SUBCLASSES
		//
		//////////////////////////////////////////////////////////////////////

		/// <returns> MonitorEvent
		///  </returns>
		public override MonitorEvent unformat(object @object)
		{
			// Input that is not an element gives null; an element is decoded by
			// toConversationEvent.
			if (@object is Element)
			{
				Element element = (Element) @object;
				return toConversationEvent(element);
			}
			return null;
		}

	}

}
