/*
 * Turns an 'ameliMAS' element into an AmeliMASInterface. It returns null when the element is null,
 * has another name, or lacks a configuration child.
 */
using System;
using java.io;
using org.jdom;
using es.quatavan.welvinia.melbevan.oms.mas.melbevan;

namespace es.quatavan.welvinia.melbevan.oms.xml
{
	public class XMLAmeliMASFormatter : Object
	{
		public const string ELEMENT_NAME = "ameliMAS";
		public const string CONFIGURATION = "configuration";

		public static AmeliMASInterface toAmeliMASInterface(Element element, File directory)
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

			Element configurationElement = element.getChild(CONFIGURATION);
			if (configurationElement == null)
			{
				return null;
			}

			string configuration = configurationElement.getTextTrim();
			try
			{
				// The configuration path is used as written if it is readable. Otherwise it is
				// resolved against the given directory, and it stays unchanged when neither path
				// is readable or File throws.
				File f = new File(configuration);
				if (!f.canRead())
				{
					f = new File(directory, configuration);
					if (f.canRead())
					{
						configuration = f.toString();
					}
				}
			}
			catch (System.Exception)
			{
			}

			return new AmeliMASInterface(configuration);
		}
	}
}
