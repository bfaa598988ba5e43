/*
 * Builds an OMSSystem from an XML experiment description. The File overload parses the file with
 * JDOM's SAXBuilder. It then passes the document and the file's parent directory to the Document
 * overload. That overload reads the root's timer, propertiesMapper, simulator and mas children
 * through the XML formatters and wires the results into a new OMSSystem. Failures come back as
 * null rather than as an exception.
 */
using System;
using org.jdom;
using org.jdom.input;
using org.apache.log4j;
using es.quatavan.welvinia.melbevan.oms.xml;
using java.io;

namespace es.quatavan.welvinia.melbevan.oms
{
public class OMSExperimentLoader
	{
		static public OMSSystem getOMSSystem(File file)
		{
			SAXBuilder sAXBuilder = new SAXBuilder();
			// Parse or build errors are logged and turned into a null result, so callers must
			// check for null.
			try
			{
				Document document = sAXBuilder.build(file);
				OMSSystem result = OMSExperimentLoader.getOMSSystem(document, file.getParentFile());
                return result;
			}
			catch (Exception ex)
			{
				Logger.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(OMSExperimentLoader).TypeHandle)).error("Could not read the configuraiton.", ex);
			}
			return null;
		}
		static public OMSSystem getOMSSystem(Document document, File directory)
		{
			if (document == null)
			{
				return null;
			}
			Element rootElement = document.getRootElement();
			if (rootElement == null)
			{
				return null;
			}
			Element child = rootElement.getChild("timer");
			TimerController timerController;
			// If a timer element is present but the formatter cannot turn it into a controller,
			// the whole load returns null. A missing timer element falls back to a default
			// controller with step length 1000.
			if (child != null)
			{
				timerController = XMLTimerControllerFormatter.toTimerController(child);
				if (timerController == null)
				{
					return null;
				}
			}
			else
			{
				timerController = new TimerController();
                timerController.setStepLength(1000);
			}
			child = rootElement.getChild("propertiesMapper");
			PropertiesController propertiesController;
			if (child != null)
			{
				propertiesController = XMLPropertiesControllerFormatter.toPropertiesController(child);
				if (propertiesController == null)
				{
					return null;
				}
			}
			else
			{
				propertiesController = new PropertiesController();
			}
			// The simulator and mas children are optional, and a null from their formatters is
			// passed into OMSSystem as is rather than failing the load.
			SimulatorController simulatorController = null;
			child = rootElement.getChild("simulator");
			if (child != null)
			{
				simulatorController = XMLSimulatorControllerFormatter.toSimulatorController(child, directory);
			}
			MASController masController = null;
			child = rootElement.getChild("mas");
			if (child != null)
			{
				masController = XMLMASControllerFormatter.toMASController(child, directory);
			}
			OMSSystem result = new OMSSystem(timerController, propertiesController, simulatorController, masController);
			return result;
		}
	};
}
