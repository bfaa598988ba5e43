using XYSeries = org.jfree.data.xy.XYSeries;

namespace es.quatavan.welvinia.melbevan.common.chart
{
	public sealed class XYSeriesPropertyHelper
	{
		private XYSeriesPropertyHelper()
		{
		}

		/// <summary>
		/// Names the operator's series with the label, fills it from the values the operand
		/// already has and keeps it up to date with the operand's property. Returns the series
		/// (the caller adds it to the chart).
		/// </summary>
		public static object applyChartPropOperator(ChartView view, AbstractUnaryChartPropertyOperator chartOperator, string label)
		{
			XYSeries operand = chartOperator.getOperand();
			XYSeries result = (XYSeries) chartOperator.getXYSeries();
			result.setKey(label);
			for (int i = 0; i < operand.getItemCount(); i++)
			{
				chartOperator.propertyChanged(null, (long) operand.getX(i).doubleValue(), operand.getY(i).doubleValue());
			}
			ChartPropertySeries property = view.getController().getChartPropertySeriesOf(operand);
			if (property != null)
			{
				property.addOperator(chartOperator);
			}
			return result;
		}
	}
}
