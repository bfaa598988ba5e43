/*
 * Reads and writes one role as a "Role" element. toEntity gets the object from buildEntityFrom,
 * sets the description, global identifier and scope, then resolves seven reference lists.
 * toElement writes the scope and the same seven lists back in matching order. A failed step while
 * reading returns null for the whole role, and both methods are stateless.
 */
namespace es.quatavan.welvinia.melbevan.extras.pdt
{
    using ikvm.@internal;
    using jacob = au.edu.rmit.cs.prometheus.datamodel.jacob;

    /// <summary>
    /// Converts between roles and "Role" elements holding the scope and references to goals,
    /// actions, percepts, messages and data read or written.
    /// </summary>
    public class XMLRoleEntityFormatter : AbstractXMLEntityFormatter
    {

        /// <summary>
        /// toEntity's name check and the element toElement creates both use this name, so the two
        /// must stay in step.
        /// </summary>
        public const string ROLE_ENTITY = "Role";
        public const string SCOPE = "scope";

        /// <summary>
        /// These reference names are the same strings the plan formatter uses for its goal, action,
        /// percept and message lists, so plan and role elements share child names; only the data
        /// references differ, split here into read and written.
        /// </summary>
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

        /// <summary>
        /// Data read and data written are separate lists behind getDataRead and getDataWritten;
        /// changing one of these names on only one side would drop those references on reload.
        /// </summary>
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
			// A null from buildEntityFrom is passed on as null, the same as a wrong element name.
			jacob.Role role = (jacob.Role)buildEntityFrom(element, ClassLiteral<jacob.Role>.Value, entities);
			if (role == null)
			{
				return null;
			}
			// The description is taken raw from the element; the identifier and scope go through
			// getStringAttribute.
			role.setDescription(element.getAttributeValue(DESCRIPTION));
			role.setGlobalIdentifier(getStringAttribute(element, ENTITY_GLOBAL_IDENTIFIER));
			role.setScope(getStringAttribute(element, SCOPE));
			// In the project's list order, roles come after goals, actions and percepts but before
			// data and messages, so the first three kinds referenced here have already been read,
			// while message and data references can name entities not yet read.
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Goal>.Value, element, GOAL_ENTITY_REFERENCE, entities, role.getGoals()))
			{
				return null;
			}
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Action>.Value, element, ACTION_ENTITY_REFERENCE, entities, role.getActions()))
			{
				return null;
			}
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Percept>.Value, element, PERCEPT_ENTITY_REFERENCE, entities, role.getPercepts()))
			{
				return null;
			}
			// Incoming and outgoing messages both use the Message class; only the reference
			// element name decides which list a message lands in.
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Message>.Value, element, INCOMING_MESSAGE_ENTITY_REFERENCE, entities, role.getIncomingMessages()))
			{
				return null;
			}
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Message>.Value, element, OUTGOING_MESSAGE_ENTITY_REFERENCE, entities, role.getOutgoingMessages()))
			{
				return null;
			}
			// Any list that fails returns null at once, and the lists after it are left unread.
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Data>.Value, element, DATA_READ_ENTITY_REFERENCE, entities, role.getDataRead()))
			{
				return null;
			}
			if (!getOrBuildEntitiesAndAdd(ClassLiteral<jacob.Data>.Value, element, DATA_WRITTEN_ENTITY_REFERENCE, entities, role.getDataWritten()))
			{
				return null;
			}
			return role;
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

			// After the guard the entity is always a Role, so this cast cannot give null.
			object jRole = (entity is global::au.edu.rmit.cs.prometheus.datamodel.jacob.Role) ? (global::au.edu.rmit.cs.prometheus.datamodel.jacob.Role)entity : null;
			global::org.jdom.Element element = new global::org.jdom.Element(ROLE_ENTITY);

			// Common entity attributes are set before role-specific content is added.
			setEntityAttributes(element, jEntity);

			jacob.Role role = (jacob.Role)jRole;
			setAttributeValue(element, SCOPE, role.getScope());
			// Lists are written in the same order toEntity reads them, each under its own
			// reference child.
			addEntityReferences(element, GOAL_ENTITY_REFERENCE, GOALS, role.getGoals());
			addEntityReferences(element, ACTION_ENTITY_REFERENCE, ACTIONS, role.getActions());
			addEntityReferences(element, PERCEPT_ENTITY_REFERENCE, PERCEPTS, role.getPercepts());
			addEntityReferences(element, INCOMING_MESSAGE_ENTITY_REFERENCE, INCOMING_MESSAGES, role.getIncomingMessages());
			addEntityReferences(element, OUTGOING_MESSAGE_ENTITY_REFERENCE, OUTGOING_MESSAGES, role.getOutgoingMessages());
			addEntityReferences(element, DATA_READ_ENTITY_REFERENCE, DATA_READ, role.getDataRead());
			addEntityReferences(element, DATA_WRITTEN_ENTITY_REFERENCE, DATA_WRITTEN, role.getDataWritten());
			return element;
		}		
    }
}
