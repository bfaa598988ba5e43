/*
 * Produces random numbers spread evenly over a range held in two mutable bounds, which default to
 * 1.0 and 100.0. nextDouble is the single source of randomness, and nextFloat, nextInt and next
 * each convert its result. equals and hashCode depend only on the two bounds.
 */
namespace es.quatavan.welvinia.melbevan.abuilder
{
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using global::java.lang;

	[Implements(new string[] { "es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator" })]
	public class RandomNumericValueGenerator : Object, NumericValueGenerator
	{
		// Instance fields
		protected internal double lower;
		// Neither setter checks that lower is at most upper. If lower is greater than upper, the
		// formula in nextDouble still works but yields values in (upper, lower].
		protected internal double upper;

		// Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			35, 136, 104, 136
		})]
		public RandomNumericValueGenerator(double lower, double upper)
		{
			// The constructor goes through the virtual setters, so a subclass that overrides them
			// also sees the initial bounds.
			setLowerValue(lower);
			setUpperValue(upper);
		}

		// Instance Methods
		public virtual void setLowerValue(double lowerValue)
		{
			lower = lowerValue;
		}

		public virtual void setUpperValue(double upperValue)
		{
			upper = upperValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(104)]
		public virtual double nextDouble()
		{
			// Math.random is in [0, 1), so the result is in [lower, upper). For example, with 1.0
			// and 100.0 and a draw of 0.5, this gives 1 + 99 * 0.5 = 50.5.
			return lower + (upper - lower) * Math.random();
		}

		public virtual double getLowerValue()
		{
			return lower;
		}

		public virtual double getUpperValue()
		{
			return upper;
		}

		// Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			22, 148
		})]
		public RandomNumericValueGenerator()
			: this(1.0, 100.0)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(115)]
		public virtual float nextFloat()
		{
			return (float)nextDouble();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(126)]
		public virtual int nextInt()
		{
			// Math.round rounds half up, so 50.5 becomes 51. With the default bounds, draws just
			// below 100.0 round to 100, so ints from 1 to 100 can come back.
			return (int)Math.round(nextDouble());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(137)]
		public virtual object next()
		{
			return new Double(nextDouble());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 78, 132, 130, 136, 135, 255, 
			2, 69
		})]
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is RandomNumericValueGenerator)
			{
				RandomNumericValueGenerator other = (RandomNumericValueGenerator)@object;
				// Subclass instances also compare equal when their bounds match. The other
				// object's bounds are read through its getters.
				return lower == other.getLowerValue() && upper == other.getUpperValue();
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 107, 130, 101, 152, 101, 152
		})]
		public override int hashCode()
		{
			// The result works out to 961 + 31 * hash(lower) + hash(upper).
			int result = 1;
			result = 31 * result;
			int lowerBase = result;
			result = lowerBase + new Double(lower).hashCode();
			result = 31 * result;
			int upperBase = result;
			result = upperBase + new Double(upper).hashCode();
			return result;
		}

	}

}
