using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml
{
	/// <summary>
	/// Saves and loads an agent generator: class name and package, initial role, monitoring,
	/// main task (by class name and package) and custom properties.
	/// </summary>
	public class EIAgentGeneratorXML
	{
		public const string EIAGENT_TAG = "EIAgent";
		public const string INIT_ROLE = "initRole";
		public const string MONITOR = "monitor";
		public const string MAIN_TASK_TAG = "MainTask";

		public static Element toElement(EIAgentGenerator generator)
		{
			if (generator == null)
			{
				return null;
			}
			Element root = ClassGeneratorXML.addProperties(new Element(EIAGENT_TAG), generator);
			if (generator.getInitRole() != null)
			{
				root.setAttribute(INIT_ROLE, generator.getInitRole());
			}
			root.setAttribute(MONITOR, java.lang.String.valueOf(generator.getMonitor()));
			if (generator.getMainTask() != null)
			{
				root.addContent(ClassGeneratorXML.addProperties(new Element(MAIN_TASK_TAG), generator.getMainTask()));
			}
			ClassGeneratorXML.addCustomProperties(root, generator);
			return root;
		}

		/// <summary>
		/// Builds the agent generator of the element and adds it to the project; the main task
		/// is looked up among the project's tasks, which are loaded first.
		/// </summary>
		public static EIAgentGenerator toEIAgentGenerator(Element element, ProjectGenerator project)
		{
			if (element == null)
			{
				return null;
			}
			EIAgentGenerator agent = new EIAgentGenerator();
			agent.setProject(project);
			if (!ClassGeneratorXML.setProperties(agent, element))
			{
				return null;
			}
			agent.setInitRole(element.getAttributeValue(INIT_ROLE));
			agent.setMonitor("true".Equals(element.getAttributeValue(MONITOR)));
			Element mainTask = element.getChild(MAIN_TASK_TAG);
			if (mainTask != null)
			{
				TaskGenerator task = new TaskGenerator();
				task.setProject(project);
				ClassGeneratorXML.setProperties(task, mainTask);
				if (project != null)
				{
					TaskGenerator existing = (TaskGenerator)(object)task.search(project.getTasks());
					if (existing != null)
					{
						task = existing;
					}
				}
				agent.setMainTask(task);
			}
			ClassGeneratorXML.setCustomProperties(agent, element);
			if (project != null)
			{
				project.getAgents().add(agent);
			}
			return agent;
		}
	}
}
