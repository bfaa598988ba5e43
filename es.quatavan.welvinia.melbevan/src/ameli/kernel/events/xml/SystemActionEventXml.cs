/*
 * Converts the four system action events (block and unblock of properties, and their agent
 * variants) to and from JDOM elements. Writing goes through toElement, which picks an overload by
 * runtime type. Reading goes through toSystemActionEvent, which picks a reader by root tag name.
 * Each writer creates the root tag and adds either a properties element or a propertyNames list.
 * It then adds a conversation (plain variants) or an agent (agent variants), and the time stamp
 * last. Each reader mirrors this on a new Default* event and returns null unless the conversation
 * or agent and the time stamp can both be set.
 */
using System;
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.xml {
	
	
	/// <summary> SystemActionEvent to/from XML </summary>
	public class SystemActionEventXml
	{
		public const string UNBLOCK_PROPERTIES_EVENT_TAG = "UnblockPropertiesEvent";
		/// <summary>
		/// Wrapper element for full Property objects; the unblock variants write it through the
		/// model formatter.
		/// </summary>
		public const string PROPERTIES_TAG = "properties";
		public const string BLOCK_PROPERTIES_EVENT_TAG = "BlockPropertiesEvent";
		/// <summary>
		/// Wrapper for the block variants' name list; each entry is a propertyName child whose name
		/// is kept in the name attribute.
		/// </summary>
		public const string PROPERTY_NAMES_TAG = "propertyNames";
		public const string PROPERTY_NAME_TAG = "propertyName";
		public const string NAME_ATTRIBUTE = "name";
		public const string UNBLOCK_AGENT_PROPERTIES_EVENT_TAG = "UnblockAgentPropertiesEvent";
		public const string BLOCK_AGENT_PROPERTIES_EVENT_TAG = "BlockAgentPropertiesEvent";
		public const string TIME_STAMP = "timeStamp";
		
		public static org.jdom.Element toElement(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SystemActionEvent @event)
		{
			// The casts matter: they make the compiler pick the typed overload, whereas passing
			// the SystemActionEvent-typed variable would call this dispatcher again and recurse
			// without end.
			if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesEvent)
				return toElement((es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesEvent) @event);
			if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockPropertiesEvent)
				return toElement((es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockPropertiesEvent) @event);
			if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesEvent)
				return toElement((es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesEvent) @event);
			if (@event is es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesEvent)
				return toElement((es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesEvent) @event);
			// Reached for a null event too, since "is" is false on null, and for any subtype not
			// listed above.
			return null;
		}
		
		/// <summary>
		/// Only the unblock readers get the ontology, because only they parse typed Property
		/// objects; the block readers read plain name strings.
		/// </summary>
		public static es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SystemActionEvent toSystemActionEvent(org.jdom.Element root, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			if (root == null)
				return null;
			// The static String.Equals returns false rather than throwing when getName() is null,
			// so an unnamed root falls through to null.
			if (System.String.Equals(UNBLOCK_PROPERTIES_EVENT_TAG, root.getName()))
				return toUnblockPropertiesEvent(root, ontology);
			if (System.String.Equals(BLOCK_PROPERTIES_EVENT_TAG, root.getName()))
				return toBlockPropertiesEvent(root);
			if (System.String.Equals(UNBLOCK_AGENT_PROPERTIES_EVENT_TAG, root.getName()))
				return toUnblockAgentPropertiesEvent(root, ontology);
			if (System.String.Equals(BLOCK_AGENT_PROPERTIES_EVENT_TAG, root.getName()))
				return toBlockAgentPropertiesEvent(root);
			return null;
		}
		
		public static org.jdom.Element toElement(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesEvent @event)
		{
			if (@event == null)
				return null;
			
			// Create the root element
			org.jdom.Element root = new org.jdom.Element(UNBLOCK_PROPERTIES_EVENT_TAG);
			
			// Add properties
			es.quatavan.welvinia.melbevan.common.model.Property[] properties = @event.getProperties();
			// A null array writes no properties element, and an empty array writes an empty one;
			// the reader turns these back into an untouched event and a zero-length array, so the
			// two cases survive a round trip.
			if (properties != null)
			{
				org.jdom.Element propertiesElement = new org.jdom.Element(PROPERTIES_TAG);
				root.addContent(propertiesElement);
				if (properties.Length > 0)
				{
					// The formatter writes from a Propertyable holder rather than from an array,
					// so the properties are first loaded into a temporary PropertyableImpl.
					es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl noda = new es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl();
					noda.getProperties().addAll(java.util.Arrays.asList(properties));
					es.quatavan.welvinia.melbevan.common.formatters.XMLEIDEModelFormatterFactory format = new es.quatavan.welvinia.melbevan.common.formatters.XMLEIDEModelFormatterFactory(es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
					// No ontology is passed when writing; the reader passes one to
					// extractPropertiesFromElement when it rebuilds the properties.
					format.getXMLTypeFormatter(null).addPropertiesToElement(propertiesElement, noda);
				}
			}
			
			es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAtt = @event.getConversation();
			// The conversation is written only when present; whether a missing one is accepted on
			// reading is left to ConversationEventXml.setConversation.
			if (conversationAtt != null)
			{
				root = ConversationEventXml.addConversation(@event, root);
			}
			
			// Add time stamp
			return EInstitutionEventXml.addTimeStamp(@event, root);
		}
		
		public static org.jdom.Element toElement(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockPropertiesEvent @event)
		{
			if (@event == null)
				return null;
			
			// Create the root element
			org.jdom.Element root = new org.jdom.Element(BLOCK_PROPERTIES_EVENT_TAG);
			
			// Add property names
			System.String[] propertyNames = @event.getPropertyNames();
			// As with properties, a null names array writes no wrapper, while an empty array
			// writes an empty propertyNames element.
			if (propertyNames != null)
			{
				org.jdom.Element propertyNamesElement = new org.jdom.Element(PROPERTY_NAMES_TAG);
				root.addContent(propertyNamesElement);
				// One child is written per array slot, null ones included, so positions are kept.
				// For example, {"a", null, "b"} writes three propertyName elements, the second
				// without a name attribute, and the reader's getAttributeValue gives null for it,
				// which rebuilds {"a", null, "b"}.
				for (int i = 0; i < propertyNames.Length; i++)
				{
					org.jdom.Element propertyNameElement = new org.jdom.Element(PROPERTY_NAME_TAG);
					propertyNamesElement.addContent(propertyNameElement);
					if (propertyNames[i] != null)
						propertyNameElement.setAttribute(NAME_ATTRIBUTE, propertyNames[i]);
				}
			}
			
			es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversationAtt = @event.getConversation();
			if (conversationAtt != null)
			{
				root = ConversationEventXml.addConversation(@event, root);
			}
			
			// Add time stamp
			return EInstitutionEventXml.addTimeStamp(@event, root);
		}
		
		public static org.jdom.Element toElement(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesEvent @event)
		{
			if (@event == null)
				return null;
			
			// Create the root element
			org.jdom.Element root = new org.jdom.Element(UNBLOCK_AGENT_PROPERTIES_EVENT_TAG);
			
			// Add properties
			es.quatavan.welvinia.melbevan.common.model.Property[] properties = @event.getProperties();
			if (properties != null)
			{
				org.jdom.Element propertiesElement = new org.jdom.Element(PROPERTIES_TAG);
				root.addContent(propertiesElement);
				if (properties.Length > 0)
				{
					es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl noda = new es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl();
					noda.getProperties().addAll(java.util.Arrays.asList(properties));
					es.quatavan.welvinia.melbevan.common.formatters.XMLEIDEModelFormatterFactory format = new es.quatavan.welvinia.melbevan.common.formatters.XMLEIDEModelFormatterFactory(es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
					format.getXMLTypeFormatter(null).addPropertiesToElement(propertiesElement, noda);
				}
			}
			
			// The agent variants write the agent attribute where the plain variants write a
			// conversation.
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute = @event.getAgent();
			if (agentAttribute != null)
			{
				root = AgentEventXml.addAgent(@event, root);
			}
			
			// Add time stamp
			return EInstitutionEventXml.addTimeStamp(@event, root);
		}
		
		public static org.jdom.Element toElement(es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesEvent @event)
		{
			if (@event == null)
				return null;
			
			// Create the root element
			org.jdom.Element root = new org.jdom.Element(BLOCK_AGENT_PROPERTIES_EVENT_TAG);
			
			// Add property names
			System.String[] propertyNames = @event.getPropertyNames();
			if (propertyNames != null)
			{
				org.jdom.Element propertyNamesElement = new org.jdom.Element(PROPERTY_NAMES_TAG);
				root.addContent(propertyNamesElement);
				for (int i = 0; i < propertyNames.Length; i++)
				{
					org.jdom.Element propertyNameElement = new org.jdom.Element(PROPERTY_NAME_TAG);
					propertyNamesElement.addContent(propertyNameElement);
					if (propertyNames[i] != null)
						propertyNameElement.setAttribute(NAME_ATTRIBUTE, propertyNames[i]);
				}
			}
			
			es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute = @event.getAgent();
			if (agentAttribute != null)
			{
				root = AgentEventXml.addAgent(@event, root);
			}
			
			// Add time stamp
			return EInstitutionEventXml.addTimeStamp(@event, root);
		}
		
		public static es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesEvent toUnblockPropertiesEvent(org.jdom.Element root, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			// The tag is checked again so this reader can be called directly and not only through
			// toSystemActionEvent.
			if (root == null || !System.String.Equals(UNBLOCK_PROPERTIES_EVENT_TAG, root.getName()))
				return null;
			
			es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultUnblockPropertiesEvent @event = new es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultUnblockPropertiesEvent();
			
			// Get properties
			org.jdom.Element propertiesElement = root.getChild(PROPERTIES_TAG);
			if (propertiesElement != null)
			{
				java.util.List propertyElements = propertiesElement.getChildren();
				// An empty properties element means an explicit zero-length array. When the
				// element is absent, setProperties is never called at all.
				if (propertyElements.isEmpty())
				{
					@event.setProperties(new es.quatavan.welvinia.melbevan.common.model.Property[0]);
				}
				else
				{
					es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl noda = new es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl();
					es.quatavan.welvinia.melbevan.common.formatters.XMLEIDEModelFormatterFactory formatter = new es.quatavan.welvinia.melbevan.common.formatters.XMLEIDEModelFormatterFactory(es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
					// Here the ontology is handed to the formatter, so property types can be
					// resolved while the XML is parsed.
					es.quatavan.welvinia.melbevan.common.formatters.XMLTypeFormatter format = formatter.getXMLTypeFormatter(ontology);
					format.extractPropertiesFromElement(propertiesElement, noda);
					// The holder's list is copied into a Property array sized to the list, because
					// the event stores an array.
					@event.setProperties((es.quatavan.welvinia.melbevan.common.model.Property[])noda.getProperties().toArray(new es.quatavan.welvinia.melbevan.common.model.Property[noda.getProperties().size()]));
				}
			}
			
			// With && the time stamp is read only if the conversation is set; a failure in either
			// drops the partly built event and returns null.
			if (ConversationEventXml.setConversation(root, @event) && EInstitutionEventXml.setTimeStamp(root, @event))
				return @event;
			else
				return null;
		}
		
		public static es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockPropertiesEvent toBlockPropertiesEvent(org.jdom.Element root)
		{
			if (root == null || !System.String.Equals(BLOCK_PROPERTIES_EVENT_TAG, root.getName()))
				return null;
			
			es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultBlockPropertiesEvent @event = new es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultBlockPropertiesEvent();
			
			// Get property names
			org.jdom.Element propertyNamesElement = root.getChild(PROPERTY_NAMES_TAG);
			if (propertyNamesElement != null)
			{
				java.util.List propertyNameElements = propertyNamesElement.getChildren();
				if (propertyNameElements.isEmpty())
				{
					@event.setPropertyNames(new System.String[0]);
				}
				else
				{
					// The array is sized to the child count, so names stay in document order at
					// the same indexes.
					int size = propertyNameElements.size();
					System.String[] propertyNames = new System.String[size];
					for (int i = 0; i < size; i++)
					{
						// Every child of propertyNames is read whatever its tag name, and a child
						// without a name attribute yields a null entry.
						org.jdom.Element propertyNameElement = (org.jdom.Element) propertyNameElements.get(i);
						propertyNames[i] = propertyNameElement.getAttributeValue(NAME_ATTRIBUTE);
					}
					@event.setPropertyNames(propertyNames);
				}
			}
			
			if (ConversationEventXml.setConversation(root, @event) && EInstitutionEventXml.setTimeStamp(root, @event))
				return @event;
			else
				return null;
		}
		
		public static es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesEvent toUnblockAgentPropertiesEvent(org.jdom.Element root, es.quatavan.welvinia.melbevan.common.model.Ontology ontology)
		{
			if (root == null || !System.String.Equals(UNBLOCK_AGENT_PROPERTIES_EVENT_TAG, root.getName()))
				return null;
			
			es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultUnblockAgentPropertiesEvent @event = new es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultUnblockAgentPropertiesEvent();
			
			// Get properties
			org.jdom.Element propertiesElement = root.getChild(PROPERTIES_TAG);
			if (propertiesElement != null)
			{
				java.util.List propertyElements = propertiesElement.getChildren();
				if (propertyElements.isEmpty())
				{
					@event.setProperties(new es.quatavan.welvinia.melbevan.common.model.Property[0]);
				}
				else
				{
					es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl noda = new es.quatavan.welvinia.melbevan.common.model.impl.PropertyableImpl();
					es.quatavan.welvinia.melbevan.common.formatters.XMLEIDEModelFormatterFactory formatter = new es.quatavan.welvinia.melbevan.common.formatters.XMLEIDEModelFormatterFactory(es.quatavan.welvinia.melbevan.common.model.impl.MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
					es.quatavan.welvinia.melbevan.common.formatters.XMLTypeFormatter format = formatter.getXMLTypeFormatter(ontology);
					format.extractPropertiesFromElement(propertiesElement, noda);
					@event.setProperties((es.quatavan.welvinia.melbevan.common.model.Property[])noda.getProperties().toArray(new es.quatavan.welvinia.melbevan.common.model.Property[noda.getProperties().size()]));
				}
			}
			
			// Agent variants need a valid agent instead of a conversation, and it is checked
			// before the time stamp.
			if (AgentEventXml.setAgent(root, @event) && EInstitutionEventXml.setTimeStamp(root, @event))
				return @event;
			else
				return null;
		}
		
		public static es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesEvent toBlockAgentPropertiesEvent(org.jdom.Element root)
		{
			if (root == null || !System.String.Equals(BLOCK_AGENT_PROPERTIES_EVENT_TAG, root.getName()))
				return null;
			
			es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultBlockAgentPropertiesEvent @event = new es.quatavan.welvinia.melbevan.ameli.kernel.events.system.DefaultBlockAgentPropertiesEvent();
			
			// Get property names
			org.jdom.Element propertyNamesElement = root.getChild(PROPERTY_NAMES_TAG);
			if (propertyNamesElement != null)
			{
				java.util.List propertyNameElements = propertyNamesElement.getChildren();
				if (propertyNameElements.isEmpty())
				{
					@event.setPropertyNames(new System.String[0]);
				}
				else
				{
					int size = propertyNameElements.size();
					System.String[] propertyNames = new System.String[size];
					// Same name-reading loop as the block properties reader: one array slot per
					// child element, with null where the name attribute is missing.
					for (int i = 0; i < size; i++)
					{
						org.jdom.Element propertyNameElement = (org.jdom.Element) propertyNameElements.get(i);
						propertyNames[i] = propertyNameElement.getAttributeValue(NAME_ATTRIBUTE);
					}
					@event.setPropertyNames(propertyNames);
				}
			}
			
			if (AgentEventXml.setAgent(root, @event) && EInstitutionEventXml.setTimeStamp(root, @event))
				return @event;
			else
				return null;
		}
		/// <summary>
		/// All conversion members are static, so instances carry no state.
		/// </summary>
		public SystemActionEventXml()
		{
		}
	}
}
