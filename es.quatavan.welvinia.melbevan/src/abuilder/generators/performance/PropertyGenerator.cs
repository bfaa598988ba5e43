/*
 * Builds source text for a list of custom properties: one field each, assignments of non-null
 * defaults, and a get/set pair. getType maps a property to a type name and sets shouldImportList
 * for list properties, so generatePropertiesImport runs it over every item before deciding on the
 * java.util import. The other generators cast every item to Property, which that method checks.
 */
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	/// <summary>
	/// Writes the code of the custom properties of a generated agent or scene class: one field
	/// per property, its initialization from the default value, and a get/set pair.
	/// </summary>
	public class PropertyGenerator : java.lang.Object
	{
		/// <summary>
		/// May be null; size() then gives 0, so the three text generators return empty strings.
		/// </summary>
		protected internal List customProperties;

		/// <summary>
		/// Set by getType and never cleared.
		/// </summary>
		protected internal bool shouldImportList;

		public PropertyGenerator(List customProperties)
		{
			this.customProperties = customProperties;
		}

		/// <summary>
		/// Adds the imports the property types need; false when a property is not a Property.
		/// </summary>
		public virtual bool generatePropertiesImport(Set imports)
		{
			if (customProperties == null)
			{
				return true;
			}
			int count = customProperties.size();
			for (int i = 0; i < count; i++)
			{
				object item = customProperties.get(i);
				if (!(item is Property))
				{
					// Returns at the first non-Property item without adding the import.
					return false;
				}
				// Called only to set shouldImportList; the type name is discarded.
				getType((Property)item);
			}
			if (shouldImportList)
			{
				imports.add("using java.util;");
			}
			return true;
		}

		public virtual string generatePropertyDeclarations()
		{
			StringBuilder buffer = new StringBuilder();
			for (int i = 0; i < size(); i++)
			{
				Property property = (Property)customProperties.get(i);
				buffer.append("\tprotected internal ").append(getType(property)).append(" ").append(property.getName()).append(";\n");
			}
			return buffer.toString();
		}

		public virtual string generatePropertyInitializations()
		{
			StringBuilder buffer = new StringBuilder();
			for (int i = 0; i < size(); i++)
			{
				Property property = (Property)customProperties.get(i);
				object value = property.getDefaultValue();
				if (value == null)
				{
					// A null default writes no assignment.
					continue;
				}
				buffer.append("\t\t").append(property.getName()).append(" = ").append(literal(getType(property), value)).append(";\n");
			}
			return buffer.toString();
		}

		public virtual string generatePropertySetsAndGets()
		{
			StringBuilder buffer = new StringBuilder();
			for (int i = 0; i < size(); i++)
			{
				Property property = (Property)customProperties.get(i);
				string name = property.getName();
				string type = getType(property);
				// For a long property named speed this gives getSpeed() and setSpeed(long speed),
				// whose body needs this. because the parameter shadows the field.
				string upperFirst = JavaGeneratorUtil.getJavaGeneratorUtilInstance().upperFirst(name);
				buffer.append("\tpublic virtual ").append(type).append(" get").append(upperFirst).append("()\n\t{\n\t\treturn ").append(name).append(";\n\t}\n\n");
				buffer.append("\tpublic virtual void set").append(upperFirst).append("(").append(type).append(" ").append(name).append(")\n\t{\n\t\tthis.").append(name).append(" = ").append(name).append(";\n\t}\n\n");
			}
			return buffer.toString();
		}

		protected internal virtual int size()
		{
			return customProperties == null ? 0 : customProperties.size();
		}

		/// <summary>
		/// The type of a property in the generated code: numbers and booleans as their plain
		/// types, lists as List, data types by their name, anything else as string.
		/// </summary>
		protected internal virtual string getType(es.quatavan.welvinia.melbevan.common.model.Type type)
		{
			// Checked first, so a list of integers becomes List, not long.
			if (type is ListableType && ((ListableType)type).isList())
			{
				shouldImportList = true;
				return "List";
			}
			if (type is IntegerType)
			{
				return "long";
			}
			if (type is FloatType)
			{
				return "double";
			}
			if (type is BooleanType)
			{
				return "bool";
			}
			if (type is DataType)
			{
				return ((Named)type).getName();
			}
			// A non-list wrapper resolves through its element type, e.g. one wrapping IntegerType
			// gives long; the self-check stops endless recursion.
			if (type is ListableType && ((ListableType)type).getType() != null && ((ListableType)type).getType() != type)
			{
				return getType(((ListableType)type).getType());
			}
			return "string";
		}

		protected internal virtual string literal(string type, object value)
		{
			string text = java.lang.Object.instancehelper_toString(value);
			if ("string".Equals(type))
			{
				// Backslashes are doubled before quotes are escaped, so a"b\ becomes "a\"b\\"
				// without doubling the added backslashes.
				return "\"" + java.lang.String.instancehelper_replace(java.lang.String.instancehelper_replace(text, "\\", "\\\\"), "\"", "\\\"") + "\"";
			}
			if ("bool".Equals(type))
			{
				// Lower-casing turns a printed True into true.
				return java.lang.String.instancehelper_toLowerCase(text);
			}
			if ("long".Equals(type) || "double".Equals(type))
			{
				return text;
			}
			// List and data-type names get null.
			return "null";
		}
	}
}
