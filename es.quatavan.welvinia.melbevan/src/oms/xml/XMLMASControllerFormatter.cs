/*
 * Builds a MASController from a 'mas' element. Its 'ameliMAS' child is parsed by
 * XMLAmeliMASFormatter, and a controller is returned only when that child yields an interface;
 * otherwise the result is null.
 */
using System;
using java.io;
using org.jdom;
using es.quatavan.welvinia.melbevan.oms.mas.melbevan;
using es.quatavan.welvinia.melbevan.oms.simulator.ejs;
using es.quatavan.welvinia.melbevan.oms.simulator.matlab;

namespace es.quatavan.welvinia.melbevan.oms.xml
{
	public class XMLMASControllerFormatter : Object
	{
		public const string ELEMENT_NAME = "mas";
		public const string PROPERTY = "property";
		public const string PROPERTY_NAME = "name";
		public const string PROPERTY_VALUE = "value";

		public static MASController toMASController(Element element, File directory)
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

			AmeliMASInterface mas = null;

			Element ameliMASElement = element.getChild(XMLAmeliMASFormatter.ELEMENT_NAME);
			if (ameliMASElement != null)
			{
				mas = XMLAmeliMASFormatter.toAmeliMASInterface(ameliMASElement, directory);
			}

			if (mas != null)
			{
                // Each 'property' child with both 'name' and 'value' texts sets an initial
                // property parsed as a Double, so name 'speed' and value '2.5' give
                // setInitialProperty("speed", 2.5). A property missing either part is skipped. A
                // non-numeric value prints a stack trace and is skipped without stopping the loop.
                java.util.List properties = element.getChildren(PROPERTY);
				java.util.Iterator it = properties.iterator();
				while (it.hasNext())
				{
					Element propertyElement = (Element) it.next();
					string propertyName = propertyElement.getChildTextTrim(PROPERTY_NAME);
					string propertyValue = propertyElement.getChildTextTrim(PROPERTY_VALUE);
					if ((propertyName != null) & (propertyValue != null))
					{
						try
						{
							mas.setInitialProperty(propertyName, new java.lang.Double(propertyValue));
						}
						catch (java.lang.NumberFormatException e)
						{
							e.printStackTrace();
						}
					}
				}

				// The initial properties are all applied before the interface is handed to the
				// controller.
				MASController controller = new MASController();
				controller.setMASInterface(mas);

				return controller;
			}
			else
			{
				return null;
			}
		}
	}
}
