using System;

using org.jdom;

using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.common.formatters
{
	/// <summary>
	/// Utility class extending the {@link DefaultXMLModelFormatter default XML
	/// model formatter} to represent and restore instances from their XML
	/// representatioon.
	/// </summary>
	/// <seealso cref="DefaultXMLModelFormatter" />
	public class XMLInstanceFormatter : DefaultXMLModelFormatter
	{
		/// <summary>
		/// Translates a factory model instance to its XML representation.
		/// 
		/// Remarks... value can be null
		/// </summary>
		/// <param name="instance"> factory model instance
		/// </param>
		/// <returns> XML representation of the given instance
		/// </returns>
		/// <seealso cref="XMLEIDEModelFormatter" />
		/// <seealso cref="buildElement(String)" />
		/// <seealso cref="setAttributeValue(Element, String, String) " />
		public virtual Element toElement(Object instance)
		{
			// A null value is written as an empty null tag, which toInstance turns back into null.
			if(instance == null)
			{
				return buildElement("NULL_INSTANCE_TAG");
			}
			// The specific kinds are checked before the plain-value case, because toClassName
			// rejects anything outside the six plain types.
			if(instance is DataTypeInstance)
			{
				return toElement((DataTypeInstance) instance);
			}
			if(instance is FunctionInstance)
			{
				return toElement((FunctionInstance) instance);
			}
			// Any java.util.List is written as a list element whose children are the items, each
			// serialized again through this method.
			if(instance is java.util.List)
			{
				return toElement((java.util.List) instance); 
			}
			// generic case: plain value
			String cname = toClassName(instance);
			String sval;
			// Strings are wrapped in double quotes so buildInstance can tell them apart and strip
			// exactly one quote from each end; a string holding quotes inside is kept as is.
			if(instance is String)
			{
			sval = "\"" + ((String) instance) + "\"";
			}
			else
			{
				sval = instance.ToString();
			}
			Element el = buildElement("INSTANCE_TAG");
			setAttributeValue(el, "CLASS_ATTRIBUTE", cname);
			return el.setText(sval);
			
			}
		/// <summary>
		/// Restores a factory model instance from its XML representation.
		/// </summary>
		/// <param name="element"> XML representation of a factory model instance
		/// </param>
		/// <returns> restored instance
		/// </returns>
		/// <exception cref="IllegalArgumentException">
		///             if <code>element</code> is <code>null</code> or unexpected
		/// </exception>
	public virtual object toInstance(Element element)
	{
		if (element == null)
		{
			String msg = properties.getValue("NULL_ELEMENT");
			throw new java.lang.IllegalArgumentException(msg);
		}
		// Each tag maps back to the kind that toElement(Object) wrote for it, so the two dispatch
		// tables must stay in step.
		if (equalsElementName(element, "NULL_INSTANCE_TAG"))
		{
			return null;
		}
		if (equalsElementName(element, "DATA_TYPE_INSTANCE_TAG"))
		{
			return toDataTypeInstance(element);
		}
		if (equalsElementName(element, "FUNCTION_INSTANCE_TAG"))
		{
			return toFunctionInstance(element);
		}
		if (equalsElementName(element, "LIST_INSTANCE_TAG"))
		{
			return toListInstance(element);
		}
		if (equalsElementName(element, "INSTANCE_TAG"))
		{
			// plain value
			String cname = getAttributeValue(element, "CLASS_ATTRIBUTE");
			// The text is trimmed before parsing, so a string value that begins or ends with
			// whitespace inside its quotes keeps it, but spaces outside the quotes are dropped.
			String sval = element.getTextTrim();
			return buildInstance(cname, sval);
		}
		// Any other element name is rejected, not skipped.
		String msg_1 = properties.getValue("UNEXPECTED_ELEMENT", new Object[]{element});
		throw new java.lang.IllegalArgumentException(msg_1);
	}
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="formatterFactory"> instance factory. </param>
		public XMLInstanceFormatter(XMLEIDEModelFormatterFactory formatterFactory) : base(formatterFactory)
		{
		}
		
		/// <summary>
		/// Translates a data type instance to its XML representation.
		/// 
		/// Remarks... value can be null
		/// </summary>
		/// <param name="instance"> data type instance
		/// </param>
		/// <returns> XML representation of the given instance
		/// </returns>
		/// <seealso cref="XMLEIDEModelFormatter" />
		/// <seealso cref="buildElement(String)" />
		/// <seealso cref="setAttributeValue(Element, String, String)" />
		public virtual Element toElement(DataTypeInstance instance)
		{
			if(instance == null)
			{
				return buildElement("NULL_INSTANCE_TAG");
			}
			Element el = buildElement("DATA_TYPE_INSTANCE_TAG");
			setAttributeValue(el, "NAME_ATTRIBUTE", instance.getName());
			
			String[] keys = instance.getElementKeys();
			for(int i = 0; i < keys.Length; i++)
			{
				Element ken = buildElement("DATA_TYPE_ELEMENT_INSTANCE_TAG");
				// A null key is written without a key attribute; on reload getAttributeValue
				// decides what that key becomes.
				if(keys[i] != null)
				{
					setAttributeValue(ken, "KEY_ATTRIBUTE", keys[i]);
				}
				Object val = instance.getElementValue(keys[i]);
				Element vel = toElement(val);
				ken.addContent(vel);
				el.addContent(ken);
			}
			return el;
		}
		
		/// <summary>
		/// Translates a function instance to its XML representation.
		/// 
		/// Remarks... value can be null
		/// </summary>
		/// <param name="instance"> function instance
		/// </param>
		/// <returns> XML representation of the given instance
		/// </returns>
		/// <seealso cref="XMLEIDEModelFormatter" />
		/// <seealso cref="buildElement(String)" />
		/// <seealso cref="setAttributeValue(Element, String, String)" />
		public virtual Element toElement(FunctionInstance instance)
		{
			if(instance == null)
			{
				return buildElement("NULL_INSTANCE_TAG");
			}
			Element el = buildElement("FUNCTION_INSTANCE_TAG");
			setAttributeValue(el, "NAME_ATTRIBUTE", instance.getName());
			// Arguments go out as a nested list element, so toFunctionInstance expects exactly one
			// child and reads it with toListInstance.
			java.util.List list;
			if(instance.getArguments() != null)
			{
				list = java.util.Arrays.asList(instance.getArguments());
			}
			else
			{
				// A null argument array is written as an empty list, not as a null tag, so a
				// function always reloads with a list child.
				list = java.util.Collections.EMPTY_LIST;
			}
			Element lel = toElement(list);
			el.addContent(lel);
			return el;
		}
		
		/// <summary>
		/// Translates a list (as a sequence of instances) to its XML
		/// representation.
		/// </summary>
		/// <param name="instance"> list of independent instances
		/// </param>
		/// <returns> XML representation of the given instance
		/// </returns>
		/// <seealso cref="XMLEIDEModelFormatter" />
		/// <seealso cref="buildElement(String)" />
		/// <seealso cref="setAttributeValue(Element, String, String)" />
		public virtual Element toElement(java.util.List instance)
		{
			if(instance == null)
			{
				return buildElement("NULL_INSTANCE_TAG");
			}
			Element el = buildElement("LIST_INSTANCE_TAG");
			if(!instance.isEmpty())
			{
				// Locks the list while reading it, so a synchronized list, such as the one built
				// by toListInstance, is not changed by another thread between size() and get(i).
				lock(instance)
				{
					int size = instance.size();
					for(int i = 0; i < size; i++)
					{
						Object val = instance.get(i);
						Element vel = toElement(val);
						el.addContent(vel);
					}
				}
			}
			return el;
		}
		
		/// <summary>
		/// Returns the factory model instance class name of a given instance.
		/// </summary>
		/// <param name="instance"> instance of one of the factory model instances
		/// </param>
		/// <returns> instance class name
		/// </returns>
		/// <exception cref="IllegalArgumentException">
		/// if <code>instance</code> is not a
		/// factory model instance. </exception>
		public virtual String toClassName(Object instance)
		{
			if(instance is java.lang.Boolean)
			{
				return properties.getValue("BOOLEAN_CLASS");
			}
			if(instance is java.lang.Double)
			{
				return properties.getValue("DOUBLE_CLASS");
			}
			if(instance is java.lang.Float)
			{
				return properties.getValue("FLOAT_CLASS");
			}
			if(instance is java.lang.Integer)
			{
				return properties.getValue("INTEGER_CLASS");
			}
			if(instance is java.lang.Long)
			{
				return properties.getValue("LONG_CLASS");
			}
			if(instance is String)
			{
				return properties.getValue("STRING_CLASS");
			}
			String msg = properties.getValue("UNKNOWN_INSTANCE", new Object[]{instance});
			throw new java.lang.IllegalArgumentException(msg);
		}
		
		/// <summary>
		/// Restores a data type instance from its XML representation.
		/// 
		/// Remarks... value can be null
		/// </summary>
		/// <param name="element"> XML representation of a factory model data type
		/// instance </param>
		/// <returns> restored data type instance
		/// </returns>
		/// <exception cref="IllegalArgumentException">
		///             if <code>element</code> is <code>null</code> or unexpected
		/// </exception>
		/// <seealso cref="XMLEIDEModelFormatter" />
		/// <seealso cref="getInstanceFactory()" />
		/// <seealso cref="getAttributeValue(Element, String)" />
		public virtual DataTypeInstance toDataTypeInstance(Element element)
		{
			if(element == null)
			{
				String msg = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(msg);
			}
			// A null tag gives back null here as well, matching what toElement(DataTypeInstance)
			// writes for null.
			if(equalsElementName(element, "NULL_INSTANCE_TAG"))
			{
				return null;
			}
			if(!equalsElementName(element, "DATA_TYPE_INSTANCE_TAG"))
			{
				String msg = properties.getValue("UNEXPECTED_DATA_TYPE_INSTANCE_ELEMENT", new Object[]{element});
				throw new java.lang.IllegalArgumentException(msg);
			}
			String name = getAttributeValue(element, "NAME_ATTRIBUTE");
			// The instance is built by name from the factory first, and its entries are filled in
			// afterwards in document order.
			DataTypeInstance inst = getInstanceFactory().buildDataTypeInstance(name);
			java.util.List kenList = getChildren(element, "DATA_TYPE_ELEMENT_INSTANCE_TAG");
			int size = kenList.size();
			for(int i = 0; i < size; i++)
			{
				Element ken = (Element) kenList.get(i);
				// Each data type entry must wrap exactly one value element, which may itself be a
				// null tag.
				if(ken.getChildren().size() != 1)
				{
					String msg = properties.getValue("UNEXPECTED_DATA_TYPE_ELEMENT_CHILDREN", new Object[]{ken.getChildren()});
					throw new java.lang.IllegalArgumentException(msg);
				}
				String key = getAttributeValue(ken, "KEY_ATTRIBUTE");
				Element vel = (Element) ken.getChildren().get(0);
				// Entry values go through the generic toInstance, so they can be nested records,
				// functions, lists or plain values.
				Object val = toInstance(vel);
				inst.setElementValue(key, val);
			}
			return inst;
		}
		
		/// <summary>
		/// Restores a function instance from its XML representation.
		/// 
		/// Remarks... value can be null
		/// </summary>
		/// <param name="element"> XML representation of a factory model function
		/// instance </param>
		/// <returns> restored function instance
		/// </returns>
		/// <exception cref="IllegalArgumentException">
		///             if <code>element</code> is <code>null</code> or unexpected
		/// </exception>
		/// <seealso cref="XMLEIDEModelFormatter" />
		/// <seealso cref="getInstanceFactory()" />
		/// <seealso cref="getAttributeValue(Element, String)" />
		public virtual FunctionInstance toFunctionInstance(Element element)
		{
			if (element == null)
			{
				String msg = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(msg);
			}
			if (equalsElementName(element, "NULL_INSTANCE_TAG"))
			{
				return null;
			}
			if (!equalsElementName(element, "FUNCTION_INSTANCE_TAG"))
			{
				String msg = properties.getValue("UNEXPECTED_FUNCTION_INSTANCE_ELEMENT", new Object[]{element});
				throw new java.lang.IllegalArgumentException(msg);
			}
			String name = getAttributeValue(element, "NAME_ATTRIBUTE");
			FunctionInstance inst = getInstanceFactory().buildFunctionInstance(name);
			java.util.List lel = element.getChildren();
			// A function element must have exactly one child, the list of arguments; none or
			// several are rejected.
			if (element.getChildren().size() != 1)
			{
				String msg = properties.getValue("UNEXPECTED_FUNCTION_CHILDREN", new Object[]{lel});
				throw new java.lang.IllegalArgumentException(msg);
			}
			Element li = (Element) lel.get(0);
			java.util.List list = toListInstance(li);
			// A null-tag child stands for no arguments; the function is then returned with none
			// added.
			if(list != null)
			{
				int size = list.size();
				for (int i = 0; i < size; i++)
				{
					inst.addArgument(list.get(i));
				}
			}
			return inst;
		}
		
		/// <summary>
		/// Restores a list (as a sequence of instances) from its XML
		/// representation.
		/// 
		/// Remarks... value can be null
		/// </summary>
		/// <param name="element"> XML representation of a factory model list instance
		/// </param>
		/// <returns> restored list instance
		/// </returns>
		/// <exception cref="IllegalArgumentException">
		///             if <code>element</code> is <code>null</code> or unexpected
		/// </exception>
		/// <seealso cref="XMLEIDEModelFormatter" />
		/// <seealso cref="getInstanceFactory()" />
		/// <seealso cref="getAttributeValue(Element, String)" />
		public virtual java.util.List toListInstance(Element element)
		{
			if(element == null)
			{
				String msg = properties.getValue("NULL_ELEMENT");
				throw new java.lang.IllegalArgumentException(msg);
			}
			if(equalsElementName(element, "NULL_INSTANCE_TAG"))
			{
				return null;
			}
			if(!equalsElementName(element, "LIST_INSTANCE_TAG"))
			{
				String msg = properties.getValue("UNEXPECTED_LIST_INSTANCE_ELEMENT", new Object[]{element});
				throw new java.lang.IllegalArgumentException(msg);
			}
			// Restored lists are synchronized, so serializing them again through
			// toElement(java.util.List) locks on the same monitor the list itself uses.
			java.util.List list = java.util.Collections.synchronizedList(new java.util.ArrayList(0));
			java.util.List lel = element.getChildren();
			int size = lel.size();
			for(int i = 0; i < size; i++)
			{
				Element vel = (Element) lel.get(i);
				Object val = toInstance(vel);
				list.add(val);
			}
			return list;
		}
		
		/// <summary>
		/// Restores a factory model instance from its XML representation.
		/// </summary>
		/// <param name="className"> class name of the instance
		/// </param>
		/// <param name="value"> value of the instance
		/// </param>
		/// <returns> restored instance </returns>
		/// <exception cref="IllegalArgumentException">
		///             if <code>value</code> is <code>null</code> or can not be
		///             valued as an instance of the given class </exception>
    public virtual object buildInstance(String className, String value)
    {
      // A missing text value cannot be parsed, so it is rejected before the class name is looked
      // at.
      if (value == null)
      {
        String msg = properties.getValue("UNKNOWN_INSTANCE_VALUE", new Object[]{className}); throw new java.lang.IllegalArgumentException(msg);
      }
      try
      {
        if(properties.getValue("BOOLEAN_CLASS").Equals(className))
        {
          return new java.lang.Boolean(value);
        }
        if(properties.getValue("DOUBLE_CLASS").Equals(className))
        {
          return new java.lang.Double(value);
        }
        if(properties.getValue("FLOAT_CLASS").Equals(className))
        {
          return new java.lang.Float(value);
        }
        if(properties.getValue("INTEGER_CLASS").Equals(className))
        {
          return new java.lang.Integer(value);
        }
        if(properties.getValue("LONG_CLASS").Equals(className))
        {
          return new java.lang.Long(value);
        }
        if(properties.getValue("STRING_CLASS").Equals(className))
        {
          // A string value must be at least two characters long and start and end with a double
          // quote; an empty string round-trips as the two-character text of two quotes.
          if((value.Length < 2) || (value[0] != '"') || (value[value.Length - 1] != '"'))
          {
            String msg = properties.getValue("BAD_STRING_FORMAT", new Object[]{value}); 
						throw new java.lang.IllegalArgumentException(msg);
          }
          return value.Substring(1, value.Length - 2);
        }
      }
      catch(Exception e)
      {
        // Any failure while parsing, such as a number format error or the bad string format above,
        // is rethrown as one IllegalArgumentException that carries the class name, the value and
        // the cause.
        throw new java.lang.IllegalArgumentException(properties.getValue("BAD_INSTANCE_VALUE", new Object[]{className, value, e}), e);
      }
			// Reached only when the class name matches none of the six known classes, including
			// when it is null.
			String msgm = properties.getValue("UNKNOWN_INSTANCE_CLASS", new Object[]{className, value});
			throw new java.lang.IllegalArgumentException(msgm);
		}
		
		protected internal virtual InstanceFactory getInstanceFactory()
		{
			return formatterFactory.getFactories().getInstanceFactory();
		}
		
		/// <summary>
		/// Returns whether the given element corresponds to an instance of any
		/// XML elements type.
		/// </summary>
		/// <param name="element"> XML representation of any factory model instance
		/// </param>
		/// <returns> whether the given element corresponds to an instance entity.
		/// </returns>
		public virtual bool isInstanceElement(Element element)
		{
			if(element == null)
			{
				return false;
			}
			// Covers the same five tags that toInstance accepts; a new kind of instance tag must
			// be added to both.
			return equalsElementName(element, "INSTANCE_TAG") || equalsElementName(element, "NULL_INSTANCE_TAG") || equalsElementName(element, "DATA_TYPE_INSTANCE_TAG") || equalsElementName(element, "FUNCTION_INSTANCE_TAG") || equalsElementName(element, "LIST_INSTANCE_TAG");
		}
	}
}
