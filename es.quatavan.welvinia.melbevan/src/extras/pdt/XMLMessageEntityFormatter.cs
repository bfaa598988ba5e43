namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	using org.jdom;
	using Map = java.util.Map;
	
	/// <summary> XMLMessageEntityFormatter - a class of utility methods for manipulating
	/// the XML representing message entity.
	/// </summary>
	/// <seealso cref="XMLAgentEntityFormatter">
	/// </seealso>
	/// <seealso cref="AbstractXMLEntityFormatter">
	/// </seealso>
	public class XMLMessageEntityFormatter : AbstractXMLEntityFormatter
	{
		/// <summary>
		/// Element name written by toElement and required by toEntity.
		/// </summary>
		public const string MESSAGE_ENTITY = "Message";
		public const string PURPOSE = "purpose";
		public const string INFORMATION_CARRIED = "informationCarried";
		public const string COVERED = "covered";
		public const string COVERAGE_DESCRIPTION = "coverageDescription";
		public const string OVERLAP = "overlap";
		public const string OVERLAP_DESCRIPTION = "overlapDescription";
		public const string DISTRIBUTION_ENTITY_REFERENCE = "distributionEntityReference";
		public const string DISTRIBUTION = "distribution";
		
		/// <summary> Default constructor
		/// 
		/// </summary>
		public XMLMessageEntityFormatter() : base()
		{
		}
		
		/// <summary>Converts an XML element to a Message entity
		/// </summary>
		/// <param name="element">the message xml element
		/// </param>
		/// <param name="entities">a map of entities, used for resolving references times
		/// </param>
		/// <returns> entity of type <code>au.edu.rmit.cs.prometheus.datamodel.jacob.Message</code> if element is XML "Message", null otherwise
		/// </returns>
		public override System.Object toEntity(Element element, Map entities)
		{
			//no need for a class cast, the method return type should be an entity
			if (element == null || !MESSAGE_ENTITY.Equals(element.getName()))
			{
				return null;
			}
			
			//all attributes and sub-elements
			java.util.List attributesParts = element.getAttributes();
			java.util.List childrenParts = element.getChildren();
			
			au.edu.rmit.cs.prometheus.datamodel.jacob.Message message = new au.edu.rmit.cs.prometheus.datamodel.jacob.Message();
			
			System.Object referenceObject;
			
			for (java.util.Iterator it = attributesParts.iterator(); it.hasNext(); )
			{
				org.jdom.Attribute part = (org.jdom.Attribute) it.next();
				System.Object key = part.getName();
				System.Object val = part.getValue();
				
				if (MESSAGE_ENTITY.Equals(key))
					continue;
				
				// All message fields, including covered and overlap, are kept as strings with no
				// conversion.
				if (ENTITY_GLOBAL_IDENTIFIER.Equals(key))
					message.setGlobalIdentifier(val.ToString());
				else if (NAME.Equals(key))
					message.setName(val.ToString());
				else if (DESCRIPTION.Equals(key))
					message.setDescription(val.ToString());
				else if (PURPOSE.Equals(key))
					message.setPurpose(val.ToString());
				else if (INFORMATION_CARRIED.Equals(key))
					message.setInformationCarried(val.ToString());
				else if (COVERED.Equals(key))
					message.setCovered(val.ToString());
				else if (COVERAGE_DESCRIPTION.Equals(key))
					message.setCoverageDescription(val.ToString());
				else if (OVERLAP.Equals(key))
					message.setOverlap(val.ToString());
				else if (OVERLAP_DESCRIPTION.Equals(key))
					message.setOverlapDescription(val.ToString());
			}
			
			//now go through each sub-elements element, if present, and resolve it
			for (java.util.Iterator it = childrenParts.iterator(); it.hasNext(); )
			{
				Element childElement = (Element) it.next();
				// References that resolve to nothing are skipped.
				referenceObject = resolveReference(childElement.getAttributeValue(ENTITY_GLOBAL_IDENTIFIER), entities);
				if (referenceObject == null)
					continue;
				
				// A distribution is linked only when its text names a distribution pair.
				if (DISTRIBUTION_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.MESSAGE_DISTRIBUTION_PAIR_ENTITY.Equals(childElement.getValue()))
				{
					message.addMessageDistributionPair((au.edu.rmit.cs.prometheus.datamodel.jacob.MessageDistributionPair) referenceObject);
				}
			}
			return message;
		}
		
		
		/// <summary> Creates an XML element from the Message entity.
		/// 
		/// </summary>
		/// <param name="entity">the entity passed in to create the entity 
		/// </param>
		/// <returns> corresponding element based on the entity, null if no element created.
		/// </returns>
		public override Element toElement(System.Object entity)
		{
			if (entity == null || !(entity is au.edu.rmit.cs.prometheus.datamodel.jacob.Message))
			{
				return null;
			}
			
			au.edu.rmit.cs.prometheus.datamodel.jacob.Message theMessage = (au.edu.rmit.cs.prometheus.datamodel.jacob.Message) entity;
			Element messageElement = new Element(MESSAGE_ENTITY);
			setEntityAttributes(messageElement, theMessage);
			
			//again just need to decide certain set of attributes will not have a value
			setAttributeField(messageElement, PURPOSE, theMessage.getPurpose());
			setAttributeField(messageElement, INFORMATION_CARRIED, theMessage.getInformationCarried());
			setAttributeField(messageElement, COVERED, theMessage.getCovered());
			setAttributeField(messageElement, COVERAGE_DESCRIPTION, theMessage.getCoverageDescription());
			setAttributeField(messageElement, OVERLAP, theMessage.getOverlap());
			setAttributeField(messageElement, OVERLAP_DESCRIPTION, theMessage.getOverlapDescription());
			
			return messageElement;
		}
	}
}
