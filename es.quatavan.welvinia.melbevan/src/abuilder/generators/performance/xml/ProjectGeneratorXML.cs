/*
 * Converts a project generator to and from a JDOM "Project" element and back again. On the way
 * out, toElement calls addProperties. That method writes the name attribute, the path children and
 * the output root, then hands each ontology setting, constant class, agent, scene, task and
 * transition to its own XML converter and appends the returned element. On the way in,
 * setProperties reads the same tags back into a fresh generator, then calls a series of set*
 * methods chained with &&. Each set* method passes the generator to the child converters and
 * reports success as a boolean.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml
{
	public class ProjectGeneratorXML
	{

		public const string PROJECT_TAG = "Project";

		public const string NAME = "name";

		public const string EINSTITUTION_TAG = "EInstitution";

		public const string ROOT_TAG = "OutRoot";

		public const string HEADER_TAG = "LicenseHeader";

		public const string LICENSE_TAG = "License";

		public const string ONTOLOGY_OBJECTS_TAG = "OntologyObjects";

		/// <summary>
		/// Returns null for a null project; otherwise the result is whatever addProperties returns,
		/// which is also null when any agent, scene, task or transition fails to convert.
		/// </summary>
		public static org.jdom.Element toElement(ProjectGenerator project)
		{
			if (project == null)
			{
				return null;
			}
			org.jdom.Element element = new org.jdom.Element(PROJECT_TAG);
			return addProperties(element, project);
		}

		/// <summary>
		/// When setProperties reports false, the partly filled generator is dropped and null is
		/// returned, so callers only ever get a fully read project or nothing.
		/// </summary>
		public static ProjectGenerator toProjectGenerator(org.jdom.Element element)
		{
			if (element == null)
			{
				return null;
			}
			ProjectGenerator generator = new ProjectGenerator();
			if (!setProperties(generator, element))
			{
				return null;
			}
			return generator;
		}

		/// <summary>
		/// Writes in a fixed order: name attribute, path children, output root, ontology package,
		/// constant class, agents, scenes, tasks, then transitions.
		/// </summary>
		public static org.jdom.Element addProperties(org.jdom.Element root, ProjectGenerator generator)
		{
			if (root == null || generator == null)
			{
				return root;
			}

			string name = generator.getName();
			if (name != null)
			{
				root = root.setAttribute(NAME, name);
			}
			// Each path becomes a child element only when it is set; absent children read back as
			// null in setProperties, so unset paths round-trip unchanged.
			if (generator.getEInstitutionPath() != null)
			{
				root = addProperty(root, EINSTITUTION_TAG, generator.getEInstitutionPath());
			}
			if (generator.getLicenseHeaderPath() != null)
			{
				root = addProperty(root, HEADER_TAG, generator.getLicenseHeaderPath());
			}
			if (generator.getLicensePath() != null)
			{
				root = addProperty(root, LICENSE_TAG, generator.getLicensePath());
			}

			// The root path is passed straight to addProperty, which skips it when null, so a
			// directory structure without a root adds nothing.
			ProjectDirectoryStructure directories = generator.getDirectories();
			if (directories != null)
			{
				root = addProperty(root, ROOT_TAG, directories.getRoot());
			}
			
			// Once one of these calls returns null, root stays null and every later call returns
			// at its null guard. For example, a scene that fails to convert also leaves out tasks
			// and transitions, and the whole method returns null.
			root = addOntologyObjects (root, generator);
			root = addConstantClass (root, generator);
			root = addAgents(root, generator);
			root = addScenes(root, generator);
			root = addTasks(root, generator);
			root = addTransitions(root, generator);

			return root;
		}
		
		/// <summary>
		/// Every scalar setter is called even when its child is missing, so a missing tag
		/// overwrites any earlier value with null.
		/// </summary>
		public static bool setProperties(ProjectGenerator generator, org.jdom.Element root)
		{
			if (root == null || generator == null)
			{
				return false;
			}

			generator.setName(root.getAttributeValue(NAME));
			generator.setEInstitutionPath(root.getChildTextTrim(EINSTITUTION_TAG));
			generator.setLicenseHeaderPath(root.getChildTextTrim(HEADER_TAG));
			generator.setLicensePath(root.getChildTextTrim(LICENSE_TAG));
			string root_tag = root.getChildTextTrim(ROOT_TAG);
			if (root_tag != null)
			{
				generator.setDirectories(new ProjectDirectoryStructure(root_tag));
			}

			// The && chain stops at the first false, so later kinds are not read. Children are
			// found by tag name, so this reading order does not depend on the writing order used
			// in addProperties.
			return ( setOntologyObjects(generator, root) && 
					setConstantClass(generator, root) &&
					setTransitions(generator, root) &&
					setScenes(generator, root) && 
					setTasks(generator, root) &&
					setAgents(generator, root) );
		}
		
		/// <summary>
		/// A missing OntologyObjects element leaves the generator's package as it was and still
		/// counts as success.
		/// </summary>
		protected internal static bool setOntologyObjects(ProjectGenerator generator, org.jdom.Element root)
		{
			if (generator == null || root == null)
			{
				return false;
			}
			
			org.jdom.Element ontologyElement = root.getChild (ONTOLOGY_OBJECTS_TAG);
			if (ontologyElement != null) 
			{
				string ontology_package = ontologyElement.getAttributeValue("package");
				generator.setOntologyObjects (ontology_package);
			}
			
			return true;
		}
		
		protected internal static bool setConstantClass(ProjectGenerator generator, org.jdom.Element root)
		{
			if (generator == null || root == null)
			{
				return false;
			}
			
			// A missing ConstantClass element is success. Otherwise success is judged only by a
			// non-null result from the converter, which is given the project generator along with
			// the element.
			org.jdom.Element constant_element = root.getChild("ConstantClass");
			if (constant_element == null)
				return true;
			
			ConstantClassGenerator constant_generator =
					ConstantClassGeneratorXML.toConstantClassGenerator(constant_element, generator);
			
			if (constant_generator != null)
			{
				return true;
			}
			
			return false;
		}
		
		protected internal static bool setTransitions(ProjectGenerator generator, org.jdom.Element root)
		{
			if (generator == null || root == null)
			{
				return false;
			}
			
			// Transition children are converted in document order. The first null result returns
			// false, and any transitions converted before it stay processed.
			java.util.List elements = root.getChildren("Transition");
			
			if (elements.isEmpty())
			{
				return true;
			}
			
			for (int i = 0; i < elements.size(); i++)
			{
				TransitionGenerator tgen = TransitionGeneratorXML.toTransitionGenerator((org.jdom.Element)elements.get(i), generator);
				if (tgen == null)
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Same pattern as setTransitions, for "Scene" children.
		/// </summary>
		protected internal static bool setScenes(ProjectGenerator generator, org.jdom.Element root)
		{
			if (generator == null || root == null)
			{
				return false;
			}
			
			java.util.List elements = root.getChildren("Scene");
			if (elements.isEmpty())
			{
				return true;
			}
			
			for (int i = 0; i < elements.size(); i++)
			{
				SceneGenerator scene = SceneGeneratorXML.toSceneGenerator((org.jdom.Element)elements.get(i), generator);
				if (scene == null)
				{
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Same pattern as setTransitions, for "Task" children.
		/// </summary>
		protected internal static bool setTasks(ProjectGenerator generator,org.jdom.Element root)
		{
			if (generator == null || root == null)
			{
				return false;
			}
			
			java.util.List elements = root.getChildren("Task");
			
			if (elements.isEmpty())
			{
				return true;
			}
			
			for (int i = 0; i < elements.size(); i++)
			{
				TaskGenerator tgen = TaskGeneratorXML.toTaskGenerator((org.jdom.Element)elements.get(i), generator);
				if (tgen == null)
				{
					return false;
				}
			}
			
			return true;
		}

		protected internal static bool setAgents(ProjectGenerator generator, org.jdom.Element root)
		{
			if (generator == null || root == null)
			{
				return false;
			}
			
			// Agents are stored under the "EIAgent" tag name.
			java.util.List agents = root.getChildren("EIAgent");
			if (agents.isEmpty())
			{
				return true;
			}
			
			for (int i = 0; i < agents.size(); i++)
			{
				EIAgentGenerator agent = EIAgentGeneratorXML.toEIAgentGenerator((org.jdom.Element)agents.get(i), generator);
				if (agent == null)
				{
					return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// The child's text is value.ToString(). A null value leaves root untouched, but a non-null
		/// value needs a non-null root because its child list is appended to.
		/// </summary>
		protected internal static org.jdom.Element addProperty(org.jdom.Element root, string elementName, object value)
		{
			if (value == null)
			{
				return root;
			}
			org.jdom.Element element = new org.jdom.Element(elementName);
			element = element.setText(value.ToString());
			root.getChildren().add(element);
			return root;
		}
		
		protected internal static org.jdom.Element addOntologyObjects(org.jdom.Element root, ProjectGenerator generator)
		{
			if (root == null || generator == null)
			{
				return root;
			}

			// The package goes in a "package" attribute rather than element text, matching what
			// setOntologyObjects reads back.
			string package = generator.getOntologyObjects();
			if (package != null)
			{
				org.jdom.Element element = new org.jdom.Element(ONTOLOGY_OBJECTS_TAG);
				element.setAttribute("package", package);
				root.addContent(element);
			}
			
			return root;
		}
		
		protected internal static org.jdom.Element addConstantClass(org.jdom.Element root, ProjectGenerator generator)
		{
			if (root == null || generator == null)
			{
				return root;
			}

			ConstantClassGenerator constant_generator = generator.getConstantClass();
			if (constant_generator != null)
			{
				org.jdom.Element element = ConstantClassGeneratorXML.toElement(constant_generator);
				root.addContent(element);
			}

			return root;
		}
		
		protected internal static org.jdom.Element addAgents(org.jdom.Element root, ProjectGenerator generator)
		{
			if (root == null || generator == null)
			{
				return root;
			}
			
			// A null converter result discards the root by returning null, though agents appended
			// before the failure are already in it.
			java.util.List agents = generator.getAgents();
			if (agents.isEmpty())
			{
				return root;
			}
			
			for (int i = 0; i < agents.size(); i++)
			{
				org.jdom.Element agent = EIAgentGeneratorXML.toElement((EIAgentGenerator)agents.get(i));
				if (agent != null)
				{
					root.getChildren().add(agent);
				}
				else
				{
					return null;
				}
			}
			
			return root;
		}
		
		protected internal static org.jdom.Element addScenes(org.jdom.Element root, ProjectGenerator generator)
		{
			if (root == null || generator == null)
			{
				return root;
			}
			
			// Scenes follow the same append-or-fail rule as agents.
			java.util.List scenes = generator.getScenes();
			if (scenes.isEmpty())
			{
				return root;
			}
			
			for (int i = 0; i < scenes.size(); i++)
			{
				org.jdom.Element scene = SceneGeneratorXML.toElement((SceneGenerator)scenes.get(i));
				if (scene != null)
				{
					root.getChildren().add(scene);
				}
				else
				{
					return null;
				}
			}
			
			return root;
		}
		
		protected internal static org.jdom.Element addTasks(org.jdom.Element root, ProjectGenerator generator)
		{
			if (root == null || generator == null)
			{
				return root;
			}
			
			// Tasks follow the same append-or-fail rule as agents.
			java.util.List tasks = generator.getTasks();
			if (tasks.isEmpty())
			{
				return root;
			}
			
			for (int i = 0; i < tasks.size(); i++)
			{
				org.jdom.Element task = TaskGeneratorXML.toElement((TaskGenerator)tasks.get(i));
				if (task != null)
				{
					root.getChildren().add(task);
				}
				else
				{
					return null;
				}
			}
			
			return root;
		}

		protected internal static org.jdom.Element addTransitions(org.jdom.Element root, ProjectGenerator generator)
		{
			if (root == null || generator == null)
			{
				return root;
			}
			
			// Transitions follow the same append-or-fail rule as agents.
			java.util.List transitions = generator.getTransitions();
			if (transitions.isEmpty())
			{
				return root;
			}
			
			for (int i = 0; i < transitions.size(); i++)
			{
				org.jdom.Element task = TransitionGeneratorXML.toElement((TransitionGenerator)transitions.get(i));
				if (task != null)
				{
					root.getChildren().add(task);
				}
				else
				{
					return null;
				}
			}
			
			return root;
		}
	}
}
