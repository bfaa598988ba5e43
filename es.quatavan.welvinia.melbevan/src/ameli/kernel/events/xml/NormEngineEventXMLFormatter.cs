/*
 * Converts norm engine events to JDOM elements and back. The public toElement tests the event's
 * runtime type and hands it to a private writer for that type. Each writer names the element after
 * the event's Java class, adds the agent, conversation, property or normative position the event
 * holds, and passes the result through EInstitutionEventXml.addTimeStamp. toNormEngineEvent goes
 * the other way: it matches the element name against the same class names, and the matching reader
 * rebuilds nested parts through the sibling formatters. Property values and normative positions
 * travel as XMLEncoder text, which toObject checks against fixed element and class lists before
 * XMLDecoder reads it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Runtime;
using ikvm.@internal;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.content.xml;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine;
using es.quatavan.welvinia.melbevan.ameli.norms;
using java.beans;
using java.io;
using java.lang;
using java.util;
using org.jdom;
using java.lang.reflect;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml{
	
	/// <summary>
	/// All working members are static, so callers use the class without an instance.
	/// </summary>
	public class NormEngineEventXMLFormatter:java.lang.Object
	{
		/// <summary>
		/// Tag and attribute names shared by the writers and the readers. Renaming one changes the
		/// format in both directions, so XML written under the old name would no longer be read
		/// back.
		/// </summary>
		private const System.String AGENT_ACTION_TAG = "AgentAction";
		private const System.String PROPERTY_TAG = "Property";
		private const System.String PROPERTY_NAME = "name";
		private const System.String AGENT_NAME = "agent";
		private const System.String SOURCE_STATE = "source";
		private const System.String TARGET_STATE = "target";
		private const System.String NORMATIVE_POSITION_TAG = "NormativePosition";
		
		/// <summary>
		/// The first matching type test wins, so each event reaches exactly one writer. A null
		/// event fails every `is` test and falls through to the final null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Element toElement(NormEngineEvent @event)
		{
			if (@event is ApplyAgentAction)
			{
				return toElement((ApplyAgentAction) @event);
			}
			else if (@event is ChangedAgentPropertyAction)
			{
				return toElement((ChangedAgentPropertyAction) @event);
			}
			else if (@event is ChangedAgentPropertyByNormEngineEvent)
			{
				return toElement((ChangedAgentPropertyByNormEngineEvent) @event);
			}
			else if (@event is ChangedConversationPropertyAction)
			{
				return toElement((ChangedConversationPropertyAction) @event);
			}
			else if (@event is ChangedConversationPropertyByNormEngineEvent)
			{
				return toElement((ChangedConversationPropertyByNormEngineEvent) @event);
			}
			else if (@event is ChangedEInstitutionPropertyAction)
			{
				return toElement((ChangedEInstitutionPropertyAction) @event);
			}
			else if (@event is ChangedEInstitutionPropertyByNormEngineEvent)
			{
				return toElement((ChangedEInstitutionPropertyByNormEngineEvent) @event);
			}
			else if (@event is EnteredAgentAction)
			{
				return toElement((EnteredAgentAction) @event);
			}
			else if (@event is ExitedAgentAction)
			{
				return toElement((ExitedAgentAction) @event);
			}
			else if (@event is FinishedNodeAction)
			{
				return toElement((FinishedNodeAction) @event);
			}
			else if (@event is NodeTimeOutAction)
			{
				return toElement((NodeTimeOutAction) @event);
			}
			else if (@event is SceneTimeOutAction)
			{
				return toElement((SceneTimeOutAction) @event);
			}
			else if (@event is NormativePositionAddedEvent)
			{
				return toElement((NormativePositionAddedEvent) @event);
			}
			else if (@event is NormativePositionRemovedEvent)
			{
				return toElement((NormativePositionRemovedEvent) @event);
			}
			
			// Reached for a null event or for any event type not listed above; callers get null
			// rather than an exception.
			return null;
		}
		
		/// <summary>
		/// The root element's name selects the reader. Writers use the same ClassLiteral names, so
		/// an element produced by toElement comes back as the same event type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static NormEngineEvent toNormEngineEvent(Element element)
		{
			if (element == null)
			{
				return null;
			}
			// JDOM element names are fully qualified Java class names here. Compared with string
			// Equals, so case and package must match exactly.
			System.String s = element.getName();
			if (s.Equals(ClassLiteral<ApplyAgentAction>.Value.getName()))
			{
				return toApplyAgentAction(element);
			}
			else if (s.Equals(ClassLiteral<ChangedAgentPropertyAction>.Value.getName()))
			{
				return toChangedAgentPropertyAction(element);
			}
			else if (s.Equals(ClassLiteral<ChangedAgentPropertyByNormEngineEvent>.Value.getName()))
			{
				return toChangedAgentPropertyByNormEngineEvent(element);
			}
			else if (s.Equals(ClassLiteral<ChangedConversationPropertyAction>.Value.getName()))
			{
				return toChangedConversationPropertyAction(element);
			}
			else if (s.Equals(ClassLiteral<ChangedConversationPropertyByNormEngineEvent>.Value.getName()))
			{
				return toChangedConversationPropertyByNormEngineEvent(element);
			}
			else if (s.Equals(ClassLiteral<ChangedEInstitutionPropertyAction>.Value.getName()))
			{
				return toChangedEInstitutionPropertyAction(element);
			}
			else if (s.Equals(ClassLiteral<ChangedEInstitutionPropertyByNormEngineEvent>.Value.getName()))
			{
				return toChangedEInstitutionPropertyByNormEngineEvent(element);
			}
			else if (s.Equals(ClassLiteral<EnteredAgentAction>.Value.getName()))
			{
				return toEnteredAgentAction(element);
			}
			else if (s.Equals(ClassLiteral<ExitedAgentAction>.Value.getName()))
			{
				return toExitedAgentAction(element);
			}
			else if (s.Equals(ClassLiteral<FinishedNodeAction>.Value.getName()))
			{
				return toFinishedNodeAction(element);
			}
			else if (s.Equals(ClassLiteral<NodeTimeOutAction>.Value.getName()))
			{
				return toNodeTimeOutAction(element);
			}
			else if (s.Equals(ClassLiteral<SceneTimeOutAction>.Value.getName()))
			{
				return toSceneTimeOutAction(element);
			}
			else if (s.Equals(ClassLiteral<NormativePositionAddedEvent>.Value.getName()))
			{
				return toNormativePositionAddedEvent(element);
			}
			else if (s.Equals(ClassLiteral<NormativePositionRemovedEvent>.Value.getName()))
			{
				return toNormativePositionRemovedEvent(element);
			}
			
			// Unknown element names yield null, so unrelated XML is ignored rather than rejected
			// with an error.
			return null;
		}
		
		/// <summary>
		/// Nests the action one level down: the event element holds an AgentAction wrapper, which
		/// holds whatever element AgentActionXMLFormatter produces. toApplyAgentAction expects
		/// exactly this layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(ApplyAgentAction a)
		{
			Element e = new Element(ClassLiteral<ApplyAgentAction>.Value.getName());
			
			AgentAction actionAttribute = a.getAction();
			if (actionAttribute != null)
			{
				Element actionElement = AgentActionXMLFormatter.toElement(actionAttribute);
				if (actionElement == null)
				{
					// If the action cannot be converted, the whole event is dropped, not written
					// without it.
					return null;
				}
				Element actionAttributeElement = new Element(AGENT_ACTION_TAG);
				actionAttributeElement.addContent(actionElement);
				e.addContent(actionAttributeElement);
			}
			
			// An event with no action is still written, just without the wrapper; the reader then
			// leaves the action unset.
			return EInstitutionEventXml.addTimeStamp(a, e);
		}
		
		/// <summary>
		/// The agent element, when present, comes before the Property element; the readers find
		/// both with getChild by name, so their order does not affect reading.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(ChangedAgentPropertyAction a)
		{
			Element e = new Element(ClassLiteral<ChangedAgentPropertyAction>.Value.getName());
			
			AgentAttribute agent = a.getAgent();
			if (agent != null)
			{
				Element agentElement = AgentAttributeXml.toElement(agent);
				if (agentElement == null)
				{
					return null;
				}
				e.addContent(agentElement);
			}
			
			// addPropertyAndValue reuses the same element and appends a Property child holding the
			// encoded value.
			e = addPropertyAndValue(a, e);
			
			return EInstitutionEventXml.addTimeStamp(a, e);
		}

		/// <summary>
		/// Same layout as ChangedAgentPropertyAction; only the element name tells the two apart
		/// when reading.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(ChangedAgentPropertyByNormEngineEvent a)
		{
			Element e = new Element(ClassLiteral<ChangedAgentPropertyByNormEngineEvent>.Value.getName());
			
			AgentAttribute agent = a.getAgent();
			if (agent != null)
			{
				Element agentElement = AgentAttributeXml.toElement(agent);
				if (agentElement == null)
				{
					return null;
				}
				e.addContent(agentElement);
			}
			
			e = addPropertyAndValue(a, e);
			return EInstitutionEventXml.addTimeStamp(a, e);
		}
		
		/// <summary>
		/// Conversation-scoped counterpart of the agent property writer: an optional conversation
		/// element, then the Property child.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(ChangedConversationPropertyAction a)
		{
			Element e = new Element(ClassLiteral<ChangedConversationPropertyAction>.Value.getName());
			
			ConversationAttribute conversation = a.getConversation();
			if (conversation != null)
			{
				Element conversationElement = ConversationAttributeXml.toElement(conversation);
				if (conversationElement == null)
				{
					return null;
				}
				e.addContent(conversationElement);
			}
			
			e = addPropertyAndValue(a, e);
			
			return EInstitutionEventXml.addTimeStamp(a, e);
		}
		
		/// <summary>
		/// Same layout as ChangedConversationPropertyAction, told apart only by element name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(ChangedConversationPropertyByNormEngineEvent a)
		{
			Element e = new Element(ClassLiteral<ChangedConversationPropertyByNormEngineEvent>.Value.getName());
			ConversationAttribute conversation = a.getConversation();
			if (conversation != null)
			{
				Element conversationElement = ConversationAttributeXml.toElement(conversation);
				if (conversationElement == null)
				{
					return null;
				}
				e.addContent(conversationElement);
			}
			e = addPropertyAndValue(a, e);
			return EInstitutionEventXml.addTimeStamp(a, e);
		}
		
		/// <summary>
		/// Institution-wide property changes carry no agent or conversation, only the Property
		/// child.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(ChangedEInstitutionPropertyAction a)
		{
			Element e = new Element(ClassLiteral<ChangedEInstitutionPropertyAction>.Value.getName());
			
			e = addPropertyAndValue(a, e);
			return EInstitutionEventXml.addTimeStamp(a, e);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(ChangedEInstitutionPropertyByNormEngineEvent a)
		{
			Element e = new Element(ClassLiteral<ChangedEInstitutionPropertyByNormEngineEvent>.Value.getName());
			
			e = addPropertyAndValue(a, e);
			return EInstitutionEventXml.addTimeStamp(a, e);
		}
		
		/// <summary>
		/// Only the optional agent element is written; a null agent gives an element with the
		/// timestamp alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(EnteredAgentAction a)
		{
			Element e = new Element(ClassLiteral<EnteredAgentAction>.Value.getName());
			AgentAttribute agent = a.getAgent();
			if (agent != null)
			{
				Element agentElement = AgentAttributeXml.toElement(agent);
				if (agentElement == null)
				{
					return null;
				}
				e.addContent(agentElement);
			}
			return EInstitutionEventXml.addTimeStamp(a, e);
		}

		/// <summary>
		/// The agent here is a plain string, stored as the "agent" attribute rather than as a
		/// nested element.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(ExitedAgentAction a)
		{
			Element e = new Element(ClassLiteral<ExitedAgentAction>.Value.getName());
			
			System.String agent = a.getAgent();
			if (agent != null)
			{
				e.setAttribute(AGENT_NAME, agent);
			}
			
			return EInstitutionEventXml.addTimeStamp(a, e);
		}
		
		/// <summary>
		/// Only the optional conversation element is written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(FinishedNodeAction a)
		{
			Element e = new Element(ClassLiteral<FinishedNodeAction>.Value.getName());
			
			ConversationAttribute conversation = a.getConversation();
			if (conversation != null)
			{
				Element conversationElement = ConversationAttributeXml.toElement(conversation);
				if (conversationElement == null)
				{
					return null;
				}
				e.addContent(conversationElement);
			}
			
			return EInstitutionEventXml.addTimeStamp(a, e);
		}
		
		/// <summary>
		/// Same layout as FinishedNodeAction; the element name alone separates them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(NodeTimeOutAction a)
		{
			Element e = new Element(ClassLiteral<NodeTimeOutAction>.Value.getName());
			
			ConversationAttribute conversation = a.getConversation();
			if (conversation != null)
			{
				Element conversationElement = ConversationAttributeXml.toElement(conversation);
				if (conversationElement == null)
				{
					return null;
				}
				e.addContent(conversationElement);
			}
			
			return EInstitutionEventXml.addTimeStamp(a, e);
		}

		/// <summary>
		/// Adds the optional conversation element plus the source and target states as attributes;
		/// a null state just leaves its attribute out.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(SceneTimeOutAction a)
		{
			Element e = new Element(ClassLiteral<SceneTimeOutAction>.Value.getName());
			
			ConversationAttribute conversation = a.getConversation();
			if (conversation != null)
			{
				Element conversationElement = ConversationAttributeXml.toElement(conversation);
				if (conversationElement == null)
				{
					return null;
				}
				e.addContent(conversationElement);
			}
			System.String sourceState = a.getSourceState();
			if (sourceState != null)
			{
				e.setAttribute(SOURCE_STATE, sourceState);
			}
			
			System.String targetState = a.getTargetState();
			if (targetState != null)
			{
				e.setAttribute(TARGET_STATE, targetState);
			}
			
			return EInstitutionEventXml.addTimeStamp(a, e);
		}
		
		/// <summary>
		/// addNormativePosition adds a NormativePosition child only when the event has one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(NormativePositionAddedEvent a)
		{
			Element e = new Element(ClassLiteral<NormativePositionAddedEvent>.Value.getName());
			e = addNormativePosition(a, e);
			return EInstitutionEventXml.addTimeStamp(a, e);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element toElement(NormativePositionRemovedEvent a)
		{
			Element e = new Element(ClassLiteral<NormativePositionRemovedEvent>.Value.getName());
			
			e = addNormativePosition(a, e);
			return EInstitutionEventXml.addTimeStamp(a, e);
		}
		
		/// <summary>
		/// Reads the AgentAction wrapper written by the ApplyAgentAction writer and tries each
		/// child in turn with AgentActionXMLFormatter, keeping the first that converts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ApplyAgentAction toApplyAgentAction(Element a)
		{
			ApplyAgentAction ea = new ApplyAgentAction();
			
			Element actionElement = a.getChild(AGENT_ACTION_TAG);
			if (actionElement != null)
			{
				AgentAction actionAttribute = null;
				Iterator it = actionElement.getChildren().iterator();
				while (it.hasNext())
				{
					object o0 = it.next();
					actionAttribute = AgentActionXMLFormatter.toAgentAction((Element) o0);
					if (actionAttribute != null)
					{
						break;
					}
				}
				// Reached when the wrapper is present but empty or none of its children convert. A
				// wrapper that is present but unreadable fails the whole event, while a missing
				// wrapper does not.
				if (actionAttribute == null)
				{
					return null;
				}
				ea.setAction(actionAttribute);
			}
			// The event is returned only if setTimeStamp reports success; otherwise the partly
			// filled event is discarded.
			return EInstitutionEventXml.setTimeStamp(a, ea)?ea:null;
		}
		
		/// <summary>
		/// The reader looks for a child literally named AgentAttribute, so the element
		/// AgentAttributeXml.toElement writes must carry that name for the agent to be read back.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ChangedAgentPropertyAction toChangedAgentPropertyAction(Element a)
		{
			ChangedAgentPropertyAction evt = new ChangedAgentPropertyAction();
			
			Element agentElement = a.getChild("AgentAttribute");
			
			if (agentElement != null)
			{
				AgentAttribute agentAttribute = AgentAttributeXml.toAgentAttribute(agentElement);
				if (agentAttribute == null)
				{
					return null;
				}
				evt.setAgent(agentAttribute);
			}
			
			// `&&` short-circuits, so setTimeStamp is not called when the property part fails, and
			// the event is returned only if both succeed.
			return setPropertyAndValue(a, evt) && EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ChangedAgentPropertyByNormEngineEvent toChangedAgentPropertyByNormEngineEvent(Element a)
		{
			ChangedAgentPropertyByNormEngineEvent evt = new ChangedAgentPropertyByNormEngineEvent();
			
			Element agentElement = a.getChild("AgentAttribute");
			
			if (agentElement != null)
			{
				AgentAttribute agentAttribute = AgentAttributeXml.toAgentAttribute(agentElement);
				if (agentAttribute == null)
				{
					return null;
				}
				evt.setAgent(agentAttribute);
			}
			
			return setPropertyAndValue(a, evt) && EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ChangedConversationPropertyAction toChangedConversationPropertyAction(Element a)
		{
			// Looks for a child literally named ConversationAttribute, matching what
			// ConversationAttributeXml writes in the conversation writers.
			ChangedConversationPropertyAction evt = new ChangedConversationPropertyAction();
			Element conversationElement = a.getChild("ConversationAttribute");
			if (conversationElement != null)
			{
				ConversationAttribute conversationAttribute = ConversationAttributeXml.toConversationAttribute(conversationElement);
				if (conversationAttribute == null)
				{
					return null;
				}
				evt.setConversation(conversationAttribute);
			}
			
			return setPropertyAndValue(a, evt) && EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ChangedConversationPropertyByNormEngineEvent toChangedConversationPropertyByNormEngineEvent(Element a)
		{
			ChangedConversationPropertyByNormEngineEvent evt = new ChangedConversationPropertyByNormEngineEvent();
			
			Element conversationElement = a.getChild("ConversationAttribute");
			
			if (conversationElement != null)
			{
				ConversationAttribute conversationAttribute = ConversationAttributeXml.toConversationAttribute(conversationElement);
				if (conversationAttribute == null)
				{
					return null;
				}
				evt.setConversation(conversationAttribute);
			}
			
			return setPropertyAndValue(a, evt) && EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}

		/// <summary>
		/// Only the property and timestamp are read, mirroring the writer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ChangedEInstitutionPropertyAction toChangedEInstitutionPropertyAction(Element a)
		{
			ChangedEInstitutionPropertyAction evt = new ChangedEInstitutionPropertyAction();
			
			return setPropertyAndValue(a, evt) && EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ChangedEInstitutionPropertyByNormEngineEvent toChangedEInstitutionPropertyByNormEngineEvent(Element a)
		{
			ChangedEInstitutionPropertyByNormEngineEvent evt = new ChangedEInstitutionPropertyByNormEngineEvent();
			
			return setPropertyAndValue(a, evt) && EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static EnteredAgentAction toEnteredAgentAction(Element a)
		{
			// A missing AgentAttribute child leaves the agent unset; a present but unreadable one
			// fails the whole event.
			EnteredAgentAction evt = new EnteredAgentAction();
			Element agentElement = a.getChild("AgentAttribute");
			if (agentElement != null)
			{
				AgentAttribute agentAttribute = AgentAttributeXml.toAgentAttribute(agentElement);
				if (agentAttribute == null)
				{
					return null;
				}
				evt.setAgent(agentAttribute);
			}
			
			return EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ExitedAgentAction toExitedAgentAction(Element a)
		{
			ExitedAgentAction evt = new ExitedAgentAction();
			
			// JDOM's getAttributeValue returns null when the attribute is absent, so an element
			// without "agent" yields an event whose agent is null.
			evt.setAgent(a.getAttributeValue(AGENT_NAME));
			
			return EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static FinishedNodeAction toFinishedNodeAction(Element a)
		{
			FinishedNodeAction evt = new FinishedNodeAction();
			
			Element conversationElement = a.getChild("ConversationAttribute");
			if (conversationElement != null)
			{
				ConversationAttribute conversationAttribute = ConversationAttributeXml.toConversationAttribute(conversationElement);
				if (conversationAttribute == null)
				{
					return null;
				}
				evt.setConversation(conversationAttribute);
			}
			
			return EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static NodeTimeOutAction toNodeTimeOutAction(Element a)
		{
			NodeTimeOutAction evt = new NodeTimeOutAction();
			
			Element conversationElement = a.getChild("ConversationAttribute");
			
			if (conversationElement != null)
			{
				ConversationAttribute conversationAttribute = ConversationAttributeXml.toConversationAttribute(conversationElement);
				if (conversationAttribute == null)
				{
					return null;
				}
				evt.setConversation(conversationAttribute);
			}
			
			return EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static SceneTimeOutAction toSceneTimeOutAction(Element a)
		{
			// Conversation is read as in the other conversation events; the states then come from
			// attributes.
			SceneTimeOutAction evt = new SceneTimeOutAction();
			Element conversationElement = a.getChild("ConversationAttribute");
			if (conversationElement != null)
			{
				ConversationAttribute conversationAttribute = ConversationAttributeXml.toConversationAttribute(conversationElement);
				if (conversationAttribute == null)
				{
					return null;
				}
				evt.setConversation(conversationAttribute);
			}
			
			// Absent source or target attributes set the state to null, matching the writer, which
			// omits null states.
			evt.setSourceState(a.getAttributeValue(SOURCE_STATE));
			
			evt.setTargetState(a.getAttributeValue(TARGET_STATE));
			
			return EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static NormativePositionAddedEvent toNormativePositionAddedEvent(Element a)
		{
			// Fails only when setNormativePosition rejects the text or setTimeStamp fails.
			NormativePositionAddedEvent evt = new NormativePositionAddedEvent();
			
			return setNormativePosition(a, evt) && EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static NormativePositionRemovedEvent toNormativePositionRemovedEvent(Element a)
		{
			NormativePositionRemovedEvent evt = new NormativePositionRemovedEvent();
			
			return setNormativePosition(a, evt) && EInstitutionEventXml.setTimeStamp(a, evt)?evt:null;
		}

		/// <summary>
		/// Serializes a value with java.beans.XMLEncoder into a string. Any exception during
		/// encoding is caught and returned as null, which the callers treat as failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static System.String toXMLString(object value)
		{
			try
			{
				ByteArrayOutputStream baos = new ByteArrayOutputStream();
				XMLEncoder xmlEncoder = new XMLEncoder(baos);
				xmlEncoder.writeObject(value);
				// Closing the encoder writes the closing tags; reading the buffer before this
				// would give incomplete XML.
				xmlEncoder.close();
                // Converts the bytes with the platform default charset, the same charset toObject
                // uses to get the bytes back.
                return baos.toString();
            }
            catch (System.Exception)
            {
                return null;
            }
		}
		
		/// <summary>
		/// Decodes XMLEncoder text back into an object. The text is first parsed with JDOM and
		/// checked by hasOnlyValues, and only then given to XMLDecoder. Malformed XML, rejected
		/// content or a decoder exception all return null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static System.Object toObject(System.String value)
		{
			try
			{
				// SAXBuilder throws on malformed XML, which lands in the catch block. Only the
				// root's children are checked, since the root is the encoder's outer element.
				if (!hasOnlyValues(new org.jdom.input.SAXBuilder().build(new java.io.StringReader(value)).getRootElement()))
				{
					return null;
				}
				// The same text is decoded a second time by XMLDecoder, so what it reads is
				// exactly what hasOnlyValues inspected.
				XMLDecoder xmlDecoder = new XMLDecoder(new ByteArrayInputStream(java.lang.String.instancehelper_getBytes(value)));
                object object_ = xmlDecoder.readObject();
                xmlDecoder.close();
                return object_;
            }
            catch (System.Exception)
            {
                return null;
            }
		}
		
		// The elements and classes that XMLEncoder writes for property values and normative
		// positions. Text that names anything else is not decoded, since the decoder would build
		// any class it names and call its methods.
		private static readonly System.String[] VALUE_ELEMENTS = { "null", "string", "int", "long", "short", "byte", "double", "float", "boolean", "char", "class", "array", "object", "void" };
		/// <summary>
		/// Single classes allowed by exact fully qualified name, including the primitive type names
		/// used in class elements.
		/// </summary>
		private static readonly System.String[] VALUE_CLASSES = { "java.lang.String", "java.lang.Integer", "java.lang.Long", "java.lang.Short", "java.lang.Byte", "java.lang.Double", "java.lang.Float", "java.lang.Boolean", "java.lang.Character", "int", "long", "short", "byte", "double", "float", "boolean", "char" };
		/// <summary>
		/// Package prefixes, each ending in a dot; any class directly in one of these packages is
		/// allowed, but not classes in subpackages, which have a longer prefix.
		/// </summary>
		private static readonly System.String[] VALUE_PACKAGES = { "java.util.", "es.quatavan.welvinia.melbevan.ameli.content.", "es.quatavan.welvinia.melbevan.ameli.norms.", "es.quatavan.welvinia.melbevan.common.model.", "es.quatavan.welvinia.melbevan.common.model.impl." };

		/// <summary>
		/// Takes everything up to and including the last dot as the package. For
		/// "java.util.ArrayList" that is "java.util.", which is listed; "java.lang.Runtime" gives
		/// "java.lang.", which is not listed, and the exact name is not in VALUE_CLASSES, so it
		/// fails. A name with no dot gives an empty prefix, so only the exact list can match, as
		/// with "int".
		/// </summary>
		private static bool isValueClass(System.String name)
		{
			int dot = name.LastIndexOf('.');
			return (System.Array.IndexOf(VALUE_CLASSES, name) >= 0) || (System.Array.IndexOf(VALUE_PACKAGES, name.Substring(0, dot + 1)) >= 0);
		}

		/// <summary>
		/// Walks the tree recursively and requires every element to pass. For &lt;object
		/// class="java.util.ArrayList"&gt;&lt;void
		/// method="add"&gt;&lt;string&gt;x&lt;/string&gt;&lt;/void&gt;&lt;/object&gt;, object has a
		/// listed package, void uses "add", string has no class or method, so the result is true.
		/// </summary>
		private static bool hasOnlyValues(Element element)
		{
			Iterator it = element.getChildren().iterator();
			while (it.hasNext())
			{
				Element e = (Element) it.next();
				System.String name = e.getName();
				// A <class> element names its class in its text, while other elements use the
				// "class" attribute; both go through the same isValueClass test.
				System.String className = name.Equals("class") ? e.getTextTrim() : e.getAttributeValue("class");
				System.String method = e.getAttributeValue("method");
				// Rejects an element if its name is not listed, or if it names a class outside the
				// lists, or if it calls any method other than add or put. An element directly
				// under <object> must itself be <void>. A failing descendant also rejects it,
				// because the recursive call comes last.
				if ((System.Array.IndexOf(VALUE_ELEMENTS, name) < 0) || (className != null && !isValueClass(className))
					|| (method != null && !method.Equals("add") && !method.Equals("put"))
					|| (element.getName().Equals("object") && !name.Equals("void")) || !hasOnlyValues(e))
				{
					return false;
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element addPropertyAndValue(DefaultChangedPropertyEvent a, Element e)
		{
			// Writes the property change as <Property name="...">encoded value</Property>. The
			// value is the full XMLEncoder document, held as text content.
			Element e1 = new Element(PROPERTY_TAG);
			
			System.String property = a.getProperty();
			if (property != null)
			{
				e1.setAttribute(PROPERTY_NAME, property);
			}
			
			System.Object pValue = a.getValue();
			if (pValue != null)
			{
				System.String propertyValue = toXMLString(pValue);
				if (propertyValue == null)
				{
					// A value that XMLEncoder cannot write makes this return null instead of the
					// element.
					return null;
				}
				// Added as text, so JDOM escapes the encoder's angle brackets on output and
				// unescapes them when read; the reader then sees the original XML in getTextTrim.
				e1.addContent(propertyValue);
			}
			
			// The Property element is appended even when both name and value are null, so every
			// property event carries one.
			e.addContent(e1);
			
			return e;
		}
		
		/// <summary>
		/// Returns false only when the value text is non-empty and cannot be decoded. A missing
		/// Property element, or an empty value, leaves the event unchanged and returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool setPropertyAndValue(Element element, DefaultChangedPropertyEvent evt)
		{
			Element propertyElement = element.getChild(PROPERTY_TAG);
			if (propertyElement != null)
			{
				evt.setProperty(propertyElement.getAttributeValue(PROPERTY_NAME));
				
				// getTextTrim strips surrounding whitespace, so a value made only of spaces counts
				// as empty and is not decoded.
				System.String value = propertyElement.getTextTrim();
				if ((value != null) && (value.Length > 0))
				{
					System.Object propertyValue = toObject(value);
					if (propertyValue == null)
					{
						// A null from toObject means malformed, rejected or undecodable text. An
						// encoded null value would also come back null here, so it is treated the
						// same way.
						return false;
					}
					evt.setValue(propertyValue);
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Encodes the normative position as XMLEncoder text in a NormativePosition child, or adds
		/// nothing when the event has none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Element addNormativePosition(DefaultNormativePositionEvent a, Element e)
		{
			NormativePosition normativePosition = a.getNormativePosition();
			if (normativePosition != null)
			{
				Element e1 = new Element(NORMATIVE_POSITION_TAG);
				
				System.String normativePositionValue = toXMLString(normativePosition);
				if (normativePositionValue == null)
				{
					return null;
				}
				e1.addContent(normativePositionValue);
				
				e.addContent(e1);
			}
			return e;
		}
		
		/// <summary>
		/// Like setPropertyAndValue, but the decoded object must also be a NormativePosition. A
		/// missing element or empty text leaves the event unchanged and counts as success.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool setNormativePosition(Element element, DefaultNormativePositionEvent evt)
		{
			Element normativePositionElement = element.getChild(NORMATIVE_POSITION_TAG);
			if (normativePositionElement != null)
			{
				System.String normativePositionValue = normativePositionElement.getTextTrim();
				if ((normativePositionValue != null) && (normativePositionValue.Length > 0))
				{
					System.Object normativePosition = toObject(normativePositionValue);
					// The `is` test fails for null as well, so undecodable text and an object of
					// another type are both rejected.
					if (!(normativePosition is NormativePosition))
					{
						return false;
					}
					evt.setNormativePosition((NormativePosition) normativePosition);
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Public, empty constructor; no state is set up, and the static methods do not need an
		/// instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NormEngineEventXMLFormatter()
		{
		}
	}
}
