/*
 * Converts e-institution monitor events, and the property-change data shared with the conversation
 * formatter, to JDOM elements and back. toElement builds an element named after the event class
 * and adds agent, role and changed-property children by subtype. It then appends the
 * e-institution, federation, platform and timestamp properties. toEInstitutionMonitorEvent
 * reverses these steps on an element. addChangedProperty, setChangedProperty and setProperties are
 * also called by the conversation formatter for its events. The format and unformat overrides act
 * as dispatchers: they try the movement and conversation formatters before falling back to this
 * class's own conversion.
 */
using System;

using org.jdom;

using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml
{
	/// <summary>EInstitutionEvents XML wrapper.  This file has been generated with
	/// MW2J and modified to gracefully manage null pointer exceptions.
	/// </summary>
	public class XMLEInstitutionMonitorEventFormatter : XMLFormatter
	{
		/// <summary>
		/// Names of the child elements this formatter writes and reads; the federation, platform
		/// and role children use string literals instead.
		/// </summary>
		public const string EINSTITUTION = "eInstitution";
		public const string AGENT = "agent";
		public const string SOURCE = "source";
		public const string TARGET = "target";
		public const string PROPERTY_NAME = "propertyName";
		public const string PROPERTY_VALUE = "propertyValue";


		//////////////////////////////////////////////////////////////////////
		//
		// STATIC FUNCTIONS TO CONTRUCT ELEMENTS FROM OBJECTS
		//
		//////////////////////////////////////////////////////////////////////


		/// <param name="element"> Element
		/// </param>
		/// <param name="event"> MonitorEvent
		/// </param>
		/// <returns> Element
		///  </returns>
		public static Element addProperties(Element element, EInstitutionMonitorEvent @event)
		{
			// Null input gives null, so a null produced earlier in a toElement chain is passed on
			// unchanged.
			if (element == null || @event == null)
			{
				return null;
			}
			// The children are written in a fixed order: institution, federation, platform, then
			// the timestamp.
			element = addChild(element, EINSTITUTION, @event.getEInstitution());
			element = addChild(element, "federation", @event.getFederation());
			element = addChild(element, "platform", @event.getPlatform());
			return addTimeStamp(element, @event);
		}


		//////////////////////////////////////////////////////////////////////
		//
		// STATIC FUNCTIONS TO CONTRUCT OBJECTS FROM ELEMENTS
		//
		//////////////////////////////////////////////////////////////////////

		/// <param name="event"> MonitorEvent
		/// </param>
		/// <param name="element"> Element
		/// </param>
		/// <returns> false if there was a problem serialising the message
		/// 
		///  </returns>
		public static bool setProperties(EInstitutionMonitorEvent @event, Element element)
		{
			// Each field gets the trimmed text of its child, which JDOM gives as null when the
			// child is missing; whether the call succeeds depends only on setTimeStamp.
			@event.setEInstitution(element.getChildTextTrim(EINSTITUTION));
			@event.setFederation(element.getChildTextTrim("federation"));
			@event.setPlatform(element.getChildTextTrim("platform"));
			return setTimeStamp(@event, element);
		}


		/// <param name="event"> MonitorEvent
		/// </param>
		/// <returns> Element that is the event serialised in XML format
		///  </returns>
		public static Element toElement(EInstitutionMonitorEvent @event)
		{
			Element element = buildElement(@event);
			if (element == null)
			{
				return null;
			}
			// The changed e-institution property case is checked first and excludes the agent
			// branch. A changed agent property event is an agent event, so it gets the agent child
			// before its role and property.
			if (@event is ChangedEInstitutionPropertyValueEvent)
			{
				ChangedEInstitutionPropertyValueEvent cev = (ChangedEInstitutionPropertyValueEvent) @event;
				element = addChangedProperty(element, cev);
			}
			else if (@event is AgentEInstitutionEvent)
			{
				AgentEInstitutionEvent aev = (AgentEInstitutionEvent) @event;
				element = addChild(element, AGENT, aev.getAgent());
				if (@event is ChangedAgentPropertyValueEvent)
				{
					ChangedAgentPropertyValueEvent cev = (ChangedAgentPropertyValueEvent) aev;
					element = addChild(element, "role", cev.getRole());
					element = addChangedProperty(element, cev);
				}
			}
			// Shared properties are added last, for every type buildElement accepts.
			return addProperties(element, @event);
		}

		/// <param name="element"> Element
		/// </param>
		/// <returns> MonitorEvent
		///  </returns>
		public static EInstitutionMonitorEvent toEInstitutionMonitorEvent(Element element)
		{
			EInstitutionMonitorEvent @event = buildEvent(element);
			if (@event == null)
			{
				return null;
			}
			if (@event is ChangedEInstitutionPropertyValueEvent)
			{
				setChangedProperty((ChangedEInstitutionPropertyValueEvent) @event, element);
			}
			else if (@event is AgentEInstitutionEvent)
			{
				AgentEInstitutionEvent aev = (AgentEInstitutionEvent) @event;
				// The agent is read for every agent event; changed agent property events then also
				// have their role and property read.
				aev.setAgent(element.getChildTextTrim(AGENT));
				if (@event is ChangedAgentPropertyValueEvent)
				{
					ChangedAgentPropertyValueEvent cev = (ChangedAgentPropertyValueEvent) aev;
					cev.setRole(element.getChildTextTrim("role"));
					setChangedProperty(cev, element);
				}
			}
			// A false from setProperties, which reflects the timestamp read, turns the decode
			// result into null.
			if (!setProperties(@event, element))
			{
				return null;
			}
			return @event;
		}


		/// <summary>Function to build new ChangedPropertyEvent elements
		/// </summary>
		/// <param name="element"> element to addd the changed property to
		/// 
		/// </param>
		/// <param name="event"> a ChangedPropertyEvent
		/// 
		/// </param>
		/// <returns> the element with the addded content
		///  </returns>
		protected internal static Element addChangedProperty(Element element, ChangedPropertyEvent @event)
		{
			// With a null element nothing is added and null is returned; otherwise the element
			// passed in is modified in place and returned as the same object.
			if (element != null)
			{
				string propName = @event.getPropertyName();
				// An absent name or value simply leaves out its child, and setChangedProperty then
				// reads it back as null.
				if (propName != null)
				{
					addChild(element, PROPERTY_NAME, propName);
				}
				object propValue = @event.getPropertyValue();
				if (propValue != null)
				{
					// A new formatter factory is created for each value. The instance formatter's
					// element for the value becomes the only child of a new propertyValue element.
					XMLEIDEModelFormatterFactory fact = new XMLEIDEModelFormatterFactory(es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
					XMLInstanceFormatter instFormat = fact.getXMLInstanceFormatter();
					Element elem = new Element(PROPERTY_VALUE);
					elem.addContent(instFormat.toElement(propValue));
					element.addContent(elem);
				}
			}
			return element;
		}


		/// <param name="event"> ChangedPropertyEvent
		/// </param>
		/// <param name="element"> Element
		/// </param>
		/// <returns> false if there was a problem serialising the message
		/// 
		///  </returns>
		protected internal static bool setChangedProperty(ChangedPropertyEvent @event, Element element)
		{
			if (@event != null && @event is ChangedPropertyEvent)
			{
				// The name is set even when its child is missing, in which case it becomes null.
				@event.setPropertyName(element.getChildTextTrim(PROPERTY_NAME));
				Element propertyValue = element.getChild(PROPERTY_VALUE);
				if (propertyValue != null)
				{
					XMLEIDEModelFormatterFactory fact = new XMLEIDEModelFormatterFactory(es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
					XMLInstanceFormatter instFormat = fact.getXMLInstanceFormatter();
					java.util.List childs = propertyValue.getChildren();
					// A propertyValue child with no element inside returns false. Otherwise only
					// its first child element is converted, and any others are ignored.
					if (childs.isEmpty())
					{
						return false;
					}
					@event.setPropertyValue(instFormat.toInstance((Element) childs.get(0)));
				}
				else
				{
					// A missing propertyValue child resets any earlier value to null and still
					// counts as success.
					@event.setPropertyValue(null);
				}
			}
			return true;
		}


		/// <param name="event"> MonitorEvent
		/// </param>
		/// <returns> Element
		///  </returns>
		protected internal static Element buildElement(EInstitutionMonitorEvent @event)
		{
			// Eight event types get an element; any other type gives null, which toElement returns
			// as its result.
			if (@event is EnteredAgentEInstitutionEvent || @event is ExitedAgentEInstitutionEvent || @event is StartedEInstitutionEvent || @event is FinishedEInstitutionEvent || @event is FederatedEInstitutionEvent || @event is UnfederatedEInstitutionEvent || @event is ChangedAgentPropertyValueEvent || @event is ChangedEInstitutionPropertyValueEvent)
			{
				return new Element(getName(@event.GetType()));
			}
			return null;
		}


		/// <param name="element"> Element
		/// </param>
		/// <returns> MonitorEvent
		///  </returns>
		protected internal static EInstitutionMonitorEvent buildEvent(Element element)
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
			// The element name is matched against getName for each known class in turn, and a name
			// with no match gives null.
			if (getName(typeof(StartedEInstitutionEvent)).Equals(name))
			{
				return new StartedEInstitutionEvent();
			}
			if (getName(typeof(FinishedEInstitutionEvent)).Equals(name))
			{
				return new FinishedEInstitutionEvent();
			}
			if (getName(typeof(EnteredAgentEInstitutionEvent)).Equals(name))
			{
				return new EnteredAgentEInstitutionEvent();
			}
			if (getName(typeof(ExitedAgentEInstitutionEvent)).Equals(name))
			{
				return new ExitedAgentEInstitutionEvent();
			}
			if (getName(typeof(FederatedEInstitutionEvent)).Equals(name))
			{
				return new FederatedEInstitutionEvent();
			}
			if (getName(typeof(UnfederatedEInstitutionEvent)).Equals(name))
			{
				return new UnfederatedEInstitutionEvent();
			}
			if (getName(typeof(ChangedAgentPropertyValueEvent)).Equals(name))
			{
				return new ChangedAgentPropertyValueEvent();
			}
			if (getName(typeof(ChangedWorldPropertyValueEvent)).Equals(name))
			{
				return new ChangedWorldPropertyValueEvent();
			}
			if (getName(typeof(ChangedEInstitutionPropertyValueEvent)).Equals(name))
			{
				return new ChangedEInstitutionPropertyValueEvent();
			}
			return null;
		}


		public XMLEInstitutionMonitorEventFormatter()
		{
		}


		//////////////////////////////////////////////////////////////////////
		//
		// FUNCTIONS DEFINED IN XMLFormatter (OVERRIDE)
		//
		//////////////////////////////////////////////////////////////////////


		/// <returns> Object
		///  </returns>
		public override object format(MonitorEvent @event)
		{
			// Conversation events are also e-institution events, since setProperties accepts them,
			// so they must be caught here before the general check. Otherwise they would go
			// through this class's toElement instead of their own formatter.
			if (@event is MovementEvent)
			{
				return XMLMovementEventFormatter.toElement((MovementEvent) @event);
			}
			if (@event is ConversationEvent)
			{
				return XMLConversationEventFormatter.toElement((ConversationEvent) @event);
			}
			if (@event is EInstitutionMonitorEvent)
			{
				return toElement((EInstitutionMonitorEvent) @event);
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
			if (@object is Element)
			{
				Element element = (Element) @object;
				// Decoders are tried in turn: conversation, then movement, then this class. The
				// first non-null result is returned, and a null from all three gives null.
				ConversationEvent c = XMLConversationEventFormatter.toConversationEvent(element);
				if (c != null)
				{
					return c;
				}
				MovementEvent m = XMLMovementEventFormatter.toMovementEvent(element);
				if (m != null)
				{
					return m;
				}
				return toEInstitutionMonitorEvent((Element) @object);
			}
			return null;
		}

	}

}
