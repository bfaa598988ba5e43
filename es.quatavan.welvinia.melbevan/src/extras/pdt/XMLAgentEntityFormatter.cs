namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	using au.edu.rmit.cs.prometheus.datamodel.jacob;
	using org.jdom;
	using Map = java.util.Map;

    /// <summary> XMLAgentEntityFormatter - a class of utility methods for manipulating
    /// the XML representing agent entity.
    /// </summary>
    /// <seealso cref="AbstractXMLEntityFormatter">
    /// </seealso>
	public class XMLAgentEntityFormatter : AbstractXMLEntityFormatter
	{
		/// <summary>
		/// Element name written by toElement and required by toEntity.
		/// </summary>
		public const string AGENT_ENTITY = "Agent";
		public const string CARDINALITY_MINIMUM = "cardinalityMinimum";
		public const string CARDINALITY_MAXIMUM = "cardinalityMaximum";
		public const string LIFETIME = "lifetime";
		public const string INITIALISATION = "initialisation";
		public const string DEMISE = "demise";
		/// <summary>
		/// Reference element names; a child is only linked when its name matches one of these and
		/// its text names the matching entity kind.
		/// </summary>
		public const string PROTOCOL_ENTITY_REFERENCE = "protocolsEntityReference";
		public const string GOAL_ENTITY_REFERENCE = "goalsEntityReference";
		public const string PERCEPT_ENTITY_REFERENCE = "perceptsEntityReference";
		public const string ACTION_ENTITY_REFERENCE = "actionsEntityReference";
		public const string ROLE_ENTITY_REFERENCE = "rolesEntityReference";
		public const string MESSAGE_ENTITY_REFERENCE = "messagesEntityReference";
		public const string DATA_ENTITY_REFERENCE = "datasEntityReference";
		public const string INCLUDED_CAPABILITIES_ENTITY_REFERENCE = "includedCapabilitiesEntityReference";
		public const string INCLUDED_PLANS_ENTITY_REFERENCE = "includedPlansEntityReference";
		public const string PROTOCOLS = "protocols";
		public const string GOALS = "goals";
		public const string PERCEPTS = "percepts";
		public const string ACTIONS = "actions";
		public const string ROLES = "roles";
		public const string MESSAGES = "messages";
		public const string DATA = "data";
		public const string INCLUDED_CAPABILITIES = "includedCapabilities";
		public const string INCLUDED_PLANS = "includedPlans";
		
		/// <summary> Default constructor
		/// </summary>
		public XMLAgentEntityFormatter() : base()
		{
		}
		
		/// <summary>Converts an XML element to an Agent entity
		/// </summary>
		/// <param name="element">the agent xml element
		/// </param>
		/// <param name="entities">a map of entities, used for resolving references times
		/// </param>
		/// <returns> entity of type <code>au.edu.rmit.cs.prometheus.datamodel.jacob.Agent</code> if element is XML "Agent", null otherwise
		/// </returns>
		public override System.Object toEntity(Element element, Map entities)
		{
			//no need for a class cast, the method return type should be an entity
			if (element == null || !AGENT_ENTITY.Equals(element.getName()))
			{
				return null;
			}
			
			//all attributes and sub-elements
			java.util.List attributesParts = element.getAttributes();
			java.util.List childrenParts = element.getChildren();
			
			Agent agent = new Agent();
			
			
			System.Object referenceObject;
			// Attributes are read first so scalar fields are set before any references are
			// resolved.
			for (java.util.Iterator it = attributesParts.iterator(); it.hasNext(); )
			{
				org.jdom.Attribute part = (org.jdom.Attribute) it.next();
				System.Object key = part.getName();
				System.Object val = part.getValue();
				
				if (AGENT_ENTITY.Equals(key))
					continue;
				
				if (ENTITY_GLOBAL_IDENTIFIER.Equals(key))
					agent.setGlobalIdentifier(val.ToString());
				else if (NAME.Equals(key))
					agent.setName(val.ToString());
				else if (DESCRIPTION.Equals(key))
					agent.setDescription(val.ToString());
				else if (CARDINALITY_MINIMUM.Equals(key))
					agent.setCardinalityMinimum(XMLUtil.convertToInteger(val.ToString()));
				else if (CARDINALITY_MAXIMUM.Equals(key))
					agent.setCardinalityMaximum(XMLUtil.convertToInteger(val.ToString()));
				else if (INITIALISATION.Equals(key))
					agent.setInitialisation(XMLUtil.convertToBoolean(val.ToString()));
				else if (DEMISE.Equals(key))
					agent.setDemise(XMLUtil.convertToBoolean(val.ToString()));
			}
			
			//now go through each sub-elements element, if present, and resolve it
			for (java.util.Iterator it = childrenParts.iterator(); it.hasNext(); )
			{
				Element childElement = (Element) it.next();
				// A child whose reference resolves to nothing in the entity map is skipped, so dangling
				// references are dropped quietly.
				referenceObject = resolveReference(childElement.getAttributeValue(ENTITY_GLOBAL_IDENTIFIER), entities);
				if (referenceObject == null)
					continue;
				
				// Lifetime is matched on name alone, without the text check used for the other
				// references.
				if (LIFETIME.Equals(childElement.getName()))
				{
					agent.setLifetime((Lifetime) referenceObject);
					//if the lifetime entity is defined as inline element, 
					//we need to resolve references, not overwrite
					java.util.List subattributesPart = childElement.getAttributes();
					// The resolved lifetime is set first, then its inline attributes are resolved
					// onto that same object rather than replacing it.
					if (subattributesPart != null)
						resolveLifetime(agent.getLifetime(), childElement, entities);
				} 
				else if (PROTOCOL_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.PROTOCOL_ENTITY.Equals(childElement.getValue()))
				{
					agent.addProtocol((Protocol) referenceObject);
				} 
				else if (GOAL_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.GOAL_ENTITY.Equals(childElement.getValue()))
				{
					agent.addGoal((Goal) referenceObject);
				} 
				else if (PERCEPT_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.PERCEPT_ENTITY.Equals(childElement.getValue()))
				{
					agent.addPercept((Percept) referenceObject);
				} 
				else if (ACTION_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.ACTION_ENTITY.Equals(childElement.getValue()))
				{
					agent.addAction((Action) referenceObject);
				} 
				else if (ROLE_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.ROLE_ENTITY.Equals(childElement.getValue()))
				{
					agent.addRole((Role) referenceObject);
				} 
				else if (MESSAGE_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.MESSAGE_ENTITY.Equals(childElement.getValue()))
				{
					agent.addMessage((Message) referenceObject);
				} 
				else if (DATA_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.DATA_ENTITY.Equals(childElement.getValue()))
				{
					agent.addData((Data) referenceObject);
				} 
				else if (INCLUDED_CAPABILITIES_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.CAPABILITY_ENTITY.Equals(childElement.getValue()))
				{
					agent.addCapability((Capability) referenceObject);
				} 
				else if (INCLUDED_PLANS_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.PLAN_ENTITY.Equals(childElement.getValue()))
				{
					agent.addPlan((Plan) referenceObject);
				} 
			}
			return agent;
		}
		
		/// <summary> Creates an XML element from the Agent entity.
		/// 
		/// </summary>
		/// <param name="entity">the entity passed in to create the entity 
		/// </param>
		/// <returns> corresponding element based on the entity, null if no element created.
		/// </returns>
		public override Element toElement(object entity)
		{
			// Anything that is not an Agent, including null, yields null.
			if (entity == null || !(entity is au.edu.rmit.cs.prometheus.datamodel.jacob.Agent))
			{
				return null;
			}
			
			au.edu.rmit.cs.prometheus.datamodel.jacob.Agent theAgent = (au.edu.rmit.cs.prometheus.datamodel.jacob.Agent)entity;
			Element agentElement = new Element(AGENT_ENTITY);
			
			setEntityAttributes(agentElement, theAgent);
			
			//again just need to decide certain set of attributes will not have a value
			setAttributeField(agentElement, CARDINALITY_MINIMUM, XMLUtil.convertFromInteger(theAgent.getCardinalityMinimum()));
			setAttributeField(agentElement, CARDINALITY_MAXIMUM, XMLUtil.convertFromInteger(theAgent.getCardinalityMaximum()));
			setAttributeField(agentElement, INITIALISATION, XMLUtil.convertFromBoolean(theAgent.getInitialisation()));
			setAttributeField(agentElement, DEMISE, XMLUtil.convertFromBoolean(theAgent.getDemise()));
			
			//only record the entity referencess, name defined as false

			setEntityReference(agentElement, theAgent.getLifetime(), LIFETIME_ENTITY, LIFETIME, false);
			setEntityReferences(agentElement, theAgent.getProtocols(), XMLProcessor.PROTOCOL_ENTITY, PROTOCOL_ENTITY_REFERENCE, false);
			setEntityReferences(agentElement, theAgent.getGoals(), XMLProcessor.GOAL_ENTITY, GOAL_ENTITY_REFERENCE, false);
			setEntityReferences(agentElement, theAgent.getPercepts(), XMLProcessor.PERCEPT_ENTITY, PERCEPT_ENTITY_REFERENCE, false);
			setEntityReferences(agentElement, theAgent.getActions(), XMLProcessor.ACTION_ENTITY, ACTION_ENTITY_REFERENCE, false);
			setEntityReferences(agentElement, theAgent.getRoles(), XMLProcessor.ROLE_ENTITY, ROLE_ENTITY_REFERENCE, false);
			setEntityReferences(agentElement, theAgent.getMessages(), XMLProcessor.MESSAGE_ENTITY, MESSAGE_ENTITY_REFERENCE, false);
			setEntityReferences(agentElement, theAgent.getData(), XMLProcessor.DATA_ENTITY, DATA_ENTITY_REFERENCE, false);
			setEntityReferences(agentElement, theAgent.getCapabilities(), XMLProcessor.CAPABILITY_ENTITY, INCLUDED_CAPABILITIES_ENTITY_REFERENCE, false);
			setEntityReferences(agentElement, theAgent.getPlans(), XMLProcessor.PLAN_ENTITY, INCLUDED_PLANS_ENTITY_REFERENCE, false);
			return agentElement;
		}
		
	}
}
