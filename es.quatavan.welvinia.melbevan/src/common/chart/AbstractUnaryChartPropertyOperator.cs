using XYSeries = org.jfree.data.xy.XYSeries;

namespace es.quatavan.welvinia.melbevan.common.chart
{
	/// <summary>
	/// A series computed from one operand series: each operand value (its absolute value when the
	/// operator is absolute) goes through the operator, and the result is added at the same time.
	/// </summary>
	public abstract class AbstractUnaryChartPropertyOperator : java.lang.Object, ChartPropertyOperator
	{
		protected internal XYSeries operand;
		protected internal bool absolute;
		protected internal XYSeries result;

		protected internal AbstractUnaryChartPropertyOperator(XYSeries operand, bool absolute)
		{
			this.operand = operand;
			this.absolute = absolute;
			this.result = new XYSeries(operand.getKey());
		}

		public virtual XYSeries getOperand()
		{
			return operand;
		}

		public virtual bool isAbsolute()
		{
			return absolute;
		}

		public virtual object getXYSeries()
		{
			return result;
		}

		public virtual void propertyChanged(object cps, long time, double value)
		{
			result.add(time, apply(absolute ? System.Math.Abs(value) : value));
		}

		/// <summary>
		/// Returns the result after the next operand value.
		/// </summary>
		protected internal abstract double apply(double value);
	}

	/// <summary>Smallest value so far.</summary>
	public class MinimumOperator : AbstractUnaryChartPropertyOperator
	{
		protected internal double minimum = double.PositiveInfinity;

		public MinimumOperator(XYSeries operand, bool absolute) : base(operand, absolute)
		{
		}

		protected internal override double apply(double value)
		{
			return minimum = System.Math.Min(minimum, value);
		}
	}

	/// <summary>Largest value so far.</summary>
	public class MaximumOperator : AbstractUnaryChartPropertyOperator
	{
		protected internal double maximum = double.NegativeInfinity;

		public MaximumOperator(XYSeries operand, bool absolute) : base(operand, absolute)
		{
		}

		protected internal override double apply(double value)
		{
			return maximum = System.Math.Max(maximum, value);
		}
	}

	/// <summary>Sum of the values so far.</summary>
	public class AccumulativeOperator : AbstractUnaryChartPropertyOperator
	{
		protected internal double sum;

		public AccumulativeOperator(XYSeries operand, bool absolute) : base(operand, absolute)
		{
		}

		protected internal override double apply(double value)
		{
			return sum += value;
		}
	}

	/// <summary>
	/// Mean of the values so far: arithmetic (0), geometric (1), harmonic (2) or quadratic (3).
	/// </summary>
	public class MeanOperator : AbstractUnaryChartPropertyOperator
	{
		public const int ARITHMETIC = 0;
		public const int GEOMETRIC = 1;
		public const int HARMONIC = 2;
		public const int QUADRATIC = 3;

		protected internal int meanType;
		protected internal int count;
		protected internal double accumulated;

		public MeanOperator(XYSeries operand, bool absolute, int meanType) : base(operand, absolute)
		{
			this.meanType = meanType;
		}

		protected internal override double apply(double value)
		{
			count++;
			switch (meanType)
			{
				case GEOMETRIC:
					accumulated += System.Math.Log(value);
					return System.Math.Exp(accumulated / count);
				case HARMONIC:
					accumulated += 1 / value;
					return count / accumulated;
				case QUADRATIC:
					accumulated += value * value;
					return System.Math.Sqrt(accumulated / count);
				default:
					accumulated += value;
					return accumulated / count;
			}
		}
	}
}
