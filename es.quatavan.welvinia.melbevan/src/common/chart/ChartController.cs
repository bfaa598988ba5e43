using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.common.chart
{
	
	using java.util;
	
	/// <seealso cref="ChartView"/>
	/// <seealso cref="ChartPropertySeries"/>
	public class ChartController
	{
		
		/// <summary>
		/// True only when the list exists and holds at least one view, because the list is set to
		/// null rather than left empty once its last view is removed.
		/// </summary>
		virtual public bool hasChartViews()
		{
			object tmpGeneratedAssignment = views;
			return tmpGeneratedAssignment != null && !views.isEmpty();
		}
		
		/// <summary>
		/// A new chart named after the property it shows; the property series goes into it when it
		/// is selected.
		/// </summary>
		virtual public object addNewChartView(System.String title)
		{
			ChartView view = new ChartView(title, this);
			if (views == null)
				views = new ArrayList();
			views.add(view);
			addChartProperty(title);
			return view;
		}

		/// <summary>
		/// Returns the series of the property, registering a new one the first time; a series in
		/// no chart yet goes into the chart selected next.
		/// </summary>
		virtual public object addChartProperty(System.String propertyName)
		{
			if (propertySeries == null)
				propertySeries = java.util.Collections.synchronizedList(new ArrayList());
			lock (propertySeries)
			{
				int n = propertySeries.size();
				for (int i = 0; i < n; i++)
				{
					ChartPropertySeries p = (ChartPropertySeries) propertySeries.get(i);
					if (p.getPropertyName().Equals(propertyName))
						return p;
				}
				ChartPropertySeries series = new ChartPropertySeries(propertyName);
				propertySeries.add(series);
				return series;
			}
		}

		/// <summary>
		/// Shows the chart and puts into it the property series that are in no chart yet.
		/// </summary>
		public virtual void setSelectedChart(ChartView view)
		{
			if (propertySeries != null)
			{
				lock (propertySeries)
				{
					int n = propertySeries.size();
					for (int i = 0; i < n; i++)
					{
						ChartPropertySeries p = (ChartPropertySeries) propertySeries.get(i);
						if (getChartViewOf(p.getXYSeries()) == null)
							view.getSeriesCollection(0).addSeries(p.getXYSeries());
					}
				}
			}
			view.show();
		}

		/// <summary>
		/// The property series whose values the given series holds, or null.
		/// </summary>
		public virtual ChartPropertySeries getChartPropertySeriesOf(org.jfree.data.xy.XYSeries series)
		{
			if (propertySeries != null)
			{
				lock (propertySeries)
				{
					int n = propertySeries.size();
					for (int i = 0; i < n; i++)
					{
						ChartPropertySeries p = (ChartPropertySeries) propertySeries.get(i);
						if (p.getXYSeries() == series)
							return p;
					}
				}
			}
			return null;
		}
		
		/// <summary> Returns number of "ChartView" elements currently registered in the 
		/// chart controller.
		/// 
		/// </summary>
		/// <returns> Number of "ChartView" elements currently registered in the 
		/// chart controller.
		/// </returns>
		/// <seealso cref="ChartView"/>
		virtual public int getChartViewCount()
		{
			// A null list means no view has been registered, or all of them have been removed, so
			// the count is zero.
			if (views == null)
			{
				
				return 0;
			}
			return views.size();
		}
		
		/// <summary> Returns a specific "ChartView" of the list of registered elements in the 
		/// chart controller.<br>
		/// <br>
		/// The element must it conforms within index:<br>
        /// 0 =&lt; index =&lt; [getChartViewCount()] - 1
		/// 
		/// </summary>
		/// <param name="index">Index
		/// 
		/// </param>
		/// <returns> "ChartView" of the registered list in the chart controller.
		/// 
		/// </returns>
		/// <seealso cref="ChartView"/>
		virtual public object getChartView(int index)
		{
			// Returns null both when nothing is registered and when the index is out of range, so
			// callers cannot tell these cases apart from the result alone.
			if (views == null)
			{
				
				return null;
			}
			try
			{
				return (ChartView) views.get(index);
			}
			catch (java.lang.IndexOutOfBoundsException)
			{
				return null;
			}
		}
		
		/// <summary> Gets the "ChartView" which contains the specified series as a second 
		/// depth child.
		/// 
		/// </summary>
		/// <param name="series">Series as a second depth child of "ChartView" to search.
		/// </param>
		/// <returns> The "ChartView" found or null.
		/// </returns>
		virtual public object getChartViewOf(object series)
		{
			if (views != null)
			{
				int n = views.size();
				for (int i = 0; i < n; i++)
				{
					ChartView v = (ChartView) views.get(i);
					if (v.getSeriesCollection(0).indexOf((org.jfree.data.xy.XYSeries) series) >= 0)
						return v;
				}
			}
			
			return null;
		}
		
		/// <summary> Removes a registered "ChartView" from the chart controller.
		/// 
		/// <p>If the removed view is the last one, then the chart controller 
		/// is able to transform the internal list into null. This is really
		/// helpful when the listener try to remove all listeners from itself.
		/// 
		/// </summary>
		/// <param name="view">The "ChartView" to be removed.
		/// 
		/// </param>
		/// <returns> True if the "ChartView" has been removed or has not been
		/// found in case of a false value is returned.
		/// 
		/// </returns>
		/// <seealso cref="ChartView"/>
		virtual public bool removeChartView(object view)
		{
			// Views are matched by reference, not by equals, and only the first match is removed.
			if (views != null)
			{
				int n = views.size();
				for (int i = 0; i < n; i++)
				{
					ChartView v = (ChartView) views.get(i);
					
					if (v == view)
					{
						
						// The method returns straight after this removal, so the loop never reads
						// past the shortened list.
						views.remove(i);
						
						// An emptied list is dropped to null, which keeps the null checks
						// elsewhere equivalent to "no views".
						if (views.isEmpty())
							views = null;
						
						return true;
					}
				}
			}
			
			return false;
		}
		
		/// <summary> Checks if there's in the chart controller a certain property identified
		/// by this name.
		/// 
		/// </summary>
		/// <param name="propertyName">Property name.
		/// 
		/// </param>
		/// <returns> True if the property exists in the chart controller or false
		/// in other cases.
		/// </returns>
		virtual public bool containsProperty(System.String propertyName)
		{
			if (propertySeries == null)
				return false;
			
			// The walk runs under the list's monitor, so other code that locks on the same list
			// cannot change it during the scan.
			lock (propertySeries)
			{
				int n = propertySeries.size();
				for (int i = 0; i < n; i++)
				{
					ChartPropertySeries p = (ChartPropertySeries) propertySeries.get(i);
					if (p.getPropertyName().Equals(propertyName))
						return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// This method locks both the controller and the series list, while other methods here take
		/// only the list lock.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  propertyValueChanged(System.String propertyName, long time, double value)
		{
			// Update only when the property's series exists
			if (propertySeries != null)
			{
				lock (propertySeries)
				{
					int n = propertySeries.size();
					for (int i = 0; i < n; i++)
					{
						ChartPropertySeries serie = (ChartPropertySeries) propertySeries.get(i);
						if (serie.getPropertyName().Equals(propertyName))
							serie.add(time, value);
					}
				}
			}
		}
		
		public virtual void  removedSeriesFromChart(object series)
		{
			// Update only when the property's series exists
			
			if (propertySeries != null)
			{
				lock (propertySeries)
				{
					
					// An iterator is used here so that entries can be removed while the list is
					// walked.
					java.util.Iterator it = propertySeries.iterator();
					
					// Search the series on the registered chart property series
					while (it.hasNext())
					{
						ChartPropertySeries chart_series = (ChartPropertySeries) it.next();
						if (chart_series.getXYSeries() == series)
							it.remove();
					}
					
					// Set the field to null when no other series is registered
					if (propertySeries.isEmpty())
						propertySeries = null;
				}
			}
		}
		
		/// <summary>
		/// Null until a series is added, and reset to null when it becomes empty, so every reader
		/// checks for null first.
		/// </summary>
		protected internal java.util.List propertySeries;
		
		/// <summary>
		/// Same null-when-empty rule as the series list.
		/// </summary>
		protected internal java.util.List views;
	}
}
