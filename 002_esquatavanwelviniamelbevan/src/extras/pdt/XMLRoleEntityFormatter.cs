namespace es.quatavan.welvinia.melbevan.extras.pdt
{

    /// <summary>
    /// Converts between roles and "Role" elements holding the scope and references to goals,
    /// actions, percepts, messages and data read or written.
    /// </summary>
    public class XMLRoleEntityFormatter : AbstractXMLEntityFormatter
    {

        public const string ROLE_ENTITY = "Role";
        public const string SCOPE = "scope";

        public const string GOAL_ENTITY_REFERENCE = "goalsEntityReference";
        public const string GOALS = "goals";

        public const string ACTION_ENTITY_REFERENCE = "actionsEntityReference";
        public const string ACTIONS = "actions";

        public const string PERCEPT_ENTITY_REFERENCE = "perceptsEntityReference";
        public const string PERCEPTS = "percepts";

        public const string INCOMING_MESSAGE_ENTITY_REFERENCE = "incomingMessagesEntityReference";
        public const string INCOMING_MESSAGES = "incomingMessages";
        
        public const string OUTGOING_MESSAGE_ENTITY_REFERENCE = "outgoingMessagesEntityReference";
        public const string OUTGOING_MESSAGES = "outgoingMessages";

        public const string DATA_READ_ENTITY_REFERENCE = "dataReadEntityReference";
        public const string DATA_READ = "dataRead";
        
        public const string DATA_WRITTEN_ENTITY_REFERENCE = "dataWrittenEntityReference";
        public const string DATA_WRITTEN = "dataWritten";
        

        /// <summary>
        /// Role entity to element converter
        /// </summary>
		public XMLRoleEntityFormatter()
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
            // A null element or one not named "Role" gives null, leaving it to other formatters.
            if (element == null || !ROLE_ENTITY.Equals(element.getName()))
            {
                return null;
            }
			throw new java.lang.NoClassDefFoundError ("au.edu.rmit.cs.prometheus.datamodel.jacob.Role");
		}

		/// <summary>
		/// toElement
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public override org.jdom.Element toElement(object entity)
			 
		{
			// The base entity view is taken so shared attributes can be set once the role type is
			// confirmed.
			object jEntity = (entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Entity) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.Entity)entity : null;
			// Null or non-role input yields null and no element is created.
			if (!(entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Role))
			{
				return null;
			}

			object jRole = (entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Role) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.Role)entity : null;
			global::org.jdom.Element element = new global::org.jdom.Element(ROLE_ENTITY);

			// Common entity attributes are set before role-specific content would be added.
			setEntityAttributes(element, jEntity);

			throw new java.lang.NoClassDefFoundError ("au.edu.rmit.cs.prometheus.datamodel.jacob.Role");
		}		
    }
}
