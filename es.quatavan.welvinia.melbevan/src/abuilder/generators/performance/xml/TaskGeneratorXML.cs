using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml
{
	/// <summary>
	/// Saves and loads a task generator: class name and package, custom properties and task
	/// actions in order.
	/// </summary>
	public class TaskGeneratorXML
	{
		public const string TASK_TAG = "Task";

		public static Element toElement(TaskGenerator generator)
		{
			if (generator == null)
			{
				return null;
			}
			Element root = ClassGeneratorXML.addProperties(new Element(TASK_TAG), generator);
			ClassGeneratorXML.addCustomProperties(root, generator);
			java.util.List actions = generator.getTaskActions();
			for (int i = 0; i < actions.size(); i++)
			{
				Element action = TaskActionGeneratorXML.toElement((TaskActionGenerator)actions.get(i));
				if (action != null)
				{
					root.addContent(action);
				}
			}
			return root;
		}

		/// <summary>
		/// Returns the task generator of the element: one already in the project with the same
		/// class name and package (made when another task launches it) is filled in; otherwise
		/// the new one is added to the project.
		/// </summary>
		public static TaskGenerator toTaskGenerator(Element element, ProjectGenerator project)
		{
			if (element == null)
			{
				return null;
			}
			TaskGenerator task = new TaskGenerator();
			task.setProject(project);
			if (!ClassGeneratorXML.setProperties(task, element))
			{
				return null;
			}
			if (project != null)
			{
				TaskGenerator existing = (TaskGenerator)(object)task.search(project.getTasks());
				if (existing != null)
				{
					task = existing;
				}
				else
				{
					project.getTasks().add(task);
				}
			}
			task.setCustomProperties(new java.util.ArrayList(0));
			ClassGeneratorXML.setCustomProperties(task, element);
			task.setTaskActions(java.util.Collections.synchronizedList(new java.util.ArrayList(0)));
			java.util.List actions = element.getChildren(TaskActionGeneratorXML.TASK_ACTION_TAG);
			for (int i = 0; i < actions.size(); i++)
			{
				TaskActionGenerator action = TaskActionGeneratorXML.toTaskActionGenerator((Element)actions.get(i), project);
				if (action != null)
				{
					task.addTaskActionGenerator(action);
				}
			}
			return task;
		}
	}
}
