namespace es.quatavan.welvinia.melbevan.ameli.dummy.formatters
{
	/// <summary>
	/// ROLE, getName, the setPlatformProperties/setFederationProperties/setMovementProperties
	/// helpers and the to...Action readers are used here without qualification, so they are
	/// inherited members. Changing them in a base class changes every conversion below.
	/// </summary>
	public class XMLEventFormatter : XMLActionFormatter
	{
		public XMLEventFormatter() : base()
		{
		}

		public const string EVENTS = "events";

		/// <summary>
		/// Wrapper element for the transitions of a CurrentAccessTransitionsEvent. It is written
		/// only when the array has at least one entry, and on reading its absence means
		/// setTransitions is never called rather than an empty array being set.
		/// </summary>
		public const string TRANSITIONS = "transitions";

		/// <summary>
		/// Wrapper for the messages of a CurrentPossibleMessagesEvent. Unlike TRANSITIONS it is
		/// written for an empty array too, so an empty array reads back as an empty array. A null
		/// array leaves the wrapper out, and the reader then skips setMessages.
		/// </summary>
		public const string MESSAGES = "messages";

		/// <summary>
		/// Child that holds the initial node instance for the entered-institution and
		/// moved-to-sub-structure events. The writers and the readers use this same name, so
		/// renaming it breaks round trips of previously written documents.
		/// </summary>
		public const string INITIAL_NODE = "initialNode";

		/// <summary>
		/// Writes the initial node, role and agent, then the institution-level properties. A null
		/// event gives null here instead of an exception. toEnteredAgentEInstitutionEvent reads the
		/// same children back, so a child added here needs a matching read there.
		/// </summary>
		public virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent @event)
		{
			if (@event != null)
			{
				// The element name comes from getName on the event class. toMELBEVANEvent and the
				// to... readers compare against the same call, and that shared name is the only
				// link between a written element and its reader.
				global::org.jdom.Element element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent>.Value));
				// The initial node goes through XMLMovementEventFormatter.addChild, while role and
				// agent go through XMLFormatter.addChild. Every helper returns the element to keep
				// building on, which is why the result is reassigned after each call.
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addChild(element, INITIAL_NODE, @event.getInitialNodeInstance());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, ROLE, @event.getRole());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "agent", @event.getAgent());
				// Properties are added last. The reader restores them with
				// XMLEInstitutionMonitorEventFormatter.setProperties on the same element, so the
				// two calls must stay paired.
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLEInstitutionMonitorEventFormatter.addProperties(element, @event);
				return element;
			}
			return null;
		}

		/// <summary>
		/// Like the exited variant, but it also records the initial node. Children go in the order
		/// target, initial node, role, players, source, agent, properties. The reader looks up the
		/// children it handles by name, so the order is not what makes those fields round-trip.
		/// </summary>
		public virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent @event)
		{
			if (@event != null)
			{
				global::org.jdom.Element element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent>.Value));
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addChild(element, "target", @event.getTarget());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addChild(element, INITIAL_NODE, @event.getInitialNodeInstance());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, ROLE, @event.getRole());
				// Each player becomes a direct child built by AgentAttributeXml, with no wrapper.
				// toMovedToSubPerformativeStructureEvent collects them with
				// getChildren("AgentAttribute"), so it relies on AgentAttributeXml naming its
				// elements that way. A null or empty array adds nothing, and the reader then
				// builds an empty array.
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players = @event.getPlayers();
				if (players != null && players.Length != 0)
				{
					for (int i = 0; i < players.Length; i++)
					{
						global::org.jdom.Element child = global::es.quatavan.welvinia.melbevan.ameli.content.xml.AgentAttributeXml.toElement(players[i]);
						element.addContent(child);
					}
				}
				// Source, agent and performative-structure properties follow the players, matching
				// the shared tail that the MovementEvent override writes for its own types.
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addChild(element, "source", @event.getSource());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "agent", @event.getAgent());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.addProperties(element, @event);
				return element;
			}
			return null;
		}

		/// <summary>
		/// Same layout as the moved-to-sub-structure event without the initial node.
		/// toExitedSubPerformativeStructureEvent likewise reads no initial node, so the two stay
		/// consistent.
		/// </summary>
		public virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedSubPerformativeStructureEvent @event)
		{
			if (@event != null)
			{
				global::org.jdom.Element element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedSubPerformativeStructureEvent>.Value));
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addChild(element, "target", @event.getTarget());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, ROLE, @event.getRole());
				// Players are written as direct children and matched by name on reading. Null and
				// empty arrays both produce no children, and both read back as an empty array.
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players = @event.getPlayers();
				if (players != null && players.Length != 0)
				{
					for (int i = 0; i < players.Length; i++)
					{
						global::org.jdom.Element child = global::es.quatavan.welvinia.melbevan.ameli.content.xml.AgentAttributeXml.toElement(players[i]);
						element.addContent(child);
					}
				}
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addChild(element, "source", @event.getSource());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "agent", @event.getAgent());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.addProperties(element, @event);
				return element;
			}
			return null;
		}

		/// <summary>
		/// Writes only the role, source, agent and performative-structure properties. The reader
		/// restores the role explicitly and hands everything else to setMovementProperties.
		/// </summary>
		public virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SubPerformativeStructureNodeTimeoutEvent @event)
		{
			if (@event != null)
			{
				global::org.jdom.Element element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SubPerformativeStructureNodeTimeoutEvent>.Value));
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, ROLE, @event.getRole());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addChild(element, "source", @event.getSource());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "agent", @event.getAgent());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.addProperties(element, @event);
				return element;
			}
			return null;
		}

		/// <summary>
		/// Handles movement events other than the four that have their own overloads. Action events
		/// go to the base implementation first. Each known type creates its named element and its
		/// type-specific children, then all of them share one tail of source, agent and properties.
		/// Any other type, null included, fails every check and throws IllegalArgumentException.
		/// </summary>
		protected internal override global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
		{
			// Checked before the concrete types, so an event that is both an action and one of the
			// types below is written by the base formatter instead.
			if (@event is global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent)
			{
				return base.toElement(@event);
			}
			global::org.jdom.Element element;
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredScenePlayerEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredScenePlayerEvent>.Value));
				// Only the role is type-specific here. ExitedScenePlayerEvent below adds nothing
				// beyond its name and the shared tail.
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, ROLE, ((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredScenePlayerEvent)@event).getRole());
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedScenePlayerEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedScenePlayerEvent>.Value));
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionFailedEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionFailedEvent>.Value));
				// The Reason is appended as a child built by ReasonXml. toMovementEvent reads it
				// back from the child named "Reason".
				global::es.quatavan.welvinia.melbevan.ameli.content.Reason reason = ((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionFailedEvent)@event).getReason();
				element.addContent(global::es.quatavan.welvinia.melbevan.ameli.content.xml.ReasonXml.toElement(reason));
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addChild(element, "target", ((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionFailedEvent)@event).getTarget());
				// Added after the target. On the reading side, XMLMovementEventFormatter.setAgents
				// on the same element is the counterpart of this addAgents call.
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addAgents(element, (global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionFailedEvent)@event);
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinedTransitionEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinedTransitionEvent>.Value));
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addChild(element, "target", ((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinedTransitionEvent)@event).getTarget());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addAgents(element, (global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinedTransitionEvent)@event);
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent)
			{
				// StayAndGo and ExitScene failures carry only a Reason besides the shared tail.
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent>.Value));
				global::es.quatavan.welvinia.melbevan.ameli.content.Reason reason2 = ((global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent)@event).getReason();
				element.addContent(global::es.quatavan.welvinia.melbevan.ameli.content.xml.ReasonXml.toElement(reason2));
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.ExitSceneFailedEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.ExitSceneFailedEvent>.Value));
				global::es.quatavan.welvinia.melbevan.ameli.content.Reason reason3 = ((global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.ExitSceneFailedEvent)@event).getReason();
				element.addContent(global::es.quatavan.welvinia.melbevan.ameli.content.xml.ReasonXml.toElement(reason3));
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent>.Value));
				// MovedToSceneEvent writes role, state, players and target. The reader restores
				// role, state and players explicitly and leaves the remaining fields to
				// XMLMovementEventFormatter.setProperties and setMovementProperties.
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent movedToSceneEvent = (global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent)@event;
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, ROLE, movedToSceneEvent.getRole());
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "state", movedToSceneEvent.getState());
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players = movedToSceneEvent.getPlayers();
				if (players != null && players.Length != 0)
				{
					for (int i = 0; i < players.Length; i++)
					{
						global::org.jdom.Element child = global::es.quatavan.welvinia.melbevan.ameli.content.xml.AgentAttributeXml.toElement(players[i]);
						element.addContent(child);
					}
				}
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addChild(element, "target", movedToSceneEvent.getTarget());
			}
			else
			{
				// When this method is reached as the fallback from toElement(MELBEVANEvent), this
				// exception is what the caller sees for a movement event that no formatter
				// accepts.
				string message = new global::java.lang.StringBuilder().append("Unknown event:").append(@event).toString();
				throw new global::java.lang.IllegalArgumentException(message);
			}
			// Shared tail for every branch above. It runs only after a branch has assigned
			// element, because the else branch throws.
			element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.addChild(element, "source", @event.getSource());
			element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "agent", @event.getAgent());
			element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.addProperties(element, @event);
			return element;
		}

		/// <summary>
		/// Unlike the other overrides, each known conversation type delegates to its own protected
		/// overload. That overload builds the whole element, including conversation data and
		/// properties, so nothing is appended here afterwards.
		/// </summary>
		protected internal override global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent)
			{
				return base.toElement(@event);
			}
			// An event that matches more than one of these types takes the first branch, so the
			// order of the checks decides which overload runs.
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessScenesEvent)
			{
				// The cast selects the protected overload for the exact type, so this does not
				// call back into this override.
				return toElement((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessScenesEvent)@event);
			}
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessTransitionsEvent)
			{
				return toElement((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessTransitionsEvent)@event);
			}
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentPossibleMessagesEvent)
			{
				return toElement((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentPossibleMessagesEvent)@event);
			}
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentSceneStateEvent)
			{
				return toElement((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentSceneStateEvent)@event);
			}
			string message = new global::java.lang.StringBuilder().append("Unknown event:").append(@event).toString();
			throw new global::java.lang.IllegalArgumentException(message);
		}

		/// <summary>
		/// Only EnterAgentEInstitutionFailedEvent is known here. Action events go to the base, and
		/// anything else throws.
		/// </summary>
		protected internal override global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent)
			{
				return base.toElement(@event);
			}
			global::org.jdom.Element element;
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentEInstitutionFailedEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentEInstitutionFailedEvent>.Value));
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "agent", ((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentEInstitutionFailedEvent)@event).getAgent());
			}
			else
			{
				string message = new global::java.lang.StringBuilder().append("Unknown event:").append(@event).toString();
				throw new global::java.lang.IllegalArgumentException(message);
			}
			// Adds the institution-level properties that toEInstitutionEvent restores with
			// XMLEInstitutionMonitorEventFormatter.setProperties.
			global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLEInstitutionMonitorEventFormatter.addProperties(element, @event);
			return element;
		}

		/// <summary>
		/// Writes federation-entry and federation-exit failures and the list of accessible
		/// institutions, then a shared tail of federation, platform and time stamp. Other
		/// non-action types throw.
		/// </summary>
		protected internal override global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent)
			{
				return base.toElement(@event);
			}
			global::org.jdom.Element element;
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentFederationFailedEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentFederationFailedEvent>.Value));
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "agent", ((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentFederationFailedEvent)@event).getAgent());
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentFederationFailedEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentFederationFailedEvent>.Value));
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "agent", ((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentFederationFailedEvent)@event).getAgent());
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent>.Value));
				// Each institution name becomes a repeated "eInstitution" child, with no wrapper.
				// For example ["a", "b"] gives two such children, and toFederationEvent rebuilds
				// ["a", "b"] from them after trimming. A null array writes nothing and reads back
				// as an empty array.
				string[] eInstitutions = ((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent)@event).getEInstitutions();
				if (eInstitutions != null && eInstitutions.Length != 0)
				{
					for (int i = 0; i < eInstitutions.Length; i++)
					{
						element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "eInstitution", eInstitutions[i]);
					}
				}
			}
			else
			{
				string message = new global::java.lang.StringBuilder().append("Unknown event:").append(@event).toString();
				throw new global::java.lang.IllegalArgumentException(message);
			}
			// This tail uses addTimeStamp instead of a properties helper. Reading these fields
			// back is left to setFederationProperties.
			element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "federation", @event.getFederation());
			element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "platform", @event.getPlatform());
			element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addTimeStamp(element, @event);
			return element;
		}

		/// <summary>
		/// Same pattern one level up: platform failures and the accessible federations, with a tail
		/// of platform and time stamp only.
		/// </summary>
		protected internal override global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent)
			{
				return base.toElement(@event);
			}
			global::org.jdom.Element element;
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentPlatformFailedEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentPlatformFailedEvent>.Value));
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "agent", ((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentPlatformFailedEvent)@event).getAgent());
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentPlatformFailedEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentPlatformFailedEvent>.Value));
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "agent", ((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentPlatformFailedEvent)@event).getAgent());
			}
			else if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessFederationsEvent)
			{
				element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessFederationsEvent>.Value));
				// Federation names are written as repeated "federation" children. toPlatformEvent
				// collects every child with that name, and the platform tail adds no "federation"
				// child that could mix in.
				string[] federations = ((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessFederationsEvent)@event).getFederations();
				if (federations != null && federations.Length != 0)
				{
					for (int i = 0; i < federations.Length; i++)
					{
						element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "federation", federations[i]);
					}
				}
			}
			else
			{
				string message = new global::java.lang.StringBuilder().append("Unknown event:").append(@event).toString();
				throw new global::java.lang.IllegalArgumentException(message);
			}
			element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "platform", @event.getPlatform());
			element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addTimeStamp(element, @event);
			return element;
		}

		/// <summary>
		/// Scenes are written as direct WayAttribute children with no wrapper, followed by the
		/// conversation data and performative-structure properties. Null or empty scenes write no
		/// children, and toConversationEvent then leaves setScenes uncalled.
		/// </summary>
		protected internal virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessScenesEvent @event)
		{
			global::org.jdom.Element element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessScenesEvent>.Value));
			global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] scenes = @event.getScenes();
			if (scenes != null && scenes.Length != 0)
			{
				for (int i = 0; i < scenes.Length; i++)
				{
					global::org.jdom.Element child = global::es.quatavan.welvinia.melbevan.ameli.content.xml.WayAttributeXml.toElement(scenes[i]);
					element.addContent(child);
				}
			}
			// Conversation data comes before the properties in all four conversation writers. Each
			// reader restores them with the matching setConversation and setProperties pair on the
			// same element.
			global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLConversationEventFormatter.addConversation(element, @event);
			global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.addProperties(element, @event);
			return element;
		}

		/// <summary>
		/// Transitions go under a single TRANSITIONS wrapper, which is left out when the array is
		/// null or empty. Without the wrapper the reader does not call setTransitions.
		/// </summary>
		protected internal virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessTransitionsEvent @event)
		{
			global::org.jdom.Element element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessTransitionsEvent>.Value));
			global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] transitions = @event.getTransitions();
			if (transitions != null && transitions.Length != 0)
			{
				// The wrapper is created only inside this branch, so an empty array never produces
				// an empty wrapper.
				global::org.jdom.Element transitionsElement = new global::org.jdom.Element(TRANSITIONS);
				for (int i = 0; i < transitions.Length; i++)
				{
					global::org.jdom.Element child = global::es.quatavan.welvinia.melbevan.ameli.content.xml.ConversationAttributeXml.toElement(transitions[i]);
					transitionsElement.addContent(child);
				}
				element.addContent(transitionsElement);
			}
			global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLConversationEventFormatter.addConversation(element, @event);
			global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.addProperties(element, @event);
			return element;
		}

		/// <summary>
		/// The messages wrapper is written whenever the array is non-null, even with zero entries.
		/// The state, conversation data and properties follow it.
		/// </summary>
		protected internal virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentPossibleMessagesEvent @event)
		{
			global::org.jdom.Element element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentPossibleMessagesEvent>.Value));
			global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages = @event.getMessages();
			if (messages != null)
			{
				global::org.jdom.Element messagesElement = new global::org.jdom.Element(MESSAGES);
				for (int i = 0; i < messages.Length; i++)
				{
					global::org.jdom.Element child = global::es.quatavan.welvinia.melbevan.ameli.content.xml.SceneMessageXml.toElement(messages[i]);
					messagesElement.addContent(child);
				}
				element.addContent(messagesElement);
			}
			element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "state", @event.getState());
			global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLConversationEventFormatter.addConversation(element, @event);
			global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.addProperties(element, @event);
			return element;
		}

		/// <summary>
		/// Carries only the state besides the conversation data and properties. On reading,
		/// toConversationEvent sets the state after the shared setters.
		/// </summary>
		protected internal virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentSceneStateEvent @event)
		{
			global::org.jdom.Element element = new global::org.jdom.Element(getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentSceneStateEvent>.Value));
			element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter.addChild(element, "state", @event.getState());
			global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLConversationEventFormatter.addConversation(element, @event);
			global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.addProperties(element, @event);
			return element;
		}

		/// <summary>
		/// Reads back what toElement(EnteredAgentEInstitutionEvent) writes. It returns null when
		/// the element is null or named for another type, so it can be given any element. Role and
		/// agent are taken as trimmed child text, and JDOM's getChildTextTrim gives null for a
		/// missing child.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent toEnteredAgentEInstitutionEvent(global::org.jdom.Element element)
		{
			string name = getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent>.Value);
			if (element != null && name.Equals(element.getName()))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent enteredAgentEInstitutionEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent();
				enteredAgentEInstitutionEvent.setInitialNodeInstance(global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.getChildConversation(element, INITIAL_NODE));
				enteredAgentEInstitutionEvent.setRole(element.getChildTextTrim(ROLE));
				enteredAgentEInstitutionEvent.setAgent(element.getChildTextTrim("agent"));
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLEInstitutionMonitorEventFormatter.setProperties(enteredAgentEInstitutionEvent, element);
				return enteredAgentEInstitutionEvent;
			}
			return null;
		}

		/// <summary>
		/// Rebuilds an exited-sub-structure event. Players come from every child named
		/// AgentAttribute, in document order. The array is sized from that list, so zero children
		/// give an empty array rather than null.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedSubPerformativeStructureEvent toExitedSubPerformativeStructureEvent(global::org.jdom.Element element)
		{
			string name = getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedSubPerformativeStructureEvent>.Value);
			if (element != null && name.Equals(element.getName()))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedSubPerformativeStructureEvent exitedSubPerformativeStructureEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedSubPerformativeStructureEvent();
				global::java.util.List children = element.getChildren("AgentAttribute");
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players = new global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[children.size()];
				for (int i = 0; i < players.Length; i++)
				{
					players[i] = global::es.quatavan.welvinia.melbevan.ameli.content.xml.AgentAttributeXml.toAgentAttribute((global::org.jdom.Element)children.get(i));
					// A single unreadable player makes the whole conversion return null.
					// toMELBEVANEvent returns that null directly, without trying other parsers.
					if (players[i] == null)
					{
						return null;
					}
				}
				exitedSubPerformativeStructureEvent.setPlayers(players);
				exitedSubPerformativeStructureEvent.setRole(element.getChildTextTrim(ROLE));
				// XMLMovementEventFormatter.setProperties runs before setMovementProperties, so
				// where both set the same field, the later call's value is the one kept.
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.setProperties(exitedSubPerformativeStructureEvent, element);
				setMovementProperties(exitedSubPerformativeStructureEvent, element);
				return exitedSubPerformativeStructureEvent;
			}
			return null;
		}

		/// <summary>
		/// Only the role is read explicitly. Source, agent and the properties written by toElement
		/// are left to setMovementProperties.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SubPerformativeStructureNodeTimeoutEvent toSubPerformativeStructureNodeTimeoutEvent(global::org.jdom.Element element)
		{
			string name = getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SubPerformativeStructureNodeTimeoutEvent>.Value);
			if (element != null && name.Equals(element.getName()))
			{
				global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SubPerformativeStructureNodeTimeoutEvent subPerformativeStructureNodeTimeoutEvent = new global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SubPerformativeStructureNodeTimeoutEvent();
				subPerformativeStructureNodeTimeoutEvent.setRole(element.getChildTextTrim(ROLE));
				setMovementProperties(subPerformativeStructureNodeTimeoutEvent, element);
				return subPerformativeStructureNodeTimeoutEvent;
			}
			return null;
		}

		/// <summary>
		/// Same as the exited reader plus the initial node, which is read first from the
		/// INITIAL_NODE child.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent toMovedToSubPerformativeStructureEvent(global::org.jdom.Element element)
		{
			string name = getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent>.Value);
			if (element != null && name.Equals(element.getName()))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent movedToSubPerformativeStructureEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent();
				movedToSubPerformativeStructureEvent.setInitialNodeInstance(global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.getChildConversation(element, INITIAL_NODE));
				global::java.util.List children = element.getChildren("AgentAttribute");
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players = new global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[children.size()];
				for (int i = 0; i < players.Length; i++)
				{
					players[i] = global::es.quatavan.welvinia.melbevan.ameli.content.xml.AgentAttributeXml.toAgentAttribute((global::org.jdom.Element)children.get(i));
					// As with the exited event, any unreadable player discards the whole event.
					if (players[i] == null)
					{
						return null;
					}
				}
				movedToSubPerformativeStructureEvent.setPlayers(players);
				movedToSubPerformativeStructureEvent.setRole(element.getChildTextTrim(ROLE));
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.setProperties(movedToSubPerformativeStructureEvent, element);
				setMovementProperties(movedToSubPerformativeStructureEvent, element);
				return movedToSubPerformativeStructureEvent;
			}
			return null;
		}

		/// <summary>
		/// Expects a non-null element, since getName is called on it directly. Returns null when
		/// the name matches none of the platform events handled here, which lets toMELBEVANEvent go on
		/// to the next candidate.
		/// </summary>
		protected internal virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent toPlatformEvent(global::org.jdom.Element element)
		{
			// Compares the element against each class's getName in turn. The first match builds
			// that event, fills its own children and hands the remaining fields to
			// setPlatformProperties.
			string name = element.getName();
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentPlatformFailedEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentPlatformFailedEvent enterAgentPlatformFailedEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentPlatformFailedEvent();
				enterAgentPlatformFailedEvent.setAgent(element.getChildTextTrim("agent"));
				setPlatformProperties(enterAgentPlatformFailedEvent, element);
				return enterAgentPlatformFailedEvent;
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentPlatformFailedEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentPlatformFailedEvent exitAgentPlatformFailedEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentPlatformFailedEvent();
				exitAgentPlatformFailedEvent.setAgent(element.getChildTextTrim("agent"));
				setPlatformProperties(exitAgentPlatformFailedEvent, element);
				return exitAgentPlatformFailedEvent;
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessFederationsEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessFederationsEvent currentAccessFederationsEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessFederationsEvent();
				global::java.util.List children = element.getChildren("federation");
				// The array always has one slot per "federation" child, each trimmed. The result
				// is therefore never null; no children give an empty array.
				string[] federations = new string[children.size()];
				for (int i = 0; i < federations.Length; i++)
				{
					federations[i] = ((global::org.jdom.Element)children.get(i)).getTextTrim();
				}
				currentAccessFederationsEvent.setFederations(federations);
				setPlatformProperties(currentAccessFederationsEvent, element);
				return currentAccessFederationsEvent;
			}
			return null;
		}

		/// <summary>
		/// Federation-level counterpart of toPlatformEvent. It expects a non-null element, matches
		/// by name and returns null when none of the federation events here fits.
		/// </summary>
		protected internal virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent toFederationEvent(global::org.jdom.Element element)
		{
			string name = element.getName();
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentFederationFailedEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentFederationFailedEvent enterAgentFederationFailedEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentFederationFailedEvent();
				enterAgentFederationFailedEvent.setAgent(element.getChildTextTrim("agent"));
				setFederationProperties(enterAgentFederationFailedEvent, element);
				return enterAgentFederationFailedEvent;
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentFederationFailedEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentFederationFailedEvent exitAgentFederationFailedEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentFederationFailedEvent();
				exitAgentFederationFailedEvent.setAgent(element.getChildTextTrim("agent"));
				setFederationProperties(exitAgentFederationFailedEvent, element);
				return exitAgentFederationFailedEvent;
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent currentAccessEInstitutionsEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessEInstitutionsEvent();
				// Institution names are gathered from every "eInstitution" child in document
				// order, matching what the federation writer emits.
				global::java.util.List children = element.getChildren("eInstitution");
				string[] eInstitutions = new string[children.size()];
				for (int i = 0; i < eInstitutions.Length; i++)
				{
					eInstitutions[i] = ((global::org.jdom.Element)children.get(i)).getTextTrim();
				}
				currentAccessEInstitutionsEvent.setEInstitutions(eInstitutions);
				setFederationProperties(currentAccessEInstitutionsEvent, element);
				return currentAccessEInstitutionsEvent;
			}
			return null;
		}

		/// <summary>
		/// Only the entered-institution failure is recognised. Its institution-level fields are
		/// restored by XMLEInstitutionMonitorEventFormatter.setProperties, mirroring the writer.
		/// </summary>
		protected internal virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent toEInstitutionEvent(global::org.jdom.Element element)
		{
			string name = element.getName();
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentEInstitutionFailedEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentEInstitutionFailedEvent enterAgentEInstitutionFailedEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentEInstitutionFailedEvent();
				enterAgentEInstitutionFailedEvent.setAgent(element.getChildTextTrim("agent"));
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLEInstitutionMonitorEventFormatter.setProperties(enterAgentEInstitutionFailedEvent, element);
				return enterAgentEInstitutionFailedEvent;
			}
			return null;
		}

		/// <summary>
		/// Builds one of the four conversation events from its element. It returns null for other
		/// names, or when a nested scene, transition or message cannot be read. In the failure case
		/// the null lets toMELBEVANEvent go on to toConversationAction and the shared conversation
		/// formatter with the same element.
		/// </summary>
		protected internal virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent toConversationEvent(global::org.jdom.Element element)
		{
			string name = element.getName();
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessScenesEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessScenesEvent currentAccessScenesEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessScenesEvent();
				global::java.util.ArrayList scenes = new global::java.util.ArrayList();
				// Scenes have no wrapper, so every child is checked with
				// WayAttributeXml.isValidElementName, and children that fail the check are
				// skipped.
				global::java.util.List children = element.getChildren();
				int count = children.size();
				for (int i = 0; i < count; i++)
				{
					global::org.jdom.Element child = (global::org.jdom.Element)children.get(i);
					if (global::es.quatavan.welvinia.melbevan.ameli.content.xml.WayAttributeXml.isValidElementName(child))
					{
						global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute wayAttribute = global::es.quatavan.welvinia.melbevan.ameli.content.xml.WayAttributeXml.toWayAttribute(child);
						if (wayAttribute == null)
						{
							return null;
						}
						scenes.add(wayAttribute);
					}
				}
				// When no scene was read, setScenes is not called and the event's scenes stay as
				// the constructor left them.
				if (!scenes.isEmpty())
				{
					// toArray with a presized typed array fills and returns that array, which is
					// what makes the cast to WayAttribute[] valid.
					global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[] sceneArray = new global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[scenes.size()];
					currentAccessScenesEvent.setScenes((global::es.quatavan.welvinia.melbevan.ameli.content.WayAttribute[])scenes.toArray(sceneArray));
				}
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLConversationEventFormatter.setConversation(currentAccessScenesEvent, element);
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.setProperties(currentAccessScenesEvent, element);
				return currentAccessScenesEvent;
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessTransitionsEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessTransitionsEvent currentAccessTransitionsEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentAccessTransitionsEvent();
				// Only children named ConversationAttribute inside the wrapper are read. An absent
				// wrapper leaves transitions unset, while an empty wrapper sets an empty array.
				global::org.jdom.Element transitionsElement = element.getChild(TRANSITIONS);
				if (transitionsElement != null)
				{
					global::java.util.List children = transitionsElement.getChildren("ConversationAttribute");
					global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[] transitions = new global::es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute[children.size()];
					for (int i = 0; i < transitions.Length; i++)
					{
						global::org.jdom.Element child = (global::org.jdom.Element)children.get(i);
						transitions[i] = global::es.quatavan.welvinia.melbevan.ameli.content.xml.ConversationAttributeXml.toConversationAttribute(child);
						if (transitions[i] == null)
						{
							return null;
						}
					}
					currentAccessTransitionsEvent.setTransitions(transitions);
				}
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLConversationEventFormatter.setConversation(currentAccessTransitionsEvent, element);
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.setProperties(currentAccessTransitionsEvent, element);
				return currentAccessTransitionsEvent;
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentSceneStateEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentSceneStateEvent currentSceneStateEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentSceneStateEvent();
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLConversationEventFormatter.setConversation(currentSceneStateEvent, element);
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.setProperties(currentSceneStateEvent, element);
				// The state is set last, after setConversation and setProperties, so it replaces
				// any state those setters might assign.
				currentSceneStateEvent.setState(element.getChildTextTrim("state"));
				return currentSceneStateEvent;
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentPossibleMessagesEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentPossibleMessagesEvent currentPossibleMessagesEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.CurrentPossibleMessagesEvent();
				// A present but empty MESSAGES wrapper yields an empty array, matching the writer,
				// which emits the wrapper for any non-null array.
				global::org.jdom.Element messagesElement = element.getChild(MESSAGES);
				if (messagesElement != null)
				{
					global::java.util.List children = messagesElement.getChildren("SceneMessage");
					global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[] messages = new global::es.quatavan.welvinia.melbevan.ameli.content.SceneMessage[children.size()];
					for (int i = 0; i < messages.Length; i++)
					{
						global::org.jdom.Element child = (global::org.jdom.Element)children.get(i);
						messages[i] = global::es.quatavan.welvinia.melbevan.ameli.content.xml.SceneMessageXml.toSceneMessage(child);
						if (messages[i] == null)
						{
							return null;
						}
					}
					currentPossibleMessagesEvent.setMessages(messages);
				}
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLConversationEventFormatter.setConversation(currentPossibleMessagesEvent, element);
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.setProperties(currentPossibleMessagesEvent, element);
				currentPossibleMessagesEvent.setState(element.getChildTextTrim("state"));
				return currentPossibleMessagesEvent;
			}
			return null;
		}

		/// <summary>
		/// Reads the movement events this class writes itself. Each branch restores its
		/// type-specific children and hands source, agent and properties to setMovementProperties.
		/// The two transition events and MovedToSceneEvent first run
		/// XMLMovementEventFormatter.setProperties.
		/// </summary>
		protected internal virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent toMovementEvent(global::org.jdom.Element element)
		{
			string name = element.getName();
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredScenePlayerEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredScenePlayerEvent enteredScenePlayerEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredScenePlayerEvent();
				enteredScenePlayerEvent.setRole(element.getChildTextTrim(ROLE));
				setMovementProperties(enteredScenePlayerEvent, element);
				return enteredScenePlayerEvent;
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedScenePlayerEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedScenePlayerEvent exitedScenePlayerEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedScenePlayerEvent();
				setMovementProperties(exitedScenePlayerEvent, element);
				return exitedScenePlayerEvent;
			}
			// Shared by the three branches that carry a Reason child. JDOM's getChild gives null
			// when there is no such child, and that null is passed to ReasonXml.toReason as it is.
			global::org.jdom.Element reasonElement;
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionFailedEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionFailedEvent joinToTransitionFailedEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionFailedEvent();
				reasonElement = element.getChild("Reason");
				joinToTransitionFailedEvent.setReason(global::es.quatavan.welvinia.melbevan.ameli.content.xml.ReasonXml.toReason(reasonElement));
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.setProperties(joinToTransitionFailedEvent, element);
				setMovementProperties(joinToTransitionFailedEvent, element);
				// setAgents runs last, after both property setters, and pairs with addAgents on
				// the writing side.
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.setAgents(joinToTransitionFailedEvent, element);
				return joinToTransitionFailedEvent;
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinedTransitionEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinedTransitionEvent joinedTransitionEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinedTransitionEvent();
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.setProperties(joinedTransitionEvent, element);
				setMovementProperties(joinedTransitionEvent, element);
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.setAgents(joinedTransitionEvent, element);
				return joinedTransitionEvent;
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent stayAndGoFailedEvent = new global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent();
				reasonElement = element.getChild("Reason");
				stayAndGoFailedEvent.setReason(global::es.quatavan.welvinia.melbevan.ameli.content.xml.ReasonXml.toReason(reasonElement));
				setMovementProperties(stayAndGoFailedEvent, element);
				return stayAndGoFailedEvent;
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.ExitSceneFailedEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.ExitSceneFailedEvent exitSceneFailedEvent = new global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.ExitSceneFailedEvent();
				reasonElement = element.getChild("Reason");
				exitSceneFailedEvent.setReason(global::es.quatavan.welvinia.melbevan.ameli.content.xml.ReasonXml.toReason(reasonElement));
				setMovementProperties(exitSceneFailedEvent, element);
				return exitSceneFailedEvent;
			}
			// Players are read from every AgentAttribute child. One that fails to convert discards
			// the whole event, and the method returns null.
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent>.Value).Equals(name))
			{
				global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent movedToSceneEvent = new global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent();
				global::java.util.List children = element.getChildren("AgentAttribute");
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players = new global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[children.size()];
				for (int i = 0; i < players.Length; i++)
				{
					players[i] = global::es.quatavan.welvinia.melbevan.ameli.content.xml.AgentAttributeXml.toAgentAttribute((global::org.jdom.Element)children.get(i));
					if (players[i] == null)
					{
						return null;
					}
				}
				movedToSceneEvent.setPlayers(players);
				movedToSceneEvent.setRole(element.getChildTextTrim(ROLE));
				movedToSceneEvent.setState(element.getChildTextTrim("state"));
				global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.setProperties(movedToSceneEvent, element);
				setMovementProperties(movedToSceneEvent, element);
				return movedToSceneEvent;
			}
			return null;
		}

		/// <summary>
		/// Entry point for writing any event, and the branch order matters. Action events come
		/// first, then the four types with public overloads, then one category at a time. Within a
		/// category the shared static formatter gets the first try and the cast call is the
		/// fallback. A null event matches nothing and throws at the end.
		/// </summary>
		public virtual global::org.jdom.Element toElement(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent)
			{
				// The cast makes overload lookup start from XMLActionFormatter's members. Without
				// it, the call would bind to this method again, because an action event converts
				// to MELBEVANEvent, and it would recurse.
				return ((XMLActionFormatter)this).toElement((global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent)@event);
			}
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent)
			{
				return toElement((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent)@event);
			}
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent)
			{
				return toElement((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent)@event);
			}
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedSubPerformativeStructureEvent)
			{
				return toElement((global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedSubPerformativeStructureEvent)@event);
			}
			if (@event is global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SubPerformativeStructureNodeTimeoutEvent)
			{
				return toElement((global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SubPerformativeStructureNodeTimeoutEvent)@event);
			}
			global::org.jdom.Element element;
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent)
			{
				// These three types go straight to toElement(MovementEvent). Because that method
				// is overridden here, virtual dispatch still reaches this class's override despite
				// the cast. The other movement types try XMLMovementEventFormatter first.
				if (@event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionFailedEvent || @event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinedTransitionEvent || @event is global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent)
				{
					return ((XMLActionFormatter)this).toElement((global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent)@event);
				}
				global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent movementEvent = (global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent)@event;
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.toElement(movementEvent);
				// A null from the shared formatter means it does not write this type. The fallback
				// override then either writes the event or throws IllegalArgumentException.
				if (element == null)
				{
					return ((XMLActionFormatter)this).toElement(movementEvent);
				}
				return element;
			}
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent)
			{
				global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent conversationEvent = (global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent)@event;
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLConversationEventFormatter.toElement(conversationEvent);
				if (element == null)
				{
					return ((XMLActionFormatter)this).toElement(conversationEvent);
				}
				return element;
			}
			// This class has no override for this category, so the fallback call runs the
			// inherited implementation.
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent)
			{
				global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent performativeStructureEvent = (global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent)@event;
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.toElement(performativeStructureEvent);
				if (element == null)
				{
					return ((XMLActionFormatter)this).toElement(performativeStructureEvent);
				}
				return element;
			}
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent)
			{
				global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent eInstitutionEvent = (global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent)@event;
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLEInstitutionMonitorEventFormatter.toElement(eInstitutionEvent);
				if (element == null)
				{
					return ((XMLActionFormatter)this).toElement(eInstitutionEvent);
				}
				return element;
			}
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent)
			{
				global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent federationEvent = (global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent)@event;
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLFederationMonitorEventFormatter.toElement(federationEvent);
				if (element == null)
				{
					return ((XMLActionFormatter)this).toElement(federationEvent);
				}
				return element;
			}
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent)
			{
				global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent platformEvent = (global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent)@event;
				element = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPlatformMonitorEventFormatter.toElement(platformEvent);
				if (element == null)
				{
					return ((XMLActionFormatter)this).toElement(platformEvent);
				}
				return element;
			}
			// Reached only by events outside every category above, null included.
			string message = new global::java.lang.StringBuilder().append("Unknown event:").append(@event).toString();
			throw new global::java.lang.IllegalArgumentException(message);
		}

		/// <summary>
		/// Entry point for reading. Four names are dispatched directly. After that the categories
		/// are tried in the order platform, federation, institution, performative structure,
		/// conversation, movement. Within each category the order is this class's reader, then the
		/// inherited action reader, then the shared formatter. The first non-null result wins, and
		/// anything left goes to toMELBEVANActionEvent, whose result, possibly null, is returned.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent toMELBEVANEvent(global::org.jdom.Element element)
		{
			if (element == null)
			{
				return null;
			}
			string name = element.getName();
			// A direct name match returns the specific reader's result even when it is null, for
			// instance when a player fails to parse. No later parser gets a second try at these
			// four names.
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.EnteredAgentEInstitutionEvent>.Value).Equals(name))
			{
				return toEnteredAgentEInstitutionEvent(element);
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitedSubPerformativeStructureEvent>.Value).Equals(name))
			{
				return toExitedSubPerformativeStructureEvent(element);
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SubPerformativeStructureNodeTimeoutEvent>.Value).Equals(name))
			{
				return toSubPerformativeStructureNodeTimeoutEvent(element);
			}
			if (getName(global::ikvm.@internal.ClassLiteral<global::es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent>.Value).Equals(name))
			{
				return toMovedToSubPerformativeStructureEvent(element);
			}
			// toPlatformEvent reads the name without a null check; the early return above
			// guarantees a non-null element for it and for every later reader.
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent @event = toPlatformEvent(element);
			if (@event != null)
			{
				return @event;
			}
			global::es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent action = toPlatformAction(element);
			if (action != null)
			{
				return action;
			}
			global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent platformEvent = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPlatformMonitorEventFormatter.toPlatformMonitorEvent(element);
			if (platformEvent != null)
			{
				return platformEvent;
			}
			@event = toFederationEvent(element);
			if (@event != null)
			{
				return @event;
			}
			action = toFederationAction(element);
			if (action != null)
			{
				return action;
			}
			global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent federationEvent = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLFederationMonitorEventFormatter.toFederationMonitorEvent(element);
			if (federationEvent != null)
			{
				return federationEvent;
			}
			@event = toEInstitutionEvent(element);
			if (@event != null)
			{
				return @event;
			}
			action = toEInstitutionAction(element);
			if (action != null)
			{
				return action;
			}
			global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent eInstitutionEvent = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLEInstitutionMonitorEventFormatter.toEInstitutionMonitorEvent(element);
			if (eInstitutionEvent != null)
			{
				return eInstitutionEvent;
			}
			// Performative-structure events have no reader in this class and no action step; only
			// the shared formatter is tried.
			global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent performativeStructureEvent = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLPerformativeStructureMonitorEventFormatter.toPerformativeStructureMonitorEvent(element);
			if (performativeStructureEvent != null)
			{
				return performativeStructureEvent;
			}
			@event = toConversationEvent(element);
			if (@event != null)
			{
				return @event;
			}
			action = toConversationAction(element);
			if (action != null)
			{
				return action;
			}
			global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent conversationEvent = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLConversationEventFormatter.toConversationEvent(element);
			if (conversationEvent != null)
			{
				return conversationEvent;
			}
			@event = toMovementEvent(element);
			if (@event != null)
			{
				return @event;
			}
			action = toMovementAction(element);
			if (action != null)
			{
				return action;
			}
			global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent movementEvent = global::es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml.XMLMovementEventFormatter.toMovementEvent(element);
			if (movementEvent != null)
			{
				return movementEvent;
			}
			// Last resort for any element that no parser above recognised.
			return toMELBEVANActionEvent(element);
		}

		/// <summary>
		/// Wraps every MELBEVANEvent in the list under an "events" root. Items of other types are
		/// skipped silently. Locking on the list keeps other code that locks on the same list from
		/// changing it during the loop. Unrecognised event types make toElement throw, and no
		/// document is produced.
		/// </summary>
		public override global::org.jdom.Document toDocument(global::java.util.List events)
		{
			// Each event becomes a direct child of this root, in list order, so toEvents returns
			// them in the same order.
			global::org.jdom.Element root = new global::org.jdom.Element(EVENTS);
			lock (events)
			{
				// The size is read once, inside the lock, and is used as the bound for the whole
				// loop.
				int count = events.size();
				for (int i = 0; i < count; i++)
				{
					object item = events.get(i);
					if (item is global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent)
					{
						global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent @event = (global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent)item;
						root.addContent(toElement(@event));
					}
				}
			}
			return new global::org.jdom.Document(root);
		}

		/// <summary>
		/// Converts each child of the root, in order, whatever the root is named. Results are added
		/// even when null, so the returned list always has one entry per child. A child that no
		/// parser accepts appears as a null at its own position. A null document throws on the
		/// first call.
		/// </summary>
		public virtual global::java.util.List toEvents(global::org.jdom.Document document)
		{
			global::org.jdom.Element root = document.getRootElement();
			global::java.util.List children = root.getChildren();
			int count = children.size();
			// Presized to the child count, which is also the final size.
			global::java.util.ArrayList events = new global::java.util.ArrayList(count);
			for (int i = 0; i < count; i++)
			{
				global::org.jdom.Element child = (global::org.jdom.Element)children.get(i);
				events.add(toMELBEVANEvent(child));
			}
			return events;
		}
	}
}
