namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	using org.jdom;
	using Action = au.edu.rmit.cs.prometheus.datamodel.jacob.Action;
	using Map = java.util.Map;
	
	/// <summary> XMLActionEntityFormatter - a class of utility methods for manipulating
	/// the XML representing action entity.
	/// </summary>
	/// <seealso cref="XMLAgentEntityFormatter">
	/// </seealso>
	/// <seealso cref="AbstractXMLEntityFormatter">
	/// </seealso>
	public class XMLActionEntityFormatter : AbstractXMLEntityFormatter
	{
		/// <summary>
		/// Element name written by toElement and required by toEntity; an element with any other
		/// name is rejected with null.
		/// </summary>
		public const string ACTION_ENTITY = "Action";
		public const string PARAMETERS = "parameters";
		public const string DURATION = "duration";
		public const string DURATION_DESCRIPTION = "durationDescription";
		public const string FAILURE_DETECTOR = "failureDetector";
		public const string FAILURE_NOTIFICATION_DESCRIPTION = "failureNotificationDescription";
		public const string PARTIAL_CHANGE = "partialChange";
		public const string SIDE_EFFECTS = "sideEffects";
		public const string SCOPE = "scope";
		
		/// <summary> Default constructor
		/// 
		/// </summary>
		public XMLActionEntityFormatter() : base()
		{
		}
		
		/// <summary>Converts an XML element to an Action entity
		/// </summary>
		/// <param name="element">the action xml element
		/// </param>
		/// <param name="entities">a map of entities, used for resolving references times
		/// </param>
		/// <returns> entity of type <code>au.edu.rmit.cs.prometheus.datamodel.jacob.Action</code> if element is XML "Action", null otherwise
		/// </returns>
		public override System.Object toEntity(Element element, Map entities)
		{
			//no need for a class cast, the method return type should be an entity
			if (element == null || !ACTION_ENTITY.Equals(element.getName()))
			{
				return null;
			}
			
			//all attributes and sub-elements
			java.util.List attributesParts = element.getAttributes();
			java.util.List childrenParts = element.getChildren();
			
			// A fresh Action is built for every call, so two calls on the same element give two
			// distinct objects.
			Action action = new Action();
			
			System.Object referenceObject;
			
			for (java.util.Iterator it = attributesParts.iterator(); it.hasNext(); )
			{
				org.jdom.Attribute part = (org.jdom.Attribute) it.next();
				System.Object key = part.getName();
				System.Object val = part.getValue();
				
				// An attribute that happens to carry the entity name is skipped rather than
				// treated as a field.
				if (ACTION_ENTITY.Equals(key))
					continue;
				
				// Every attribute value is stored as a string; unknown attribute names are
				// silently ignored.
				if (ENTITY_GLOBAL_IDENTIFIER.Equals(key))
					action.setGlobalIdentifier(val.ToString());
				else if (NAME.Equals(key))
					action.setName(val.ToString());
				else if (DESCRIPTION.Equals(key))
					action.setDescription(val.ToString());
				else if (PARAMETERS.Equals(key))
					action.setParameters(val.ToString());
				else if (DURATION.Equals(key))
					action.setDurationType(val.ToString());
				else if (DURATION_DESCRIPTION.Equals(key))
					action.setDurationDescription(val.ToString());
				else if (FAILURE_DETECTOR.Equals(key))
					action.setFailureDetector(val.ToString());
				else if (FAILURE_NOTIFICATION_DESCRIPTION.Equals(key))
					action.setFailureNotificationDescription(val.ToString());
				else if (PARTIAL_CHANGE.Equals(key))
					action.setPartialChange(val.ToString());
				else if (SIDE_EFFECTS.Equals(key))
					action.setSideEffects(val.ToString());
				else if (SCOPE.Equals(key))
					action.setScope(val.ToString());
			}
			
			//now go through each sub-elements element, if present, and resolve it
			for (java.util.Iterator it = childrenParts.iterator(); it.hasNext(); )
			{
				// Children are looked up by element name only; none of the resolved objects is
				// attached to the action, so child elements have no effect on the result.
				Element childElement = (Element) it.next();
				referenceObject = resolveReference(childElement.getName(), entities);
				if (referenceObject == null)
					continue;
			}
			return action;
		}
		
		
		/// <summary>Converts an entity to XML element
		/// </summary>
		/// <param name="entity">the action entity
		/// </param>
		/// <returns> XML element for the corresponding entity
		/// </returns>
		public override Element toElement(System.Object entity)
		{
			// Anything that is not an Action, including null, yields null instead of throwing.
			if (entity == null || !(entity is Action))
			{
				return null;
			}
			
			Action theAction = (Action) entity;
			Element actionElement = new Element(ACTION_ENTITY);
			setEntityAttributes(actionElement, theAction);
			
			//do attributes
			setAttributeField(actionElement, PARAMETERS, theAction.getParameters());
			setAttributeField(actionElement, DURATION, theAction.getDurationType());
			setAttributeField(actionElement, DURATION_DESCRIPTION, theAction.getDurationDescription());
			setAttributeField(actionElement, FAILURE_DETECTOR, theAction.getFailureDetector());
			setAttributeField(actionElement, FAILURE_NOTIFICATION_DESCRIPTION, theAction.getFailureNotificationDescription());
			setAttributeField(actionElement, PARTIAL_CHANGE, theAction.getPartialChange());
			setAttributeField(actionElement, SIDE_EFFECTS, theAction.getSideEffects());
			setAttributeField(actionElement, SCOPE, theAction.getScope());
			return actionElement;
		}
		
	}
}
