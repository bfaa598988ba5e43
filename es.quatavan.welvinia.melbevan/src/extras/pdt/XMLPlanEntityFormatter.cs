/*
 * Converts a plan entity of the jacob data model to and from a JDOM element named Plan. toEntity
 * takes the plan object that the base class builds from the element and copies in the description,
 * the global identifier and four text attributes. It then resolves seven groups of references
 * through the shared entity map, in a fixed order, and abandons the plan with null as soon as one
 * group fails. toElement goes the other way: it writes the common entity attributes, the same four
 * text attributes and one reference child per group, using the constants below so both directions
 * agree on names.
 */
namespace es.quatavan.welvinia.melbevan.extras.pdt
{
    using ikvm.@internal;
    using jacob = au.edu.rmit.cs.prometheus.datamodel.jacob;
    public class XMLPlanEntityFormatter : AbstractXMLEntityFormatter
    {

        /// <summary>
        /// Element name that toEntity requires and toElement writes; a root with any other name is
        /// not read as a plan.
        /// </summary>
        public const string PLAN_ENTITY = "Plan";
        public const string CONTEXT = "context";
        public const string FAILURE = "failure";
        public const string FAILURE_RECOVERY = "failureRecovery";
        public const string PROCEDURE = "procedure";

        /// <summary>
        /// Each group has two names: the EntityReference one is the child that toEntity looks up
        /// and toElement writes, and the shorter one is passed as the second name to
        /// addEntityReferences, so only writing uses it.
        /// </summary>
        public const string TRIGGER_ENTITY_REFERENCE = "triggersEntityReference";
        public const string TRIGGER = "triggers";

        public const string GOAL_ENTITY_REFERENCE = "goalsEntityReference";
        public const string GOAL = "goals";

        public const string ACTION_ENTITY_REFERENCE = "actionsEntityReference";
        public const string ACTION = "actions";

        public const string PERCEPT_ENTITY_REFERENCE = "perceptsEntityReference";
        public const string PERCEPT = "percepts";

        public const string INCOMING_MESSAGE_ENTITY_REFERENCE = "incomingMessagesEntityReference";
        public const string INCOMING_MESSAGE = "incomingMessages";

        public const string OUTGOING_MESSAGE_ENTITY_REFERENCE = "outgoingMessagesEntityReference";
        public const string OUTGOING_MESSAGE = "outgoingMessages";
        
        public const string DATA_ENTITY_REFERENCE = "dataEntityReference";
        public const string DATA = "data";



        /// <summary>
        /// Plan entity to element converter
        /// </summary>
		public XMLPlanEntityFormatter()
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
            // A null element or one with another name returns null, which buildEntitiesFromAndAdd
            // takes as a failed list, so the whole load stops.
            if (element == null || !PLAN_ENTITY.Equals(element.getName()))
            {
                return null;
            }
			// The base class makes or fetches the plan object with the entity map at hand; the
			// fields below are filled in on whatever it returns.
			jacob.Plan plan = (jacob.Plan)buildEntityFrom(element, ClassLiteral<jacob.Plan>.Value, entities);
			if (plan == null)
			{
				return null;
			}
			// The description is read raw with getAttributeValue, while the other text fields go
			// through getStringAttribute.
			plan.setDescription(element.getAttributeValue(DESCRIPTION));
			plan.setGlobalIdentifier(getStringAttribute(element, ENTITY_GLOBAL_IDENTIFIER));
			plan.setContext(getStringAttribute(element, CONTEXT));
			plan.setFailure(getStringAttribute(element, FAILURE));
			plan.setFailureRecovery(getStringAttribute(element, FAILURE_RECOVERY));
			plan.setProcedure(getStringAttribute(element, PROCEDURE));
			// Triggers are of several kinds, each reference naming its own.
			if (!getOrBuildEntitiesAndAdd(element, TRIGGER_ENTITY_REFERENCE, entities, plan.getTriggers()))
			{
				return null;
			}
			// From here each group names the one class its references must resolve to. The first
			// group that fails returns null and discards the plan, even though earlier groups were
			// already added to it.
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Goal>.Value, element, GOAL_ENTITY_REFERENCE, entities, plan.getGoals()))
			{
				return null;
			}
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Action>.Value, element, ACTION_ENTITY_REFERENCE, entities, plan.getActions()))
			{
				return null;
			}
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Percept>.Value, element, PERCEPT_ENTITY_REFERENCE, entities, plan.getPercepts()))
			{
				return null;
			}
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Message>.Value, element, INCOMING_MESSAGE_ENTITY_REFERENCE, entities, plan.getIncomingMessages()))
			{
				return null;
			}
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Message>.Value, element, OUTGOING_MESSAGE_ENTITY_REFERENCE, entities, plan.getOutgoingMessages()))
			{
				return null;
			}
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Data>.Value, element, DATA_ENTITY_REFERENCE, entities, plan.getData()))
			{
				return null;
			}
			return plan;
		}

		/// <summary>
		/// toElement
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public override org.jdom.Element toElement(object entity)
			 
		{
			object jEntity = (entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Entity) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.Entity)entity : null;
			// Anything other than a Plan, null included, yields null, which addToElement treats as
			// a failure of the whole save.
			if (!(entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Plan))
			{
				return null;
			}

			object jPlan = (entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Plan) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.Plan)entity : null;
			org.jdom.Element element = new org.jdom.Element(PLAN_ENTITY);

			// Common entity attributes are set before the plan-specific content is added.
			setEntityAttributes(element, jEntity);

			jacob.Plan plan = (jacob.Plan)jPlan;
			// The same four text attributes that toEntity reads back by the same constant names.
			setAttributeValue(element, CONTEXT, plan.getContext());
			setAttributeValue(element, FAILURE, plan.getFailure());
			setAttributeValue(element, FAILURE_RECOVERY, plan.getFailureRecovery());
			setAttributeValue(element, PROCEDURE, plan.getProcedure());
			// Groups are written in the same order in which toEntity reads them, each under the
			// child name that toEntity looks up.
			addEntityReferences(element, TRIGGER_ENTITY_REFERENCE, TRIGGER, plan.getTriggers());
			addEntityReferences(element, GOAL_ENTITY_REFERENCE, GOAL, plan.getGoals());
			addEntityReferences(element, ACTION_ENTITY_REFERENCE, ACTION, plan.getActions());
			addEntityReferences(element, PERCEPT_ENTITY_REFERENCE, PERCEPT, plan.getPercepts());
			addEntityReferences(element, INCOMING_MESSAGE_ENTITY_REFERENCE, INCOMING_MESSAGE, plan.getIncomingMessages());
			addEntityReferences(element, OUTGOING_MESSAGE_ENTITY_REFERENCE, OUTGOING_MESSAGE, plan.getOutgoingMessages());
			addEntityReferences(element, DATA_ENTITY_REFERENCE, DATA, plan.getData());
			return element;
		}
    }
}
