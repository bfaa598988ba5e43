namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	using org.jdom;
	using MessageDistributionPair = au.edu.rmit.cs.prometheus.datamodel.jacob.MessageDistributionPair;
	using Map = java.util.Map;
	
	/// <summary> XMLMessageDistributionPairEntityFormatter - a class of utility methods for manipulating
	/// the XML representing message distribution pair entity.
	/// </summary>
	/// <seealso cref="XMLAgentEntityFormatter">
	/// </seealso>
	/// <seealso cref="AbstractXMLEntityFormatter">
	/// </seealso>
	public class XMLMessageDistributionPairEntityFormatter : AbstractXMLEntityFormatter
	{
		/// <summary>
		/// Element name written by toElement and required by toEntity; also used as the reference
		/// kind for nested pairs.
		/// </summary>
		public const string MESSAGE_DISTRIBUTION_PAIR_ENTITY = "MessageDistributionPair";
		public const string MESSAGE_TYPE_ENTITY_REFERENCE = "messageTypeEntityReference";
		public const string TYPE = "type";
		public const string TO_ENTITIES_ENTITY_REFERENCE = "toEntitiesEntityReference";
		public const string TO_ENTITIES = "toEntities";
		public const string FROM_ENTITIES_ENTITY_REFERENCE = "fromEntitiesEntityReference";
		public const string FROM_ENTITIES = "fromEntities";
		public const string PARENT_DISTRIBUTION_PAIR_ENTITY_REFERENCE = "parentDistributionPairEntityReference";
		public const string PARENT_DISTRIBUTION_PAIR = "parentDistributionPair";
		public const string CHILD_DISTRIBUTION_PAIR_ENTITY_REFERENCE = "childDistributionPairsEntityReference";
		public const string CHILD_DISTRIBUTION_PAIR = "childDistributionPairs";
		
		/// <summary> Default constructor
		/// 
		/// </summary>
		public XMLMessageDistributionPairEntityFormatter() : base()
		{
		}
		
		/// <summary>Converts an XML element to a MessageDistributionPair entity
		/// </summary>
		/// <param name="element">the message distribution pair xml element
		/// </param>
		/// <param name="entities">a map of entities, used for resolving references times
		/// </param>
		/// <returns> entity of type <code>au.edu.rmit.cs.prometheus.datamodel.jacob.MessageDistributionPair</code> if element is XML "MessageDistributionPair", null otherwise
		/// </returns>
		public override System.Object toEntity(Element element, Map entities)
		{
			//no need for a class cast, the method return type should be an entity
			if (element == null || !MESSAGE_DISTRIBUTION_PAIR_ENTITY.Equals(element.getName()))
			{
				return null;
			}
			
			//all attributes and sub-elements
			java.util.List attributesParts = element.getAttributes();
			java.util.List childrenParts = element.getChildren();
			
			MessageDistributionPair messageDistributionPair = new MessageDistributionPair();
			
			System.Object referenceObject;
			
			for (java.util.Iterator it = attributesParts.iterator(); it.hasNext(); )
			{
				org.jdom.Attribute part = (org.jdom.Attribute) it.next();
				System.Object key = part.getName();
				System.Object val = part.getValue();
				
				if (MESSAGE_DISTRIBUTION_PAIR_ENTITY.Equals(key))
					continue;
				
				if (ENTITY_GLOBAL_IDENTIFIER.Equals(key))
					messageDistributionPair.setGlobalIdentifier(val.ToString());
				else if (NAME.Equals(key))
					messageDistributionPair.setName(val.ToString());
				else if (DESCRIPTION.Equals(key))
					messageDistributionPair.setDescription(val.ToString());
				else if (TYPE.Equals(key))
					messageDistributionPair.setType(val.ToString());
			}
			
			//now go through each sub-elements element, if present, and resolve it
			for (java.util.Iterator it = childrenParts.iterator(); it.hasNext(); )
			{
				Element childElement = (Element) it.next();
				// References that resolve to nothing are skipped.
				referenceObject = resolveReference(childElement.getAttributeValue(ENTITY_GLOBAL_IDENTIFIER), entities);
				if (referenceObject == null)
					continue;
				
				if (MESSAGE_TYPE_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.MESSAGE_ENTITY.Equals(childElement.getValue()))
				{
					messageDistributionPair.setMessageType((au.edu.rmit.cs.prometheus.datamodel.jacob.Message) referenceObject);
				}
				else if (TO_ENTITIES_ENTITY_REFERENCE.Equals(childElement.getName()))
				{
					if (XMLProcessor.AGENT_ENTITY.Equals(childElement.getValue()))
					{
						messageDistributionPair.addToAgent((au.edu.rmit.cs.prometheus.datamodel.jacob.Agent) referenceObject);
					} 
					
					if (XMLProcessor.ROLE_ENTITY.Equals(childElement.getValue()))
					{
						messageDistributionPair.addToRole((au.edu.rmit.cs.prometheus.datamodel.jacob.Role) referenceObject);
					} 
					
					if (XMLProcessor.DATA_ENTITY.Equals(childElement.getValue()))
					{
						messageDistributionPair.addToInformation((au.edu.rmit.cs.prometheus.datamodel.jacob.Data) referenceObject);
					} 
					
					// Another distribution pair as a destination is stored as unspecified.
					if (XMLProcessor.MESSAGE_DISTRIBUTION_PAIR_ENTITY.Equals(childElement.getValue()))
					{
						messageDistributionPair.addToUnspecified((MessageDistributionPair) referenceObject);
					} 
				} 
				else if (FROM_ENTITIES_ENTITY_REFERENCE.Equals(childElement.getName()))
				{
					if (XMLProcessor.DATA_ENTITY.Equals(childElement.getValue()))
					{
						messageDistributionPair.addFromInformation((au.edu.rmit.cs.prometheus.datamodel.jacob.Data) referenceObject);
					} 
					
					if (XMLProcessor.AGENT_ENTITY.Equals(childElement.getValue()))
					{
						messageDistributionPair.addFromAgent((au.edu.rmit.cs.prometheus.datamodel.jacob.Agent) referenceObject);
					} 
					
					if (XMLProcessor.ROLE_ENTITY.Equals(childElement.getValue()))
					{
						messageDistributionPair.addFromRole((au.edu.rmit.cs.prometheus.datamodel.jacob.Role) referenceObject);
					} 
					
					if (XMLProcessor.MESSAGE_DISTRIBUTION_PAIR_ENTITY.Equals(childElement.getValue()))
					{
						messageDistributionPair.addFromUnspecified((MessageDistributionPair) referenceObject);
					} 
				} 
				else if (PARENT_DISTRIBUTION_PAIR_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.MESSAGE_DISTRIBUTION_PAIR_ENTITY.Equals(childElement.getValue()))
				{
					messageDistributionPair.setParentDistributionPair((MessageDistributionPair) referenceObject);
				} 
				else if (CHILD_DISTRIBUTION_PAIR_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.MESSAGE_DISTRIBUTION_PAIR_ENTITY.Equals(childElement.getValue()))
				{
					messageDistributionPair.addChildDistributionPair((MessageDistributionPair) referenceObject);
				} 
			}
			return messageDistributionPair;
		}
		
		
		/// <summary> Creates an XML element from the MessageDistributionPair entity.
		/// 
		/// </summary>
		/// <param name="entity">the entity passed in to create the entity 
		/// </param>
		/// <returns> corresponding element based on the entity, null if no element created.
		/// </returns>
		public override Element toElement(System.Object entity)
		{
			if (entity == null || !(entity is MessageDistributionPair))
			{
				return null;
			}
			
			MessageDistributionPair theMessageDistributionPair = (MessageDistributionPair) entity;
			Element messageDistributionPairElement = new Element(MESSAGE_DISTRIBUTION_PAIR_ENTITY);
			setEntityAttributes(messageDistributionPairElement, theMessageDistributionPair);
			if (theMessageDistributionPair.getType() != null)
				messageDistributionPairElement.setAttribute(TYPE, theMessageDistributionPair.getType().ToString());
			// Only the message type is written as a reference, with the name flag true; the to,
			// from, parent and child links are not written.
			au.edu.rmit.cs.prometheus.datamodel.jacob.Message messageType = theMessageDistributionPair.getMessageType();
			setEntityReference(messageDistributionPairElement, messageType, XMLMessageEntityFormatter.MESSAGE_ENTITY, MESSAGE_TYPE_ENTITY_REFERENCE, true);
			
			return messageDistributionPairElement;
		}
	}
}
