/*
 * Converts task actions between generator objects and jdom elements. toElement writes the location
 * and scene as attributes, each constraint as a text child, then one child element for the action,
 * chosen by its runtime type. toTaskActionGenerator reads the children in document order:
 * Constraint texts are collected and every other child is handed to toTaskAction. Actions that
 * refer to generators (transition, scene, task) save only class properties through
 * ClassGeneratorXML. On load they are resolved against the project's lists, so they share the
 * project's objects only if those were loaded first.
 */
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.ameli.content;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml
{
	/// <summary>
	/// Saves and loads a task action: where it runs (when its scene is entered or exited), the
	/// scene, the constraints, and the action with the generators it refers to by class name
	/// and package.
	/// </summary>
	public class TaskActionGeneratorXML
	{
		public const string ENTERED_SCENE = "enteredScene";
		public const string EXITED_SCENE = "exitedScene";

		public const string TASK_ACTION_TAG = "TaskAction";
		public const string LOCATION = "location";
		public const string SCENE = "scene";
		public const string CONSTRAINT_TAG = "Constraint";
		public const string GO_SCENES_TAG = "GoScenes";
		public const string GO_TRANSITION_TAG = "GoTransition";
		public const string LAUNCH_SCENE_TAG = "LaunchScene";
		public const string LAUNCH_TASK_TAG = "LaunchTask";
		public const string SHUT_DOWN_TASK_TAG = "ShutDownTask";
		public const string WAY_TAG = "Way";
		public const string THROUGH = "through";
		public const string ACCESS_SCENES = "accessScenes";
		public const string OUT_ROLE = "outRole";
		public const string TRANSITION = "transition";
		public const string DESTINATION = "destination";
		public const string ROLE = "role";
		public const string SCENE_NAME = "sceneName";
		public const string INSTANCE_EXPRESSION = "instanceExpression";

		public static Element toElement(TaskActionGenerator generator)
		{
			if (generator == null)
			{
				return null;
			}
			Element root = new Element(TASK_ACTION_TAG);
			if (generator.getLocation() != null)
			{
				root.setAttribute(LOCATION, generator.getLocation());
			}
			if (generator.getScene() != null)
			{
				root.setAttribute(SCENE, generator.getScene());
			}
			// Each constraint is written as its toString text, and toTaskActionGenerator reads it
			// back as that plain string.
			java.util.List constraints = generator.getConstraints();
			if (constraints != null)
			{
				for (int i = 0; i < constraints.size(); i++)
				{
					root.addContent(new Element(CONSTRAINT_TAG).setText(java.lang.Object.instancehelper_toString(constraints.get(i))));
				}
			}
			// A task action without an action, or with an action of a type not handled below, gets
			// no action child.
			Element action = toElement(generator.getAction());
			if (action != null)
			{
				root.addContent(action);
			}
			return root;
		}

		protected internal static Element toElement(TaskAction action)
		{
			// The type checks run in this order; an action that matches none of them yields null,
			// and the caller then adds no child.
			if (action is GoScenesAction)
			{
				GoScenesAction goScenes = (GoScenesAction)action;
				Element element = new Element(GO_SCENES_TAG);
				if (goScenes.getThrough() != null)
				{
					element.setAttribute(THROUGH, goScenes.getThrough());
				}
				// accessScenes is always written, as "true" or "false"; on load any value other
				// than "true", including a missing one, becomes false.
				element.setAttribute(ACCESS_SCENES, java.lang.String.valueOf(goScenes.getAccessScenes()));
				// Only the role text of the out role is saved; toTaskAction rebuilds it as a new
				// AgentAttribute whose first argument is null.
				if (goScenes.getOutRole() != null && goScenes.getOutRole().getRole() != null)
				{
					element.setAttribute(OUT_ROLE, goScenes.getOutRole().getRole());
				}
				WayAttributePattern[] ways = goScenes.getWayPatterns();
				if (ways != null)
				{
					for (int i = 0; i < ways.Length; i++)
					{
						// Null ways are left out, so a reloaded array can be shorter; three
						// patterns with one null save as two Way children and load as an array of
						// two.
						if (ways[i] == null)
						{
							continue;
						}
						Element way = new Element(WAY_TAG);
						setAttribute(way, DESTINATION, ways[i].getDestination());
						setAttribute(way, ROLE, ways[i].getRole());
						setAttribute(way, SCENE_NAME, ways[i].getSceneName());
						setAttribute(way, INSTANCE_EXPRESSION, ways[i].getInstanceExpression());
						element.addContent(way);
					}
				}
				return element;
			}
			if (action is GoTransitionAction)
			{
				GoTransitionAction goTransition = (GoTransitionAction)action;
				Element element = new Element(GO_TRANSITION_TAG);
				setAttribute(element, TRANSITION, goTransition.getTransition());
				// When addProperties returns null, the bare element is returned instead, so the
				// action type and its transition attribute are still saved.
				return ClassGeneratorXML.addProperties(element, goTransition.getTransitionGenerator()) ?? element;
			}
			if (action is LaunchScenePerfAction)
			{
				Element element = new Element(LAUNCH_SCENE_TAG);
				return ClassGeneratorXML.addProperties(element, ((LaunchScenePerfAction)action).getGenerator()) ?? element;
			}
			if (action is LaunchTaskAction)
			{
				Element element = new Element(LAUNCH_TASK_TAG);
				return ClassGeneratorXML.addProperties(element, ((LaunchTaskAction)action).getGenerator()) ?? element;
			}
			if (action is ShutDownTaskAction)
			{
				return new Element(SHUT_DOWN_TASK_TAG);
			}
			return null;
		}

		/// <summary>
		/// The task action of the element. Launched tasks and scenes and the transitions gone to
		/// are looked up in the project by class name and package; the scenes and transitions
		/// are loaded before the tasks, and a task not loaded yet is added to the project here
		/// and filled in when its own element is read.
		/// </summary>
		public static TaskActionGenerator toTaskActionGenerator(Element element, ProjectGenerator project)
		{
			if (element == null)
			{
				return null;
			}
			TaskActionGenerator generator = new TaskActionGenerator();
			// Missing attributes give null location and scene.
			generator.setLocation(element.getAttributeValue(LOCATION));
			generator.setScene(element.getAttributeValue(SCENE));
			java.util.List children = element.getChildren();
			for (int i = 0; i < children.size(); i++)
			{
				Element child = (Element)children.get(i);
				string name = child.getName();
				// Any child that is not a Constraint is tried as an action; unknown tags give null
				// and are ignored, and if several children are actions the last recognised one
				// wins.
				if (CONSTRAINT_TAG.Equals(name))
				{
					generator.getConstraints().add(child.getText());
				}
				else
				{
					TaskAction action = toTaskAction(child, project);
					if (action != null)
					{
						generator.setAction(action);
					}
				}
			}
			return generator;
		}

		protected internal static TaskAction toTaskAction(Element element, ProjectGenerator project)
		{
			string name = element.getName();
			if (GO_SCENES_TAG.Equals(name))
			{
				string outRole = element.getAttributeValue(OUT_ROLE);
				java.util.List ways = element.getChildren(WAY_TAG);
				// The array has one slot per Way child, and each slot gets a pattern; attributes
				// missing on a way become null fields.
				WayAttributePattern[] patterns = new WayAttributePattern[ways.size()];
				for (int i = 0; i < patterns.Length; i++)
				{
					Element way = (Element)ways.get(i);
					patterns[i] = new WayAttributePattern(way.getAttributeValue(DESTINATION), way.getAttributeValue(ROLE), way.getAttributeValue(SCENE_NAME), way.getAttributeValue(INSTANCE_EXPRESSION));
				}
				// A missing outRole attribute gives a null out role rather than an attribute
				// holding a null role.
				return new GoScenesAction(outRole == null ? null : new AgentAttribute(null, outRole), element.getAttributeValue(THROUGH), "true".Equals(element.getAttributeValue(ACCESS_SCENES)), patterns);
			}
			if (GO_TRANSITION_TAG.Equals(name))
			{
				TransitionGenerator transition = new TransitionGenerator();
				transition.setProject(project);
				// The result of setProperties is not checked here; the lookup below uses whatever
				// class properties were read.
				ClassGeneratorXML.setProperties(transition, element);
				if (project != null)
				{
					// When the project holds a transition with the same class name and package,
					// the action uses that object; otherwise it keeps the new one, which is not
					// added to the project.
					TransitionGenerator existing = (TransitionGenerator)(object)transition.search(project.getTransitions());
					if (existing != null)
					{
						transition = existing;
					}
				}
				return new GoTransitionAction(element.getAttributeValue(TRANSITION), transition);
			}
			if (LAUNCH_SCENE_TAG.Equals(name))
			{
				SceneGenerator scene = new SceneGenerator();
				scene.setProject(project);
				ClassGeneratorXML.setProperties(scene, element);
				if (project != null)
				{
					// Same lookup for scenes; an unmatched scene stays outside the project.
					SceneGenerator existing = (SceneGenerator)(object)scene.search(project.getScenes());
					if (existing != null)
					{
						scene = existing;
					}
				}
				return new LaunchScenePerfAction(scene);
			}
			if (LAUNCH_TASK_TAG.Equals(name))
			{
				TaskGenerator task = new TaskGenerator();
				task.setProject(project);
				ClassGeneratorXML.setProperties(task, element);
				if (project != null)
				{
					TaskGenerator existing = (TaskGenerator)(object)task.search(project.getTasks());
					if (existing != null)
					{
						task = existing;
					}
					else
					{
						// A task not loaded yet is added now, so that when its own Task element is
						// read, toTaskGenerator finds this same object and fills it in. Both
						// actions and the project then share one instance.
						project.getTasks().add(task);
					}
				}
				return new LaunchTaskAction(task);
			}
			if (SHUT_DOWN_TASK_TAG.Equals(name))
			{
				return new ShutDownTaskAction();
			}
			// An unknown tag gives null, which toTaskActionGenerator skips.
			return null;
		}

		/// <summary>
		/// Writes the attribute only for a non-null value, so on load getAttributeValue returns
		/// null for that field again.
		/// </summary>
		protected internal static void setAttribute(Element element, string name, string value)
		{
			if (value != null)
			{
				element.setAttribute(name, value);
			}
		}
	}
}
