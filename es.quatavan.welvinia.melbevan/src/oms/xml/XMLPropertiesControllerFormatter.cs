using org.jdom;

namespace es.quatavan.welvinia.melbevan.oms.xml
{
	/// <summary>
	/// Builds a PropertiesController from a propertiesMapper element: each masToSimulator child
	/// maps its mas property to its simulator property, each simulatorToMAS child the other way
	/// round. An empty element gives an empty mapper; null on a null or misnamed element.
	/// </summary>
	public class XMLPropertiesControllerFormatter : java.lang.Object
	{
		public const string ELEMENT_NAME = "propertiesMapper";
		public const string MAS_TO_SIMULATOR = "masToSimulator";
		public const string SIMULATOR_TO_MAS = "simulatorToMAS";
		public const string MAS_PROPERTY = "mas";
		public const string SIMULATOR_PROPERTY = "simulator";

		public static PropertiesController toPropertiesController(Element element)
		{
			if (element == null)
			{
				return null;
			}
			if (!java.lang.String.instancehelper_equals(element.getName(), ELEMENT_NAME))
			{
				return null;
			}
			PropertiesController propertiesController = new PropertiesController();
			java.util.Iterator it = element.getChildren(MAS_TO_SIMULATOR).iterator();
			while (it.hasNext())
			{
				Element mapping = (Element) it.next();
				propertiesController.mapMASToSimulatorProperty(mapping.getChildTextTrim(MAS_PROPERTY), mapping.getChildTextTrim(SIMULATOR_PROPERTY));
			}
			it = element.getChildren(SIMULATOR_TO_MAS).iterator();
			while (it.hasNext())
			{
				Element mapping = (Element) it.next();
				propertiesController.mapSimulatorToMASProperty(mapping.getChildTextTrim(SIMULATOR_PROPERTY), mapping.getChildTextTrim(MAS_PROPERTY));
			}
			return propertiesController;
		}
	}
}
