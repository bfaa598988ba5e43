/*
 * Turns a 'matlabSimulator' element into a MatlabSimulatorInterface built from its model path and
 * stepLength. It returns null for a null or misnamed element, a missing child, or a stepLength
 * that is not a whole number.
 */
using System;
using java.io;
using org.jdom;
using es.quatavan.welvinia.melbevan.oms.simulator.matlab;

namespace es.quatavan.welvinia.melbevan.oms.xml
{
	public class XMLMatlabSimulatorFormatter : Object
	{
		public const string ELEMENT_NAME = "matlabSimulator";
		public const string MODEL = "model";
		public const string STEP_LENGTH = "stepLength";

		public static MatlabSimulatorInterface toMatlabSimulatorInterface(Element element, File directory)
		{
			if (element == null)
			{
				return null;
			}

			string name = element.getName();
			if (!java.lang.String.instancehelper_equals(name, ELEMENT_NAME))
			{
				return null;
			}

			Element modelElement = element.getChild(MODEL);
			if (modelElement == null)
			{
				return null;
			}

			Element stepLengthElement = element.getChild(STEP_LENGTH);
			if (stepLengthElement == null)
			{
				return null;
			}

			long stepLength;
			try
			{
				// stepLength must parse as a long, so '100' is accepted, while '0.1' or an empty
				// text prints an error and yields null.
				stepLength = java.lang.Long.parseLong(stepLengthElement.getTextTrim());
			}
			catch (java.lang.NumberFormatException)
			{
				java.lang.System.err.println("There was an error while parsing the 'stepLength' element.");
				return null;
			}

			string model = modelElement.getTextTrim();
			try
			{
				// The model path is used as written if it is readable, otherwise resolved against
				// the directory, and otherwise left unchanged.
				File f = new File(model);
				if (!f.canRead())
				{
					f = new File(directory, model);
					if (f.canRead())
					{
						model = f.toString();
					}
				}
			}
			catch (System.Exception)
			{
			}

			MatlabSimulatorInterface ret = new MatlabSimulatorInterface(model, stepLength);
			return ret;
		}
	}
}
