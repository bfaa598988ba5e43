/*
 * A variable that holds exactly one current value and no history. Constructors seed the value from
 * the type's or property's default, and setValue normalises numbers for integer types. Every
 * transition query answers as if none exist, with empty lists or -1 for a lookup, while the
 * last-value accessors return the current value. Adding a transition only replaces the value with
 * what the transition binds to this variable.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using ListableType = es.quatavan.welvinia.melbevan.common.model.ListableType;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using Property = es.quatavan.welvinia.melbevan.common.model.Property;
	using Type = es.quatavan.welvinia.melbevan.common.model.Type;
	using AgentTypeImpl = es.quatavan.welvinia.melbevan.common.model.impl.AgentTypeImpl;
	using IntegerType = es.quatavan.welvinia.melbevan.common.model.IntegerType;
	using java.io;
	using java.lang;
	using java.util;
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;

    [Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.scene.PropertyVariable" })]
	public class OneValueVariable : Variable, PropertyVariable, Named, Comparable
	{
		public virtual object getValue()
		{
			return value;
		}

		[LineNumberTable(new byte[] { 69, 106, 136, 179, 167 }), MethodImpl(MethodImplOptions.NoInlining)]
		public OneValueVariable(string name, Type type) : base(name, type)
		{
			// A listable type supplies the initial value; any other type starts at null. setValue
			// is virtual, so a subclass override runs here, before that subclass's constructor
			// body.
			if (type is ListableType)
			{
				setValue(((ListableType)type).getDefaultValue());
			}
			else
			{
				setValue(null);
			}
		}

		[LineNumberTable(new byte[] { 160, 128, 144, 189, 167 }), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setValue(object value)
		{
			// For an integer base type, any non-null value must be a Number and is stored as a
			// Long, so an Integer 7 becomes Long 7; a non-Number value fails the cast. Null is
			// stored as is.
			if (value != null && getBaseType() is IntegerType)
			{
				this.value = new Long(((Number)value).longValue());
			}
			else
			{
                this.value = value;
			}
		}

		// Copies only the name and type from the other variable, not its value; the value restarts
		// at the type's default.
		[LineNumberTable(new byte[] { 57, 146 }), MethodImpl(MethodImplOptions.NoInlining)]
		public OneValueVariable(Variable variable) : this(variable.getName(), variable.getType())
		{
		}

		[LineNumberTable(new byte[] { 89, 111, 140 }), MethodImpl(MethodImplOptions.NoInlining)]
		public OneValueVariable(Property property) : base(property.getName(), property)
		{
			// The property serves as the variable's type, and its default value, passed through
			// setValue, becomes the starting value.
			setValue(property.getDefaultValue());
		}

		[LineNumberTable(new byte[] { 43, 136, 135 }), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal OneValueVariable()
		{
			value = null;
		}

		public override void resetTransicions()
		{
		}

		[LineNumberTable(157), MethodImpl(MethodImplOptions.NoInlining)]
		public override object getUltimValor()
		{
			return getValue();
		}

		// No history is kept, so the range arguments are ignored and each call returns a fresh
		// empty list; the other overloads below behave the same way.
		[LineNumberTable(162), MethodImpl(MethodImplOptions.NoInlining)]
		public override List getUltimsValors(int minim, int maxim)
		{
			return new ArrayList();
		}

		[LineNumberTable(167), MethodImpl(MethodImplOptions.NoInlining)]
		public override List getUltimsValors(int minim)
		{
			return new ArrayList();
		}

		[LineNumberTable(172), MethodImpl(MethodImplOptions.NoInlining)]
		public override object getUltimValor(List variables)
		{
			return getValue();
		}

		[LineNumberTable(179), MethodImpl(MethodImplOptions.NoInlining)]
		public override List getUltimsValors(int minim, int maxim, List variables)
		{
			return new ArrayList();
		}

		[LineNumberTable(188), MethodImpl(MethodImplOptions.NoInlining)]
		public override List getUltimsValors(int minim, List variables)
		{
			return new ArrayList();
		}

		[LineNumberTable(195), MethodImpl(MethodImplOptions.NoInlining)]
		public override List getValorsTransicio(int inici, int fi)
		{
			return new ArrayList();
		}

		[LineNumberTable(200), MethodImpl(MethodImplOptions.NoInlining)]
		public override List getTransicions(int inici, int fi)
		{
			return new ArrayList();
		}

		public override int buscarTransicio(int id)
		{
			// Returns -1 for every id, since no transitions are stored.
			return -1;
		}

		public override int numeroTransicions()
		{
			// Reports 1 while every transition list stays empty.
			return 1;
		}

		[LineNumberTable(new byte[] { 160, 103, 141 }), MethodImpl(MethodImplOptions.NoInlining)]
		public override void addTransicio(Transicio transicio)
		{
			// The transition's binding for this variable replaces the current value and is
			// normalised like any other setValue call; the transition itself is not kept.
			setValue(transicio.buscarBinding(this));
		}

		[LineNumberTable(226), MethodImpl(MethodImplOptions.NoInlining)]
		public override ListIterator getTransicions()
		{
			return new ArrayList().listIterator();
		}

        [HideFromJava]
        int global::System.IComparable.CompareTo(object obj)
        {
            // Bridges .NET IComparable to the Java-style compareTo, so .NET sorting orders these
            // variables the same way.
            return this.compareTo(obj);
        }

        protected internal object value;
	}
}
