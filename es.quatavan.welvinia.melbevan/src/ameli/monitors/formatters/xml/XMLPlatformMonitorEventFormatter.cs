/*
 * Converts platform monitor events to JDOM elements and back, and as a formatter hands federation
 * events to the federation formatter first. When writing, the element is named after the event's
 * class, agent events add an agent child, and every supported event then gets platform and
 * timestamp children. When reading, the element name is mapped back to one of four event types,
 * the agent is filled in for agent events, and then platform and timestamp are read. An unknown
 * name or a failed timestamp yields null.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml
{
	using AgentPlatformEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPlatformEvent;
	using EnteredAgentPlatformEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentPlatformEvent;
	using ExitedAgentPlatformEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentPlatformEvent;
	using FinishedPlatformEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPlatformEvent;
	using FederationMonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent;
	using MonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent;
	using PlatformMonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent;
	using StartedPlatformEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPlatformEvent;
	using Element = org.jdom.Element;
	/// <summary>
	/// Class XMLPlatformMonitorEventFormatter.<br />
	/// Creation date: (14/10/2010 14:14:37)
	/// 
	/// XML
	/// <pre><code>
	/// &lt;PlatformMonitorEvent&gt;
	///   &lt;platform&gt;...&lt;/platform&gt;
	/// &lt;/PlatformMonitorEvent&gt;
	/// </code></pre>
	/// </summary>
	public class XMLPlatformMonitorEventFormatter : XMLFormatter
	{
		public new const string PLATFORM = "platform";
		public new const string AGENT = "agent";

		/// <summary>
		/// Method toElement.
		/// </summary>
		public static Element toElement(PlatformMonitorEvent @event)
		{
			Element element;
			// Only these four concrete types are handled; any other platform event formats to
			// null.
			if (@event is EnteredAgentPlatformEvent || @event is ExitedAgentPlatformEvent)
			{
				element = new Element(XMLFormatter.getName(ikvm.runtime.Util.getClassFromObject(@event)));
				element = XMLFormatter.addChild(element, AGENT, ((AgentPlatformEvent) @event).getAgent());
			}
			else if (@event is StartedPlatformEvent || @event is FinishedPlatformEvent)
			{
				element = new Element(XMLFormatter.getName(ikvm.runtime.Util.getClassFromObject(@event)));
			}
			else
			{
				return null;
			}
			// Platform and timestamp are added after the optional agent child for every supported
			// type.
			element = XMLFormatter.addChild(element, PLATFORM, @event.getPlatform());
			element = XMLFormatter.addTimeStamp(element, @event);
			return element;
		}

		/// <summary>
		/// Method toPlatformMonitorEvent.
		/// </summary>
		public static PlatformMonitorEvent toPlatformMonitorEvent(Element element)
		{
			if (element == null)
			{
				return null;
			}
			// A null name matches no branch below, so it falls through to the null return.
			string name = element.getName();
			PlatformMonitorEvent @event;
			if (XMLFormatter.getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(EnteredAgentPlatformEvent).TypeHandle)).Equals(name))
			{
				EnteredAgentPlatformEvent enteredAgentPlatformEvent = new EnteredAgentPlatformEvent();
				// If there is no agent child, the agent is set to null.
				enteredAgentPlatformEvent.setAgent(element.getChildTextTrim(AGENT));
				@event = enteredAgentPlatformEvent;
			}
			else if (XMLFormatter.getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(ExitedAgentPlatformEvent).TypeHandle)).Equals(name))
			{
				ExitedAgentPlatformEvent exitedAgentPlatformEvent = new ExitedAgentPlatformEvent();
				exitedAgentPlatformEvent.setAgent(element.getChildTextTrim(AGENT));
				@event = exitedAgentPlatformEvent;
			}
			else if (XMLFormatter.getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(FinishedPlatformEvent).TypeHandle)).Equals(name))
			{
				@event = new FinishedPlatformEvent();
			}
			else if (XMLFormatter.getName(ikvm.runtime.Util.getClassFromTypeHandle(typeof(StartedPlatformEvent).TypeHandle)).Equals(name))
			{
				@event = new StartedPlatformEvent();
			}
			else
			{
				return null;
			}
			// If there is no platform child, the platform is set to null rather than rejecting the
			// element.
			@event.setPlatform(element.getChildTextTrim(PLATFORM));
			// A failed timestamp discards the event entirely.
			if (!XMLFormatter.setTimeStamp(@event, element))
			{
				return null;
			}
			return @event;
		}

		public override object format(MonitorEvent @event)
		{
			// The federation check comes first, so an event of both types is formatted by the
			// federation formatter.
			if (@event is FederationMonitorEvent)
			{
				return XMLFederationMonitorEventFormatter.toElement((FederationMonitorEvent) @event);
			}
			if (@event is PlatformMonitorEvent)
			{
				return toElement((PlatformMonitorEvent) @event);
			}
			return null;
		}

		public override MonitorEvent unformat(object @object)
		{
			if (@object is Element)
			{
				Element element = (Element) @object;
				// The element is read as a platform event only when the federation parser returns
				// null.
				FederationMonitorEvent federationMonitorEvent = XMLFederationMonitorEventFormatter.toFederationMonitorEvent(element);
				if (federationMonitorEvent != null)
				{
					return federationMonitorEvent;
				}
				return toPlatformMonitorEvent(element);
			}
			return null;
		}
	}
}
