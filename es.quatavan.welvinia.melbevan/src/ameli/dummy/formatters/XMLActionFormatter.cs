using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using java.util;
using org.jdom;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.dummy.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.formatters;
using es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml;
namespace es.quatavan.welvinia.melbevan.ameli.dummy.formatters;



public class XMLActionFormatter : Object
{
	/// <summary>
	/// Child element name for an EnterAgentEInstitutionEvent's role. The reading side in
	/// toEInstitutionAction uses the literal "role", so the two must stay equal or roles will not
	/// survive a round trip.
	/// </summary>
	public const string ROLE = "role";

	public const string ACTIONS = "actions";

	[LineNumberTable(new byte[] { 83, 166 })]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public XMLActionFormatter()
	{
	}

	[LineNumberTable(new byte[]
	{
		163, 16, 103, 103, 103, 103, 136, 111,
		239, 61, 232, 71
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual List toActions(Document document)
	{
		Element rootElement = document.getRootElement();
		// Each child must be a recognised action element. An unknown name throws from
		// toMELBEVANActionEvent, so one bad child fails the whole document. A root with no children
		// gives an empty list.
		List children = rootElement.getChildren();
		// The list is sized to the child count, and the index loop keeps document order, so the
		// i-th event comes from the i-th child element.
		List list = new ArrayList(children.size());
		int i = 0;
		int count = children.size();
		while (i < count)
		{
			Element element = (Element)children.get(i);
			list.add(toMELBEVANActionEvent(element));
			i++;
		}
		return list;
	}

	[LineNumberTable(new byte[]
	{
		162, 237, 107, 136, 103, 134, 105, 105,
		105, 239, 59, 230, 75, 143
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual Document toDocument(List actions)
	{
		// Every recognised event becomes one direct child of this root, in list order.
		Element element = new Element(ACTIONS);
		// Locks the list object itself for the whole conversion, including every toElement call.
		// Other code that also locks this list cannot change it between the size read and the get
		// calls.
		lock (actions)
		{
			int i = 0;
			int count = actions.size();
			while (i < count)
			{
				object item = actions.get(i);
				// Entries that are not MELBEVANActionEvent are skipped without error. The document can
				// therefore hold fewer children than the list has entries, and an empty list
				// yields a root with no children.
				if (item is MELBEVANActionEvent)
				{
					MELBEVANActionEvent action = (MELBEVANActionEvent)item;
					// Because the static type is MELBEVANActionEvent, this calls the public
					// dispatcher. If an event fits no known family, the exception ends the whole
					// conversion and no document is returned.
					element.addContent(toElement(action));
				}
				i++;
			}
		}
		return new Document(element);
	}

	[LineNumberTable(new byte[]
	{
		161, 45, 98, 136, 150, 136, 113, 210,
		136, 113, 210, 136, 113, 207, 136, 211,
		223, 6, 178, 242, 69, 200
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual Element toElement(MovementEvent action)
	{
		// Only five movement classes are accepted, and any other throws before a child is added.
		// MoveToTransitionEvent, JoinToTransitionEvent and MoveToScenesEvent also get
		// movement-specific properties. ExitSceneEvent and StayAndGoEvent get only the shared
		// children added after the branch. toMovementAction mirrors this split.
		Element element;
		if (action is ExitSceneEvent)
		{
			element = new Element(getName(ClassLiteral<ExitSceneEvent>.Value));
		}
		else if (action is MoveToTransitionEvent)
		{
			element = new Element(getName(ClassLiteral<MoveToTransitionEvent>.Value));
			XMLMovementEventFormatter.addProperties(element, (MoveToTransitionEvent)action);
		}
		else if (action is JoinToTransitionEvent)
		{
			element = new Element(getName(ClassLiteral<JoinToTransitionEvent>.Value));
			XMLMovementEventFormatter.addProperties(element, (JoinToTransitionEvent)action);
		}
		else if (action is MoveToScenesEvent)
		{
			element = new Element(getName(ClassLiteral<MoveToScenesEvent>.Value));
			XMLMovementEventFormatter.addProperties(element, (MoveToScenesEvent)action);
		}
		else
		{
			if (!(action is StayAndGoEvent))
			{
				string message = new StringBuilder().append("Unknown action:").append(action).toString();
				throw new IllegalArgumentException(message);
			}
			element = new Element(getName(ClassLiteral<StayAndGoEvent>.Value));
		}
		// Every movement element gets "source", "agent" and the shared structure properties.
		// setMovementProperties reads back "agent" and "source" by these same names.
		element = XMLMovementEventFormatter.addChild(element, "source", action.getSource());
		element = XMLFormatter.addChild(element, "agent", action.getAgent());
		element = XMLPerformativeStructureMonitorEventFormatter.addProperties(element, action);
		return element;
	}

	[LineNumberTable(new byte[]
	{
		160, 249, 98, 136, 150, 136, 150, 136,
		113, 247, 69, 207, 136, 211, 223, 6,
		104, 168
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual Element toElement(ConversationEvent action)
	{
		// Four conversation classes are accepted. Only SayMessageEvent adds a "state" child and
		// the message. All four then get conversation data and the shared structure properties, in
		// the same order toConversationAction reads them.
		Element element;
		if (action is AccessScenesEvent)
		{
			element = new Element(getName(ClassLiteral<AccessScenesEvent>.Value));
		}
		else if (action is AccessTransitionsEvent)
		{
			element = new Element(getName(ClassLiteral<AccessTransitionsEvent>.Value));
		}
		else if (action is SayMessageEvent)
		{
			element = new Element(getName(ClassLiteral<SayMessageEvent>.Value));
			element = XMLFormatter.addChild(element, "state", ((SayMessageEvent)action).getState());
			XMLConversationEventFormatter.addMessage(element, (SayMessageEvent)action);
		}
		else
		{
			if (!(action is PossibleMessagesEvent))
			{
				string message = new StringBuilder().append("Unknown action:").append(action).toString();
				throw new IllegalArgumentException(message);
			}
			element = new Element(getName(ClassLiteral<PossibleMessagesEvent>.Value));
		}
		XMLConversationEventFormatter.addConversation(element, action);
		XMLPerformativeStructureMonitorEventFormatter.addProperties(element, action);
		return element;
	}

	[LineNumberTable(new byte[]
	{
		160, 208, 98, 136, 145, 247, 70, 249,
		72, 223, 6, 104
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual Element toElement(EInstitutionMonitorEvent action)
	{
		// EnterAgentEInstitutionEvent is the only accepted e-institution event. It writes "role"
		// and "agent" children before the shared properties, and toEInstitutionAction reads these
		// names.
		Element element;
		if (action is EnterAgentEInstitutionEvent)
		{
			element = new Element(getName(ClassLiteral<EnterAgentEInstitutionEvent>.Value));
			element = XMLFormatter.addChild(element, ROLE, ((EnterAgentEInstitutionEvent)action).getRole());
			element = XMLFormatter.addChild(element, "agent", ((EnterAgentEInstitutionEvent)action).getAgent());
		}
		else
		{
			string message = new StringBuilder().append("Unknown action:").append(action).toString();
			throw new IllegalArgumentException(message);
		}
		XMLEInstitutionMonitorEventFormatter.addProperties(element, action);
		return element;
	}

	[LineNumberTable(new byte[]
	{
		160, 151, 98, 136, 145, 252, 70, 136,
		145, 249, 70, 136, 211, 223, 6, 210,
		178, 136
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual Element toElement(FederationMonitorEvent action)
	{
		// The enter and exit events add an "agent" child. AccessEInstitutionsEvent adds none. All
		// three then get "federation", "platform" and a timestamp, which setFederationProperties
		// and setPlatformProperties read back.
		Element element;
		if (action is EnterAgentFederationEvent)
		{
			element = new Element(getName(ClassLiteral<EnterAgentFederationEvent>.Value));
			element = XMLFormatter.addChild(element, "agent", ((EnterAgentFederationEvent)action).getAgent());
		}
		else if (action is ExitAgentFederationEvent)
		{
			element = new Element(getName(ClassLiteral<ExitAgentFederationEvent>.Value));
			element = XMLFormatter.addChild(element, "agent", ((ExitAgentFederationEvent)action).getAgent());
		}
		else
		{
			if (!(action is AccessEInstitutionsEvent))
			{
				string message = new StringBuilder().append("Unknown action:").append(action).toString();
				throw new IllegalArgumentException(message);
			}
			element = new Element(getName(ClassLiteral<AccessEInstitutionsEvent>.Value));
		}
		element = XMLFormatter.addChild(element, "federation", action.getFederation());
		element = XMLFormatter.addChild(element, "platform", action.getPlatform());
		element = XMLFormatter.addTimeStamp(element, action);
		return element;
	}

	[LineNumberTable(new byte[]
	{
		160, 97, 98, 136, 145, 252, 70, 136,
		145, 249, 70, 136, 211, 223, 6, 178,
		136
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual Element toElement(PlatformMonitorEvent action)
	{
		// The enter and exit events carry an "agent" child, while AccessFederationsEvent carries
		// only the shared "platform" and timestamp that setPlatformProperties reads.
		Element element;
		if (action is EnterAgentPlatformEvent)
		{
			element = new Element(getName(ClassLiteral<EnterAgentPlatformEvent>.Value));
			element = XMLFormatter.addChild(element, "agent", ((EnterAgentPlatformEvent)action).getAgent());
		}
		else if (action is ExitAgentPlatformEvent)
		{
			element = new Element(getName(ClassLiteral<ExitAgentPlatformEvent>.Value));
			element = XMLFormatter.addChild(element, "agent", ((ExitAgentPlatformEvent)action).getAgent());
		}
		else
		{
			if (!(action is AccessFederationsEvent))
			{
				string message = new StringBuilder().append("Unknown action:").append(action).toString();
				throw new IllegalArgumentException(message);
			}
			element = new Element(getName(ClassLiteral<AccessFederationsEvent>.Value));
		}
		element = XMLFormatter.addChild(element, "platform", action.getPlatform());
		element = XMLFormatter.addTimeStamp(element, action);
		return element;
	}

	[LineNumberTable(new byte[]
	{
		103, 99, 162, 103
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual string getName(Class action)
	{
		// A null class gives a null name instead of throwing.
		if (action == null)
		{
			return null;
		}
		string text = action.getName();
		// Keeps the text after the last dot. For "a.b.ExitSceneEvent" the last '.' is at index 3,
		// so Substring(4) gives "ExitSceneEvent". With no dot, LastIndexOf returns -1, so
		// Substring(0) keeps the whole name.
		return text.Substring(text.LastIndexOf('.') + 1);
	}

	[LineNumberTable(new byte[]
	{
		161, 180, 103, 147, 166, 177, 104, 130,
		147, 166, 177, 104, 130, 147, 166, 104,
		194
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual MELBEVANActionEvent toPlatformAction(Element element)
	{
		// Returns null for any name that is not a platform event, so toMELBEVANActionEvent can try the
		// next family.
		string text = element.getName();
		// Names are compared exactly and case-sensitively. Calling Equals on the expected name
		// means an element name that does not match simply gives false.
		if (getName(ClassLiteral<EnterAgentPlatformEvent>.Value).Equals(text))
		{
			EnterAgentPlatformEvent enterAgentPlatformEvent = new EnterAgentPlatformEvent();
			// getChildTextTrim gives the child's trimmed text, or null when there is no "agent"
			// child. A missing child therefore leaves the agent null rather than failing.
			enterAgentPlatformEvent.setAgent(element.getChildTextTrim("agent"));
			setPlatformProperties(enterAgentPlatformEvent, element);
			return enterAgentPlatformEvent;
		}
		if (getName(ClassLiteral<ExitAgentPlatformEvent>.Value).Equals(text))
		{
			ExitAgentPlatformEvent exitAgentPlatformEvent = new ExitAgentPlatformEvent();
			exitAgentPlatformEvent.setAgent(element.getChildTextTrim("agent"));
			setPlatformProperties(exitAgentPlatformEvent, element);
			return exitAgentPlatformEvent;
		}
		if (getName(ClassLiteral<AccessFederationsEvent>.Value).Equals(text))
		{
			AccessFederationsEvent accessFederationsEvent = new AccessFederationsEvent();
			// This event has no agent child, so only the platform and timestamp are read.
			setPlatformProperties(accessFederationsEvent, element);
			return accessFederationsEvent;
		}
		return null;
	}

	[LineNumberTable(new byte[]
	{
		161, 251, 103, 147, 166, 177, 104, 130,
		147, 166, 177, 104, 130, 147, 166, 104,
		194
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual MELBEVANActionEvent toFederationAction(Element element)
	{
		// Mirrors toElement(FederationMonitorEvent). It returns null for any other name, so the
		// dispatcher goes on to the e-institution parser.
		string text = element.getName();
		if (getName(ClassLiteral<EnterAgentFederationEvent>.Value).Equals(text))
		{
			EnterAgentFederationEvent enterAgentFederationEvent = new EnterAgentFederationEvent();
			enterAgentFederationEvent.setAgent(element.getChildTextTrim("agent"));
			setFederationProperties(enterAgentFederationEvent, element);
			return enterAgentFederationEvent;
		}
		if (getName(ClassLiteral<ExitAgentFederationEvent>.Value).Equals(text))
		{
			ExitAgentFederationEvent exitAgentFederationEvent = new ExitAgentFederationEvent();
			exitAgentFederationEvent.setAgent(element.getChildTextTrim("agent"));
			setFederationProperties(exitAgentFederationEvent, element);
			return exitAgentFederationEvent;
		}
		if (getName(ClassLiteral<AccessEInstitutionsEvent>.Value).Equals(text))
		{
			AccessEInstitutionsEvent accessEInstitutionsEvent = new AccessEInstitutionsEvent();
			setFederationProperties(accessEInstitutionsEvent, element);
			return accessEInstitutionsEvent;
		}
		return null;
	}

	[LineNumberTable(new byte[]
	{
		162, 44, 103, 147, 166, 113, 241, 69,
		104, 194
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual MELBEVANActionEvent toEInstitutionAction(Element element)
	{
		// Only one element name is recognised here, and every other name returns null so the
		// conversation parser is tried next.
		string text = element.getName();
		if (getName(ClassLiteral<EnterAgentEInstitutionEvent>.Value).Equals(text))
		{
			EnterAgentEInstitutionEvent enterAgentEInstitutionEvent = new EnterAgentEInstitutionEvent();
			enterAgentEInstitutionEvent.setRole(element.getChildTextTrim("role"));
			enterAgentEInstitutionEvent.setAgent(element.getChildTextTrim("agent"));
			XMLEInstitutionMonitorEventFormatter.setProperties(enterAgentEInstitutionEvent, element);
			return enterAgentEInstitutionEvent;
		}
		return null;
	}

	[LineNumberTable(new byte[]
	{
		162, 77, 103, 147, 166, 104, 168, 130,
		147, 166, 104, 168, 130, 147, 166, 177,
		104, 104, 168, 130, 147, 167, 105, 169,
		195
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual MELBEVANActionEvent toConversationAction(Element element)
	{
		// Every conversation element reads its conversation data and the shared structure
		// properties. SayMessageEvent first reads its "state" and message, which matches what
		// toElement(ConversationEvent) writes.
		string text = element.getName();
		if (getName(ClassLiteral<AccessScenesEvent>.Value).Equals(text))
		{
			AccessScenesEvent accessScenesEvent = new AccessScenesEvent();
			XMLConversationEventFormatter.setConversation(accessScenesEvent, element);
			XMLPerformativeStructureMonitorEventFormatter.setProperties(accessScenesEvent, element);
			return accessScenesEvent;
		}
		if (getName(ClassLiteral<AccessTransitionsEvent>.Value).Equals(text))
		{
			AccessTransitionsEvent accessTransitionsEvent = new AccessTransitionsEvent();
			XMLConversationEventFormatter.setConversation(accessTransitionsEvent, element);
			XMLPerformativeStructureMonitorEventFormatter.setProperties(accessTransitionsEvent, element);
			return accessTransitionsEvent;
		}
		if (getName(ClassLiteral<SayMessageEvent>.Value).Equals(text))
		{
			SayMessageEvent sayMessageEvent = new SayMessageEvent();
			sayMessageEvent.setState(element.getChildTextTrim("state"));
			XMLConversationEventFormatter.setMessage(sayMessageEvent, element);
			XMLConversationEventFormatter.setConversation(sayMessageEvent, element);
			XMLPerformativeStructureMonitorEventFormatter.setProperties(sayMessageEvent, element);
			return sayMessageEvent;
		}
		if (getName(ClassLiteral<PossibleMessagesEvent>.Value).Equals(text))
		{
			PossibleMessagesEvent possibleMessagesEvent = new PossibleMessagesEvent();
			XMLConversationEventFormatter.setConversation(possibleMessagesEvent, element);
			XMLPerformativeStructureMonitorEventFormatter.setProperties(possibleMessagesEvent, element);
			return possibleMessagesEvent;
		}
		return null;
	}

	[LineNumberTable(new byte[]
	{
		162, 170, 103, 147, 166, 104, 130, 147,
		166, 104, 104, 130, 147, 166, 104, 104,
		130, 147, 167, 105, 105, 131, 147, 167,
		105, 195
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual MELBEVANActionEvent toMovementAction(Element element)
	{
		// This is the last family tried. Null from here makes toMELBEVANActionEvent throw.
		string text = element.getName();
		// MoveToTransitionEvent, JoinToTransitionEvent and MoveToScenesEvent read
		// movement-specific properties before the shared ones. ExitSceneEvent and StayAndGoEvent
		// read only the shared ones, matching the writer.
		if (getName(ClassLiteral<ExitSceneEvent>.Value).Equals(text))
		{
			ExitSceneEvent exitSceneEvent = new ExitSceneEvent();
			setMovementProperties(exitSceneEvent, element);
			return exitSceneEvent;
		}
		if (getName(ClassLiteral<MoveToTransitionEvent>.Value).Equals(text))
		{
			MoveToTransitionEvent moveToTransitionEvent = new MoveToTransitionEvent();
			XMLMovementEventFormatter.setProperties(moveToTransitionEvent, element);
			setMovementProperties(moveToTransitionEvent, element);
			return moveToTransitionEvent;
		}
		if (getName(ClassLiteral<JoinToTransitionEvent>.Value).Equals(text))
		{
			JoinToTransitionEvent joinToTransitionEvent = new JoinToTransitionEvent();
			XMLMovementEventFormatter.setProperties(joinToTransitionEvent, element);
			setMovementProperties(joinToTransitionEvent, element);
			return joinToTransitionEvent;
		}
		if (getName(ClassLiteral<MoveToScenesEvent>.Value).Equals(text))
		{
			MoveToScenesEvent moveToScenesEvent = new MoveToScenesEvent();
			XMLMovementEventFormatter.setProperties(moveToScenesEvent, element);
			setMovementProperties(moveToScenesEvent, element);
			return moveToScenesEvent;
		}
		if (getName(ClassLiteral<StayAndGoEvent>.Value).Equals(text))
		{
			StayAndGoEvent stayAndGoEvent = new StayAndGoEvent();
			setMovementProperties(stayAndGoEvent, element);
			return stayAndGoEvent;
		}
		return null;
	}

	[LineNumberTable(new byte[]
	{
		161, 161, 177, 168
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual void setPlatformProperties(PlatformMonitorEvent action, Element element)
	{
		// This is the end of both property chains: platform events call it directly, and
		// federation events reach it through setFederationProperties. A missing "platform" child
		// leaves the platform null.
		action.setPlatform(element.getChildTextTrim("platform"));
		XMLFormatter.setTimeStamp(action, element);
	}

	[LineNumberTable(new byte[]
	{
		161, 232, 177, 168
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual void setFederationProperties(FederationMonitorEvent action, Element element)
	{
		// Reads the federation, then delegates to the platform reader. One call therefore restores
		// the same three values that toElement(FederationMonitorEvent) writes.
		action.setFederation(element.getChildTextTrim("federation"));
		setPlatformProperties(action, element);
	}

	[LineNumberTable(new byte[]
	{
		162, 143, 241, 69, 241, 69, 200
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual void setMovementProperties(MovementEvent action, Element element)
	{
		// Shared by all five movement events. The source is read as a conversation through the
		// movement formatter, while the agent is plain trimmed text.
		action.setAgent(element.getChildTextTrim("agent"));
		action.setSource(XMLMovementEventFormatter.getChildConversation(element, "source"));
		XMLPerformativeStructureMonitorEventFormatter.setProperties(action, element);
	}

	[LineNumberTable(new byte[]
	{
		125, 104, 143, 104, 143, 104, 143, 104,
		143, 104, 207
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual Element toElement(MELBEVANActionEvent action)
	{
		// The families are checked in a fixed order, so an event that is an instance of more than
		// one family is written by the first matching overload. A null action matches no check and
		// reaches the exception, whose message then ends in "null".
		if (action is MovementEvent)
		{
			return toElement((MovementEvent)action);
		}
		if (action is ConversationEvent)
		{
			return toElement((ConversationEvent)action);
		}
		if (action is EInstitutionMonitorEvent)
		{
			return toElement((EInstitutionMonitorEvent)action);
		}
		if (action is FederationMonitorEvent)
		{
			return toElement((FederationMonitorEvent)action);
		}
		if (action is PlatformMonitorEvent)
		{
			return toElement((PlatformMonitorEvent)action);
		}
		string message = new StringBuilder().append("Unknown action:").append(action).toString();
		throw new IllegalArgumentException(message);
	}

	[LineNumberTable(new byte[]
	{
		161, 110, 99, 194, 104, 99, 194, 104,
		99, 194, 104, 99, 194, 104, 99, 194,
		104, 99, 194
	})]
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual MELBEVANActionEvent toMELBEVANActionEvent(Element element)
	{
		// A null element gives null instead of an exception.
		if (element == null)
		{
			return null;
		}
		// Each parser returns null for names outside its family, so the first family that knows a
		// name wins. If two families shared an element name, the later one could never be reached.
		MELBEVANActionEvent melbeVanActionEvent = toPlatformAction(element);
		if (melbeVanActionEvent != null)
		{
			return melbeVanActionEvent;
		}
		melbeVanActionEvent = toFederationAction(element);
		if (melbeVanActionEvent != null)
		{
			return melbeVanActionEvent;
		}
		melbeVanActionEvent = toEInstitutionAction(element);
		if (melbeVanActionEvent != null)
		{
			return melbeVanActionEvent;
		}
		melbeVanActionEvent = toConversationAction(element);
		if (melbeVanActionEvent != null)
		{
			return melbeVanActionEvent;
		}
		melbeVanActionEvent = toMovementAction(element);
		if (melbeVanActionEvent != null)
		{
			return melbeVanActionEvent;
		}
		// Reached only when all five parsers return null. The message includes the element's
		// string form to show which input was not recognised.
		string message = new StringBuilder().append("Unknown XML action:").append(element).toString();
		throw new IllegalArgumentException(message);
	}
}
