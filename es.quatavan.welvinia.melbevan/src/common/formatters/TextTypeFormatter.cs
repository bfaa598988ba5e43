namespace es.quatavan.welvinia.melbevan.common.formatters
{
	using DefaultLocalable = es.quatavan.welvinia.renvilor.i18n.DefaultLocalable;
	using model = es.quatavan.welvinia.melbevan.common.model;

	/// <summary>
	/// Gives the text shown for a type in the editors: the name of a named type, the localized
	/// name of a basic type, and the element type of a listable one (marked when it is a list).
	/// </summary>
	public class TextTypeFormatter : DefaultLocalable
	{
		public TextTypeFormatter()
		{
		}

		public virtual string toText(model.Type type)
		{
			if (type == null)
			{
				return "";
			}
			if (type is model.NamedType && ((model.NamedType) type).getName() != null)
			{
				return ((model.NamedType) type).getName();
			}
			if (type is model.ListableType)
			{
				model.ListableType listable = (model.ListableType) type;
				string text = toText(listable.getType());
				return listable.isList() ? properties.getValue("LIST_OF", new object[]{text}) : text;
			}
			if (type is model.AgentType)
				return properties.getValue("AGENT_TYPE");
			if (type is model.RoleType)
				return properties.getValue("ROLE_TYPE");
			if (type is model.IdentifierType)
				return properties.getValue("IDENTIFIER_TYPE");
			if (type is model.StringType)
				return properties.getValue("STRING_TYPE");
			if (type is model.TimeType)
				return properties.getValue("TIME_TYPE");
			if (type is model.IntegerType)
				return properties.getValue("INTEGER_TYPE");
			if (type is model.FloatType)
				return properties.getValue("FLOAT_TYPE");
			if (type is model.BooleanType)
				return properties.getValue("BOOLEAN_TYPE");
			if (type is model.DataType)
				return properties.getValue("DATA_TYPE");
			if (type is model.FunctionType)
				return properties.getValue("FUNCTION_TYPE");
			if (type is model.ExtendedType)
				return properties.getValue("EXTENDED_TYPE");
			if (type is model.EnumerationType)
				return properties.getValue("ENUMERATION_TYPE");
			return java.lang.Object.instancehelper_toString(type);
		}

		/// <summary>
		/// An operation reads as its name and the types of its arguments, e.g. "move(Integer, String)".
		/// </summary>
		public virtual string toText(model.Operation operation)
		{
			if (operation == null)
			{
				return "";
			}
			java.lang.StringBuilder text = new java.lang.StringBuilder().append(operation.getName()).append("(");
			java.util.List arguments = operation.getArguments();
			for (int i = 0; arguments != null && i < arguments.size(); i++)
			{
				if (i > 0)
				{
					text.append(", ");
				}
				text.append(toText((model.Type) arguments.get(i)));
			}
			return text.append(")").toString();
		}
	}
}
