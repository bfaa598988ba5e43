/*
 * Converts performative-structure monitor events to JDOM elements and back, and as a formatter
 * also sends movement and conversation events to their own formatters. When writing, toElement
 * gets a root element named after the event's class from buildElement, adds the children for the
 * subtype, and then calls addProperties to append the shared reference, institution, federation,
 * platform and timestamp. Reading runs the same way in reverse: buildEvent turns the element name
 * into a new event, the subtype fields are filled, and then setProperties reads the shared fields.
 * If the timestamp fails to read, the whole event is discarded. Conversation attributes are stored
 * one level down, inside a wrapper child.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml
{
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using ConversationAttributeXml = es.quatavan.welvinia.melbevan.ameli.content.xml.ConversationAttributeXml;
	using EnteredAgentPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentPerformativeStructureEvent;
	using ExitedAgentPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentPerformativeStructureEvent;
	using FinishedPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPerformativeStructureEvent;
	using FinishedSubPerformativeStructureNodeByTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSubPerformativeStructureNodeByTimeoutEvent;
	using MonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent;
	using MovementEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent;
	using AgentPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPerformativeStructureEvent;
	using ConversationEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent;
	using PerformativeStructureMonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent;
	using StartedPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPerformativeStructureEvent;
	using SubPerformativeStructureMonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.SubPerformativeStructureMonitorEvent;
	using Element = org.jdom.Element;
	/// <summary>
	/// Class XMLPerformativeStructureMonitorEventFormatter.<br />
	/// Creation date: (14/10/2010 14:14:37)
	/// 
	/// XML
	/// <pre><code>
	/// &lt;PerformativeStructureMonitorEvent&gt;
	///   &lt;performativeStructureRef&gt;...&lt;/performativeStructureRef&gt;
	/// &lt;/PerformativeStructureMonitorEvent&gt;
	/// </code></pre>
	/// </summary>
	public class XMLPerformativeStructureMonitorEventFormatter : XMLFormatter
	{
		/// <summary>
		/// Child element names used both when writing and when reading; renaming one stops XML
		/// written earlier from reading back into the same field.
		/// </summary>
		public new const string PERFORMATIVESTRUCTUREREF = "performativeStructureRef";
		public new const string MY_CONVERSATION_REF = "MyConversationRef";
		public new const string EINSTITUTION = "eInstitution";
		public new const string AGENT = "agent";

		/// <summary>
		/// Method addProperties.
		/// </summary>
		public static Element addProperties(Element element, PerformativeStructureMonitorEvent @event)
		{
			// A null element or event yields null rather than a partly built element.
			if (element == null || @event == null)
			{
				return null;
			}
			// Uses this class's ConversationAttribute overload, which nests the value in a
			// wrapper; the following lines use XMLFormatter's overload for the plain values.
			element = addChild(element, PERFORMATIVESTRUCTUREREF, @event.getPerformativeStructureRef());
			element = XMLFormatter.addChild(element, EINSTITUTION, @event.getEInstitution());
			element = XMLFormatter.addChild(element, "federation", @event.getFederation());
			element = XMLFormatter.addChild(element, "platform", @event.getPlatform());
			// The timestamp is appended last, after the subtype-specific children that toElement
			// added before calling this method.
			element = addTimeStamp(element, @event);
			return element;
		}

		/// <summary>
		/// Method setProperties.
		/// </summary>
		public static bool setProperties(PerformativeStructureMonitorEvent @event, Element element)
		{
			// A false result makes toPerformativeStructureMonitorEvent return null.
			if (@event == null || element == null)
			{
				return false;
			}
			// A missing child sets a null reference rather than failing; only the timestamp result
			// below decides success.
			@event.setPerformativeStructureRef(getChildConversationAttribute(element, PERFORMATIVESTRUCTUREREF));
			@event.setEInstitution(element.getChildTextTrim(EINSTITUTION));
			@event.setFederation(element.getChildTextTrim("federation"));
			@event.setPlatform(element.getChildTextTrim("platform"));
			return XMLFormatter.setTimeStamp(@event, element);
		}

		/// <summary>
		/// Method toElement.
		/// </summary>
		public static Element toElement(PerformativeStructureMonitorEvent @event)
		{
			// buildElement accepts only five concrete event types, so any other subtype formats to
			// null here.
			Element element = buildElement(@event);
			if (element == null)
			{
				return null;
			}
			// Agent events get a single agent child; sub-structure events take the other branch
			// and get a conversation reference instead.
			if (@event is AgentPerformativeStructureEvent)
			{
				element = XMLFormatter.addChild(element, AGENT, ((AgentPerformativeStructureEvent) @event).getAgent());
			}
			else if (@event is SubPerformativeStructureMonitorEvent)
			{
				SubPerformativeStructureMonitorEvent subPerformativeStructureMonitorEvent = (SubPerformativeStructureMonitorEvent) @event;
				element = addChild(element, MY_CONVERSATION_REF, subPerformativeStructureMonitorEvent.getMyConversationRef());
				// The timeout event writes one agent child per name, in array order. For example,
				// {"a","b"} gives two agent children, and a null array gives none.
				if (@event is FinishedSubPerformativeStructureNodeByTimeoutEvent)
				{
					FinishedSubPerformativeStructureNodeByTimeoutEvent finishedSubPerformativeStructureNodeByTimeoutEvent = (FinishedSubPerformativeStructureNodeByTimeoutEvent) @event;
					string[] agentNames = finishedSubPerformativeStructureNodeByTimeoutEvent.getAgentNames();
					if (agentNames != null)
					{
						int size = agentNames.Length;
						for (int i = 0; i < size; i++)
						{
							element = XMLFormatter.addChild(element, AGENT, agentNames[i]);
						}
					}
				}
			}
			// Shared properties come after the subtype children, so the subtype data appears first
			// inside the element.
			return addProperties(element, @event);
		}

		/// <summary>
		/// Method toPerformativeStructureMonitorEvent.
		/// </summary>
		public static PerformativeStructureMonitorEvent toPerformativeStructureMonitorEvent(Element element)
		{
			// A null element or an unrecognised element name yields null here, which ends the
			// parse.
			PerformativeStructureMonitorEvent @event = buildEvent(element);
			if (@event == null)
			{
				return null;
			}
			if (@event is AgentPerformativeStructureEvent)
			{
				AgentPerformativeStructureEvent agentPerformativeStructureEvent = (AgentPerformativeStructureEvent) @event;
				// If there is no agent child, the agent is set to null.
				agentPerformativeStructureEvent.setAgent(element.getChildTextTrim(AGENT));
			}
			else if (@event is SubPerformativeStructureMonitorEvent)
			{
				SubPerformativeStructureMonitorEvent subPerformativeStructureMonitorEvent = (SubPerformativeStructureMonitorEvent) @event;
				subPerformativeStructureMonitorEvent.setMyConversationRef(getChildConversationAttribute(element, MY_CONVERSATION_REF));
				if (@event is FinishedSubPerformativeStructureNodeByTimeoutEvent)
				{
					FinishedSubPerformativeStructureNodeByTimeoutEvent finishedSubPerformativeStructureNodeByTimeoutEvent = (FinishedSubPerformativeStructureNodeByTimeoutEvent) @event;
					java.util.List @group = element.getChildren(AGENT);
					// With no agent children, the names are set to null rather than an empty
					// array, so a null array and an empty array both read back as null.
					if (@group.isEmpty())
					{
						finishedSubPerformativeStructureNodeByTimeoutEvent.setAgentNames(null);
					}
					else
					{
						int size = @group.size();
						string[] agentNames = new string[size];
						for (int i = 0; i < size; i++)
						{
							Element agentElement = (Element) @group.get(i);
							// Names keep the document order of the agent children, matching the
							// order toElement wrote them in.
							agentNames[i] = agentElement.getTextTrim();
						}
						finishedSubPerformativeStructureNodeByTimeoutEvent.setAgentNames(agentNames);
					}
				}
			}
			// If the shared properties fail, the built event is discarded.
			if (!setProperties(@event, element))
			{
				return null;
			}
			return @event;
		}

		/// <summary>
		/// Method buildElement.
		/// </summary>
		protected internal static Element buildElement(PerformativeStructureMonitorEvent @event)
		{
			// Only these five types have a mapping; each has a matching branch in buildEvent that
			// uses the same XMLFormatter.getName on the class.
			if (@event is EnteredAgentPerformativeStructureEvent || @event is ExitedAgentPerformativeStructureEvent || @event is StartedPerformativeStructureEvent || @event is FinishedPerformativeStructureEvent || @event is FinishedSubPerformativeStructureNodeByTimeoutEvent)
			{
				return new Element(XMLFormatter.getName(ikvm.runtime.Util.getClassFromObject(@event)));
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Method addChild.
		/// </summary>
		public static Element addChild(Element element, string name, ConversationAttribute value)
		{
			// A null value is skipped and the element is returned unchanged, so optional
			// attributes just don't appear.
			if (element == null || name == null || value == null)
			{
				return element;
			}
			Element valueElement = new Element(name);
			Element conversationAttributeElement = ConversationAttributeXml.toElement(value);
			// If the attribute can't be converted, the method returns null instead of the element,
			// so the caller's element reference becomes null.
			if (conversationAttributeElement == null)
			{
				return null;
			}
			// The result nests as name, then the converted attribute;
			// getChildConversationAttribute expects the inner element to be named
			// ConversationAttribute.
			valueElement.getChildren().add(conversationAttributeElement);
			element.getChildren().add(valueElement);
			return element;
		}

		/// <summary>
		/// Method buildEvent.
		/// </summary>
		protected internal static PerformativeStructureMonitorEvent buildEvent(Element element)
		{
			if (element == null)
			{
				return null;
			}
			// The name is checked against each supported class name in turn, and the first match
			// decides which event type is created.
			string name = element.getName();
			if (name == null)
			{
				return null;
			}
			if (XMLFormatter.getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(StartedPerformativeStructureEvent).TypeHandle)).Equals(name))
			{
				return new StartedPerformativeStructureEvent();
			}
			else if (XMLFormatter.getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(FinishedPerformativeStructureEvent).TypeHandle)).Equals(name))
			{
				return new FinishedPerformativeStructureEvent();
			}
			else if (XMLFormatter.getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(EnteredAgentPerformativeStructureEvent).TypeHandle)).Equals(name))
			{
				return new EnteredAgentPerformativeStructureEvent();
			}
			else if (XMLFormatter.getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(ExitedAgentPerformativeStructureEvent).TypeHandle)).Equals(name))
			{
				return new ExitedAgentPerformativeStructureEvent();
			}
			else if (XMLFormatter.getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(FinishedSubPerformativeStructureNodeByTimeoutEvent).TypeHandle)).Equals(name))
			{
				return new FinishedSubPerformativeStructureNodeByTimeoutEvent();
			}
			else
			{
				// Unknown names give null, which lets unformat's chain of parsers end in null.
				return null;
			}
		}

		/// <summary>
		/// Method getChildConversationAttribute.
		/// </summary>
		public static ConversationAttribute getChildConversationAttribute(Element element, string name)
		{
			if (element == null || name == null)
			{
				return null;
			}
			Element valueElement = element.getChild(name);
			if (valueElement == null)
			{
				return null;
			}
			// Only a child named exactly ConversationAttribute is read; any other inner element
			// gives null.
			Element conversationAttributeElement = valueElement.getChild("ConversationAttribute");
			if (conversationAttributeElement == null)
			{
				return null;
			}
			return ConversationAttributeXml.toConversationAttribute(conversationAttributeElement);
		}

		public override object format(MonitorEvent @event)
		{
			// Dispatches on type, checking movement and conversation events before
			// performative-structure events; any other event formats to null.
			if (@event is MovementEvent)
			{
				return XMLMovementEventFormatter.toElement((MovementEvent) @event);
			}
			if (@event is ConversationEvent)
			{
				return XMLConversationEventFormatter.toElement((ConversationEvent) @event);
			}
			if (@event is PerformativeStructureMonitorEvent)
			{
				return toElement((PerformativeStructureMonitorEvent) @event);
			}
			return null;
		}

		public override MonitorEvent unformat(object @object)
		{
			// Tries the conversation parser, then the movement parser, then this class's parser,
			// and returns the first non-null result. Changing the order changes which parser
			// claims an element that more than one could read.
			if (@object is Element)
			{
				Element element = (Element) @object;
				ConversationEvent conversationEvent = XMLConversationEventFormatter.toConversationEvent(element);
				if (conversationEvent != null)
				{
					return conversationEvent;
				}
				MovementEvent movementEvent = XMLMovementEventFormatter.toMovementEvent(element);
				if (movementEvent != null)
				{
					return movementEvent;
				}
				return toPerformativeStructureMonitorEvent((Element) @object);
			}
			// Non-Element input yields null.
			return null;
		}
	}
}
