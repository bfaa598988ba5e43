namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	using org.jdom;
	using au.edu.rmit.cs.prometheus.datamodel.jacob;
	using Map = java.util.Map;
	
	/// <summary> XMLPerceptEntityFormatter - a class of utility methods for manipulating
	/// the XML representing percept entity.
	/// </summary>
	/// <seealso cref="XMLAgentEntityFormatter">
	/// </seealso>
	/// <seealso cref="AbstractXMLEntityFormatter">
	/// </seealso>
	public class XMLPerceptEntityFormatter : AbstractXMLEntityFormatter
	{
		/// <summary>
		/// Element name written by toElement and required by toEntity.
		/// </summary>
		public const string PERCEPT_ENTITY = "Percept";
		public const string SOURCE = "source";
		public const string INFORMATION_CARRIED = "informationCarried";
		public const string KNOWLEDGE_UPDATED = "knowledgeUpdated";
		public const string PROCESSING = "processing";
		public const string FREQUENCY = "frequency";
		public const string SCOPE = "scope";
		public const string AGENTS_RESPONDING_ENTITY_REFERENCE = "agentsRespondingEntityReference";
		public const string AGENTS_RESPONDING = "agentsResponding";
		
		/// <summary> Default constructor
		/// 
		/// </summary>
		public XMLPerceptEntityFormatter() : base()
		{
		}
		
		/// <summary>Converts an XML element to a Percept entity
		/// </summary>
		/// <param name="element">the percept xml element
		/// </param>
		/// <param name="entities">a map of entities, used for resolving references times
		/// </param>
		/// <returns> entity of type <code>au.edu.rmit.cs.prometheus.datamodel.jacob.Percept</code> if element is XML "Percept", null otherwise
		/// </returns>
		public override System.Object toEntity(Element element, Map entities)
		{
			//no need for a class cast, the method return type should be an entity
			if (element == null || !PERCEPT_ENTITY.Equals(element.getName()))
			{
				return null;
			}
			
			//all attributes and sub-elements
			java.util.List attributesParts = element.getAttributes();
			java.util.List childrenParts = element.getChildren();
			
			Percept percept = new Percept();
			
			System.Object referenceObject;
			
			// Every percept field is stored as a string; unknown attribute names are ignored.
			for (java.util.Iterator it = attributesParts.iterator(); it.hasNext(); )
			{
				org.jdom.Attribute part = (org.jdom.Attribute) it.next();
				System.Object key = part.getName();
				System.Object val = part.getValue();
				
				if (PERCEPT_ENTITY.Equals(key))
					continue;
				
				if (ENTITY_GLOBAL_IDENTIFIER.Equals(key))
					percept.setGlobalIdentifier(val.ToString());
				else if (NAME.Equals(key))
					percept.setName(val.ToString());
				else if (DESCRIPTION.Equals(key))
					percept.setDescription(val.ToString());
				else if (SOURCE.Equals(key))
					percept.setSource(val.ToString());
				else if (INFORMATION_CARRIED.Equals(key))
					percept.setInformationCarried(val.ToString());
				else if (KNOWLEDGE_UPDATED.Equals(key))
					percept.setKnowledgeUpdated(val.ToString());
				else if (PROCESSING.Equals(key))
					percept.setProcessing(val.ToString());
				else if (FREQUENCY.Equals(key))
					percept.setFrequency(val.ToString());
				else if (SCOPE.Equals(key))
					percept.setScope(val.ToString());
			}
			
			//now go through each sub-elements element, if present, and resolve it
			for (java.util.Iterator it = childrenParts.iterator(); it.hasNext(); )
			{
				Element childElement = (Element) it.next();
				// References that resolve to nothing are skipped.
				referenceObject = resolveReference(childElement.getAttributeValue(ENTITY_GLOBAL_IDENTIFIER), entities);
				if (referenceObject == null)
					continue;
				
				// Responding agents are linked only when the text names the agent kind.
				if (AGENTS_RESPONDING_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.AGENT_ENTITY.Equals(childElement.getValue()))
				{
					percept.addAgentsResponding((Agent) referenceObject);
				}
			}
			return percept;
		}
		
		
		/// <summary> Creates an XML element from the Percept entity.
		/// 
		/// </summary>
		/// <param name="entity">the entity passed in to create the entity 
		/// </param>
		/// <returns> corresponding element based on the entity, null if no element created.
		/// </returns>
		public override Element toElement(System.Object entity)
		{
			if (entity == null || !(entity is Percept))
			{
				return null;
			}
			
			Percept thePercept = (Percept) entity;
			Element perceptElement = new Element(PERCEPT_ENTITY);
			setEntityAttributes(perceptElement, thePercept);
			
			//again just need to decide certain set of attributes will not have a value
			setAttributeField(perceptElement, SOURCE, thePercept.getSource());
			setAttributeField(perceptElement, INFORMATION_CARRIED, thePercept.getInformationCarried());
			setAttributeField(perceptElement, KNOWLEDGE_UPDATED, thePercept.getKnowledgeUpdated());
			setAttributeField(perceptElement, PROCESSING, thePercept.getProcessing());
			setAttributeField(perceptElement, FREQUENCY, thePercept.getFrequency());
			setAttributeField(perceptElement, SCOPE, thePercept.getScope());
			setEntityReferences(perceptElement, thePercept.getAgentsResponding(), XMLProcessor.AGENT_ENTITY, AGENTS_RESPONDING_ENTITY_REFERENCE, false);
			
			return perceptElement;
		}
		
		
	}
}
