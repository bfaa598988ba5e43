namespace es.quatavan.welvinia.melbevan.extras.pdt
{
    /// <summary>
    /// Converts between plan entities and "Plan" elements; the constants below are the element and
    /// attribute names written and read for a plan.
    /// </summary>
    public class XMLPlanEntityFormatter : AbstractXMLEntityFormatter
    {

        public const string PLAN_ENTITY = "Plan";
        public const string CONTEXT = "context";
        public const string FAILURE = "failure";
        public const string FAILURE_RECOVERY = "failureRecovery";
        public const string PROCEDURE = "procedure";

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
            // A null element or one with any other name is not a plan, so it yields null rather
            // than an error; callers treat null as "not mine".
            if (element == null || !PLAN_ENTITY.Equals(element.getName()))
            {
                return null;
            }
			// Past the name check, conversion always stops with NoClassDefFoundError because the
			// plan type cannot be loaded.
			throw new java.lang.NoClassDefFoundError ("au.edu.rmit.cs.prometheus.datamodel.jacob.Plan");
		}

		/// <summary>
		/// toElement
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public override org.jdom.Element toElement(object entity)
			 
		{
			// Taken before the type check so the shared entity attributes can be set from the base
			// entity view.
			object jEntity = (entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Entity) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.Entity)entity : null;
			// Anything that is not a plan, including null, yields null without building an
			// element.
			if (!(entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Plan))
			{
				return null;
			}

			object jPlan = (entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Plan) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.Plan)entity : null;
			org.jdom.Element element = new org.jdom.Element(PLAN_ENTITY);

			// Common entity attributes are set before the plan-specific content would be added.
			setEntityAttributes(element, jEntity);

			throw new java.lang.NoClassDefFoundError ("au.edu.rmit.cs.prometheus.datamodel.jacob.Plan");
		}
    }
}
