/*
 * Hands out one fixed number on every request. The stored double is returned as is by nextDouble,
 * and nextFloat, nextInt and next all derive their result from nextDouble, so overriding
 * nextDouble in a subclass changes every variant. Two instances are equal when their stored values
 * compare equal with ==, and the hash is built from that same value.
 */
namespace es.quatavan.welvinia.melbevan.abuilder
{
	using System;
	using System.Runtime.CompilerServices;

	using global::java.lang;

	using global::IKVM.Attributes;

	[Implements(new string[]{ "es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator" })]
	public class ConstantNumericValueGenerator : global::java.lang.Object, es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator, es.quatavan.welvinia.melbevan.abuilder.ValueGenerator
	{
		// Set by the constructors or setConstantValue; it can be changed after construction, so
		// later calls return the new value.
		protected internal double constant;

		public virtual double nextDouble()
		{
			return constant;
		}

		public virtual double getConstantValue()
		{
			return constant;
		}

		[LineNumberTable(new byte[]{18, 136, 140}), MethodImpl(MethodImplOptions.NoInlining)]
		public ConstantNumericValueGenerator()
		{
			// Without an argument the generator yields 1.0.
			constant = 1f;
		}

		[LineNumberTable(new byte[]{28, 136, 137}), MethodImpl(MethodImplOptions.NoInlining)]
		public ConstantNumericValueGenerator(double value)
		{
			constant = value;
		}

		[LineNumberTable(105), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual float nextFloat()
		{
			return (float)nextDouble();
		}

		[LineNumberTable(115), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int nextInt()
		{
			// Math.round rounds half up to a long, so 2.5 gives 3 and -2.5 gives -2, and the long
			// is then narrowed to int.
			return (int)global::java.lang.Math.round(nextDouble());
		}

		[LineNumberTable(125), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object next()
		{
			// Boxes the value in a java.lang.Double so callers that only know the ValueGenerator
			// contract get an object.
			return new global::java.lang.Double(nextDouble());
		}

		public virtual void setConstantValue(double constant)
		{
			this.constant = constant;
		}

		[LineNumberTable(new byte[]{109, 132, 130, 136, 135, 207}), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator)
			{
				es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator generator = (es.quatavan.welvinia.melbevan.abuilder.ConstantNumericValueGenerator)@object;
				// Reads the other side through getConstantValue, so an override of that getter in
				// a subclass takes part in the comparison.
				return constant == generator.getConstantValue();
			}
			return false;
		}

		[LineNumberTable(new byte[]{160, 73, 130, 101, 152}), MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int result;
			result = 1;
			result *= 31;
			// 31 plus the hash of the Double; for 1.0 that hash is 1072693248, giving 1072693279.
			result += new global::java.lang.Double(constant).hashCode();
			return result;
		}
	}
}
