namespace es.quatavan.welvinia.melbevan.common.model.impl
{
	using System;

	/// <summary>
	/// Builds the values of the ontology types: data type instances, function instances, the
	/// default value of a type and deep copies of values.
	/// </summary>
	public class InstanceFactoryImpl : java.lang.Object, InstanceFactory
	{
		/// <summary>
		/// The unique instance of the factory
		/// </summary>
		private static InstanceFactoryImpl instance = null;

		protected internal InstanceFactoryImpl() : base()
		{
		}

		/// <summary>
		/// Returns the unique instance of the factory
		/// </summary>
		public static InstanceFactory getInstanceFactory()
		{
			if (instance == null)
			{
				instance = new InstanceFactoryImpl();
			}
			return instance;
		}

		public virtual DataTypeInstance buildDataTypeInstance()
		{
			return new DataTypeInstanceImpl();
		}

		public virtual DataTypeInstance buildDataTypeInstance(String name)
		{
			return new DataTypeInstanceImpl(name);
		}

		public virtual FunctionInstance buildFunctionInstance()
		{
			return new FunctionInstanceImpl();
		}

		public virtual FunctionInstance buildFunctionInstance(String name)
		{
			return new FunctionInstanceImpl(name);
		}

		public virtual FunctionInstance buildFunctionInstance(String name, java.util.List arguments)
		{
			return new FunctionInstanceImpl(name, arguments);
		}

		/// <summary>
		/// Builds the value a type gives when nothing else is said: a data type instance holding a
		/// copy of the default value of every element, a function instance holding a copy of the
		/// default value of every argument, a copy of the default value of a listable type (an
		/// empty list for a list without one), and null for the other types.
		/// </summary>
		public virtual object buildDefaultInstanceOf(es.quatavan.welvinia.melbevan.common.model.Type type)
		{
			if (type is DataType)
			{
				DataType dataType = (DataType)type;
				DataTypeInstance result = buildDataTypeInstance(dataType.getName());
				String[] keys = dataType.getKeys();
				for (int i = 0; i < keys.Length; i++)
				{
					DataTypeElement element = dataType.getElement(keys[i]);
					result.setElementValue(keys[i], (element != null) ? buildCopyOf(element.getDefaultValue()) : null);
				}
				return result;
			}
			if (type is FunctionType)
			{
				FunctionType functionType = (FunctionType)type;
				FunctionInstance result = buildFunctionInstance(functionType.getName());
				java.util.List arguments = functionType.getArguments();
				if (arguments != null)
				{
					object[] array = arguments.toArray();
					for (int i = 0; i < array.Length; i++)
					{
						ListableType argument = (ListableType)array[i];
						result.addArgument(buildCopyOf(argument.getDefaultValue()));
					}
				}
				return result;
			}
			if (type is ListableType)
			{
				ListableType listable = (ListableType)type;
				object value = buildCopyOf(listable.getDefaultValue());
				if (value == null && listable.isList())
				{
					value = new java.util.ArrayList();
				}
				return value;
			}
			return null;
		}

		/// <summary>
		/// Copies a value deeply: data type instances, function instances and lists are built
		/// again with copies of what they hold; other values (strings, numbers, booleans) cannot
		/// change and are returned as they are.
		/// </summary>
		public virtual object buildCopyOf(object value)
		{
			if (value is DataTypeInstance)
			{
				DataTypeInstance source = (DataTypeInstance)value;
				DataTypeInstance copy = buildDataTypeInstance(source.getName());
				String[] keys = source.getElementKeys();
				for (int i = 0; i < keys.Length; i++)
				{
					copy.setElementValue(keys[i], buildCopyOf(source.getElementValue(keys[i])));
				}
				return copy;
			}
			if (value is FunctionInstance)
			{
				FunctionInstance source = (FunctionInstance)value;
				FunctionInstance copy = buildFunctionInstance(source.getName());
				object[] arguments = source.getArguments();
				for (int i = 0; i < arguments.Length; i++)
				{
					copy.addArgument(buildCopyOf(arguments[i]));
				}
				return copy;
			}
			if (value is java.util.List)
			{
				object[] elements = ((java.util.List)value).toArray();
				java.util.ArrayList copy = new java.util.ArrayList(elements.Length);
				for (int i = 0; i < elements.Length; i++)
				{
					copy.add(buildCopyOf(elements[i]));
				}
				return copy;
			}
			return value;
		}
	}
}
