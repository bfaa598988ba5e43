/*
 * Helpers for reading and writing model objects as JDOM XML. Each element and attribute name is
 * looked up by a logical key in the inherited properties instead of being written literally.
 * Subclasses build elements and set attributes through these helpers when writing, and read
 * attributes, children and text through them when reading. They can also find an already parsed
 * named component in a list by type and name. The formatter factory is only stored and returned
 * here.
 */
using System;
using es.quatavan.welvinia.renvilor.i18n;

namespace es.quatavan.welvinia.melbevan.common.formatters
{
	public class DefaultXMLModelFormatter : DefaultLocalable
	{
		protected internal XMLEIDEModelFormatterFactory formatterFactory;

		public virtual void setFormatterFactory(XMLEIDEModelFormatterFactory formatterFactory)
		{
			this.formatterFactory = formatterFactory;
		}

		protected internal virtual string getAttributeValue(org.jdom.Element element, string key)
		{
			// Gives null when the element has no such attribute, and the typed readers below pass
			// that on to their parsers.
			return element.getAttributeValue(this.properties.getValue(key));
		}

		protected internal virtual org.jdom.Element buildElement(string key)
		{
			return new org.jdom.Element(this.properties.getValue(key));
		}

		public DefaultXMLModelFormatter(XMLEIDEModelFormatterFactory formatterFactory)
		{
			this.setFormatterFactory(formatterFactory);
		}

		public virtual XMLEIDEModelFormatterFactory getFormatterFactory()
		{
			return this.formatterFactory;
		}

		protected internal virtual bool getAttributeBooleanValue(org.jdom.Element element, string key)
		{
			string attributeValue = this.getAttributeValue(element, key);
			// Only a case-insensitive "true" gives true. Null or any other text gives false.
			return java.lang.Boolean.parseBoolean(attributeValue);
		}

		protected internal virtual int getAttributeIntValue(org.jdom.Element element, string key)
		{
			string attributeValue = this.getAttributeValue(element, key);
			// A missing attribute or non-numeric text makes parseInt throw NumberFormatException
			// instead of returning a default.
			return java.lang.Integer.parseInt(attributeValue);
		}

		protected internal virtual org.jdom.Element setAttributeValue(org.jdom.Element element, string key, string value)
		{
			// A null value leaves the element unchanged, so an optional field simply produces no
			// attribute.
			if (value != null)
			{
				return element.setAttribute(this.properties.getValue(key), value);
			}
			return element;
		}

		protected internal virtual org.jdom.Element setAttributeValue(org.jdom.Element element, string key, bool value)
		{
			return element.setAttribute(this.properties.getValue(key), java.lang.String.valueOf(value));
		}

		protected internal virtual org.jdom.Element setAttributeValue(org.jdom.Element element, string key, int value)
		{
			return element.setAttribute(this.properties.getValue(key), java.lang.String.valueOf(value));
		}

		protected internal virtual org.jdom.Element buildElement(string key, string text)
		{
			org.jdom.Element element = this.buildElement(key);
			element.setText(text);
			return element;
		}

		protected internal virtual string getChildTextTrim(org.jdom.Element element, string key)
		{
			return element.getChildTextTrim(this.properties.getValue(key));
		}

		protected internal virtual org.jdom.Element getChild(org.jdom.Element element, string key)
		{
			return element.getChild(this.properties.getValue(key));
		}

		protected internal virtual java.util.List getChildren(org.jdom.Element element, string key)
		{
			return element.getChildren(this.properties.getValue(key));
		}

		protected internal virtual bool equalsElementName(org.jdom.Element element, string key)
		{
			// A null key or element counts as no match rather than failing.
			if (key == null || element == null)
			{
				return false;
			}
			return java.lang.String.instancehelper_equals(this.properties.getValue(key), element.getName());
		}

		protected internal virtual es.quatavan.welvinia.melbevan.common.model.Named searchNamed(string name, java.lang.Class clazz, java.util.List components)
		{
			if (components == null)
			{
				return null;
			}
			// The list lock keeps the size and indexed reads consistent with writers using a
			// synchronized list.
			lock (components)
			{
				int size = components.size();
				for (int i = 0; i < size; i++)
				{
					// Every entry must be a Named, or the cast throws.
					es.quatavan.welvinia.melbevan.common.model.Named named = (es.quatavan.welvinia.melbevan.common.model.Named)components.get(i);
					// Returns the first entry of the requested class whose name equals name. A
					// null name matches only an entry whose name is also null.
					if (clazz.isInstance(named) && ((name != null && java.lang.String.instancehelper_equals(name, named.getName())) || (name == null && named.getName() == null)))
					{
						return named;
					}
				}
			}
			return null;
		}

		protected internal virtual bool equalsToProperty(string key, string value)
		{
			return java.lang.String.instancehelper_equals(this.properties.getValue(key), value);
		}
	}
}
