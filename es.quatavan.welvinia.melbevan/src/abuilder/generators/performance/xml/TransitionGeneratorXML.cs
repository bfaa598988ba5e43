using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml
{
	/**
	 * This class is used to save and load the representation of Flows
	 * contained in the Execution Interfaces.
	 */
	public class TransitionGeneratorXML
	{
		// Transition tags
		public const string TRANSITION_TAG = "Transition";
		public const string NAME = "name";

		public static Element toElement(TransitionGenerator transition)
		{
			if (transition == null)
			{
				return null;
			}
			Element root = new Element(TRANSITION_TAG);
			return addProperties(root, transition);
		}

		/**
		 * Returns the Transition Generator corresponding to the given <code>element</code>.
		 * If the given Element represents a non-existing Transition Generator, it will
		 * be added to the given <code> project</code>. If it already exists in the project,
		 * its properties will be modified according to the given element.
		 * If the project is null, it will return a new Transition Generator.
		 * 
		 * @param element The JDOM representation of the Transition Generator
		 * @param project The project generator that contains all Transition Generators
		 * @return The Transition Generator corresponding to the given element
		 */
		public static TransitionGenerator toTransitionGenerator(Element element, ProjectGenerator project)
		{
			if (element == null)
			{
				return null;
			}
			// The element's properties are loaded into a new instance first, so that search has
			// them to match against existing transitions.
			TransitionGenerator transition = new TransitionGenerator();
			transition.setProject(project);
			if (!ClassGeneratorXML.setProperties(transition, element))
			{
				return null;
			}
			if (project != null)
			{
				TransitionGenerator t = (TransitionGenerator)(object)transition.search(project.getTransitions());
				if (t != null)
				{
					// An existing match is updated and returned; the new instance is dropped and
					// never added, which keeps one object per transition.
					if (!setProperties(t, element))
					{
						return null;
					}
					return t;
				}
			}
			if (!setProperties(transition, element))
			{
				return null;
			}
			// With a null project, the new transition is returned without being stored anywhere.
			if (project != null)
			{
				project.getTransitions().add(transition);
			}
			return transition;
		}


		public static Element addProperties(Element root, TransitionGenerator generator)
		{
			// Returns null rather than a partly built element.
			if (root == null || generator == null)
			{
				return null;
			}
			root = ClassGeneratorXML.addProperties(root, generator);
			string name = generator.getName();
			// The name attribute is left out when null; loading that element then sets the name
			// back to null.
			if (name != null)
			{
				root = root.setAttribute(NAME, name);
			}

			return root;
		}
		public static bool setProperties(TransitionGenerator generator, Element root)
		{
			if (!ClassGeneratorXML.setProperties(generator, root))
			{
				return false;
			}

			// JDOM returns null for an absent attribute, so a missing name clears any previous
			// name.
			generator.setName(root.getAttributeValue(NAME));
			return true;
		}
	}
}
