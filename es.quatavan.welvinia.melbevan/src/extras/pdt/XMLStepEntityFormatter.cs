/*
 * Reads and writes scenario steps as Step elements: toEntity builds the step, copies its
 * description, global identifier and type attribute, then resolves its roles through the entities
 * map; toElement writes the same attributes and one reference per role.
 */
namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	using Role = au.edu.rmit.cs.prometheus.datamodel.jacob.Role;
	using Step = au.edu.rmit.cs.prometheus.datamodel.jacob.Step;

	/// <summary>
	/// Converts between scenario steps and "Step" elements holding the step's type and references
	/// to the roles involved.
	/// </summary>
	public class XMLStepEntityFormatter : AbstractXMLEntityFormatter
	{
		public const string STEP_ENTITY = "Step";
		public const string TYPE = "type";

		public const string ROLE_ENTITY_REFERENCE = "rolesEntityReference";
		public const string ROLES = "roles";

		public XMLStepEntityFormatter()
			: base()
		{
		}

		public override object toEntity(org.jdom.Element element, java.util.Map entities)
		{
			// Null or differently named elements give null.
			if (element == null || !STEP_ENTITY.Equals(element.getName()))
			{
				return null;
			}
			Step step = (Step)buildEntityFrom(element, ikvm.@internal.ClassLiteral<Step>.Value, entities);
			if (step == null)
			{
				return null;
			}
			step.setDescription(element.getAttributeValue(DESCRIPTION));
			step.setGlobalIdentifier(getStringAttribute(element, ENTITY_GLOBAL_IDENTIFIER));
			step.setType(getStringAttribute(element, TYPE));
			// If adding the roles fails, the whole step is rejected and null is returned.
			if (!getOrBuildEntitiesAndAdd(ikvm.@internal.ClassLiteral<Role>.Value, element, ROLE_ENTITY_REFERENCE, entities, step.getRoles()))
			{
				return null;
			}
			return step;
		}

		public override org.jdom.Element toElement(object entity)
		{
			if (!(entity is Step))
			{
				// Anything other than a Step, null included, gives null.
				return null;
			}
			Step step = (Step)entity;
			org.jdom.Element element = new org.jdom.Element(STEP_ENTITY);
			setEntityAttributes(element, step);
			// The type is written as its own attribute, after the common ones that
			// setEntityAttributes sets.
			setAttributeValue(element, TYPE, step.getType());
			addEntityReferences(element, ROLE_ENTITY_REFERENCE, ROLES, step.getRoles());
			return element;
		}
	}
}
