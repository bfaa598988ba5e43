/*
 * Converts a protocol distribution pair, which links a protocol type with two agents, to and from
 * a ProtocolDistributionPair element. Each link is kept in its own reference child under a fixed
 * name. toEntity sets only the links whose child is present and resolves them through the shared
 * entity map. toElement writes the common entity attributes and then passes each of the three
 * links to addEntityReference.
 */
namespace es.quatavan.welvinia.melbevan.extras.pdt
{
    using ikvm.@internal;
    using jacob = au.edu.rmit.cs.prometheus.datamodel.jacob;

    public class XMLProtocolDistributionPairEntityFormatter : AbstractXMLEntityFormatter
    {

        public const string PROTOCOL_DISTRIBUTION_PAIR_ENTITY = "ProtocolDistributionPair";

        public const string PROTOCOL_TYPE_ENTITY_REFERENCE = "protocolTypeEntityReference";
        public const string TYPE = "type";

        public const string AGENT1_ENTITY_REFERENCE = "agent1EntityReference";
        public const string AGENT1 = "agent1";

        public const string AGENT2_ENTITY_REFERENCE = "agent2EntityReference";
        public const string AGENT2 = "agent2";
        

        /// <summary>
        /// ProtocolDistributionPair entity to element converter
        /// </summary>
		public XMLProtocolDistributionPairEntityFormatter()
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
            // A null element or a wrong name returns null, which the list reader takes as a failed
            // list.
            if (element == null || !PROTOCOL_DISTRIBUTION_PAIR_ENTITY.Equals(element.getName()))
            {
                return null;
            }
			jacob.ProtocolDistributionPair pair = (jacob.ProtocolDistributionPair)buildEntityFrom(element, ClassLiteral<jacob.ProtocolDistributionPair>.Value, entities);
			if (pair == null)
			{
				return null;
			}
			pair.setDescription(element.getAttributeValue(DESCRIPTION));
			pair.setGlobalIdentifier(getStringAttribute(element, ENTITY_GLOBAL_IDENTIFIER));
			// Unlike the plan formatter, no link can fail the pair: an absent child leaves that
			// field unset, and whatever getOrBuildEntity returns is stored without a check.
			global::org.jdom.Element typeElement = element.getChild(PROTOCOL_TYPE_ENTITY_REFERENCE);
			if (typeElement != null)
			{
				pair.setProtocolType((jacob.Protocol)getOrBuildEntity(ClassLiteral<jacob.Protocol>.Value, typeElement, entities));
			}
			global::org.jdom.Element agent1Element = element.getChild(AGENT1_ENTITY_REFERENCE);
			if (agent1Element != null)
			{
				// Both agent links resolve to the Agent class; agent1 and agent2 are told apart
				// only by their element names.
				pair.setAgent1((jacob.Agent)getOrBuildEntity(ClassLiteral<jacob.Agent>.Value, agent1Element, entities));
			}
			global::org.jdom.Element agent2Element = element.getChild(AGENT2_ENTITY_REFERENCE);
			if (agent2Element != null)
			{
				pair.setAgent2((jacob.Agent)getOrBuildEntity(ClassLiteral<jacob.Agent>.Value, agent2Element, entities));
			}
			return pair;
		}

		/// <summary>
		/// toElement
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public override org.jdom.Element toElement(object entity)
			 
		{
			object jEntity = (entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Entity) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.Entity)entity : null;
			// Anything other than a pair, null included, yields null.
			if (!(entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.ProtocolDistributionPair))
			{
				return null;
			}
			
			object jProtocolDistributionPair = (entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.ProtocolDistributionPair) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.ProtocolDistributionPair)entity : null;
			global::org.jdom.Element element = new global::org.jdom.Element(PROTOCOL_DISTRIBUTION_PAIR_ENTITY);

			setEntityAttributes(element, jEntity);

			jacob.ProtocolDistributionPair pair = (jacob.ProtocolDistributionPair)jProtocolDistributionPair;
			// Each link becomes a reference child named by its EntityReference constant, which is
			// the name toEntity looks up on reading.
			addEntityReference(element, PROTOCOL_TYPE_ENTITY_REFERENCE, TYPE, pair.getProtocolType());
			addEntityReference(element, AGENT1_ENTITY_REFERENCE, AGENT1, pair.getAgent1());
			addEntityReference(element, AGENT2_ENTITY_REFERENCE, AGENT2, pair.getAgent2());
			return element;
		}

    }

}
