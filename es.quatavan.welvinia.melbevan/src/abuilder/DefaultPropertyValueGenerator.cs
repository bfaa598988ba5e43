/*
 * Supplies values for a named property by delegating to a wrapped ValueGenerator. next forwards to
 * that generator, or returns null when none is set. The name belongs to the base class, and
 * equality and hashing combine the base class result with the wrapped generator. toString shows
 * the name and the wrapped generator's class name without its package.
 */
namespace es.quatavan.welvinia.melbevan.abuilder
{
	using System.Runtime.CompilerServices;

	using global::java.lang;

	using global::IKVM.Attributes;

	public class DefaultPropertyValueGenerator : es.quatavan.welvinia.melbevan.abuilder.AbstractPropertyValueGenerator
	{
		/// <summary>
		/// May be null, and each member checks for that before using it.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.abuilder.ValueGenerator properties;

		[LineNumberTable(new byte[]{42, 105, 135}), MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultPropertyValueGenerator(string name, es.quatavan.welvinia.melbevan.abuilder.ValueGenerator generator)
			: base(name)
		{
			// Goes through the virtual setter, so a subclass override of setProperties also runs
			// during construction.
			setProperties(generator);
		}

		public virtual void setProperties(es.quatavan.welvinia.melbevan.abuilder.ValueGenerator properties)
		{
			this.properties = properties;
		}

		[LineNumberTable(new byte[]{160, 78, 131, 130, 136, 205}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equalsProperties(es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator generator)
		{
			if (generator == null)
			{
				return false;
			}
			// Two generators that both lack a wrapped generator count as having equal properties.
			if (properties == null)
			{
				return generator.getProperties() == null;
			}
			// Compares with the wrapped generator's own equals, so a ConstantNumericValueGenerator
			// matches another one holding the same number.
			return global::java.lang.Object.instancehelper_equals(properties, generator.getProperties());
		}

		public virtual es.quatavan.welvinia.melbevan.abuilder.ValueGenerator getProperties()
		{
			return properties;
		}

		/// <summary>
		/// No name and no wrapped generator, so next returns null until setProperties is called.
		/// </summary>
		[LineNumberTable(new byte[]{19, 136}), MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultPropertyValueGenerator()
			: this(null, null)
		{
		}

		[LineNumberTable(new byte[]{30, 136}), MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultPropertyValueGenerator(string name)
			: this(name, null)
		{
		}

		[LineNumberTable(new byte[]{56, 136, 142}), MethodImpl(MethodImplOptions.NoInlining)]
		public override object next()
		{
			if (properties != null)
			{
				return properties.next();
			}
			return null;
		}

		[LineNumberTable(new byte[]{85, 102, 136, 141, 108, 136, 113, 113, 136}), MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			global::java.lang.StringBuffer stringBuffer;
			stringBuffer = new global::java.lang.StringBuffer();
			if (name != null)
			{
				stringBuffer.append(name);
			}
			// The colon is written even when a part is missing, so with no name and no generator
			// the text is just ":".
			stringBuffer.append(":");
			if (properties != null)
			{
				string text;
				text = global::java.lang.Object.instancehelper_getClass(properties).toString();
				// Class.toString gives text such as "class a.b.Foo". Cutting after the last '.'
				// (char 46) leaves "Foo". With no dot, lastIndexOf returns -1 and the whole text
				// is kept.
				text = global::java.lang.String.instancehelper_substring(text, global::java.lang.String.instancehelper_lastIndexOf(text, 46) + 1);
				stringBuffer.append(text);
			}
			return stringBuffer.toString();
		}

		[LineNumberTable(new byte[]{112, 132, 130, 209, 135, 202}), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			// The inherited state must match before the wrapped generators are compared.
			if (@object is es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator && base.equals(@object))
			{
				es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator generator = (es.quatavan.welvinia.melbevan.abuilder.DefaultPropertyValueGenerator)@object;
				return equalsProperties(generator);
			}
			return false;
		}

		[LineNumberTable(new byte[]{160, 104, 135, 101, 136, 174}), MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int result;
			result = base.hashCode();
			result *= 31;
			if (properties != null)
			{
				// A missing wrapped generator adds nothing, so the result is then 31 times the
				// base hash.
				result += global::java.lang.Object.instancehelper_hashCode(properties);
			}
			return result;
		}
	}
}
