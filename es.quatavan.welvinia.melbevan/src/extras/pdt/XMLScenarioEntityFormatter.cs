/*
 * Reads and writes scenarios as Scenario elements: toEntity builds the scenario through the shared
 * entities map and fills its steps from reference elements, and toElement writes the attributes
 * plus one step reference per step, in list order.
 */
namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	using Scenario = au.edu.rmit.cs.prometheus.datamodel.jacob.Scenario;
	using Step = au.edu.rmit.cs.prometheus.datamodel.jacob.Step;

	/// <summary>
	/// Converts between scenarios and "Scenario" elements holding references to their steps, in
	/// order; the steps themselves are in the entities file's steps list.
	/// </summary>
	public class XMLScenarioEntityFormatter : AbstractXMLEntityFormatter
	{
		public const string SCENARIO_ENTITY = "Scenario";

		public const string STEP_ENTITY_REFERENCE = "stepsEntityReference";
		public const string STEPS = "steps";

		public XMLScenarioEntityFormatter()
			: base()
		{
		}

		public override object toEntity(org.jdom.Element element, java.util.Map entities)
		{
			// Null or differently named elements give null.
			if (element == null || !SCENARIO_ENTITY.Equals(element.getName()))
			{
				return null;
			}
			Scenario scenario = (Scenario)buildEntityFrom(element, ikvm.@internal.ClassLiteral<Scenario>.Value, entities);
			if (scenario == null)
			{
				// A null from buildEntityFrom makes the whole conversion give null.
				return null;
			}
			scenario.setDescription(element.getAttributeValue(DESCRIPTION));
			scenario.setGlobalIdentifier(getStringAttribute(element, ENTITY_GLOBAL_IDENTIFIER));
			// If adding the steps fails, null is returned for the whole scenario.
			if (!getOrBuildEntitiesAndAdd(ikvm.@internal.ClassLiteral<Step>.Value, element, STEP_ENTITY_REFERENCE, entities, scenario.getSteps()))
			{
				return null;
			}
			return scenario;
		}

		public override org.jdom.Element toElement(object entity)
		{
			// Anything other than a Scenario, null included, gives null.
			if (!(entity is Scenario))
			{
				return null;
			}
			Scenario scenario = (Scenario)entity;
			org.jdom.Element element = new org.jdom.Element(SCENARIO_ENTITY);
			setEntityAttributes(element, scenario);
			addEntityReferences(element, STEP_ENTITY_REFERENCE, STEPS, scenario.getSteps());
			return element;
		}
	}
}
