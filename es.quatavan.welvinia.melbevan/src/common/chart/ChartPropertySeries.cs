using XYSeries = org.jfree.data.xy.XYSeries;

namespace es.quatavan.welvinia.melbevan.common.chart
{
	/// <summary>
	/// The values a property took over time, as the series of a chart (key = property name).
	/// Operators attached to it get every new value too.
	/// </summary>
	public class ChartPropertySeries : java.lang.Object
	{
		protected internal string propertyName;
		protected internal XYSeries series;
		protected internal java.util.List operators = new java.util.ArrayList();

		public ChartPropertySeries(string propertyName)
		{
			this.propertyName = propertyName;
			this.series = new XYSeries(propertyName);
		}

		public virtual string getPropertyName()
		{
			return propertyName;
		}

		public virtual XYSeries getXYSeries()
		{
			return series;
		}

		public virtual void addOperator(ChartPropertyOperator chartOperator)
		{
			operators.add(chartOperator);
		}

		/// <summary>
		/// Adds the value the property took at the time and passes it on to the operators.
		/// </summary>
		public virtual void add(double time, double value)
		{
			series.add(time, value);
			for (int i = 0; i < operators.size(); i++)
			{
				((ChartPropertyOperator) operators.get(i)).propertyChanged(this, (long) time, value);
			}
		}
	}
}
