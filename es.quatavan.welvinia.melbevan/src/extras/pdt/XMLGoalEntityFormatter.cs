namespace es.quatavan.welvinia.melbevan.extras.pdt
{
    using au.edu.rmit.cs.prometheus.datamodel.jacob;
    using org.jdom;
    using Map = java.util.Map;

    /// <summary> XMLGoalEntityFormatter - a class of utility methods for manipulating
    /// the XML representing goal entity.
    /// </summary>
    /// <seealso cref="XMLAgentEntityFormatter">
    /// </seealso>
    /// <seealso cref="AbstractXMLEntityFormatter">
    /// </seealso>
	public class XMLGoalEntityFormatter : AbstractXMLEntityFormatter
	{
		/// <summary>
		/// Element name written by toElement and required by toEntity.
		/// </summary>
		public const string GOAL_ENTITY = "Goal";
		public const string OR_REFINED = "orRefined";
		public const string SCOPE = "scope";
		public const string SUB_GOAL_ENTITY_REFERENCE = "subGoalsEntityReference";
		public const string SUB_GOALS = "subGoals";
		
		/// <summary> Default constructor
		/// 
		/// </summary>
		public XMLGoalEntityFormatter():base()
		{
		}
		
		/// <summary>Converts an XML element to an Goal entity
		/// </summary>
		/// <param name="element">the goal xml element
		/// </param>
		/// <param name="entities">a map of entities, used for resolving references times
		/// </param>
		/// <returns> entity of type <code>au.edu.rmit.cs.prometheus.datamodel.jacob.Goal</code> if element is XML "Goal", null otherwise
		/// </returns>
		public override System.Object toEntity(Element element, Map entities)
		{
			//no need for a class cast, the method return type should be an entity
			if (element == null || !GOAL_ENTITY.Equals(element.getName()))
			{
				return null;
			}
			
			//all attributes and sub-elements
			java.util.List attributesParts = element.getAttributes();
			java.util.List childrenParts = element.getChildren();
			
			Goal goal = new Goal();
			
			System.Object referenceObject;
			for (java.util.Iterator it = attributesParts.iterator(); it.hasNext(); )
			{
				org.jdom.Attribute part = (org.jdom.Attribute) it.next();
				System.Object key = part.getName();
				System.Object val = part.getValue();
				
				if (GOAL_ENTITY.Equals(key))
					continue;
				
				if (ENTITY_GLOBAL_IDENTIFIER.Equals(key))
					goal.setGlobalIdentifier(val.ToString());
				else if (NAME.Equals(key))
					goal.setName(val.ToString());
				else if (DESCRIPTION.Equals(key))
					goal.setDescription(val.ToString());
				else if (OR_REFINED.Equals(key))
					goal.setOrRefined(XMLUtil.convertToBoolean(val.ToString()));
				else if (SCOPE.Equals(key))
					goal.setScope(val.ToString());
			}
			
			//now go through each sub-elements element, if present, and resolve it
			for (java.util.Iterator it = childrenParts.iterator(); it.hasNext(); )
			{
				Element childElement = (Element) it.next();
				// References that resolve to nothing are skipped.
				referenceObject = resolveReference(childElement.getAttributeValue(ENTITY_GLOBAL_IDENTIFIER), entities);
				if (referenceObject == null)
					continue;
				
				// Sub-goals must carry the goal kind as their text; a goal may list itself, which
				// is passed through unchanged.
				if (SUB_GOAL_ENTITY_REFERENCE.Equals(childElement.getName()) && XMLProcessor.GOAL_ENTITY.Equals(childElement.getValue()))
				{
					goal.addSubGoal((Goal) referenceObject);
				}
			}
			return goal;
		}
		
		/// <summary> Creates an XML element from the Goal entity.
		/// 
		/// </summary>
		/// <param name="entity">the entity passed in to create the entity 
		/// </param>
		/// <returns> corresponding element based on the entity, null if no element created.
		/// </returns>
		public override Element toElement(System.Object entity)
		{
			if (entity == null || !(entity is Goal))
			{
				return null;
			}
			
			Goal goal = (Goal) entity;
			Element goalElement = new Element(GOAL_ENTITY);
			
			setEntityAttributes(goalElement, goal);
			
			//again just need to decide certain set of attributes will not have a value
			setAttributeField(goalElement, OR_REFINED, XMLUtil.convertFromBoolean(goal.getOrRefined()));
			setAttributeField(goalElement, SCOPE, goal.getScope());
			
			return goalElement;
		}
		
		
	}
}
