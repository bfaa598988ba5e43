/*
 * Turns a simulator element into a SimulatorController holding one OMS interface, chosen by the
 * child element present and built by that child's formatter with the given directory.
 */
using java.io;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.oms.xml
{
	/// <summary>
	/// Builds a SimulatorController from a simulator element holding an ejsSimulator or a
	/// matlabSimulator child; null when neither gives an interface.
	/// </summary>
	public class XMLSimulatorControllerFormatter : java.lang.Object
	{
		public const string ELEMENT_NAME = "simulator";

		public static SimulatorController toSimulatorController(Element element, File directory)
		{
			if (element == null)
			{
				return null;
			}
			if (!java.lang.String.instancehelper_equals(element.getName(), ELEMENT_NAME))
			{
				return null;
			}
			OMSInterface simulatorInterface = null;
			// The ejsSimulator child wins: matlabSimulator is only looked up when there is no
			// ejsSimulator child, so with both present the matlab one is ignored even if the ejs
			// formatter returns null.
			Element child = element.getChild(XMLEJSSimulatorFormatter.ELEMENT_NAME);
			if (child != null)
			{
				simulatorInterface = XMLEJSSimulatorFormatter.toEJSSimulatorInterface(child, directory);
			}
			else
			{
				child = element.getChild(XMLMatlabSimulatorFormatter.ELEMENT_NAME);
				if (child != null)
				{
					simulatorInterface = XMLMatlabSimulatorFormatter.toMatlabSimulatorInterface(child, directory);
				}
			}
			// Null here covers both no known child and a child its formatter could not turn into
			// an interface.
			if (simulatorInterface == null)
			{
				return null;
			}
			SimulatorController simulatorController = new SimulatorController();
			simulatorController.setSimulatorInterface(simulatorInterface);
			return simulatorController;
		}
	}
}
