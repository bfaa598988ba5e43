/*
 * Converts kernel events to JDOM elements and reads them back, using the tag constants below as
 * the element names in both directions. toElement checks the event's runtime type in a fixed order
 * and hands it to a serializer in this class or in a sibling formatter; each serializer here
 * builds a root element named by its tag, appends its fields, and ends with addTimeStamp.
 * toEInstitutionEvent runs the parsers one after another and returns the first non-null result.
 * Each parser here returns null unless the root name equals its tag and every required part,
 * always including a numeric timeStamp child, can be read. Because stored XML is matched by these
 * literal names, changing a tag value stops previously written elements from being read back.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml
{
	using EInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent;
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using WayAttribute = es.quatavan.welvinia.melbevan.ameli.content.WayAttribute;
	using ConversationAttributeXml = es.quatavan.welvinia.melbevan.ameli.content.xml.ConversationAttributeXml;
	using WayAttributeXml = es.quatavan.welvinia.melbevan.ameli.content.xml.WayAttributeXml;
	using ActionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.ActionEvent;
	using NormEngineEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineEvent;
	using QueryEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.QueryEvent;
	using ReplyEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.ReplyEvent;
	using ResultEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent;
	using DefaultSceneNodeTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.DefaultSceneNodeTimeoutEvent;
	using DefaultSceneTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.DefaultSceneTimeoutEvent;
	using SceneNodeTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneNodeTimeoutEvent;
	using SceneTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneTimeoutEvent;
	using DefaultExitedEInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultExitedEInstitutionEvent;
	using DefaultCloseConversationEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultCloseConversationEvent;
	using DefaultExitedPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultExitedPerformativeStructureEvent;
	using DefaultFinishedConversationEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultFinishedConversationEvent;
	using DefaultFinishedPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultFinishedPerformativeStructureEvent;
	using DefaultNodeTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultNodeTimeoutEvent;
	using DefaultSubPerformativeStructureNodeTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultSubPerformativeStructureNodeTimeoutEvent;
	using ExitedEInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.ExitedEInstitutionEvent;
	using CloseConversationEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.CloseConversationEvent;
	using ExitedPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.ExitedPerformativeStructureEvent;
	using FinishedConversationEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.FinishedConversationEvent;
	using FinishedPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.FinishedPerformativeStructureEvent;
	using NodeTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.NodeTimeoutEvent;
	using SubPerformativeStructureNodeTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SubPerformativeStructureNodeTimeoutEvent;
	using DefaultExitedTransitionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.DefaultExitedTransitionEvent;
	using DefaultSynchronizedMoveToScenesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.DefaultSynchronizedMoveToScenesEvent;
	using ExitedTransitionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.ExitedTransitionEvent;
	using SynchronizedMoveToScenesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.SynchronizedMoveToScenesEvent;
	using ChangedPropertyEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedPropertyEvent;
	using XMLFormatter = es.quatavan.welvinia.melbevan.ameli.monitors.formatters.XMLFormatter;
	using MELBEVANModelFactoriesImpl = es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl;
	using PropertyableImpl = es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl;
	using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
	using XMLEIDEModelFormatterFactory = es.quatavan.welvinia.melbevan.common.formatters.XMLEIDEModelFormatterFactory;
	using XMLTypeFormatter = es.quatavan.welvinia.melbevan.common.formatters.XMLTypeFormatter;
	using IKVM.Attributes;
	
	using Element = org.jdom.Element;
	
	/// <summary>
	/// Serializes/deserializes an event to/from XML.
	/// </summary>
	public class EInstitutionEventXml 
	{
		/// <summary>
		/// The tag that identifies a time stamp.
		/// </summary>		
		public const System.String TIME_STAMP_TAG = "timeStamp";
		
		/// <summary> 
		/// The tag that identifies an e-institution event.
		/// </summary>
		public const System.String EINSTITUTION_EVENT_TAG = "eInstitutionEvent";
	
		/// <summary>
		/// The tag that identifies an exited e-institution event.
		/// </summary>
		public const System.String EXITED_EINSTITUTION_EVENT_TAG = "ExitedEInstitutionEvent";
	
		/// <summary>
		/// The tag that identifies an finished conversation event.
		/// </summary>
		public const System.String FINISHED_CONVERSATION_EVENT_TAG = "FinishedConversationEvent";
	
		/// <summary>
		/// The tag that identifies an agent name.
		/// </summary>
		public const System.String AGENT_NAME_TAG = "AgentName";
	
		/// <summary>
		/// The tag that identifies an exited transition event.
		/// </summary>
		public const System.String EXITED_TRANSITION_EVENT_TAG = "ExitedTransitionEvent";
	
		/// <summary>
		/// The tag that identifies a scene timeout event.
		/// </summary>
		public const System.String SCENE_TIMEOUT_EVENT_TAG = "SceneTimeoutEvent";
	
		/// <summary>
		/// The tag that identifies a synchronized move to scenes event.
		/// </summary>
		public const System.String SYNCHRONIZED_MOVE_TO_SCENES_EVENT_TAG = "SynchronizedMoveToScenesEvent";
		
		/// <summary>
		/// The tag that identifies a conversation's finished performative structure 
		/// event.
		/// </summary>
		public const System.String FINISHED_PERFORMATIVE_STRUCTURE_EVENT_TAG = "FinishedPerformativeStructureEvent";
		
		/// <summary>
		/// The tag that identifies a conversation's exited performative structure 
		/// event.
		/// </summary>
		public const System.String EXITED_PERFORMATIVE_STRUCTURE_EVENT_TAG = "ExitedPerformativeStructureEvent";
		
		/// <summary>
		/// The tag that identifies a node timeout event.
		/// </summary>
		public const System.String NODE_TIMEOUT_EVENT_TAG = "NodeTimeoutEvent";
		
		/// <summary>
		/// The tag that identifies a scene node timeout event.
		/// </summary>
		public const System.String SCENE_NODE_TIMEOUT_EVENT_TAG = "SceneNodeTimeoutEvent";
		
		/// <summary>
		/// The tag that identifies a close conversation event.
		/// </summary>
		public const System.String CLOSE_CONVERSATION_EVENT_TAG = "CloseConversationEvent";
		
		/// <summary>
		/// The tag that identifies a sub performative structure node timeout event.
		/// </summary>
		public const System.String SUB_PS_NODE_TIMEOUT_EVENT_TAG = "SubPerformativeStructureNodeTimeoutEvent";
			
		/// <summary> 
		/// Gets the XML representation of an instance of this class. 
		/// </summary>
		/// <param name="event">The event.</param>
        /// <returns>
		/// The representation of this instance in XML. If no conversion is possible
		/// or problems occur then returns null.
		/// </returns>
		[LineNumberTable(new byte[]{160, 108, 131, 194, 136, 142, 136, 142, 136, 142, 136, 142, 136, 142, 136, 142, 136, 174, 136, 142, 136, 174, 136, 142, 136, 142, 136, 174, 136, 102, 146, 136, 142, 136, 142, 136, 142, 136, 238, 69, 107})]
		public static Element toElement(EInstitutionEvent @event)
		{
			// Used only by the fallback at the end, when no specific type matched.
			Element element;
			
			// A null event yields null instead of an element, which callers must handle.
			if (@event == null)
				return null;
			
			// Order matters: an object implementing several of these event interfaces is
			// serialized by the first check it passes. Reordering these tests can change which XML
			// form such an event gets and, therefore, which parser later reads it.
			if (@event is NormEngineEvent)
				return NormEngineEventXMLFormatter.toElement((NormEngineEvent) @event);
			if (@event is ActionEvent)
				return ActionEventXml.toElement((ActionEvent) @event);
			if (@event is ResultEvent)
				return ResultEventXml.toElement((ResultEvent) @event);
			if (@event is QueryEvent)
				return QueryEventXml.toElement((QueryEvent) @event);
			if (@event is ReplyEvent)
				return ReplyEventXml.toElement((ReplyEvent) @event);
			if (@event is ExitedEInstitutionEvent)
				return toElement((ExitedEInstitutionEvent) @event);
			if (@event is ExitedPerformativeStructureEvent)
				return toElement((ExitedPerformativeStructureEvent) @event);
			if (@event is FinishedConversationEvent)
				return toElement((FinishedConversationEvent) @event);
			if (@event is FinishedPerformativeStructureEvent)
				return toElement((FinishedPerformativeStructureEvent) @event);
			if (@event is ExitedTransitionEvent)
				return toElement((ExitedTransitionEvent) @event);
			if (@event is SceneTimeoutEvent)
				return toElement((SceneTimeoutEvent) @event);
			if (@event is SynchronizedMoveToScenesEvent)
				return toElement((SynchronizedMoveToScenesEvent) @event);
			// Property-change events are formatted by the monitor XMLFormatter and cast to
			// Element. Unlike the other branches handled in this class, this method does not
			// append a timeStamp child here.
			if (@event is ChangedPropertyEvent)
			{
				XMLFormatter xmlFormatter = new XMLFormatter();
				// A new formatter is built on every call; the returned object is cast to Element
				// and returned as is.
				return (Element)xmlFormatter.format((ChangedPropertyEvent) @event);
			}
			// The remaining checks cover the system events that carry conversation, agent or
			// property data and are serialized by overloads below.
			if (@event is NodeTimeoutEvent)
				return toElement((NodeTimeoutEvent) @event);
			if (@event is SceneNodeTimeoutEvent)
				return toElement((SceneNodeTimeoutEvent) @event);
			if (@event is CloseConversationEvent)
				return toElement((CloseConversationEvent) @event);
			if (@event is SubPerformativeStructureNodeTimeoutEvent)
				return toElement((SubPerformativeStructureNodeTimeoutEvent) @event);
			
			// Fallback for any other event type: a bare eInstitutionEvent element holding only the
			// time stamp. Reading it back yields a DefaultEInstitutionEvent, so the concrete type
			// and any extra data are not kept.
			element = new Element(EINSTITUTION_EVENT_TAG);
			return addTimeStamp(@event, element);
		}
		
		/// <summary> 
		/// Converts an xml element to an e-institution event.
		/// </summary>
		/// <param name="root">The element.</param>
		/// <returns>The instance.</returns>
		[LineNumberTable(new byte[]{160, 210, 131, 194, 130, 103, 131, 162, 104, 131, 162, 104, 131, 162, 103, 131, 162, 104, 132, 163, 104, 132, 163, 104, 132, 163, 104, 132, 163, 104, 132, 163, 104, 132, 163, 104, 132, 163, 104, 132, 163, 104, 132, 163, 105, 132, 163, 104, 132, 163, 169, 132, 163, 104, 142, 103, 138, 195, 194, 103, 143, 132, 195})]
		public static EInstitutionEvent toEInstitutionEvent(Element root, Ontology ontology)
		{
			// Holds each parser's result in turn; the first non-null one is returned.
			EInstitutionEvent v;

			// A null element gives a null event, matching toElement's handling of null.
			if (root == null)
				return null;
			
			// Parsers are tried in the same order as the type checks in toElement. The parsers in
			// this class return null both when the name does not match and when a known element is
			// malformed, so a broken element of a known kind falls through to the remaining
			// attempts.
			v = NormEngineEventXMLFormatter.toNormEngineEvent(root);
			if (v != null)
				return v;
			// The ontology is passed only to the parsers that need it to rebuild typed content:
			// action, result, scene node timeout and sub performative structure node timeout
			// events.
			v = ActionEventXml.toActionEvent(root, ontology);
			if (v != null)
				return v;
			v = ResultEventXml.toResultEvent(root, ontology);
			if (v != null)
				return v;
			v = QueryEventXml.toQueryEvent(root);
			if (v != null)
				return v;
			v = ReplyEventXml.toReplyEvent(root);
			if (v != null)
				return v;
			v = toExitedEInstitutionEvent(root);
			if (v != null)
				return v;
			v = toExitedPerformativeStructureEvent(root);
			if (v != null)
				return v;
			v = toFinishedConversationEvent(root);
			if (v != null)
				return v;
			v = toFinishedPerformativeStructureEvent(root);
			if (v != null)
				return v;
			v = toExitedTransitionEvent(root);
			if (v != null)
				return v;
			v = toSceneTimeoutEvent(root);
			if (v != null)
				return v;
			v = toSynchronizedMoveToScenesEvent(root);
			if (v != null)
				return v;
			v = toNodeTimeoutEvent(root);
			if (v != null)
				return v;
			v = toSceneNodeTimeoutEvent(root, ontology);
			if (v != null)
				return v;
			v = toCloseConversationEvent(root);
			if (v != null)
				return v;
			v = toSubPerformativeStructureNodeTimeoutEvent(root, ontology);
			if (v != null)
				return v;

			// Generic element written by toElement's fallback branch.
			System.String name = root.getName();
			if (EINSTITUTION_EVENT_TAG.Equals(name))
			{
				DefaultEInstitutionEvent @event = new DefaultEInstitutionEvent();
				// Even the generic event needs a readable timeStamp child; otherwise null is
				// returned.
				return setTimeStamp(root, @event)?(EInstitutionEvent) @event: null;
			}
			
			// Last resort: whatever the monitor XMLFormatter recovers from the element is cast to
			// ChangedPropertyEvent.
			XMLFormatter formatter = new XMLFormatter();
			ChangedPropertyEvent changedEvent = (ChangedPropertyEvent)formatter.unformat(root);
			if (changedEvent != null)
				return changedEvent;
			// Nothing recognized the element.
			return null;
		}
	  
		/// <summary>
		/// Serializes an event.
		/// </summary>		
		/// <param name="event">The event to serialize.</param>
		/// <returns> The serialized event.</returns>
		[LineNumberTable(new byte[]{161, 161, 203, 103, 99, 107, 104, 200})]
		protected internal static Element toElement(ExitedEInstitutionEvent @event)
		{
			// Example: agent name "a1" and time stamp 42 produce ExitedEInstitutionEvent with
			// children AgentName "a1" and then timeStamp "42".
			Element root = new Element(EXITED_EINSTITUTION_EVENT_TAG);
		
			System.String agentName = @event.getAgentName();
			// AgentName is optional: a null name leaves the child out. toExitedEInstitutionEvent
			// then reads the name back as null.
			if (agentName != null)
			{
				Element el = new Element(AGENT_NAME_TAG);
				// JDOM's setText returns the same element, so the reassignment keeps the element
				// that is added below.
				el = el.setText(agentName);
				root.addContent(el);
			}
			// The time stamp is always added as the last child of the element.
			return addTimeStamp(@event, root);
		}
	  
		/// <summary>
		/// Serializes an event.
		/// </summary>		
		/// <param name="event">The event to serialize.</param>
		/// <returns> The serialized event.</returns>
		[LineNumberTable(new byte[]{163, 180, 235, 69, 168, 103, 99, 107, 104, 200})]
		protected internal static Element toElement(ExitedPerformativeStructureEvent @event)
		{
			// Child order is conversation data first, then AgentName, then timeStamp. The parser
			// looks children up by name, so this order is not required when reading.
			Element root = new Element(EXITED_PERFORMATIVE_STRUCTURE_EVENT_TAG);
			
			// addConversation returns the element to keep building on, so its result replaces
			// root.
			root = ConversationEventXml.addConversation(@event, root);
			
			System.String agentName = @event.getAgentName();
			// As for exited e-institution events, a null agent name leaves out the AgentName
			// child.
			if (agentName != null)
			{
				Element el = new Element(AGENT_NAME_TAG);
				el = el.setText(agentName);
				root.addContent(el);
			}
			
			return addTimeStamp(@event, root);
		}

		/// <summary>
		/// Serializes an event.
		/// </summary>		
		/// <param name="event">The event to serialize.</param>
		/// <returns> The serialized event.</returns>
		[LineNumberTable(new byte[]{161, 229, 203, 168})]
		protected internal static Element toElement(FinishedConversationEvent @event)
		{
			// Holds only conversation data and the time stamp; toFinishedConversationEvent
			// requires both.
			Element root = new Element(FINISHED_CONVERSATION_EVENT_TAG);
			
			root = ConversationEventXml.addConversation(@event, root);
			
			return addTimeStamp(@event, root);
		}

		/// <summary>
		/// Serializes an event.
		/// </summary>		
		/// <param name="event">The event to serialize.</param>
		/// <returns> The serialized event.</returns>
		[LineNumberTable(new byte[]{163, 118, 235, 69, 168})]
		protected internal static Element toElement(FinishedPerformativeStructureEvent @event)
		{
			// Same layout as the finished conversation event, with a different root tag so the two
			// stay distinguishable when parsed.
			Element root = new Element(FINISHED_PERFORMATIVE_STRUCTURE_EVENT_TAG);
			
			root = ConversationEventXml.addConversation(@event, root);
			
			return addTimeStamp(@event, root);
		}

		/// <summary>
		/// Serializes an event.
		/// </summary>		
		/// <param name="event">The event to serialize.</param>
		/// <returns> The serialized event.</returns>
		[LineNumberTable(new byte[]{162, 32, 203, 103, 99, 107, 104, 200, 103, 135, 105, 107, 132, 130, 233, 58, 232, 77, 168})]
		protected internal static Element toElement(ExitedTransitionEvent @event)
		{
			// Layout: optional AgentName, one element per synchronized way, conversation data,
			// then timeStamp.
			Element root = new Element(EXITED_TRANSITION_EVENT_TAG);
			
			System.String agentName = @event.getAgentName();
			if (agentName != null)
			{
				Element el = new Element(AGENT_NAME_TAG);
				el = el.setText(agentName);
				root.addContent(el);
			}

			WayAttribute[] synchronizedWays = @event.getSynchronizedWays();
			// A null or empty ways array adds no way elements, and the parser then leaves the
			// event's ways unset.
			if (synchronizedWays != null && synchronizedWays.Length > 0)
			{
				// Ways are written in array order; toExitedTransitionEvent reads them back in
				// document order.
				for (int i = 0; i < synchronizedWays.Length; i++)
				{
					Element el = WayAttributeXml.toElement(synchronizedWays[i]);
					// If any single way cannot be serialized, the whole event serializes to null,
					// not to a partial element.
					if (el == null)
						return null;
					root.addContent(el);
				}
			}

			// Conversation data follows the ways.
			root = ConversationEventXml.addConversation(@event, root);
			
			return addTimeStamp(@event, root);
		}

		/// <summary>
		/// Serializes an event.
		/// </summary>		
		/// <param name="event">The event to serialize.</param>
		/// <returns> The serialized event.</returns>
		[LineNumberTable(new byte[]{162, 144, 171, 104, 104, 168, 168})]
		protected internal static Element toElement(SceneTimeoutEvent @event)
		{
			// Source, target and agents come from ChangeSceneStateEventXml, then conversation data
			// and the time stamp. toSceneTimeoutEvent requires each of these when reading.
			Element root = new Element(SCENE_TIMEOUT_EVENT_TAG);
			
			root = ChangeSceneStateEventXml.addSource(@event, root);
			
			root = ChangeSceneStateEventXml.addTarget(@event, root);
			
			root = ChangeSceneStateEventXml.addAgents(@event, root);
			
			root = ConversationEventXml.addConversation(@event, root);
			
			return addTimeStamp(@event, root);
		}

		/// <summary>
		/// Serializes an event.
		/// </summary>		
		/// <param name="event">The event to serialize.</param>
		/// <returns> The serialized event.</returns>
		[LineNumberTable(new byte[]{162, 209, 203, 103, 141, 138, 203, 108, 151, 169, 108, 107, 169, 232, 47, 233, 87, 104, 137, 106, 108, 132, 130, 233, 58, 232, 77, 168})]
		protected internal static Element toElement(SynchronizedMoveToScenesEvent @event)
		{
			// Layout: one FromInstance per agent, then way elements, conversation data and
			// timeStamp.
			Element root = new Element(SYNCHRONIZED_MOVE_TO_SCENES_EVENT_TAG);
			
			// FromInstance*
			System.String[] agents = @event.getAgents();
			// Each agent becomes a FromInstance element holding the numeric instance from getFrom
			// and the agent name. Example: agents {"a","b"} with getFrom("a") = 3 gives a first
			// FromInstance with instance "3" and AgentName "a".
			if (agents != null && agents.Length > 0)
			{
				for (int i = 0; i < agents.Length; i++)
				{
					Element fromInst = new Element("FromInstance");
					Element instance = new Element("instance");
					// The instance is written as a decimal long, which
					// toSynchronizedMoveToScenesEvent parses with Long.parseLong.
					instance = instance.setText(java.lang.Long.toString(@event.getFrom(agents[i])));
					fromInst.addContent(instance);
					Element agtName = new Element(AGENT_NAME_TAG);
					agtName.setText(agents[i]);
					fromInst.addContent(agtName);
					root.addContent(fromInst);
				}
			}
			// WayAttribute*
			WayAttribute[] synchronizedWays = @event.getSynchronizedWays();
			// Same rule as for exited transition events: null or empty ways add nothing.
			if (synchronizedWays != null && synchronizedWays.Length > 0)
			{
				for (int i = 0; i < synchronizedWays.Length; i++)
				{
					// Same WayAttributeXml as imported above, written with its full name; a null
					// result aborts the whole serialization.
					Element el = es.quatavan.welvinia.melbevan.ameli.content.xml.WayAttributeXml.toElement(synchronizedWays[i]);
					if (el == null)
						return null;
					root.addContent(el);
				}
			}

			// Conversation data follows all FromInstance and way elements.
			root = ConversationEventXml.addConversation(@event, root);
			
			return addTimeStamp(@event, root);
		}

		/// <summary>
		/// Serializes an event.
		/// </summary>		
		/// <param name="event">The event to serialize.</param>
		/// <returns> The serialized event.</returns>
		[LineNumberTable(new byte[]{163, 252, 171, 168})]
		protected internal static Element toElement(NodeTimeoutEvent @event)
		{
			// Holds only conversation data and the time stamp.
			Element root = new Element(NODE_TIMEOUT_EVENT_TAG);
			
			root = ConversationEventXml.addConversation(@event, root);
			
			return addTimeStamp(@event, root);
		}
		
		/// <summary>
		/// Serializes an event.
		/// </summary>		
		/// <param name="event">The event to serialize.</param>
		/// <returns> The serialized event.</returns>
		[LineNumberTable(new byte[]{164, 53, 171, 103, 99, 139, 104, 102, 109, 172, 207, 104, 168})]
		protected internal static Element toElement(SceneNodeTimeoutEvent @event)
		{
			// Layout: optional SceneProperties, agent data, conversation data, timeStamp.
			Element root = new Element(SCENE_NODE_TIMEOUT_EVENT_TAG);
			
			java.util.List sceneProperties = @event.getSceneProperties();
			// A null list writes no SceneProperties element, while a non-null empty list writes an
			// empty one. When read back, an element that yields no properties leaves the event's
			// scene properties unset.
			if (sceneProperties != null)
			{
				Element el = new Element("SceneProperties");
				root.addContent(el);
				// The list is copied into a PropertyableImpl because addPropertiesToElement takes
				// a property holder, not a raw list.
				PropertyableImpl properties = new PropertyableImpl();
				properties.getProperties().addAll(sceneProperties);
				XMLEIDEModelFormatterFactory factory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
				
				// Writing passes a null ontology; reading passes the caller's ontology to rebuild
				// the values.
				XMLTypeFormatter typeFormatter = factory.getXMLTypeFormatter(null);
				typeFormatter.addPropertiesToElement(el, properties);
			}
			
			// Agent data goes before conversation data; the parser reads both back by name.
			root = es.quatavan.welvinia.melbevan.ameli.kernel.events.xml.AgentEventXml.addAgent(@event, root);
			root = ConversationEventXml.addConversation(@event, root);
			
			return addTimeStamp(@event, root);
		}

		/// <summary>
		/// Serializes an event.
		/// </summary>		
		/// <param name="event">The event to serialize.</param>
		/// <returns> The serialized event.</returns>
		[LineNumberTable(new byte[]{164, 148, 203, 168})]
		protected internal static Element toElement(CloseConversationEvent @event)
		{
			// Holds only conversation data and the time stamp.
			Element root = new Element(CLOSE_CONVERSATION_EVENT_TAG);

			root = ConversationEventXml.addConversation(@event, root);

			return addTimeStamp(@event, root);
		}

		/// <summary>
		/// Serializes an event.
		/// </summary>		
		/// <param name="event">The event to serialize.</param>
		/// <returns> The serialized event.</returns>
		[LineNumberTable(new byte[]{164, 208, 203, 103, 99, 139, 104, 102, 109, 172, 239, 69, 104, 132, 101, 169, 108, 109, 233, 59, 232, 74, 168})]
		protected internal static Element toElement(SubPerformativeStructureNodeTimeoutEvent @event)
		{
			// Layout: optional ProtocolProperties, one AgentName per agent, conversation data,
			// timeStamp.
			Element root = new Element(SUB_PS_NODE_TIMEOUT_EVENT_TAG);
			
			java.util.List protocolProperties = @event.getProtocolProperties();
			// Same property handling as the scene node timeout event, under a ProtocolProperties
			// element.
			if (protocolProperties != null)
			{
				Element el = new Element("ProtocolProperties");
				root.addContent(el);
				PropertyableImpl properties = new PropertyableImpl();
				properties.getProperties().addAll(protocolProperties);
				XMLEIDEModelFormatterFactory factory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
				XMLTypeFormatter typeFormatter = factory.getXMLTypeFormatter(null);
				typeFormatter.addPropertiesToElement(el, properties);
			}
			
			System.String[] agents = @event.getAgents();
			// Each agent gets its own repeated AgentName element, in array order; a null array
			// writes none.
			if (agents != null)
			{
				for (int i = 0, n = agents.Length; i < n; i++)
				{
					Element el = new Element(AGENT_NAME_TAG);
					el.setText(agents[i]);
					root.addContent(el);
				}
			}
			
			// Conversation data and the time stamp come after the agent names.
			root = ConversationEventXml.addConversation(@event, root);
			return addTimeStamp(@event, root);
		}

		/// <summary> 
		/// Adds a time stamp to the specified XML element. 
		/// <p/>
		/// <b>post:</b> if (event == null || root == null) result == null 
		/// <p/>
		/// otherwise result is root whose contents includes time stamp XML element
		/// </summary>
		/// <param name="event">The time stamped event.</param>
		/// <param name="root">The element where the time stamp will be added.</param>
		/// <returns> The updated element.</returns>
		[LineNumberTable(new byte[]{161, 100, 134, 194, 107, 114, 136})]
		public static Element addTimeStamp(EInstitutionEvent @event, Element root)
		{
			// Used by every serializer here as its last step, so the time stamp is the final child
			// of each element built in this class.
			if (@event == null || root == null)
				return null;
			Element timeStamp = new Element(TIME_STAMP_TAG);
			// Written as a decimal long so that setTimeStamp can parse it back exactly.
			timeStamp.setText(java.lang.Long.toString(@event.getTimeStamp()));
			root.addContent(timeStamp);
				
			return root;
		}
		
		/// <summary> 
		/// Converts an xml element to an event.
		/// </summary>
		/// <param name="root">The element.</param>
		/// <returns> The event.</returns>
		[LineNumberTable(new byte[]{161, 190, 103, 141, 194, 166, 209, 137, 162})]
		protected internal static ExitedEInstitutionEvent toExitedEInstitutionEvent(Element root)
		{
		  // Expects a non-null root; toEInstitutionEvent checks for null before calling.
		  System.String name = root.getName();
		  if (!(EXITED_EINSTITUTION_EVENT_TAG.Equals(name)))
			  return null;
		  
		  DefaultExitedEInstitutionEvent @event = new DefaultExitedEInstitutionEvent();
		  // getChildTextTrim gives null when there is no AgentName child, which matches toElement
		  // leaving the child out for a null name.
		  @event.setAgentName(root.getChildTextTrim(AGENT_NAME_TAG));
		  
		
		  // The time stamp is the only required part; without it the parsed event is discarded.
		  return setTimeStamp(root, @event)?(ExitedEInstitutionEvent) @event: null;
		}
		
		/// <summary> 
		/// Converts an xml element to an event.
		/// </summary>
		/// <param name="root">The element.</param>
		/// <returns> The event.</returns>
		[LineNumberTable(new byte[]{163, 213, 178, 194, 198, 209, 178, 162})]
		protected internal static ExitedPerformativeStructureEvent toExitedPerformativeStructureEvent(Element root)
		{
			// Returns null for any other root name, so toEInstitutionEvent can move on to the next
			// parser.
			System.String name = root.getName();
			if (!(EXITED_PERFORMATIVE_STRUCTURE_EVENT_TAG.Equals(name)))
				return null;
			
			DefaultExitedPerformativeStructureEvent @event = new DefaultExitedPerformativeStructureEvent();
			// The agent name is optional here, as it is when writing.
			@event.setAgentName(root.getChildTextTrim(AGENT_NAME_TAG));
			
			// The || short-circuits: if the conversation cannot be set, setTimeStamp is not called
			// and null is returned.
			return !ConversationEventXml.setConversation(root, @event) || !setTimeStamp(root, @event)?null:@event;
		}
		
		/// <summary> 
		/// Converts an xml element to an event.
		/// </summary>
		/// <param name="root">The element.</param>
		/// <returns> The event.</returns>
		[LineNumberTable(new byte[]{161, 253, 103, 141, 194, 166, 178, 162})]
		protected internal static FinishedConversationEvent toFinishedConversationEvent(Element root)
		{
			// Only the name check, conversation data and time stamp are involved.
			System.String name = root.getName();
			if (!(FINISHED_CONVERSATION_EVENT_TAG.Equals(name)))
				return null;
			
			// Both the conversation data and the time stamp must be read for the event to be
			// returned.
			DefaultFinishedConversationEvent @event = new DefaultFinishedConversationEvent();
			
			return !ConversationEventXml.setConversation(root, @event) || !setTimeStamp(root, @event)?null:@event;
		}

		/// <summary> 
		/// Converts an xml element to an event.
		/// </summary>
		/// <param name="root">The element.</param>
		/// <returns> The event.</returns>
		[LineNumberTable(new byte[]{163, 143, 103, 173, 194, 198, 178, 162})]
		protected internal static FinishedPerformativeStructureEvent toFinishedPerformativeStructureEvent(Element root)
		{
			// Same rules as toFinishedConversationEvent, under the finished performative structure
			// tag.
			System.String name = root.getName();
			if (!(FINISHED_PERFORMATIVE_STRUCTURE_EVENT_TAG.Equals(name)))
				return null;
			
			DefaultFinishedPerformativeStructureEvent @event = new DefaultFinishedPerformativeStructureEvent();
			
			return (!ConversationEventXml.setConversation(root, @event) || !setTimeStamp(root, @event))?null:@event;
		}

		/// <summary> 
		/// Converts an xml element to an event.
		/// </summary>
		/// <param name="root">The element.</param>
		/// <returns> The event.</returns>
		[LineNumberTable(new byte[]{162, 79, 103, 141, 194, 166, 209, 102, 103, 104, 137, 111, 137, 105, 132, 162, 233, 53, 232, 81, 136, 109, 211, 178, 162})]
		protected internal static ExitedTransitionEvent toExitedTransitionEvent(Element root)
		{
			// Reverse of the ExitedTransitionEvent serializer: optional agent name, ways, then
			// required conversation data and time stamp.
			System.String name = root.getName();
			if (!(EXITED_TRANSITION_EVENT_TAG.Equals(name)))
				return null;
			
			DefaultExitedTransitionEvent @event = new DefaultExitedTransitionEvent();
			
			@event.setAgentName(root.getChildTextTrim(AGENT_NAME_TAG));

			// synchronizedWays
			java.util.ArrayList aux = new java.util.ArrayList();
			// Scans every direct child and keeps only those WayAttributeXml accepts by name, so
			// ways keep document order and the AgentName, conversation and timeStamp children are
			// skipped.
			java.util.List children = root.getChildren();
			for (int i = 0, n = children.size(); i < n; i++)
			{
				Element el = (Element) children.get(i);
				if (WayAttributeXml.isValidElementName(el))
				{
					WayAttribute way = WayAttributeXml.toWayAttribute(el);
					// One malformed way rejects the whole event.
					if (way == null)
						return null;
					aux.add(way);
				}
			}
			// With no way elements, setSynchronizedWays is not called, so the event keeps whatever
			// ways it was constructed with.
			if (aux.size() > 0)
			{
				// An array of the right size is passed to toArray so that the result is typed as
				// WayAttribute[].
				WayAttribute[] waysArray = new WayAttribute[aux.size()];
				@event.setSynchronizedWays((WayAttribute[]) aux.toArray(waysArray));
			}

			// Conversation data is checked before the time stamp, and either failure yields null.
			return (!ConversationEventXml.setConversation(root, @event) || !setTimeStamp(root, @event))?null:@event;
		}
		
		/// <summary> 
		/// Converts an xml element to an event.
		/// </summary>
		/// <param name="root">The element.</param>
		/// <returns> The event.</returns>
		[LineNumberTable(new byte[]{162, 170, 103, 141, 194, 198, 255, 14, 70, 162})]
		protected internal static SceneTimeoutEvent toSceneTimeoutEvent(Element root)
		{
			// Reverse of the SceneTimeoutEvent serializer.
			System.String name = root.getName();
			if (!(SCENE_TIMEOUT_EVENT_TAG.Equals(name)))
				return null;
			
			DefaultSceneTimeoutEvent @event = new DefaultSceneTimeoutEvent();
			
			// Five required parts, checked in order with short-circuiting: source, target, agents,
			// conversation and time stamp. The first failure stops the checks and yields null.
			return (!ChangeSceneStateEventXml.setSource(root, @event) || !ChangeSceneStateEventXml.setTarget(root, @event) || !ChangeSceneStateEventXml.setAgents(root, @event) || !ConversationEventXml.setConversation(root, @event) || !setTimeStamp(root, @event))?null:@event;
		}

		/// <summary>
		/// Converts an xml element to a synchronized move to scenes event, reversing the matching
		/// toElement overload. It returns null on a name mismatch, a bad FromInstance, a bad way,
		/// or missing conversation data or time stamp.
		/// </summary>
		[LineNumberTable(new byte[]{163, 19, 103, 173, 194, 237, 69, 209, 139, 172, 205, 131, 253, 72, 226, 60, 129, 226, 69, 140, 162, 165, 103, 104, 105, 137, 112, 137, 105, 132, 162, 234, 53, 232, 81, 137, 110, 212, 178, 162})]
		protected internal static SynchronizedMoveToScenesEvent toSynchronizedMoveToScenesEvent(Element root)
		{
			System.String name = root.getName();
			if (!(SYNCHRONIZED_MOVE_TO_SCENES_EVENT_TAG.Equals(name)))
				return null;

			// Starts from an empty Hashtable that putAgent fills, one entry per FromInstance
			// child.
			DefaultSynchronizedMoveToScenesEvent @event = new DefaultSynchronizedMoveToScenesEvent(null, new java.util.Hashtable(), null);
			
			// FromInstance
			java.util.Iterator iterator = root.getChildren("FromInstance").iterator();
			// Visits each FromInstance child in document order.
			while (iterator.hasNext())
			{
				Element fromInst = (Element) iterator.next();
			    // A missing AgentName child gives a null name, which is passed unchanged to
			    // putAgent.
			    System.String agentName = fromInst.getChildTextTrim(AGENT_NAME_TAG);
			    long instance;

				try
				{
					// A missing instance child or non-numeric text makes parseLong throw
					// NumberFormatException; for example, "3" parses to 3, while "x" rejects the
					// whole event.
					instance = java.lang.Long.parseLong(fromInst.getChildTextTrim("instance"));
				}
				catch (java.lang.NumberFormatException)
				{
					return null;
				}
				// When putAgent reports false, the whole event is rejected rather than skipping
				// that entry.
				if (!@event.putAgent(instance, agentName))
					return null;
			}

			// WayAttribute*
			java.util.ArrayList aux = new java.util.ArrayList();
			// Way elements are collected the same way as in toExitedTransitionEvent, in document
			// order.
			java.util.List children = root.getChildren();
			for (int i = 0, n = children.size(); i < n; i++)
			{
				Element el = (Element) children.get(i);
				if (WayAttributeXml.isValidElementName(el))
				{
					WayAttribute way = WayAttributeXml.toWayAttribute(el);
					if (way == null)
						return null;
					aux.add(way);
				}
			}
			// No way elements leaves the event's ways as constructed.
			if (aux.size() > 0)
			{
				WayAttribute[] waysArray = new WayAttribute[aux.size()];
				@event.setSynchronizedWays((WayAttribute[]) aux.toArray(waysArray));
			}

			// Conversation data and the time stamp are required last.
			return (!ConversationEventXml.setConversation(root, @event) || !setTimeStamp(root, @event))?null:@event;
		}

		/// <summary> 
		/// Converts an xml element to an event.
		/// </summary>
		/// <param name="root">The element.</param>
		/// <returns> The event.</returns>
		[LineNumberTable(new byte[]{164, 17, 103, 141, 194, 166, 178, 162})]
		protected internal static NodeTimeoutEvent toNodeTimeoutEvent(Element root)
		{
			// Returns null unless the root is a node timeout element.
			System.String name = root.getName();
			if (!(NODE_TIMEOUT_EVENT_TAG.Equals(name)))
				return null;

			// Only conversation data and the time stamp are read.
			DefaultNodeTimeoutEvent @event = new DefaultNodeTimeoutEvent();
			
			return (!ConversationEventXml.setConversation(root, @event) || !setTimeStamp(root, @event))?null:@event;
		}

		/// <summary> 
		/// Converts an xml element to an event.
		/// </summary>
		/// <param name="root">The element.</param>
		/// <returns> The event.</returns>
		[LineNumberTable(new byte[]{164, 94, 103, 141, 194, 166, 140, 99, 102, 104, 172, 138, 137, 105, 232, 69, 219, 162})]
		protected internal static SceneNodeTimeoutEvent toSceneNodeTimeoutEvent(Element root, Ontology ontology)
		{
			// Reverse of the SceneNodeTimeoutEvent serializer.
			System.String name = root.getName();
			if (!(SCENE_NODE_TIMEOUT_EVENT_TAG.Equals(name)))
				return null;

			DefaultSceneNodeTimeoutEvent @event = new DefaultSceneNodeTimeoutEvent();
			
			// getChild returns the first SceneProperties child, or null when there is none; its
			// absence is allowed.
			Element el = root.getChild("SceneProperties");
			if (el != null)
			{
				PropertyableImpl properties = new PropertyableImpl();
				java.util.List sceneProperties = properties.getProperties();
				XMLEIDEModelFormatterFactory factory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
				// The caller's ontology is used here so that property types can be resolved while
				// reading.
				XMLTypeFormatter typeFormatter = factory.getXMLTypeFormatter(ontology);
				// Properties are extracted into the holder whose list was obtained just above.
				typeFormatter.extractPropertiesFromElement(el, properties);
				// Only a non-empty result is stored, so an empty SceneProperties element reads
				// back like a missing one.
				if (sceneProperties.size() > 0)
				{
					@event.setSceneProperties(sceneProperties);
				}
			}
			
			// Required in order: conversation data, agent data, time stamp. Short-circuiting stops
			// at the first failure.
			return (!ConversationEventXml.setConversation(root, @event) || !es.quatavan.welvinia.melbevan.ameli.kernel.events.xml.AgentEventXml.setAgent(root, @event) || !setTimeStamp(root, @event))?null:@event;
		}
		
		/// <summary> 
		/// Converts an xml element to an event.
		/// </summary>
		/// <param name="root">The element.</param>
		/// <returns> The event.</returns>
		[LineNumberTable(new byte[]{164, 171, 103, 141, 194, 166, 178, 162})]
		protected internal static CloseConversationEvent toCloseConversationEvent(Element root)
		{
			// Returns null unless the root is a close conversation element.
			System.String name = root.getName();
			if (!(CLOSE_CONVERSATION_EVENT_TAG.Equals(name)))
				return null;

			DefaultCloseConversationEvent @event = new DefaultCloseConversationEvent();

			// Requires both conversation data and a time stamp.
			return !ConversationEventXml.setConversation(root, @event) || !setTimeStamp(root, @event) ? null : @event;
		}
		
		/// <summary> 
		/// Converts an xml element to an event.
		/// </summary>
		/// <param name="root">The element.</param>
		/// <returns> The event.</returns>
		[LineNumberTable(new byte[]{165, 9, 103, 141, 194, 198, 140, 99, 102, 136, 172, 138, 137, 105, 232, 69, 109, 137, 105, 105, 137, 112, 236, 61, 232, 71, 200, 178, 162})]
		protected internal static SubPerformativeStructureNodeTimeoutEvent toSubPerformativeStructureNodeTimeoutEvent(Element root, Ontology ontology)
		{
			// Reverse of the SubPerformativeStructureNodeTimeoutEvent serializer.
			System.String name = root.getName();
			if (!(SUB_PS_NODE_TIMEOUT_EVENT_TAG.Equals(name)))
				return null;

			DefaultSubPerformativeStructureNodeTimeoutEvent @event = new DefaultSubPerformativeStructureNodeTimeoutEvent();
			// Same optional property handling as scene node timeouts, read from
			// ProtocolProperties.
			Element el = root.getChild("ProtocolProperties");
			if (el != null)
			{
				PropertyableImpl properties = new PropertyableImpl();
				java.util.List protocolProperties = properties.getProperties();
				XMLEIDEModelFormatterFactory factory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
				// The caller's ontology is used when extracting property values.
				XMLTypeFormatter typeFormatter = factory.getXMLTypeFormatter(ontology);
				typeFormatter.extractPropertiesFromElement(el, properties);
				// An empty result leaves the protocol properties unset.
				if (protocolProperties.size() > 0)
				{
					@event.setProtocolProperties(protocolProperties);
				}
			}
			
			// AgentName*
			java.util.List children = root.getChildren(AGENT_NAME_TAG);
			// Without AgentName children setAgents is not called, so the agents stay as
			// constructed rather than becoming an empty array.
			if (!children.isEmpty())
			{
				System.Int32 size = children.size();
				// Sized to the number of AgentName children, so each one fills exactly one slot.
				System.String[] agents = new System.String[size];
				// Loop because of type lacks.
				for (int i = 0; i < size; ++i)
				{
					Element elem = (Element) children.get(i);
					// Names are trimmed of surrounding whitespace, so " a1 " reads back as "a1".
					agents[i] = elem.getTextTrim();
				}
				@event.setAgents(agents);
			}
			
			// Agent names are optional, but conversation data and a time stamp are required.
			return !ConversationEventXml.setConversation(root, @event) || !setTimeStamp(root, @event)?null:@event;
		}

		/// <summary> 
		/// Sets an event's time stamp from a XML element.
		/// </summary>
		/// <param name="event">The event.</param>
		/// <param name="root">The XML element where the time stamp is read from.
		/// </param>
		/// <returns> <b>true</b> if the time stamp could be set. 
		/// <b>false</b> otherwise.</returns>
		[LineNumberTable(new byte[]{161, 128, 179, 226, 70, 118, 144, 129})]
		public static bool setTimeStamp(Element root, EInstitutionEvent @event)
		{
			// False when either argument is null or there is no timeStamp child. Each parser here
			// turns false into a null event.
			if (root == null || @event == null || root.getChild(TIME_STAMP_TAG) == null)
				return false;
			try
			{
				// The child text is trimmed before parsing. Example: " 42 " sets 42, while
				// non-numeric text or a value outside the long range throws NumberFormatException.
				@event.setTimeStamp(java.lang.Long.parseLong(root.getChildTextTrim(TIME_STAMP_TAG)));
			}
			catch (java.lang.NumberFormatException)
			{
				// A bad number is reported as false instead of being thrown to the caller; the
				// event's time stamp is then left unchanged.
				return false;
			}
			return true;
		}
	}
}
