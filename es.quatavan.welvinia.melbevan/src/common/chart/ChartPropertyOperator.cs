/*
 * Takes property changes as an untyped source, a long time and a double value, and exposes an
 * untyped series object.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.common.chart
{
	public interface ChartPropertyOperator
	{
		void propertyChanged(object cps, long time, double value);

		object getXYSeries();
	}
}
