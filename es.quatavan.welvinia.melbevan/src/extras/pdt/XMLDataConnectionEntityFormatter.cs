namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	using org.jdom;
	using DataConnection = au.edu.rmit.cs.prometheus.datamodel.jacob.DataConnection;
	using Map = java.util.Map;
	
	/// <summary> XMLDataConnectionEntityFormatter - a class of utility methods for manipulating
	/// the XML representing data connection entity.
	/// </summary>
	/// <seealso cref="XMLAgentEntityFormatter">
	/// </seealso>
	/// <seealso cref="AbstractXMLEntityFormatter">
	/// </seealso>
	public class XMLDataConnectionEntityFormatter : AbstractXMLEntityFormatter
	{
		/// <summary>
		/// Element name written by toElement and required by toEntity.
		/// </summary>
		public const string DATA_CONNECTION_ENTITY = "DataConnection";
		public const string DATA_TYPE_ENTITY_REFERENCE = "dataTypeEntityReference";
		public const string READING_ENTITIES_ENTITY_REFERENCE = "readingEntitiesEntityReference";
		public const string WRITING_ENTITIES_ENTITY_REFERENCE = "writingEntitiesEntityReference";
		public const string PARENT_CONNECTION_ENTITY_REFERENCE = "parentConnectionEntityReference";
		public const string CHILD_CONNECTION_ENTITY_REFERENCE = "childConnectionsEntityReference";
		/// <summary>
		/// Stored and read back as a plain string.
		/// </summary>
		public const string TYPE = "type";
		public const string READING_ENTITIES = "readingEntities";
		public const string WRITING_ENTITIES = "writingEntities";
		public const string PARENT_CONNECTION = "parentConnection";
		public const string CHILD_CONNECTION = "childConnections";
		
		/// <summary> Default constructor
		/// 
		/// </summary>
		public XMLDataConnectionEntityFormatter() : base()
		{
		}
		
		/// <summary>Converts an XML element to a DataConnection entity
		/// </summary>
		/// <param name="element">the data connection xml element
		/// </param>
		/// <param name="entities">a map of entities, used for resolving references times
		/// </param>
		/// <returns> entity of type <code>au.edu.rmit.cs.prometheus.datamodel.jacob.DataConnection</code> if element is XML "DataConnection", null otherwise
		/// </returns>
		public override System.Object toEntity(Element element, Map entities)
		{
			//no need for a class cast, the method return type should be an entity
			if (element == null || !DATA_CONNECTION_ENTITY.Equals(element.getName()))
			{
				return null;
			}
			
			//all attributes and sub-elements
			java.util.List attributesParts = element.getAttributes();
			java.util.List childrenParts = element.getChildren();
			
			DataConnection dataConnection = new DataConnection();
			
			System.Object referenceObject;
			
			for (java.util.Iterator it = attributesParts.iterator(); it.hasNext(); )
			{
				org.jdom.Attribute part = (org.jdom.Attribute) it.next();
				System.Object key = part.getName();
				System.Object val = part.getValue();
				
				if (DATA_CONNECTION_ENTITY.Equals(key))
					continue;
				
				if (ENTITY_GLOBAL_IDENTIFIER.Equals(key))
					dataConnection.setGlobalIdentifier(val.ToString());
				else if (NAME.Equals(key))
					dataConnection.setName(val.ToString());
				else if (DESCRIPTION.Equals(key))
					dataConnection.setDescription(val.ToString());
				else if (TYPE.Equals(key))
					dataConnection.setType(val.ToString());
			}
			
			//now go through each sub-elements element, if present, and resolve it
			for (java.util.Iterator it = childrenParts.iterator(); it.hasNext(); )
			{
				Element childElement = (Element) it.next();
				// References that resolve to nothing are skipped.
				referenceObject = resolveReference(childElement.getAttributeValue(ENTITY_GLOBAL_IDENTIFIER), entities);
				if (referenceObject == null)
					continue;
				
				if (DATA_TYPE_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.DATA_ENTITY.Equals(childElement.getValue()))
				{
					dataConnection.setDataType((au.edu.rmit.cs.prometheus.datamodel.jacob.Data) referenceObject);
				}
				else if (READING_ENTITIES_ENTITY_REFERENCE.Equals(childElement.getName()))
				{
					if (XMLProcessor.GOAL_ENTITY.Equals(childElement.getValue()))
					{
						dataConnection.addReadingGoal((au.edu.rmit.cs.prometheus.datamodel.jacob.Goal) referenceObject);
					} 
					
					if (XMLProcessor.PERCEPT_ENTITY.Equals(childElement.getValue()))
					{
						dataConnection.addReadingPercept((au.edu.rmit.cs.prometheus.datamodel.jacob.Percept) referenceObject);
					} 
					
					if (XMLProcessor.PLAN_ENTITY.Equals(childElement.getValue()))
					{
						dataConnection.addReadingPlan((au.edu.rmit.cs.prometheus.datamodel.jacob.Plan) referenceObject);
					} 
					
					if (XMLProcessor.ACTION_ENTITY.Equals(childElement.getValue()))
					{
						dataConnection.addReadingAction((au.edu.rmit.cs.prometheus.datamodel.jacob.Action) referenceObject);
					} 
					
					if (XMLProcessor.CAPABILITY_ENTITY.Equals(childElement.getValue()))
					{
						dataConnection.addReadingCapability((au.edu.rmit.cs.prometheus.datamodel.jacob.Capability) referenceObject);
					} 
				} 
				else if (WRITING_ENTITIES_ENTITY_REFERENCE.Equals(childElement.getName()))
				{
					if (XMLProcessor.GOAL_ENTITY.Equals(childElement.getValue()))
					{
						dataConnection.addWritingGoal((au.edu.rmit.cs.prometheus.datamodel.jacob.Goal) referenceObject);
					} 
					
					if (XMLProcessor.PERCEPT_ENTITY.Equals(childElement.getValue()))
					{
						dataConnection.addWritingPercept((au.edu.rmit.cs.prometheus.datamodel.jacob.Percept) referenceObject);
					} 
					
					if (XMLProcessor.PLAN_ENTITY.Equals(childElement.getValue()))
					{
						dataConnection.addWritingPlan((au.edu.rmit.cs.prometheus.datamodel.jacob.Plan) referenceObject);
					} 
					
					if (XMLProcessor.ACTION_ENTITY.Equals(childElement.getValue()))
					{
						dataConnection.addWritingAction((au.edu.rmit.cs.prometheus.datamodel.jacob.Action) referenceObject);
					} 
					
					if (XMLProcessor.CAPABILITY_ENTITY.Equals(childElement.getValue()))
					{
						dataConnection.addWritingCapability((au.edu.rmit.cs.prometheus.datamodel.jacob.Capability) referenceObject);
					} 
				} 
				else if (PARENT_CONNECTION_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.DATA_CONNECTION_ENTITY.Equals(childElement.getValue()))
				{
					dataConnection.setParentConnection((DataConnection) referenceObject);
				} 
				else if (CHILD_CONNECTION_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.DATA_CONNECTION_ENTITY.Equals(childElement.getValue()))
				{
					dataConnection.addChildConnection((DataConnection) referenceObject);
				} 
			}
			return dataConnection;
		}
		
		
		/// <summary> Creates an XML element from the DataConnection entity.
		/// 
		/// </summary>
		/// <param name="entity">the entity passed in to create the entity 
		/// </param>
		/// <returns> corresponding element based on the entity, null if no element created.
		/// </returns>
		public override Element toElement(System.Object entity)
		{
			// Anything that is not a DataConnection, including null, yields null.
			if (entity == null || !(entity is DataConnection))
			{
				return null;
			}
			
			DataConnection theDataConnection = (DataConnection) entity;
			Element dataConllectionElement = new Element(DATA_CONNECTION_ENTITY);
			setEntityAttributes(dataConllectionElement, theDataConnection);
			setAttributeField(dataConllectionElement, TYPE, theDataConnection.getType());
			
			//the internal elements for data connection entity
			au.edu.rmit.cs.prometheus.datamodel.jacob.Data dataType = theDataConnection.getDataType();
			// Every link is written as a reference with the name flag true; a reading or writing
			// entity is marked with its own kind, which is its class name.
			setEntityReference(dataConllectionElement, dataType, XMLDataEntityFormatter.DATA_ENTITY, DATA_TYPE_ENTITY_REFERENCE, true);
			for (int i = 0; i < theDataConnection.getReadingEntities().size(); i++)
				setEntityReference(dataConllectionElement, theDataConnection.getReadingEntities().get(i), java.lang.Object.instancehelper_getClass(theDataConnection.getReadingEntities().get(i)).getSimpleName(), READING_ENTITIES_ENTITY_REFERENCE, true);
			for (int i = 0; i < theDataConnection.getWritingEntities().size(); i++)
				setEntityReference(dataConllectionElement, theDataConnection.getWritingEntities().get(i), java.lang.Object.instancehelper_getClass(theDataConnection.getWritingEntities().get(i)).getSimpleName(), WRITING_ENTITIES_ENTITY_REFERENCE, true);
			setEntityReference(dataConllectionElement, theDataConnection.getParentConnection(), XMLProcessor.DATA_CONNECTION_ENTITY, PARENT_CONNECTION_ENTITY_REFERENCE, true);
			setEntityReferences(dataConllectionElement, theDataConnection.getChildConnections(), XMLProcessor.DATA_CONNECTION_ENTITY, CHILD_CONNECTION_ENTITY_REFERENCE, true);
			
			return dataConllectionElement;
		}
	}

}
