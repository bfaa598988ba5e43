/*
 * Produces normally distributed numbers. Each nextDouble call takes one standard Gaussian sample,
 * multiplies it by deviation and adds mean; nextFloat, nextInt and next each convert that single
 * double. The two fields are the only state, and the setters may change them at any time. equals
 * and hashCode compare those fields by value, so two generators with the same settings are equal
 * even though their outputs differ.
 */
namespace es.quatavan.welvinia.melbevan.abuilder
{
	using System;
	using System.Runtime.CompilerServices;

	using global::java.lang;
	using global::java.util;

	using global::IKVM.Attributes;

	/// <summary>
	/// Generator of Gaussian values with the configured mean and standard deviation.
	/// </summary>
	[Implements(new string[]{ "es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator" })]
	public class NormalNumericValueGenerator : global::java.lang.Object, es.quatavan.welvinia.melbevan.abuilder.NumericValueGenerator, es.quatavan.welvinia.melbevan.abuilder.ValueGenerator
	{
		// Multiplier applied to the standard sample, with no check on its sign; zero makes every
		// draw equal mean, and a negative value mirrors samples around mean.
		protected internal double deviation;

		// Offset added after scaling, so it is the centre of the produced values.
		protected internal double mean;

		// Parameter order is deviation first, then mean, so the parameterless form's this(1.0,
		// 0.0) yields the standard normal.
		[LineNumberTable(new byte[]{44, 136, 104, 136}), MethodImpl(MethodImplOptions.NoInlining)]
		public NormalNumericValueGenerator(double deviation, double mean)
		{
			// Goes through the virtual setters, so a subclass override of either one runs during
			// construction.
			setDeviationValue(deviation);
			setMeanValue(mean);
		}

		public virtual void setDeviationValue(double deviation)
		{
			this.deviation = deviation;
		}

		public virtual void setMeanValue(double mean)
		{
			this.mean = mean;
		}

		[LineNumberTable(new byte[]{63, 102, 104, 106, 170}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual double nextDouble()
		{
			global::java.util.Random random;
			// A fresh Random is seeded on every call, so runs cannot be reproduced and rapid calls
			// may be correlated.
			random = new global::java.util.Random();
			double value;
			value = random.nextGaussian();
			// Scales the standard normal sample; for example 0.5 * 2 + 10 = 11 with deviation 2
			// and mean 10.
			value *= deviation;
			value += mean;
			return value;
		}

		public virtual double getDeviationValue()
		{
			return deviation;
		}

		public virtual double getMeanValue()
		{
			return mean;
		}

		[LineNumberTable(new byte[]{33, 144}), MethodImpl(MethodImplOptions.NoInlining)]
		public NormalNumericValueGenerator()
			: this(1.0, 0.0)
		{
		}

		[LineNumberTable(130), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual float nextFloat()
		{
			// Narrowing to float drops precision, and a sample beyond float range becomes
			// infinity.
			return (float)nextDouble();
		}

		[LineNumberTable(142), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int nextInt()
		{
			// Rounds half up, and results far outside the int range are clamped to its limits.
			return (int)global::java.lang.Math.round(nextDouble());
		}

		[LineNumberTable(154), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object next()
		{
			// Boxes the sample, so callers using the general ValueGenerator interface receive a
			// java.lang.Double.
			return new global::java.lang.Double(nextDouble());
		}

		[LineNumberTable(new byte[]{160, 96, 132, 130, 136, 135, 255, 2, 69}), MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator)
			{
				es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator generator = (es.quatavan.welvinia.melbevan.abuilder.NormalNumericValueGenerator)@object;
				// Exact double comparison: a NaN field never matches, and 0.0 and -0.0 match here
				// even though their Double hash codes differ.
				return deviation == generator.getDeviationValue() && mean == generator.getMeanValue();
			}
			return false;
		}

		[LineNumberTable(new byte[]{160, 125, 130, 101, 152, 101, 152}), MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int result;
			result = 1;
			result *= 31;
			// Starts from 1 and multiplies by 31 before each term, combining deviation first and
			// then mean.
			result += new global::java.lang.Double(deviation).hashCode();
			result *= 31;
			result += new global::java.lang.Double(mean).hashCode();
			return result;
		}
	}
}
