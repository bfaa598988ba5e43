/*
 * Converts federation monitor events to and from JDOM elements. Each element is tagged with the
 * event's class name as given by getName and has children for federation and platform, an agent
 * child for agent events, and a timestamp. format and unformat are the entry points. format sends
 * e-institution events to XMLEInstitutionMonitorEventFormatter and federation events to toElement.
 * unformat tries the e-institution parser first, then toFederationMonitorEvent. Events or tags
 * that are not recognised give null, not an exception.
 */
using System;
using org.jdom;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml {

	public class XMLFederationMonitorEventFormatter : XMLFormatter {

		public const string FEDERATION = "federation";
		public const string AGENT = "agent";
        
		public static Element toElement(FederationMonitorEvent @event) {

			Element element;

			// Only the entered and exited agent events get an agent child, and the cast to
			// AgentFederationEvent relies on both being that type.
			if (@event is EnteredAgentFederationEvent || @event is ExitedAgentFederationEvent) {
				element = new Element(getName(ikvm.runtime.Util.getClassFromObject(@event)));
				element = addChild(element, AGENT, ((AgentFederationEvent) @event).getAgent());
			}
			else if (@event is FinishedFederationEvent || @event is StartedFederationEvent ||
				@event is RegisteredFederationEvent || @event is UnregisteredFederationEvent) {
				element = new Element(getName(ikvm.runtime.Util.getClassFromObject(@event)));
			}
			else {
				// Any other federation event subclass gives null, so format returns null for it as
				// well.
				return null;
			}

			element = addChild(element, FEDERATION, @event.getFederation());
			element = addChild(element, "platform", @event.getPlatform());
			element = addTimeStamp(element, @event);

			return element;
		}

		public static FederationMonitorEvent toFederationMonitorEvent(Element element) {

			if (element == null) {
				return null;
			}

			String tag = element.getName();

			FederationMonitorEvent @event;

			// The tag is compared with the same getName that toElement used, so a round trip
			// restores the concrete subclass.
			if (getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(EnteredAgentFederationEvent).TypeHandle)).Equals(tag)) {
				@event = new EnteredAgentFederationEvent();
				((EnteredAgentFederationEvent) @event).setAgent(element.getChildTextTrim(AGENT));
			}
			else if (getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(ExitedAgentFederationEvent).TypeHandle)).Equals(tag)) {
				@event = new ExitedAgentFederationEvent();
				((ExitedAgentFederationEvent) @event).setAgent(element.getChildTextTrim(AGENT));
			}
			else if (getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(FinishedFederationEvent).TypeHandle)).Equals(tag)) {
				@event = new FinishedFederationEvent();
			}
			else if (getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(StartedFederationEvent).TypeHandle)).Equals(tag)) {
				@event = new StartedFederationEvent();
			}
			else if (getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(RegisteredFederationEvent).TypeHandle)).Equals(tag)) {
				@event = new RegisteredFederationEvent();
			}
			else if (getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(UnregisteredFederationEvent).TypeHandle)).Equals(tag)) {
				@event = new UnregisteredFederationEvent();
			}
			else {
				return null;
			}

			@event.setFederation(element.getChildTextTrim(FEDERATION));
			@event.setPlatform(element.getChildTextTrim("platform"));

			// An element whose timestamp cannot be set is dropped as a whole rather than returned
			// half-filled.
			if (!setTimeStamp(@event, element)) {
				return null;
			}

			return @event;

		}

		public override Object format(MonitorEvent @event) {

			// E-institution events are tested first and handed to their own formatter.
			if (@event is EInstitutionMonitorEvent) {
				return XMLEInstitutionMonitorEventFormatter.toElement((EInstitutionMonitorEvent) @event);
			}

			if (@event is FederationMonitorEvent) {
				return toElement((FederationMonitorEvent) @event);
			}

			return null;
		}

		public override MonitorEvent unformat(Object @object) {

			if (@object is Element) {
				Element element = (Element) @object;
				EInstitutionMonitorEvent @event = XMLEInstitutionMonitorEventFormatter.toEInstitutionMonitorEvent(element);
				// If the e-institution parser returns null, the element is parsed as a federation
				// event, and null comes back if neither recognises it.
				return @event != null ? @event : toFederationMonitorEvent(element);
			}

			return null;
		}

	}

}
