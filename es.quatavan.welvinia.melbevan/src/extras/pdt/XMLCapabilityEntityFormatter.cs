namespace es.quatavan.welvinia.melbevan.extras.pdt
{
    using au.edu.rmit.cs.prometheus.datamodel.jacob;
    using org.jdom;
    using Map = java.util.Map;

    /// <summary> XMLCapabilityEntityFormatter - a class of utility methods for manipulating
    /// the XML representing capability entity.
    /// </summary>
    /// <seealso cref="XMLAgentEntityFormatter">
    /// </seealso>
    /// <seealso cref="AbstractXMLEntityFormatter">
    /// </seealso>
	public class XMLCapabilityEntityFormatter : AbstractXMLEntityFormatter
	{
		/// <summary>
		/// Element name written by toElement and required by toEntity.
		/// </summary>
		public const string CAPABILITY_ENTITY = "Capability";
		public const string PROCESSES = "processes";
		public const string NOTES = "notes";
		public const string GOAL_ENTITY_REFERENCE = "goalsEntityReference";
		public const string PROTOCOL_ENTITY_REFERENCE = "protocolsEntityReference";
		public const string ACTION_ENTITY_REFERENCE = "actionsEntityReference";
		public const string PERCEPT_ENTITY_REFERENCE = "perceptsEntityReference";
		public const string INCLUDED_CAPABILITIES_ENTITY_REFERENCE = "includedCapabilitiesEntityReference";
		public const string INCLUDED_PLANS_ENTITY_REFERENCE = "includedPlansEntityReference";
		public const string MESSAGE_ENTITY_REFERENCE = "messagesEntityReference";
		public const string DATA_ENTITY_REFERENCE = "datasEntityReference";
		public const string GOALS = "goals";
		public const string PROTOCOLS = "protocols";
		public const string ACTIONS = "actions";
		public const string PERCEPTS = "percepts";
		public const string INCLUDED_CAPABILITIES = "includedCapabilities";
		public const string INCLUDED_PLANS = "includedPlans";
		public const string MESSAGES = "messages";
		public const string DATA = "data";
		
		/// <summary> Default constructor
		/// 
		/// </summary>
		public XMLCapabilityEntityFormatter():base()
		{
		}
		
		/// <summary>Converts an XML element to an Capability entity
		/// </summary>
		/// <param name="element">the capability xml element
		/// </param>
		/// <param name="entities">a map of entities, used for resolving references times
		/// </param>
		/// <returns> entity of type <code>au.edu.rmit.cs.prometheus.datamodel.jacob.Capability</code> if element is XML "Capability", null otherwise
		/// </returns>
		public override System.Object toEntity(Element element, Map entities)
		{
			//no need for a class cast, the method return type should be an entity
			if (element == null || !CAPABILITY_ENTITY.Equals(element.getName()))
			{
				return null;
			}
			
			//all attributes and sub-elements
			java.util.List attributesParts = element.getAttributes();
			java.util.List childrenParts = element.getChildren();
			
			Capability capability = new Capability();
			
			System.Object referenceObject;
			// Only the identifier, name and description attributes are read; any other attribute
			// is ignored.
			for (java.util.Iterator it = attributesParts.iterator(); it.hasNext(); )
			{
				org.jdom.Attribute part = (org.jdom.Attribute) it.next();
				System.Object key = part.getName();
				System.Object val = part.getValue();
				
				if (CAPABILITY_ENTITY.Equals(key))
					continue;
				
				if (ENTITY_GLOBAL_IDENTIFIER.Equals(key))
					capability.setGlobalIdentifier(val.ToString());
				else if (NAME.Equals(key))
					capability.setName(val.ToString());
				else if (DESCRIPTION.Equals(key))
					capability.setDescription(val.ToString());
			}
			
			//now go through each sub-elements element, if present, and resolve it
			for (java.util.Iterator it = childrenParts.iterator(); it.hasNext(); )
			{
				Element childElement = (Element) it.next();
				// References that resolve to nothing in the map are skipped.
				referenceObject = resolveReference(childElement.getAttributeValue(ENTITY_GLOBAL_IDENTIFIER), entities);
				if (referenceObject == null)
					continue;
				
				// Each link needs both the expected element name and the matching entity kind as
				// its text; otherwise the child is ignored.
				if (GOAL_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.GOAL_ENTITY.Equals(childElement.getValue()))
				{
					capability.addGoal((Goal) referenceObject);
				}
				else if (PROTOCOL_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.PROTOCOL_ENTITY.Equals(childElement.getValue()))
				{
					capability.addProtocol((Protocol) referenceObject);
				}
				else if (ACTION_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.ACTION_ENTITY.Equals(childElement.getValue()))
				{
					capability.addAction((Action) referenceObject);
				}
				else if (PERCEPT_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.PERCEPT_ENTITY.Equals(childElement.getValue()))
				{
					capability.addPercept((Percept) referenceObject);
				}
				else if (INCLUDED_CAPABILITIES_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.CAPABILITY_ENTITY.Equals(childElement.getValue()))
				{
					// A capability can include other capabilities, so a reference to itself or a
					// cycle is passed through unchanged.
					capability.addCapability((Capability) referenceObject);
				}
				else if (INCLUDED_PLANS_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.PLAN_ENTITY.Equals(childElement.getValue()))
				{
					capability.addPlan((Plan) referenceObject);
				}
				else if (MESSAGE_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.MESSAGE_ENTITY.Equals(childElement.getValue()))
				{
					capability.addMessage((Message) referenceObject);
				}
				else if (DATA_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.DATA_ENTITY.Equals(childElement.getValue()))
				{
					capability.addData((Data) referenceObject);
				}
			}
			return capability;
		}
		
		
		/// <summary> Creates an XML element from the Capability entity.
		/// 
		/// </summary>
		/// <param name="entity">the entity passed in to create the entity 
		/// </param>
		/// <returns> corresponding element based on the entity, null if no element created.
		/// </returns>
		public override Element toElement(System.Object entity)
		{
			if (entity == null || !(entity is Capability))
			{
				return null;
			}
			
			Capability theCapability = (Capability) entity;
			Element capabilityElement = new Element(CAPABILITY_ENTITY);
			setEntityAttributes(capabilityElement, theCapability);
			// Each link is written as a reference whose text is the kind toEntity compares, with the name flag false.
			setEntityReferences(capabilityElement, theCapability.getGoals(), XMLProcessor.GOAL_ENTITY, GOAL_ENTITY_REFERENCE, false);
			setEntityReferences(capabilityElement, theCapability.getProtocols(), XMLProcessor.PROTOCOL_ENTITY, PROTOCOL_ENTITY_REFERENCE, false);
			setEntityReferences(capabilityElement, theCapability.getActions(), XMLProcessor.ACTION_ENTITY, ACTION_ENTITY_REFERENCE, false);
			setEntityReferences(capabilityElement, theCapability.getPercepts(), XMLProcessor.PERCEPT_ENTITY, PERCEPT_ENTITY_REFERENCE, false);
			setEntityReferences(capabilityElement, theCapability.getCapabilities(), XMLProcessor.CAPABILITY_ENTITY, INCLUDED_CAPABILITIES_ENTITY_REFERENCE, false);
			setEntityReferences(capabilityElement, theCapability.getPlans(), XMLProcessor.PLAN_ENTITY, INCLUDED_PLANS_ENTITY_REFERENCE, false);
			setEntityReferences(capabilityElement, theCapability.getMessages(), XMLProcessor.MESSAGE_ENTITY, MESSAGE_ENTITY_REFERENCE, false);
			setEntityReferences(capabilityElement, theCapability.getData(), XMLProcessor.DATA_ENTITY, DATA_ENTITY_REFERENCE, false);
			return capabilityElement;
		}
	}
}
