namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	using org.jdom;
	using Data = au.edu.rmit.cs.prometheus.datamodel.jacob.Data;
	using Map = java.util.Map;
	
	/// <summary> XMLDataEntityFormatter - a class of utility methods for manipulating
	/// the XML representing data entity.
	/// </summary>
	/// <seealso cref="XMLAgentEntityFormatter">
	/// </seealso>
	/// <seealso cref="AbstractXMLEntityFormatter">
	/// </seealso>
	public class XMLDataEntityFormatter : AbstractXMLEntityFormatter
	{
		/// <summary>
		/// Element name written by toElement and required by toEntity; also used by other
		/// formatters as the data reference kind.
		/// </summary>
		public const string DATA_ENTITY = "Data";
		public const string DATA_TYPE = "dataType";
		public const string INCLUDED_FIELDS = "includedFields";
		public const string EXTERNAL_TO_SYSTEM = "externalToSystem";
		public const string PERSISTENT = "persistent";
		public const string INITIALISATION = "initialisation";
		public const string WRITTEN_WHEN = "writtenWhen";
		public const string WRITTEN_BY_ENTITY_REFERENCE = "writtenByEntityReference";
		public const string READ_BY_ENTITY_REFERENCE = "readByEntityReference";
		public const string CONNECTION_ENTITY_REFERENCE = "connectionsEntityReference";
		public const string WRITTEN_BY = "writtenBy";
		public const string READ_BY = "readBy";
		public const string CONNECTIONS = "connections";
		
		/// <summary> Default constructor
		/// 
		/// </summary>
		public XMLDataEntityFormatter() : base()
		{
		}
		
		/// <summary>Converts an XML element to a Data entity
		/// </summary>
		/// <param name="element">the data xml element
		/// </param>
		/// <param name="entities">a map of entities, used for resolving references times
		/// </param>
		/// <returns> entity of type <code>au.edu.rmit.cs.prometheus.datamodel.jacob.Data</code> if element is XML "Data", null otherwise
		/// </returns>
		public override System.Object toEntity(Element element, Map entities)
		{
			//no need for a class cast, the method return type should be an entity
			if (element == null || !DATA_ENTITY.Equals(element.getName()))
			{
				return null;
			}
			
			//all attributes and sub-elements
			java.util.List attributesParts = element.getAttributes();
			java.util.List childrenParts = element.getChildren();
			
			//holder for data entity to be returned
			Data data = new Data();
			
			//holder for each object to be resolved
			System.Object referenceObject;
			
			//go through all attributes and append to data structre
			for (java.util.Iterator it = attributesParts.iterator(); it.hasNext(); )
			{
				org.jdom.Attribute part = (org.jdom.Attribute) it.next();
				System.Object key = part.getName();
				System.Object val = part.getValue();
				
				if (DATA_ENTITY.Equals(key))
					continue;
				
				if (ENTITY_GLOBAL_IDENTIFIER.Equals(key))
					data.setGlobalIdentifier(val.ToString());
				else if (NAME.Equals(key))
					data.setName(val.ToString());
				else if (DESCRIPTION.Equals(key))
					data.setDescription(val.ToString());
				else if (DATA_TYPE.Equals(key))
					data.setDataType(val.ToString());
				else if (INCLUDED_FIELDS.Equals(key))
					data.setIncludedFields(val.ToString());
				else if (EXTERNAL_TO_SYSTEM.Equals(key))
					data.setExternalToSystem(XMLUtil.convertToBoolean(val.ToString()));
				else if (PERSISTENT.Equals(key))
					data.setPersistent(XMLUtil.convertToBoolean(val.ToString()));
				else if (INITIALISATION.Equals(key))
					data.setInitialisation(XMLUtil.convertToBoolean(val.ToString()));
				else if (WRITTEN_WHEN.Equals(key))
					data.setWrittenWhen(val.ToString());
			}
			
			//go through all children elements and resolve any entities references
			for (java.util.Iterator it = childrenParts.iterator(); it.hasNext(); )
			{
				Element childElement = (Element) it.next();
				// References that resolve to nothing are skipped.
				referenceObject = resolveReference(childElement.getAttributeValue(ENTITY_GLOBAL_IDENTIFIER), entities);
				if (referenceObject == null)
					continue;
				
				// Written-by accepts capability, plan or action; read-by additionally accepts
				// goal. Any other text adds nothing.
				if (WRITTEN_BY_ENTITY_REFERENCE.Equals(childElement.getName()))
				{
					if (XMLProcessor.CAPABILITY_ENTITY.Equals(childElement.getValue()))
					{
						data.addWrittenByCapability((au.edu.rmit.cs.prometheus.datamodel.jacob.Capability) referenceObject);
					} 
					
					if (XMLProcessor.PLAN_ENTITY.Equals(childElement.getValue()))
					{
						data.addWrittenByPlan((au.edu.rmit.cs.prometheus.datamodel.jacob.Plan) referenceObject);
					} 
					
					if (XMLProcessor.ACTION_ENTITY.Equals(childElement.getValue()))
					{
						data.addWrittenByAction((au.edu.rmit.cs.prometheus.datamodel.jacob.Action) referenceObject);
					} 
				} 
				else if (READ_BY_ENTITY_REFERENCE.Equals(childElement.getName()))
				{
					if (XMLProcessor.GOAL_ENTITY.Equals(childElement.getValue()))
					{
						data.addReadByGoal((au.edu.rmit.cs.prometheus.datamodel.jacob.Goal) referenceObject);
					} 
					
					if (XMLProcessor.PLAN_ENTITY.Equals(childElement.getValue()))
					{
						data.addReadByPlan((au.edu.rmit.cs.prometheus.datamodel.jacob.Plan) referenceObject);
					} 
					
					if (XMLProcessor.ACTION_ENTITY.Equals(childElement.getValue()))
					{
						data.addReadByAction((au.edu.rmit.cs.prometheus.datamodel.jacob.Action) referenceObject);
					} 
					
					if (XMLProcessor.CAPABILITY_ENTITY.Equals(childElement.getValue()))
					{
						data.addReadByCapability((au.edu.rmit.cs.prometheus.datamodel.jacob.Capability) referenceObject);
					} 
				} 
				else if (CONNECTION_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.DATA_CONNECTION_ENTITY.Equals(childElement.getValue()))
				{
					data.addDataConnection((au.edu.rmit.cs.prometheus.datamodel.jacob.DataConnection) referenceObject);
				} 
			}
			return data;
		}
		
		
		/// <summary> Creates an XML element from the Data entity.
		/// 
		/// </summary>
		/// <param name="entity">the entity passed in to create the entity 
		/// </param>
		/// <returns> corresponding element based on the entity, null if no element created.
		/// </returns>
		public override Element toElement(System.Object entity)
		{
			if (entity == null || !(entity is Data))
			{
				return null;
			}
			
			Data theData = (Data) entity;
			Element dataElement = new Element(DATA_ENTITY);
			setEntityAttributes(dataElement, theData);
			
			//again just need to decide certain set of attributes will not have a value
			setAttributeField(dataElement, DATA_TYPE, theData.getDataType());
			setAttributeField(dataElement, INCLUDED_FIELDS, theData.getIncludedFields());
			setAttributeField(dataElement, EXTERNAL_TO_SYSTEM, XMLUtil.convertFromBoolean(theData.getExternalToSystem()));
			setAttributeField(dataElement, PERSISTENT, XMLUtil.convertFromBoolean(theData.getPersistent()));
			setAttributeField(dataElement, INITIALISATION, XMLUtil.convertFromBoolean(theData.getInitialisation()));
			setAttributeField(dataElement, WRITTEN_WHEN, theData.getWrittenWhen());
			
			return dataElement;
		}
	}
}
