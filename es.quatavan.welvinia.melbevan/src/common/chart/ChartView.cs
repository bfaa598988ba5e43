/*
 * Swing list renderers show chart views by title, mean-type numbers by localized text, and XY
 * series by key with their description as tooltip. Each renderer shows null as an empty cell and
 * throws IllegalArgumentException for any other type. A window listener ties a chart window to its
 * ChartController: when the window closes, the view is unregistered and each series in its first
 * collection is dropped from the controller's property series.
 */
using System;

namespace es.quatavan.welvinia.melbevan.common.chart
{
	
	
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
	using XYSeries = org.jfree.data.xy.XYSeries;
	using XYSeriesCollection = org.jfree.data.xy.XYSeriesCollection;
	
	[Serializable]
	public class ChartViewListCellRenderer : javax.swing.DefaultListCellRenderer
	{
		public override java.awt.Component getListCellRendererComponent(javax.swing.JList list, System.Object value, int index, bool isSelected, bool cellHasFocus)
		{
			isSelected = isSelected? true: false;
			cellHasFocus = cellHasFocus? true: false;
			// The base call applies the list's selection and focus colours; the text it derives
			// from value is replaced below.
			base.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
			
			if (value is ChartView)
			{
				ChartView chartView = (ChartView) value;
				this.setText(chartView.getTitle());
				this.setToolTipText(chartView.getTitle());
				return this;
			}
			// To avoid null's.
			if (value == null)
			{
				
				this.setText("");
				this.setToolTipText("");
				
				return this;
			}
			
			throw new java.lang.IllegalArgumentException("Only can render 'ChartView' instances , so it could not renderer '" + value + "'.");
		}
	}
	
	[Serializable]
	public class MeanTypeListCellRenderer : javax.swing.DefaultListCellRenderer
	{
		public MeanTypeListCellRenderer(java.util.Locale locale)
		{
			
			// Set the locale for the internationalization
			this.setLocale(locale);
		}

		protected internal virtual DoubleResourceBundle getLocalization()
		{
			try
			{
				// The bundle is rebuilt on every call, after its cache is cleared.
				DoubleResourceBundle.clearCache();
				return new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this), this.getLocale());
			}
			catch (java.util.MissingResourceException)
			{
				// No bundle for this renderer's locale, so the default bundle of the class is
				// loaded instead.
				DoubleResourceBundle.clearCache();
			    return new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
			}
		}
		
		public override java.awt.Component getListCellRendererComponent(javax.swing.JList list, System.Object value, int index, bool isSelected, bool cellHasFocus)
		{
			isSelected = isSelected? true: false;
			cellHasFocus = cellHasFocus? true: false;
			base.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
			
			if (value is java.lang.Number)
			{
				// Example: Integer 2 looks up "MEAN_TYPE_2_TEXT" and "MEAN_TYPE_2_TOOL_TIP_TEXT";
				// a Double 2.7 is truncated by intValue to the same keys.
				int mean_type_num = ((java.lang.Number) value).intValue();
				DoubleResourceBundle language = getLocalization();
				
				this.setText(language.getValue("MEAN_TYPE_" + mean_type_num + "_TEXT"));
				this.setToolTipText(language.getValue("MEAN_TYPE_" + mean_type_num + "_TOOL_TIP_TEXT"));
				
				return this;
			}
			// To avoid null's.
			if (value == null)
			{
				
				this.setText("");
				this.setToolTipText("");
				
				return this;
			}
			
			throw new java.lang.IllegalArgumentException("Only can render 'Number' instances , so it could not renderer '" + value + "'.");
		}
	}
	
	[Serializable]
	public class XYSeriesListCellRenderer : javax.swing.DefaultListCellRenderer
	{
		public override java.awt.Component getListCellRendererComponent(javax.swing.JList list, System.Object value, int index, bool isSelected, bool cellHasFocus)
		{
			isSelected = isSelected? true: false;
			cellHasFocus = cellHasFocus? true: false;
			base.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
			
			if (value is XYSeries)
			{
				XYSeries serie = (XYSeries) value;
				// The key goes through String.valueOf, so any key object becomes text.
				this.setText(java.lang.String.valueOf(serie.getKey()));
				this.setToolTipText(serie.getDescription());
				return this;
			}
			// To avoid null's.
			if (value == null)
			{
				
				this.setText("");
				this.setToolTipText("");
				
				return this;
			}
			
			throw new java.lang.IllegalArgumentException("Only can render 'XYSeries' instances , so it could not renderer '" + value + "'.");
		}
	}
	
	internal sealed class ChartViewDestroyWindowListener : java.awt.@event.WindowAdapter
	{
		internal ChartView enclosingInstance;

		internal ChartViewDestroyWindowListener(ChartView enclosingInstance)
		{
			this.enclosingInstance = enclosingInstance;
		}

		public override void  windowClosed(java.awt.@event.WindowEvent @event)
		{
			// The chart leaves the controller, and so do the property series it showed.
			ChartController controller = enclosingInstance.getController();
			// The view leaves the controller's list first; if it was the last one, the
			// controller's view list becomes null.
			controller.removeChartView(enclosingInstance);
			XYSeriesCollection collection = enclosingInstance.getSeriesCollection(0);
			// removedSeriesFromChart changes only the controller's own list and not this
			// collection, so the series count stays fixed during the loop.
			for (int i = 0; i < collection.getSeriesCount(); i++)
			{
				// Matching is by reference; once no property series remain, the controller's list
				// becomes null and a later addChartProperty starts a new one.
				controller.removedSeriesFromChart(collection.getSeries(i));
			}
		}
	}
}
