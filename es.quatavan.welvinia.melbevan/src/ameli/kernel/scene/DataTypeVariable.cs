/*
 * Exposes one element of a data type instance, held by another variable, as a variable of its own.
 * The element's type is worked out once, in the constructor. Reads and writes go through the
 * underlying variable's current value on every call, so nothing is cached.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using es.quatavan.welvinia.melbevan.common.model;
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;

	/// <summary>
	/// The field "key" of a variable whose type is a data type: reads and writes that element of the
	/// variable's data type instance. Named "variable.key".
	/// </summary>
	public class DataTypeVariable : Variable, PropertyVariable
	{
		protected internal Variable variable;

		protected internal string key;

		public DataTypeVariable(Variable variable, string key) : base(variable.getName() + "." + key, elementType(variable.getType(), key))
		{
			this.variable = variable;
			this.key = key;
		}

		protected internal static Type elementType(Type type, string key)
		{
			// Unwraps listable types until a data type is reached, so a list of lists of a data
			// type still gives that data type's element; if no data type is found, the type is
			// null.
			while (!(type is DataType) && type is ListableType)
			{
				type = ((ListableType) type).getType();
			}
			return type is DataType ? (Type) ((DataType) type).getElement(key) : null;
		}

		protected internal virtual DataTypeInstance getInstance()
		{
			// A property variable gives its live value, and a plain variable gives its last value.
			// Anything that is not a data type instance gives null, so reads return null and
			// writes do nothing.
			object v = variable is PropertyVariable ? ((PropertyVariable) variable).getValue() : variable.getUltimValor();
			return v as DataTypeInstance;
		}

		public virtual object getValue()
		{
			DataTypeInstance instance = getInstance();
			return instance != null ? instance.getElementValue(key) : null;
		}

		public virtual void setValue(object value)
		{
			DataTypeInstance instance = getInstance();
			if (instance != null) instance.setElementValue(key, value);
		}

		public override object getUltimValor() { return getValue(); }

		public override object getUltimValor(java.util.List variables) { return getValue(); }
	}
}
