/*
 * Converts kernel result events to JDOM XML elements and back. On output, toElement hands fail
 * events to FailEventXml. Any other event gets a builder chosen by its runtime type, then an
 * Action wrapper if it has an action, then a time stamp from EInstitutionEventXml. On input,
 * toResultEvent first tries FailEventXml, then picks a reader by the element name, and only
 * succeeds if both the action and the time stamp can be restored. All members are static and no
 * state is shared, but each event type relies on its writer and reader agreeing on child element
 * names and their optional or required rules.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using java.util;
using org.jdom;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml
{
	/// <summary>
	/// Holds only static conversion methods; an instance created through the public constructor has
	/// no fields to use.
	/// </summary>
	public class ResultEventXml
	{
		/// <summary>
		/// The methods below write and match tag names as string literals with the same values as
		/// these constants, so editing a constant alone changes neither the produced XML nor how it
		/// is parsed.
		/// </summary>
		public const string RESULT_EVENT_TAG = "ResultEvent";

		public const string ACTION_TAG = "Action";

		public const string CREATED_SCENE_TAG = "CreatedSceneEvent";

		public const string ENTERED_AGENTS_TAG = "EnteredAgentsEvent";

		public const string ENTERED_TRANSITION_TAG = "EnteredTransitionEvent";

		public const string EXITED_SCENE_TAG = "ExitedSceneEvent";

		public const string JOINED_TRANSITION_TAG = "JoinedTransitionEvent";

		public const string SAID_MESSAGE_TAG = "SaidMessageEvent";

		public const string STAYED_AND_WENT_TAG = "StayedAndGoneEvent";

		/// <summary>
		/// Names the wrapper element around the scene attribute inside a StayedAndGoneEvent
		/// element, as written by createElement(StayedAndGoneEvent) and read by
		/// createStayedAndGoneEvent.
		/// </summary>
		public const string WENT_SCENE_TAG = "GoneScene";

		public const string NAME_ATTRIBUTE = "name";

		public const string UNBLOCKED_AGENT_ATTRIBUTE = "unblockedAgent";

		public const string BOUND_VARIABLE_ATTRIBUTE = "boundVariable";

		/// <summary>
		/// Wrapper element for scene properties, used by both StayedAndGoneEvent and
		/// ExitedSceneEvent in writing and reading.
		/// </summary>
		public const string SCENE_PROPERTIES_TAG = "SceneProperties";

		public const string UNBLOCKED_PROPERTIES_TAG = "UnblockedPropertiesEvent";

		public const string BLOCKED_PROPERTIES_TAG = "BlockedPropertiesEvent";

		public const string CREATED_SUB_PERFORMATIVE_STRUCTURE_TAG = "CreatedSubPerformativeStructureEvent";

		/// <summary>
		/// Used as the name of a child element, not of an XML attribute, by both sub performative
		/// structure writers and readers; the same holds for the final node name below.
		/// </summary>
		public const string INITIAL_NODE_ATTRIBUTE = "initialPSNode";

		public const string FINAL_NODE_ATTRIBUTE = "finalPSNode";

		public const string ENTERED_SUB_PERFORMATIVE_STRUCTURE_TAG = "EnteredSubPerformativeStructureEvent";

		public const string EXITED_SUB_PERFORMATIVE_STRUCTURE_TAG = "ExitedSubPerformativeStructureEvent";

		public const string UNBLOCKED_AGENT_PROPERTIES_TAG = "UnblockedAgentPropertiesEvent";

		public const string BLOCKED_AGENT_PROPERTIES_TAG = "BlockedAgentPropertiesEvent";

		/// <summary>
		/// Wrapper element for the protocol properties of an ExitedSubPerformativeStructureEvent.
		/// </summary>
		public const string PROTOCOL_PROPERTIES_TAG = "ProtocolProperties";

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 161, 131, 130, 136, 206,
			167, 104, 200, 168
		})]
		public static Element toElement(ResultEvent @event)
		{
			// A null event gives a null element rather than an exception.
			if (@event == null)
			{
				return null;
			}
			// Fail events are checked first and returned exactly as FailEventXml builds them, so
			// no Action wrapper or time stamp is added to them here.
			if (@event is FailEvent)
			{
				return FailEventXml.toElement((FailEvent)@event);
			}
			Element root = createElement(@event);
			// An event without an action produces an element with no Action child; toResultEvent
			// returns null for such an element, because setAction reports false when the Action
			// child is missing.
			if (@event.getAction() != null)
			{
				// addAction returns null when the action cannot be converted, and that null
				// becomes the root passed on to addTimeStamp.
				root = addAction(@event, root);
			}
			// The time stamp is added after the action, so an Action child, when present, comes
			// before whatever addTimeStamp appends.
			root = EInstitutionEventXml.addTimeStamp(@event, root);
			return root;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 200, 131, 194, 104, 99,
			194, 168, 179, 194
		})]
		public static ResultEvent toResultEvent(Element root, melbevan.common.model.Ontology ontology)
		{
			if (root == null)
			{
				return null;
			}
			// A non-null result means the element was recognised as a fail event, so the
			// result-event readers below are skipped.
			FailEvent failEvent = FailEventXml.toFailEvent(root, ontology);
			if (failEvent != null)
			{
				return failEvent;
			}
			// An unrecognised element name gives null here; setAction then returns false for the
			// null event, so the method returns null without a separate check.
			ResultEvent result = createResultEvent(root, ontology);
			// The checks short-circuit: the time stamp is only read after the action has been
			// restored, and a failure in either discards the partly built event.
			if (!setAction(root, result, ontology) || !EInstitutionEventXml.setTimeStamp(root, result))
			{
				return null;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 242, 134, 194, 108, 131,
			107, 104, 104, 194
		})]
		public static Element addAction(ResultEvent @event, Element root)
		{
			// Both arguments must be non-null; otherwise null is returned and nothing is added.
			if (@event == null || root == null)
			{
				return null;
			}
			// The converted action is nested inside an Action wrapper, and setAction later reads
			// the first child of that wrapper.
			Element action = ActionEventXml.toElement(@event.getAction());
			if (action != null)
			{
				Element actionEvent = new Element("Action");
				actionEvent.addContent(action);
				root.addContent(actionEvent);
				return root;
			}
			// When the action cannot be converted, root is left unchanged but null is returned, so
			// callers that reassign root lose the element.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 26, 179, 113, 136, 162,
			147, 131, 103, 226, 70
		})]
		public static bool setAction(Element root, ResultEvent @event, melbevan.common.model.Ontology ontology)
		{
			// Returns false, leaving the event untouched, when any argument is null or when the
			// element has no Action child.
			if (root != null && @event != null && root.getChild("Action") != null)
			{
				List children = root.getChild("Action").getChildren();
				// An Action wrapper with no children also counts as failure.
				if (children.isEmpty())
				{
					return false;
				}
				// Only the first child of the wrapper is read; any further children are ignored.
				ActionEvent action = ActionEventXml.toActionEvent((Element)children.get(0), ontology);
				// A failed conversion returns false without setting anything on the event.
				if (action != null)
				{
					@event.setAction(action);
					return true;
				}
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 60, 136, 174, 136, 142,
			136, 174, 136, 174, 136, 142,
			136, 141, 136, 141, 136, 142,
			136, 142, 136, 142, 136, 141,
			136, 142, 136, 141, 136, 206
		})]
		protected internal static Element createElement(ResultEvent @event)
		{
			// Subtypes are tested before their base types: the builders below cast
			// CreatedSubPerformativeStructureEvent to CreatedSceneEvent, and both sub performative
			// structure events to EnteredAgentsEvent. If EnteredAgentsEvent were tested first, an
			// EnteredSubPerformativeStructureEvent would be written with the plain
			// EnteredAgentsEvent tag and lose its node children.
			if (@event is CreatedSubPerformativeStructureEvent)
			{
				return createElement((CreatedSubPerformativeStructureEvent)@event);
			}
			if (@event is CreatedSceneEvent)
			{
				return createElement((CreatedSceneEvent)@event);
			}
			if (@event is EnteredSubPerformativeStructureEvent)
			{
				return createElement((EnteredSubPerformativeStructureEvent)@event);
			}
			if (@event is ExitedSubPerformativeStructureEvent)
			{
				return createElement((ExitedSubPerformativeStructureEvent)@event);
			}
			if (@event is EnteredAgentsEvent)
			{
				return createElement((EnteredAgentsEvent)@event);
			}
			if (@event is JoinedTransitionEvent)
			{
				// Transition events and the two unblocked events carry no content of their own;
				// only the tag is written, and the caller adds the action and time stamp.
				return new Element("JoinedTransitionEvent");
			}
			if (@event is EnteredTransitionEvent)
			{
				return new Element("EnteredTransitionEvent");
			}
			if (@event is StayedAndGoneEvent)
			{
				return createElement((StayedAndGoneEvent)@event);
			}
			if (@event is ExitedSceneEvent)
			{
				return createElement((ExitedSceneEvent)@event);
			}
			if (@event is SaidMessageEvent)
			{
				return createElement((SaidMessageEvent)@event);
			}
			if (@event is UnblockedPropertiesEvent)
			{
				return new Element("UnblockedPropertiesEvent");
			}
			if (@event is BlockedPropertiesEvent)
			{
				return createElement((BlockedPropertiesEvent)@event);
			}
			if (@event is UnblockedAgentPropertiesEvent)
			{
				return new Element("UnblockedAgentPropertiesEvent");
			}
			if (@event is BlockedAgentPropertiesEvent)
			{
				return createElement((BlockedAgentPropertiesEvent)@event);
			}
			// Any other result event is written with the generic ResultEvent tag, which
			// createResultEvent maps back to a DefaultResultEvent.
			return new Element("ResultEvent");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 138, 103, 141, 137, 141,
			137, 173, 137, 141, 170, 141,
			137, 141, 136, 141, 136, 141,
			138, 141, 138, 141, 138, 141,
			136, 141, 138, 141, 136, 141,
			138, 141, 200
		})]
		protected internal static ResultEvent createResultEvent(Element root, melbevan.common.model.Ontology ontology)
		{
			// root must be non-null; toResultEvent checks this before calling. Names are matched
			// exactly and case-sensitively.
			string rootName = root.getName();
			if ("CreatedSubPerformativeStructureEvent".Equals(rootName))
			{
				return createCreatedSubPerformativeStructureEvent(root);
			}
			if ("CreatedSceneEvent".Equals(rootName))
			{
				return createCreatedSceneEvent(root);
			}
			if ("EnteredSubPerformativeStructureEvent".Equals(rootName))
			{
				return createEnteredSubPerformativeStructureEvent(root);
			}
			if ("ExitedSubPerformativeStructureEvent".Equals(rootName))
			{
				return createExitedSubPerformativeStructureEvent(root, ontology);
			}
			if ("EnteredAgentsEvent".Equals(rootName))
			{
				return createEnteredAgentsEvent(root);
			}
			if ("JoinedTransitionEvent".Equals(rootName))
			{
				// The content-free event types are rebuilt as new default instances without
				// reading any children.
				return new DefaultJoinedTransitionEvent();
			}
			if ("EnteredTransitionEvent".Equals(rootName))
			{
				return new DefaultEnteredTransitionEvent();
			}
			if ("StayedAndGoneEvent".Equals(rootName))
			{
				return createStayedAndGoneEvent(root, ontology);
			}
			if ("ExitedSceneEvent".Equals(rootName))
			{
				return createExitedSceneEvent(root, ontology);
			}
			if ("SaidMessageEvent".Equals(rootName))
			{
				return createSaidMessageEvent(root, ontology);
			}
			if ("UnblockedPropertiesEvent".Equals(rootName))
			{
				return new DefaultUnblockedPropertiesEvent();
			}
			if ("BlockedPropertiesEvent".Equals(rootName))
			{
				return createBlockedPropertiesEvent(root, ontology);
			}
			if ("UnblockedAgentPropertiesEvent".Equals(rootName))
			{
				return new DefaultUnblockedAgentPropertiesEvent();
			}
			if ("BlockedAgentPropertiesEvent".Equals(rootName))
			{
				return createBlockedAgentPropertiesEvent(root, ontology);
			}
			if ("ResultEvent".Equals(rootName))
			{
				return new DefaultResultEvent();
			}
			// An unknown tag name gives null, which toResultEvent turns into a null result.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			163, 222, 103, 131, 194, 172,
			103, 99, 139, 135, 131, 104,
			202, 226, 69, 104, 100, 139,
			137, 132, 105, 202, 226, 69
		})]
		protected internal static Element createElement(CreatedSubPerformativeStructureEvent @event)
		{
			// Builds the CreatedSceneEvent element (Scene and TargetState) first and then renames
			// it. The children therefore come out in this order: Scene, TargetState,
			// initialPSNode, finalPSNode.
			Element root = createElement((CreatedSceneEvent)@event);
			if (root == null)
			{
				// Also returns null when the scene attribute of the base part cannot be converted.
				return null;
			}
			root.setName("CreatedSubPerformativeStructureEvent");
			ConversationAttribute initialNodeAttr = @event.getInitialNodeInstance();
			if (initialNodeAttr != null)
			{
				Element initialNode = new Element("initialPSNode");
				Element initialNodeAttrXML = ConversationAttributeXml.toElement(initialNodeAttr);
				// If a node attribute cannot be converted, the whole element is discarded, not
				// just that node.
				if (initialNodeAttrXML == null)
				{
					return null;
				}
				initialNode.addContent(initialNodeAttrXML);
				root.addContent(initialNode);
			}
			ConversationAttribute finalNodeAttr = @event.getFinalNodeInstance();
			if (finalNodeAttr != null)
			{
				Element finalNode = new Element("finalPSNode");
				Element finalNodeAttrXML = ConversationAttributeXml.toElement(finalNodeAttr);
				if (finalNodeAttrXML == null)
				{
					return null;
				}
				finalNode.addContent(finalNodeAttrXML);
				root.addContent(finalNode);
			}
			return root;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161, 222, 171, 103, 99, 139,
			103, 99, 104, 202, 226, 69,
			104, 100, 139, 105, 200
		})]
		protected internal static Element createElement(CreatedSceneEvent @event)
		{
			// The scene attribute is nested inside a Scene wrapper; the readers look for a
			// ConversationAttribute child inside that wrapper.
			Element root = new Element("CreatedSceneEvent");
			ConversationAttribute sceneAttribute = @event.getScene();
			if (sceneAttribute != null)
			{
				Element s_element = new Element("Scene");
				Element sceneXML = ConversationAttributeXml.toElement(sceneAttribute);
				if (sceneXML == null)
				{
					return null;
				}
				s_element.addContent(sceneXML);
				root.addContent(s_element);
			}
			string state = @event.getState();
			// A null state writes no TargetState element. The readers use getChildTextTrim, which
			// gives null for a missing child, so null survives the round trip. A state with
			// leading or trailing spaces comes back trimmed.
			if (state != null)
			{
				Element s_element = new Element("TargetState");
				s_element.setText(state);
				root.addContent(s_element);
			}
			return root;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			164, 104, 103, 131, 194, 172,
			103, 99, 139, 135, 131, 104,
			202, 226, 69, 104, 100, 139,
			137, 132, 105, 202, 226, 69
		})]
		protected internal static Element createElement(EnteredSubPerformativeStructureEvent @event)
		{
			// Reuses the EnteredAgentsEvent layout (TargetState, then the agents) and renames the
			// root before adding the node children.
			Element root = createElement((EnteredAgentsEvent)@event);
			if (root == null)
			{
				return null;
			}
			root.setName("EnteredSubPerformativeStructureEvent");
			ConversationAttribute initialNodeAttr = @event.getInitialNodeInstance();
			if (initialNodeAttr != null)
			{
				Element initialNode = new Element("initialPSNode");
				Element initialNodeAttrXML = ConversationAttributeXml.toElement(initialNodeAttr);
				if (initialNodeAttrXML == null)
				{
					return null;
				}
				initialNode.addContent(initialNodeAttrXML);
				root.addContent(initialNode);
			}
			ConversationAttribute finalNodeAttr = @event.getFinalNodeInstance();
			if (finalNodeAttr != null)
			{
				Element finalNode = new Element("finalPSNode");
				Element finalNodeAttrXML = ConversationAttributeXml.toElement(finalNodeAttr);
				if (finalNodeAttrXML == null)
				{
					return null;
				}
				finalNode.addContent(finalNodeAttrXML);
				root.addContent(finalNode);
			}
			return root;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			164, 236, 103, 131, 194, 172,
			103, 99, 139, 104, 102, 109,
			172, 207
		})]
		protected internal static Element createElement(ExitedSubPerformativeStructureEvent @event)
		{
			// Reuses the EnteredAgentsEvent layout, renames it, and then appends the protocol
			// properties.
			Element root = createElement((EnteredAgentsEvent)@event);
			if (root == null)
			{
				return null;
			}
			root.setName("ExitedSubPerformativeStructureEvent");
			List protocolProperties = @event.getProtocolProperties();
			// Any non-null list, including an empty one, writes a ProtocolProperties element. The
			// reader turns an empty extraction back into null, so an empty list and a null list
			// both come back as null.
			if (protocolProperties != null)
			{
				Element policyProps = new Element("ProtocolProperties");
				root.addContent(policyProps);
				// The list is copied into a PropertyableImpl, the holder that
				// addPropertiesToElement takes along with the target element.
				PropertyableImpl properties = new PropertyableImpl();
				properties.getProperties().addAll(protocolProperties);
				XMLEIDEModelFormatterFactory xmlFormFactory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
				// Writing asks the factory for a formatter with a null ontology, while the readers
				// pass the caller's ontology.
				XMLTypeFormatter p_formatter = xmlFormFactory.getXMLTypeFormatter(null);
				p_formatter.addPropertiesToElement(policyProps, properties);
			}
			return root;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			162, 52, 171, 103, 99, 139,
			104, 200, 103, 135, 105, 107,
			132, 130, 233, 58, 232, 77
		})]
		protected internal static Element createElement(EnteredAgentsEvent @event)
		{
			// TargetState comes first, followed by one element per player directly under the root,
			// with no wrapper. The reader collects these back by the name AgentAttribute.
			Element root = new Element("EnteredAgentsEvent");
			string state = @event.getState();
			if (state != null)
			{
				Element s_element = new Element("TargetState");
				s_element.setText(state);
				root.addContent(s_element);
			}
			AgentAttribute[] players = @event.getPlayers();
			// A null or empty player array writes no agent elements; the reader then leaves the
			// players unset.
			if (players != null && players.Length != 0)
			{
				for (int i = 0; i < players.Length; i++)
				{
					Element agentElement = AgentAttributeXml.toElement(players[i]);
					// One failed player conversion discards the whole element. For example, with
					// three players where the second fails, null is returned even though the first
					// was already added.
					if (agentElement == null)
					{
						return null;
					}
					root.addContent(agentElement);
				}
			}
			return root;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			162, 202, 171, 103, 99, 103,
			131, 162, 107, 104, 232, 69,
			104, 100, 107, 104, 103, 111,
			172, 240, 69
		})]
		protected internal static Element createElement(StayedAndGoneEvent @event)
		{
			// The scene attribute is nested inside a GoneScene wrapper, and scene properties
			// follow in a SceneProperties wrapper. Each part is written only when it is non-null.
			Element root = new Element("StayedAndGoneEvent");
			ConversationAttribute goneScene = @event.getGoneScene();
			if (goneScene != null)
			{
				Element sceneXML = ConversationAttributeXml.toElement(goneScene);
				if (sceneXML == null)
				{
					// A scene attribute that cannot be converted discards the whole element.
					return null;
				}
				Element goneSceneEl = new Element("GoneScene");
				goneSceneEl.addContent(sceneXML);
				root.addContent(goneSceneEl);
			}
			List sceneProperties = @event.getSceneProperties();
			if (sceneProperties != null)
			{
				Element sceneProps = new Element("SceneProperties");
				root.addContent(sceneProps);
				PropertyableImpl properties = new PropertyableImpl();
				properties.getProperties().addAll(sceneProperties);
				XMLEIDEModelFormatterFactory xmlFormFactory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
				XMLTypeFormatter p_formatter = xmlFormFactory.getXMLTypeFormatter(null);
				p_formatter.addPropertiesToElement(sceneProps, properties);
			}
			return root;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			163, 52, 171, 103, 99, 107,
			104, 102, 109, 172, 239
		})]
		protected internal static Element createElement(ExitedSceneEvent @event)
		{
			// Only scene properties are written. A null list writes no SceneProperties element.
			Element root = new Element("ExitedSceneEvent");
			List sceneProperties = @event.getSceneProperties();
			if (sceneProperties != null)
			{
				Element sceneProps = new Element("SceneProperties");
				root.addContent(sceneProps);
				PropertyableImpl properties = new PropertyableImpl();
				properties.getProperties().addAll(sceneProperties);
				XMLEIDEModelFormatterFactory xmlFormFactory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
				XMLTypeFormatter p_formatter = xmlFormFactory.getXMLTypeFormatter(null);
				p_formatter.addPropertiesToElement(sceneProps, properties);
			}
			return root;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			162, 142, 171, 104, 104, 168
		})]
		protected internal static Element createElement(SaidMessageEvent @event)
		{
			// Delegates to ChangeSceneStateEventXml in the order source, target, agents. Each
			// helper receives the root returned by the previous one, and createSaidMessageEvent
			// reads them back in the same order.
			Element root = new Element("SaidMessageEvent");
			root = ChangeSceneStateEventXml.addSource(@event, root);
			root = ChangeSceneStateEventXml.addTarget(@event, root);
			root = ChangeSceneStateEventXml.addAgents(@event, root);
			return root;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			163, 130, 171, 103, 131, 139,
			136, 132, 102, 114, 172, 239,
			70
		})]
		protected internal static Element createElement(BlockedPropertiesEvent @event)
		{
			// A null array writes no properties element, while an empty array writes an empty one.
			// The reader keeps this distinction: no element leaves the properties unset, and an
			// empty element gives a zero-length array.
			Element root = new Element("BlockedPropertiesEvent");
			Property[] properties = @event.getProperties();
			if (properties != null)
			{
				Element propElement = new Element("properties");
				root.addContent(propElement);
				// The formatter is only called when there is at least one property to add.
				if (properties.Length != 0)
				{
					PropertyableImpl p_formatable = new PropertyableImpl();
					p_formatable.getProperties().addAll(Arrays.asList(properties));
					XMLEIDEModelFormatterFactory xmlFormFactory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
					XMLTypeFormatter p_formatter = xmlFormFactory.getXMLTypeFormatter(null);
					p_formatter.addPropertiesToElement(propElement, p_formatable);
				}
			}
			return root;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			165, 73, 171, 103, 131, 139,
			136, 132, 102, 114, 172, 239,
			70
		})]
		protected internal static Element createElement(BlockedAgentPropertiesEvent @event)
		{
			// Same layout as BlockedPropertiesEvent, including the null versus empty distinction,
			// under the BlockedAgentPropertiesEvent tag.
			Element root = new Element("BlockedAgentPropertiesEvent");
			Property[] properties = @event.getProperties();
			if (properties != null)
			{
				Element propElement = new Element("properties");
				root.addContent(propElement);
				if (properties.Length != 0)
				{
					PropertyableImpl p_formatable = new PropertyableImpl();
					p_formatable.getProperties().addAll(Arrays.asList(properties));
					XMLEIDEModelFormatterFactory xmlFormFactory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
					XMLTypeFormatter p_formatter = xmlFormFactory.getXMLTypeFormatter(null);
					p_formatter.addPropertiesToElement(propElement, p_formatable);
				}
			}
			return root;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			164, 31, 198, 140, 99, 177,
			131, 162, 231, 69, 140, 99,
			210, 132, 162, 232, 69, 141,
			100, 211, 132, 162, 232, 69
		})]
		protected internal static CreatedSubPerformativeStructureEvent createCreatedSubPerformativeStructureEvent(Element root)
		{
			// Reads the same children that createElement(CreatedSubPerformativeStructureEvent)
			// writes. Scene and the node elements are each optional, but if one is present and
			// cannot be converted, the result is null.
			DefaultCreatedSubPerformativeStructureEvent result = new DefaultCreatedSubPerformativeStructureEvent();
			Element sceneElement = root.getChild("Scene");
			if (sceneElement != null)
			{
				ConversationAttribute scene = ConversationAttributeXml.toConversationAttribute(sceneElement.getChild("ConversationAttribute"));
				if (scene == null)
				{
					return null;
				}
				result.setScene(scene);
			}
			// TargetState is read whether or not a Scene is present; a missing child gives a null
			// state.
			result.setState(root.getChildTextTrim("TargetState"));
			Element initialNodeElement = root.getChild("initialPSNode");
			if (initialNodeElement != null)
			{
				ConversationAttribute initialNodeAttr = ConversationAttributeXml.toConversationAttribute(initialNodeElement.getChild("ConversationAttribute"));
				if (initialNodeAttr == null)
				{
					return null;
				}
				result.setInitialNodeInstance(initialNodeAttr);
			}
			Element finalNodeElement = root.getChild("finalPSNode");
			if (finalNodeElement != null)
			{
				ConversationAttribute finalNodeAttr = ConversationAttributeXml.toConversationAttribute(finalNodeElement.getChild("ConversationAttribute"));
				if (finalNodeAttr == null)
				{
					return null;
				}
				result.setFinalNodeInstance(finalNodeAttr);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			162, 11, 166, 140, 99, 177,
			131, 162, 231, 69, 209
		})]
		protected internal static CreatedSceneEvent createCreatedSceneEvent(Element root)
		{
			// A missing Scene leaves the scene unset. A Scene whose ConversationAttribute cannot
			// be converted makes the whole result null.
			DefaultCreatedSceneEvent result = new DefaultCreatedSceneEvent();
			Element sceneElement = root.getChild("Scene");
			if (sceneElement != null)
			{
				ConversationAttribute scene = ConversationAttributeXml.toConversationAttribute(sceneElement.getChild("ConversationAttribute"));
				if (scene == null)
				{
					return null;
				}
				result.setScene(scene);
			}
			result.setState(root.getChildTextTrim("TargetState"));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			164, 169, 108, 135, 131, 162,
			199, 140, 99, 209, 131, 162,
			231, 69, 141, 100, 211, 132,
			162, 232, 69
		})]
		protected internal static EnteredSubPerformativeStructureEvent createEnteredSubPerformativeStructureEvent(Element root)
		{
			// The caller's element is renamed in place before the agent fields are read, and it is
			// not renamed back. It keeps the EnteredAgentsEvent name after this returns.
			root.setName("EnteredAgentsEvent");
			EnteredAgentsEvent agentsEvent = createEnteredAgentsEvent(root);
			if (agentsEvent == null)
			{
				return null;
			}
			// The agent part read above is handed to the constructor, and the node instances are
			// set on the new event afterwards.
			DefaultEnteredSubPerformativeStructureEvent result = new DefaultEnteredSubPerformativeStructureEvent(agentsEvent);
			Element initialNodeElement = root.getChild("initialPSNode");
			if (initialNodeElement != null)
			{
				ConversationAttribute initialNodeAttr = ConversationAttributeXml.toConversationAttribute(initialNodeElement.getChild("ConversationAttribute"));
				if (initialNodeAttr == null)
				{
					return null;
				}
				result.setInitialNodeInstance(initialNodeAttr);
			}
			Element finalNodeElement = root.getChild("finalPSNode");
			if (finalNodeElement != null)
			{
				ConversationAttribute finalNodeAttr = ConversationAttributeXml.toConversationAttribute(finalNodeElement.getChild("ConversationAttribute"));
				if (finalNodeAttr == null)
				{
					return null;
				}
				result.setFinalNodeInstance(finalNodeAttr);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			165, 26, 108, 103, 134, 98,
			171, 140, 131, 103, 104, 137,
			138, 104, 194, 202
		})]
		protected internal static ExitedSubPerformativeStructureEvent createExitedSubPerformativeStructureEvent(Element root, melbevan.common.model.Ontology ontology)
		{
			// The caller's element is renamed in place here as well and keeps that name
			// afterwards.
			root.setName("EnteredAgentsEvent");
			EnteredAgentsEvent agentsEvent = createEnteredAgentsEvent(root);
			// If any agent attribute fails to convert, the result is null.
			if (agentsEvent != null)
			{
				List properties = null;
				XMLEIDEModelFormatterFactory xmlFormFactory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
				Element policyPropsElement = root.getChild("ProtocolProperties");
				if (policyPropsElement != null)
				{
					PropertyableImpl p_formatable = new PropertyableImpl();
					properties = p_formatable.getProperties();
					// extractPropertiesFromElement fills p_formatable, and properties refers to
					// that holder's list, so it sees the extracted entries without being
					// reassigned.
					XMLTypeFormatter p_formatter = xmlFormFactory.getXMLTypeFormatter(ontology);
					p_formatter.extractPropertiesFromElement(policyPropsElement, p_formatable);
					// No extracted properties maps to null, matching the writer, which writes no
					// ProtocolProperties element for a null list.
					if (properties.isEmpty())
					{
						properties = null;
					}
				}
				return new DefaultExitedSubPerformativeStructureEvent(agentsEvent, properties);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			162, 97, 166, 209, 140, 136,
			108, 103, 148, 133, 226, 59,
			230, 75, 199
		})]
		protected internal static EnteredAgentsEvent createEnteredAgentsEvent(Element root)
		{
			DefaultEnteredAgentsEvent result = new DefaultEnteredAgentsEvent();
			// The state is the trimmed text of TargetState, or null when that child is missing.
			result.setState(root.getChildTextTrim("TargetState"));
			// Only direct children named AgentAttribute are read; other children such as
			// TargetState or node wrappers are skipped.
			List agents = root.getChildren("AgentAttribute");
			if (!agents.isEmpty())
			{
				// The array is sized to the number of agent elements and filled in document order.
				// For example, two AgentAttribute children give an array of length 2.
				AgentAttribute[] playersArray = new AgentAttribute[agents.size()];
				for (int i = 0; i < playersArray.Length; i++)
				{
					playersArray[i] = AgentAttributeXml.toAgentAttribute((Element)agents.get(i));
					if (playersArray[i] == null)
					{
						// A single agent that cannot be converted makes the whole result null, so
						// a partly filled array is never set.
						return null;
					}
				}
				result.setPlayers(playersArray);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			162, 255, 166, 171, 108, 99,
			102, 104, 137, 137, 105, 232,
			69, 109, 100, 179, 132, 162,
			200
		})]
		protected internal static StayedAndGoneEvent createStayedAndGoneEvent(Element root, melbevan.common.model.Ontology ontology)
		{
			DefaultStayedAndGoneEvent @event = new DefaultStayedAndGoneEvent();
			XMLEIDEModelFormatterFactory xmlFormFactory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
			// Scene properties are read before GoneScene, and they are set only when at least one
			// property was extracted. An empty wrapper leaves them unset.
			Element sceneProps = root.getChild("SceneProperties");
			if (sceneProps != null)
			{
				PropertyableImpl p_formatable = new PropertyableImpl();
				List properties = p_formatable.getProperties();
				XMLTypeFormatter p_formatter = xmlFormFactory.getXMLTypeFormatter(ontology);
				p_formatter.extractPropertiesFromElement(sceneProps, p_formatable);
				if (!properties.isEmpty())
				{
					@event.setSceneProperties(properties);
				}
			}
			Element goneScene = root.getChild("GoneScene");
			if (goneScene != null)
			{
				ConversationAttribute attr = ConversationAttributeXml.toConversationAttribute(goneScene.getChild("ConversationAttribute"));
				if (attr == null)
				{
					// A GoneScene wrapper whose ConversationAttribute cannot be converted discards
					// the event, even if properties were already set.
					return null;
				}
				@event.setGoneScene(attr);
			}
			return @event;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			163, 90, 134, 235, 69, 108,
			99, 102, 104, 137, 137, 105,
			232, 69
		})]
		protected internal static ExitedSceneEvent createExitedSceneEvent(Element root, melbevan.common.model.Ontology ontology)
		{
			DefaultExitedSceneEvent result = new DefaultExitedSceneEvent();
			XMLEIDEModelFormatterFactory xmlFormFactory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
			// Only scene properties are restored. A missing wrapper, or one that yields no
			// properties, leaves them unset.
			Element sceneProps = root.getChild("SceneProperties");
			if (sceneProps != null)
			{
				PropertyableImpl p_formatable = new PropertyableImpl();
				List properties = p_formatable.getProperties();
				XMLTypeFormatter p_formatter = xmlFormFactory.getXMLTypeFormatter(ontology);
				p_formatter.extractPropertiesFromElement(sceneProps, p_formatable);
				if (!properties.isEmpty())
				{
					result.setSceneProperties(properties);
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			162, 170, 166, 219, 226, 69
		})]
		protected internal static SaidMessageEvent createSaidMessageEvent(Element root, melbevan.common.model.Ontology ontology)
		{
			DefaultSaidMessageEvent result = new DefaultSaidMessageEvent();
			// The helpers short-circuit in the writer's order (source, target, agents). The first
			// one to return false makes the result null.
			if (!ChangeSceneStateEventXml.setSource(root, result) || !ChangeSceneStateEventXml.setTarget(root, result) || !ChangeSceneStateEventXml.setAgents(root, result))
			{
				return null;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			163, 174, 134, 172, 134, 103,
			136, 206, 171, 103, 105, 137,
			138, 254, 70
		})]
		protected internal static BlockedPropertiesEvent createBlockedPropertiesEvent(Element root, melbevan.common.model.Ontology ontology)
		{
			DefaultBlockedPropertiesEvent result = new DefaultBlockedPropertiesEvent();
			Element propElement = root.getChild("properties");
			// A missing properties element leaves the properties unset, while an empty one gives a
			// zero-length array. This mirrors the null and empty cases of the writer.
			if (propElement != null)
			{
				List properties = propElement.getChildren();
				if (properties.isEmpty())
				{
					result.setProperties(new Property[0]);
				}
				else
				{
					XMLEIDEModelFormatterFactory xmlFormFactory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
					PropertyableImpl p_formatable = new PropertyableImpl();
					List list = p_formatable.getProperties();
					XMLTypeFormatter p_formatter = xmlFormFactory.getXMLTypeFormatter(ontology);
					p_formatter.extractPropertiesFromElement(propElement, p_formatable);
					// The extracted list is copied into an array of exactly its size.
					result.setProperties((Property[])list.toArray(new Property[list.size()]));
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			165, 117, 166, 172, 134, 103,
			136, 206, 171, 103, 105, 137,
			138, 254, 70
		})]
		protected internal static BlockedAgentPropertiesEvent createBlockedAgentPropertiesEvent(Element root, melbevan.common.model.Ontology ontology)
		{
			DefaultBlockedAgentPropertiesEvent result = new DefaultBlockedAgentPropertiesEvent();
			Element propElement = root.getChild("properties");
			// Same handling as createBlockedPropertiesEvent: no properties element leaves the
			// properties unset, an empty one gives a zero-length array, and otherwise the
			// extracted properties are copied into an array.
			if (propElement != null)
			{
				List properties = propElement.getChildren();
				if (properties.isEmpty())
				{
					result.setProperties(new Property[0]);
				}
				else
				{
					XMLEIDEModelFormatterFactory xmlFormFactory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
					PropertyableImpl p_formatable = new PropertyableImpl();
					List list = p_formatable.getProperties();
					XMLTypeFormatter p_formatter = xmlFormFactory.getXMLTypeFormatter(ontology);
					p_formatter.extractPropertiesFromElement(propElement, p_formatable);
					result.setProperties((Property[])list.toArray(new Property[list.size()]));
				}
			}
			return result;
		}

		[LineNumberTable(102)]
		public ResultEventXml()
		{
			
		}
	}
}
