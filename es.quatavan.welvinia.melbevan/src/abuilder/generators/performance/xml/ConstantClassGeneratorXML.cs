using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml
{
	/// <summary>
	/// Saves and loads the constant class generator of a project.
	/// </summary>
	public class ConstantClassGeneratorXML
	{
		public const string CONSTANT_CLASS_TAG = "ConstantClass";

		public static Element toElement(ConstantClassGenerator generator)
		{
			if (generator == null)
			{
				return null;
			}
			return ClassGeneratorXML.addProperties(new Element(CONSTANT_CLASS_TAG), generator);
		}

		/// <summary>
		/// Builds the generator of the element and sets it as the project's constant class when a
		/// project is given.
		/// </summary>
		public static ConstantClassGenerator toConstantClassGenerator(Element element, ProjectGenerator project)
		{
			if (element == null)
			{
				return null;
			}
			ConstantClassGenerator generator = new ConstantClassGenerator();
			generator.setProject(project);
			if (!ClassGeneratorXML.setProperties(generator, element))
			{
				return null;
			}
			if (project != null)
			{
				project.setConstantClass(generator);
			}
			return generator;
		}
	}
}
