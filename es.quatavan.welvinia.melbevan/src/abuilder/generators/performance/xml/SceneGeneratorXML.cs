using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml
{
	/// <summary>
	/// Saves and loads a scene generator: class name and package, scene name, role, the custom
	/// properties and the scene actions flowchart.
	/// </summary>
	public class SceneGeneratorXML
	{
		public const string SCENE_TAG = "Scene";
		public const string NAME = "name";
		public const string ROLE = "role";

		public static Element toElement(SceneGenerator generator)
		{
			if (generator == null)
			{
				return null;
			}
			Element root = ClassGeneratorXML.addProperties(new Element(SCENE_TAG), generator);
			if (generator.getName() != null)
			{
				root.setAttribute(NAME, generator.getName());
			}
			if (generator.getRole() != null)
			{
				root.setAttribute(ROLE, generator.getRole());
			}
			ClassGeneratorXML.addCustomProperties(root, generator);
			SceneActionsFlowChart flowChart = generator.getFlowChart();
			if (flowChart != null)
			{
				Element flowChartElement = SceneActionsFlowChartXML.toElement(flowChart);
				if (flowChartElement != null)
				{
					root.addContent(flowChartElement);
				}
			}
			return root;
		}

		/// <summary>
		/// Returns the scene generator of the element. As for transitions, a scene already in
		/// the project with the same class name and package is updated and returned; otherwise
		/// the new one is added to the project.
		/// </summary>
		public static SceneGenerator toSceneGenerator(Element element, ProjectGenerator project)
		{
			if (element == null)
			{
				return null;
			}
			SceneGenerator scene = new SceneGenerator();
			scene.setProject(project);
			if (!ClassGeneratorXML.setProperties(scene, element))
			{
				return null;
			}
			if (project != null)
			{
				SceneGenerator existing = (SceneGenerator)(object)scene.search(project.getScenes());
				if (existing != null)
				{
					scene = existing;
				}
			}
			scene.setName(element.getAttributeValue(NAME));
			scene.setRole(element.getAttributeValue(ROLE));
			scene.setCustomProperties(new java.util.ArrayList(0));
			ClassGeneratorXML.setCustomProperties(scene, element);
			java.util.List children = element.getChildren();
			for (int i = 0; i < children.size(); i++)
			{
				Element child = (Element)children.get(i);
				SceneActionsFlowChart flowChart = null;
				if (java.lang.String.instancehelper_equals(SceneActionsFlowChartXML.FLOWCHART_TAG, child.getName()))
				{
					flowChart = SceneActionsFlowChartXML.toSceneActionsFlowChart(child);
				}
				if (flowChart != null)
				{
					scene.setFlowChart(flowChart);
				}
			}
			if (project != null && !project.getScenes().contains(scene))
			{
				project.getScenes().add(scene);
			}
			return scene;
		}
	}
}
