/*
 * Converts movement monitor events to and from JDOM XML elements. format goes through toElement:
 * buildElement creates an element named after the event's class, addProperties adds the children
 * for a simple or a multiple movement event (target, agents, reason, role or ways), then the
 * source and agent children are added and
 * XMLPerformativeStructureMonitorEventFormatter.addProperties finishes the element. unformat
 * reverses this through toMovementEvent: buildEvent creates an empty event from the element name,
 * setProperties fills it, and then the source, the agent and the performative-structure and
 * e-institution formatters' properties are read. Failure travels as a null element or a false
 * result, and each helper here returns null when handed a null element, so one failed step empties
 * the rest of the chain.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.formatters;
using ikvm.@internal;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.formatters.xml
{
    /// <summary>
    /// Instances only route format and unformat to the static helpers, so the class keeps no
    /// per-instance state.
    /// </summary>
    public class XMLMovementEventFormatter:XMLFormatter
    {
        /// <summary>
        /// Child element names used by both the writing and the reading helpers, so the two sides
        /// agree on the layout; the role child is written with the literal "role", which matches
        /// this value.
        /// </summary>
        public const string ROLE = "role";

        public const string SOURCE = "source";

        public const string TARGET = "target";

        public const string WAYS = "ways";

        public const string AGENTS = "agents";

        /// <summary>
        /// An event can match more than one of the type checks below, and each match adds its own
        /// child. If a step returns null, the later steps defined here get a null element and also
        /// return null, so the caller sees null.
        /// </summary>
        public static Element addProperties(Element element, SimpleMovementEvent @event)
        {
            if (element == null || @event == null)
            {
                return null;
            }
            // A null target adds nothing and is not an error; setProperties reads the missing
            // child back as a null target.
            element = addChild(element, XMLMovementEventFormatter.TARGET, @event.getTarget());
            if (@event is SimpleSynchronizedMovementEvent)
            {
                element = addAgents(element, (SimpleSynchronizedMovementEvent) @event);
            }
            if (@event is MoveToTransitionFailedEvent)
            {
                element = addReason(element, ((MoveToTransitionFailedEvent) @event).getReason());
            }
            if (@event is EnteredSceneEvent)
            {
                element = XMLFormatter.addChild(element, "role", ((EnteredSceneEvent) @event).getRole());
            }
            return element;
        }

        /// <summary>
        /// Writes the ways first and then, for a failed move to scenes, the reason. A null from
        /// addWays reaches addReason, which then also returns null.
        /// </summary>
        public static Element addProperties(Element element, MultipleMovementEvent @event)
        {
            if (element == null || @event == null)
            {
                return null;
            }
            element = addWays(element, @event);
            if (@event is MoveToScenesFailedEvent)
            {
                element = addReason(element, ((MoveToScenesFailedEvent) @event).getReason());
            }
            return element;
        }

        /// <summary>
        /// Wraps the converted attribute in a new child named name. A null value leaves element
        /// unchanged, but a value that cannot be converted returns null, which drops the whole
        /// element being built.
        /// </summary>
        public static Element addChild(Element element, string name, ConversationAttribute value)
        {
            if (element == null || name == null)
            {
                return null;
            }
            if (value == null)
            {
                return element;
            }
            var child = new Element(name);
            var childAttribute = ConversationAttributeXml.toElement(value);
            if (childAttribute == null)
            {
                return null;
            }
            child.getChildren().add(childAttribute);
            element.getChildren().add(child);
            return element;
        }

        /// <summary>
        /// Expects the layout written by addChild: a child named name that holds a
        /// "ConversationAttribute" element. A missing child, a missing inner element and a failed
        /// conversion all return null, so callers that must tell these cases apart check for the
        /// child themselves.
        /// </summary>
        public static ConversationAttribute getChildConversation(Element element, string name)
        {
            if (element == null || name == null)
            {
                return null;
            }
            var child = element.getChild(name);
            if (child == null)
            {
                return null;
            }
            var childAtt = child.getChild("ConversationAttribute");
            if (childAtt == null)
            {
                return null;
            }
            return ConversationAttributeXml.toConversationAttribute(childAtt);
        }

        /// <summary>
        /// Fills the event's fields from the element and returns false at the first part that is
        /// present but cannot be converted. Parts that are missing are stored as null instead.
        /// </summary>
        public static bool setProperties(SimpleMovementEvent @event, Element element)
        {
            if (@event == null || element == null)
            {
                return false;
            }
            @event.setTarget(getChildConversation(element, TARGET));
            // Tells a missing target, which is allowed, apart from a target child that exists but
            // could not be parsed, which fails the whole conversion.
            if (@event.getTarget() == null && element.getChild(TARGET) != null)
            {
                return false;
            }
            if (@event is SimpleSynchronizedMovementEvent)
            {
                var agFine = setAgents((SimpleSynchronizedMovementEvent) @event, element);
                if (!agFine)
                {
                    return false;
                }
            }
            if (@event is MoveToTransitionFailedEvent)
            {
                var ev = (MoveToTransitionFailedEvent) @event;
                // The check after the call makes failure depend only on a Reason child that is
                // present but unconvertible; when the child is absent, whatever toReason returns
                // for null is stored and accepted.
                var reasonE = element.getChild("Reason");
                ev.setReason(ReasonXml.toReason(reasonE));
                if (reasonE != null && ev.getReason() == null)
                {
                    return false;
                }
            }
            if (@event is EnteredSceneEvent)
            {
                ((EnteredSceneEvent) @event).setRole(element.getChildTextTrim(XMLMovementEventFormatter.ROLE));
            }
            return true;
        }

        /// <summary>
        /// Reads the reason before the ways, and the result of setWays decides the outcome once the
        /// reason has been accepted.
        /// </summary>
        public static bool setProperties(MultipleMovementEvent @event, Element element)
        {
            if (@event == null || element == null)
            {
                return false;
            }
            if (@event is MoveToScenesFailedEvent)
            {
                var ev = (MoveToScenesFailedEvent) @event;
                var reasonE = element.getChild("Reason");
                ev.setReason(ReasonXml.toReason(reasonE));
                if (reasonE != null && ev.getReason() == null)
                {
                    return false;
                }
            }
            return XMLMovementEventFormatter.setWays(@event, element);
        }

        /// <summary>
        /// Returns null for any movement event type that buildElement does not list. Source and
        /// agent are added after the type-specific properties, so they follow them in the child
        /// order.
        /// </summary>
        public static Element toElement(MovementEvent @event)
        {
            var element = XMLMovementEventFormatter.buildElement(@event);
            if (element == null)
            {
                return null;
            }
            if (@event is SimpleMovementEvent)
            {
                var seEvent = (SimpleMovementEvent) @event;
                element = XMLMovementEventFormatter.addProperties(element, seEvent);
            }
            else if (@event is MultipleMovementEvent)
            {
                var meEvent = (MultipleMovementEvent) @event;
                element = XMLMovementEventFormatter.addProperties(element, meEvent);
            }
            element = XMLMovementEventFormatter.addChild(element, XMLMovementEventFormatter.SOURCE,@event.getSource());
            element = XMLFormatter.addChild(element, "agent", @event.getAgent());
            return XMLPerformativeStructureMonitorEventFormatter.addProperties(element, @event);
        }

        /// <summary>
        /// The agents container is attached before it is filled, so if one agent fails to convert,
        /// the element already holds a partly filled agents child while null is returned. A null
        /// array adds no container; an empty array adds an empty one.
        /// </summary>
        public static Element addAgents(Element element, SimpleSynchronizedMovementEvent @event)
        {
            if (element == null || @event == null)
            {
                return null;
            }
            var agList = @event.getAgents();
            if (agList != null)
            {
                var agsElement = new Element(XMLMovementEventFormatter.AGENTS);
                element.addContent(agsElement);
                var len = agList.Length;
                for (var i = 0; i < len; i++)
                {
                    var el = AgentAttributeXml.toElement(agList[i]);
                    if (el == null)
                    {
                        return null;
                    }
                    agsElement.addContent(el);
                }
            }
            return element;
        }

        /// <summary>
        /// Runs the reading steps in a fixed order, and the first failing step makes the whole
        /// result null. The event object that was created is then dropped.
        /// </summary>
        public static MovementEvent toMovementEvent(Element element)
        {
            var ev = XMLMovementEventFormatter.buildEvent(element);
            if (ev == null)
            {
                return null;
            }
            if (ev is SimpleMovementEvent)
            {
                var seEvent = (SimpleMovementEvent) ev;
                if (!XMLMovementEventFormatter.setProperties(seEvent, element))
                {
                    return null;
                }
            }
            else if (ev is MultipleMovementEvent)
            {
                var meEvent = (MultipleMovementEvent) ev;
                if (!XMLMovementEventFormatter.setProperties(meEvent, element))
                {
                    return null;
                }
            }
            // Unlike the target, a missing or unparseable source is not checked here and simply
            // becomes a null source.
            ev.setSource(XMLMovementEventFormatter.getChildConversation(element, XMLMovementEventFormatter.SOURCE));
            ev.setAgent(element.getChildTextTrim("agent"));
            if (!XMLPerformativeStructureMonitorEventFormatter.setProperties(ev, element) ||
                !XMLEInstitutionMonitorEventFormatter.setProperties(ev, element))
            {
                return null;
            }
            return ev;
        }

        /// <summary>
        /// No agents child gives null agents, and an empty agents child gives a zero-length array,
        /// which matches what addAgents writes for each case. JDOM's getChildren lists only element
        /// children, so each cast is to an element.
        /// </summary>
        public static bool setAgents(SimpleSynchronizedMovementEvent @event, Element element)
        {
            if (@event == null || element == null)
            {
                return false;
            }
            var agsE = element.getChild(XMLMovementEventFormatter.AGENTS);
            if (agsE == null)
            {
                @event.setAgents(null);
            }
            else
            {
                var @list = agsE.getChildren();
                var len = @list.size();
                var agArr = new AgentAttribute[len];
                for (var i = 0; i < len; i++)
                {
                    var agE = (Element) @list.get(i);
                    agArr[i] = AgentAttributeXml.toAgentAttribute(agE);
                    if (agArr[i] == null)
                    {
                        return false;
                    }
                }
                @event.setAgents(agArr);
            }
            return true;
        }

        /// <summary>
        /// Only these ten concrete types can be written. The element name comes from getName on the
        /// event's runtime class, so this list must stay in step with the name checks in
        /// buildEvent, or written elements cannot be read back.
        /// </summary>
        protected internal static Element buildElement(MovementEvent @event)
        {
            if (@event is EnteredSceneEvent ||
                @event is ExitedSceneEvent ||
                @event is SceneNodeTimeoutEvent ||
                @event is EnteredTransitionEvent ||
                @event is ExitedTransitionEvent ||
                @event is MoveToScenesEvent ||
                @event is MoveToScenesFailedEvent ||
                @event is SynchronizedMovementEvent ||
                @event is StayedAndGoneEvent ||
                @event is MoveToTransitionFailedEvent)
            {
                return new Element(getName(@event.getClass()));
            }
            return null;
        }

        /// <summary>
        /// A null reason is skipped and element is returned unchanged, while a reason that fails to
        /// convert returns null.
        /// </summary>
        protected internal static Element addReason(Element element, Reason reason)
        {
            if (element == null)
            {
                return null;
            }
            if (reason == null)
            {
                return element;
            }
            var child = ReasonXml.toElement(reason);
            if (child == null)
            {
                return null;
            }
            element.getChildren().add(child);
            return element;
        }

        /// <summary>
        /// Unlike addAgents, the ways container is attached only after every way has converted, so
        /// a failure leaves element without a partial ways child. Null ways add no container.
        /// </summary>
        protected internal static Element addWays(Element element, MultipleMovementEvent @event)
        {
            if (element == null || @event == null)
            {
                return null;
            }
            var ways = @event.getWays();
            if (ways == null)
            {
                return element;
            }
            var wsElement = new Element(XMLMovementEventFormatter.WAYS);
            var len = ways.Length;
            for (var i = 0; i < len; i++)
            {
                var child = WayAttributeXml.toElement(ways[i]);
                if (child == null)
                {
                    return null;
                }
                wsElement.getChildren().add(child);
            }
            element.getChildren().add(wsElement);
            return element;
        }

        /// <summary>
        /// Returns a new, empty event whose class name matches the element name; setProperties
        /// fills its fields afterwards. An unknown or missing name returns null, which makes
        /// toMovementEvent and unformat return null.
        /// </summary>
        protected internal static MovementEvent buildEvent(Element element)
        {
            if (element == null)
            {
                return null;
            }
            var name = element.getName();
            if (name == null)
            {
                return null;
            }
            if (string.Equals(XMLFormatter.getName(ClassLiteral<EnteredSceneEvent>.Value), name))
            {
                return new EnteredSceneEvent();
            }
            if (string.Equals(XMLFormatter.getName(ClassLiteral<ExitedSceneEvent>.Value), name))
            {
                return new ExitedSceneEvent();
            }
            if (string.Equals(XMLFormatter.getName(ClassLiteral<SceneNodeTimeoutEvent>.Value), name))
            {
                return new SceneNodeTimeoutEvent();
            }
            if (string.Equals(XMLFormatter.getName(ClassLiteral<EnteredTransitionEvent>.Value), name))
            {
                return new EnteredTransitionEvent();
            }
            if (string.Equals(XMLFormatter.getName(ClassLiteral<ExitedTransitionEvent>.Value), name))
            {
                return new ExitedTransitionEvent();
            }
            if (string.Equals(XMLFormatter.getName(ClassLiteral<MoveToScenesEvent>.Value), name))
            {
                return new MoveToScenesEvent();
            }
            if (string.Equals(XMLFormatter.getName(ClassLiteral<MoveToScenesFailedEvent>.Value), name))
            {
                return new MoveToScenesFailedEvent();
            }
            if (string.Equals(XMLFormatter.getName(ClassLiteral<SynchronizedMovementEvent>.Value), name))
            {
                return new SynchronizedMovementEvent();
            }
            if (string.Equals(XMLFormatter.getName(ClassLiteral<StayedAndGoneEvent>.Value), name))
            {
                return new StayedAndGoneEvent();
            }
            if (string.Equals(XMLFormatter.getName(ClassLiteral<MoveToTransitionFailedEvent>.Value), name))
            {
                return new MoveToTransitionFailedEvent();
            }
            return null;
        }

        /// <summary>
        /// A missing ways child stores null ways, matching addWays, which writes no container for
        /// null. A present but empty container stores a zero-length array.
        /// </summary>
        protected internal static bool setWays(MultipleMovementEvent @event, Element element)
        {
            if (element == null || @event == null)
            {
                return false;
            }
            WayAttribute[] ways = null;
            var waysEl = element.getChild(XMLMovementEventFormatter.WAYS);
            if (waysEl != null)
            {
                var @list = waysEl.getChildren();
                ways = new WayAttribute[@list.size()];
                for (var i = 0; i < ways.Length; i++)
                {
                    var el = (Element) @list.get(i);
                    ways[i] = WayAttributeXml.toWayAttribute(el);
                    if (ways[i] == null)
                    {
                        return false;
                    }
                }
            }
            @event.setWays(ways);
            return true;
        }

        public XMLMovementEventFormatter()
        {
        }

        /// <summary>
        /// Only movement events are converted; any other monitor event gives null, not an error.
        /// </summary>
        public override object format(MonitorEvent @event)
        {
            if (@event is MovementEvent)
            {
                var movEvent = (MovementEvent) @event;
                return XMLMovementEventFormatter.toElement(movEvent);
            }
            return null;
        }

        /// <summary>
        /// Only JDOM elements are read; any other object, null included, gives null.
        /// </summary>
        public override MonitorEvent unformat(object @object)
        {
            if (@object is Element)
            {
                var el = (Element) @object;
                return XMLMovementEventFormatter.toMovementEvent(el);
            }
            return null;
        }
    }
}
