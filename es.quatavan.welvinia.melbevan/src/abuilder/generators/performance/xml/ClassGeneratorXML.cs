using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml
{
	/// <summary>
	/// Saves and loads what every class generator has: its class name and package, as
	/// attributes, and the custom properties of the generators that hold some.
	/// </summary>
	public class ClassGeneratorXML
	{
		public const string CLASS_NAME = "className";
		public const string CLASS_PACKAGE = "classPackage";

		public static Element addProperties(Element root, ClassGenerator generator)
		{
			if (root == null || generator == null)
			{
				return null;
			}
			// A null name or package is left out; loading that element sets it back to null.
			if (generator.getClassName() != null)
			{
				root.setAttribute(CLASS_NAME, generator.getClassName());
			}
			if (generator.getClassPackage() != null)
			{
				root.setAttribute(CLASS_PACKAGE, generator.getClassPackage());
			}
			return root;
		}

		public static bool setProperties(ClassGenerator generator, Element root)
		{
			if (generator == null || root == null)
			{
				return false;
			}
			generator.setClassName(root.getAttributeValue(CLASS_NAME));
			generator.setClassPackage(root.getAttributeValue(CLASS_PACKAGE));
			return true;
		}

		/// <summary>
		/// Writes the custom properties of a generator as property type elements.
		/// </summary>
		public static Element addCustomProperties(Element root, Propertyable propertyable)
		{
			if (root == null || propertyable == null)
			{
				return root;
			}
			getTypeFormatter().addPropertiesToElement(root, propertyable);
			return root;
		}

		/// <summary>
		/// Reads the property type elements under root into the generator's custom properties.
		/// </summary>
		public static void setCustomProperties(Propertyable propertyable, Element root)
		{
			if (root == null || propertyable == null || propertyable.getProperties() == null)
			{
				return;
			}
			getTypeFormatter().extractPropertiesFromElement(root, propertyable);
		}

		protected internal static XMLTypeFormatter getTypeFormatter()
		{
			XMLEIDEModelFormatterFactory factory = new XMLEIDEModelFormatterFactory(MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
			return factory.getXMLTypeFormatter(null);
		}
	}
}
