/*
 * Reads and writes one protocol as a "Protocol" element. toEntity gets the object from
 * buildEntityFrom through the shared entities map, sets its text values, then resolves four
 * reference lists in a set order. toElement writes the same values and lists back in that order. A
 * failed step while reading gives null for the whole protocol, and neither method keeps state
 * between calls.
 */
namespace es.quatavan.welvinia.melbevan.extras.pdt
{
    using ikvm.@internal;
    using jacob = au.edu.rmit.cs.prometheus.datamodel.jacob;
    /// <summary>
    /// Converts between protocols and "Protocol" elements holding notes, AUML text and references
    /// to messages, distribution pairs, agents and scenarios.
    /// </summary>
    public class XMLProtocolEntityFormatter : AbstractXMLEntityFormatter
    {

        /// <summary>
        /// toEntity checks for this name and toElement gives it to every element it builds, so both
        /// sides must change together.
        /// </summary>
        public const string PROTOCOL_ENTITY = "Protocol";
        public const string NOTES = "notes";
        public const string AUML_TEXT = "aumlText";
        
        /// <summary>
        /// Each EntityReference name is the child that toEntity reads and toElement writes; the
        /// paired plural name is passed only to addEntityReferences when writing.
        /// </summary>
        public const string INCLUDED_MESSAGE_ENTITY_REFERENCE = "includedMessagesEntityReference";
        public const string INCLUDED_MESSAGES = "includedMessages";

        public const string PROTOCOL_DISTRIBUTION_PAIR_ENTITY_REFERENCE = "protocolDistributionPairsEntityReference";
        public const string PROTOCOL_DISTRIBUTION_PAIRS = "protocolDistributionPairs";

        public const string AGENT_ENTITY_REFERENCE = "agentsEntityReference";
        public const string AGENTS = "agents";

        public const string SCENARIO_ENTITY_REFERENCE = "scenariosEntityReference";
        public const string SCENARIOS = "scenarios";
        

        /// <summary>
        /// Protocol entity to element converter
        /// </summary>
		public XMLProtocolEntityFormatter()
			: base()
        {
		}

        /// <summary>
        /// toEntity
        /// </summary>
        /// <param name="element"></param>
        /// <param name="entities"></param>
        /// <returns></returns>
        public override object toEntity(org.jdom.Element element, global::java.util.Map entities)
        {
            // A null element or one not named "Protocol" returns null instead of failing.
            if (element == null || !PROTOCOL_ENTITY.Equals(element.getName()))
            {
                return null;
            }
			// A null from buildEntityFrom is passed up as null, the same result as a wrong element
			// name.
			jacob.Protocol protocol = (jacob.Protocol)buildEntityFrom(element, ClassLiteral<jacob.Protocol>.Value, entities);
			if (protocol == null)
			{
				return null;
			}
			// The description is read straight off the element, while the other text values go
			// through getStringAttribute.
			protocol.setDescription(element.getAttributeValue(DESCRIPTION));
			protocol.setGlobalIdentifier(getStringAttribute(element, ENTITY_GLOBAL_IDENTIFIER));
			protocol.setNotes(getStringAttribute(element, NOTES));
			protocol.setAumlText(getStringAttribute(element, AUML_TEXT));
			// The lists are resolved in this order, and the first one that fails returns null
			// instead of the partly filled protocol; the lists after it are not read.
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Message>.Value, element, INCLUDED_MESSAGE_ENTITY_REFERENCE, entities, protocol.getIncludedMessages()))
			{
				return null;
			}
			// In the project's list order, protocols are read before protocol distribution pairs,
			// so these references can name pairs that are not yet in the entities map.
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.ProtocolDistributionPair>.Value, element, PROTOCOL_DISTRIBUTION_PAIR_ENTITY_REFERENCE, entities, protocol.getProtocolDistributionPairs()))
			{
				return null;
			}
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Agent>.Value, element, AGENT_ENTITY_REFERENCE, entities, protocol.getAgents()))
			{
				return null;
			}
			// Scenarios use the overload with no class argument, the same one the plan formatter
			// uses for triggers.
			if (!getOrBuildEntitiesAndAdd(element, SCENARIO_ENTITY_REFERENCE, entities, protocol.getScenarios()))
			{
				return null;
			}
			return protocol;
		}

		/// <summary>
		/// toElement
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public override org.jdom.Element toElement(object entity)
			 
		{
			// Cast before the type check so setEntityAttributes gets the base entity view.
			object jEntity = (entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Entity) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.Entity)entity : null;
			// Entities that are not protocols, null included, produce no element.
			if (!(entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Protocol))
			{
				return null;
			}
			
			// Past the guard the entity is always a Protocol, so this cast never yields null.
			object jProtocol = (entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Protocol) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.Protocol)entity : null;
			global::org.jdom.Element element = new global::org.jdom.Element(PROTOCOL_ENTITY);

			// Common attributes are written before protocol-specific content.
			setEntityAttributes(element, jEntity);
			
			jacob.Protocol protocol = (jacob.Protocol)jProtocol;
			setAttributeValue(element, NOTES, protocol.getNotes());
			setAttributeValue(element, AUML_TEXT, protocol.getAumlText());
			// References are written in the same order toEntity reads them.
			addEntityReferences(element, INCLUDED_MESSAGE_ENTITY_REFERENCE, INCLUDED_MESSAGES, protocol.getIncludedMessages());
			addEntityReferences(element, PROTOCOL_DISTRIBUTION_PAIR_ENTITY_REFERENCE, PROTOCOL_DISTRIBUTION_PAIRS, protocol.getProtocolDistributionPairs());
			addEntityReferences(element, AGENT_ENTITY_REFERENCE, AGENTS, protocol.getAgents());
			addEntityReferences(element, SCENARIO_ENTITY_REFERENCE, SCENARIOS, protocol.getScenarios());
			return element;
		}		
    }
}
