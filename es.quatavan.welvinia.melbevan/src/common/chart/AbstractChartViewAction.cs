/*
 * Gives chart actions localized text tied to a chart view: the constructor localizes from the
 * view's locale and registers the action as a listener on the view, and every property change the
 * view reports localizes the action again.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using es.quatavan.welvinia.renvilor.i18n;
using es.quatavan.welvinia.renvilor.properties;
using java.beans;
using java.util;
using javax.swing;
namespace es.quatavan.welvinia.melbevan.common.chart
{
	[Serializable]
	public abstract class AbstractChartViewAction : AbstractLocalizableAction, PropertyChangeListener
	{
		protected internal object view;
		/// <summary>
		/// Uses the view component's locale, falling back to the default bundle when that locale
		/// has no resources.
		/// </summary>
		public virtual DoubleResourceBundle getLocalization()
		{
			DoubleResourceBundle result;
			try
			{
				result = new DoubleResourceBundle(getClass(), ((ChartView)view).getMainComponent().getLocale());
			}
			catch (MissingResourceException)
			{
				result = new DoubleResourceBundle(getClass());
			}
			return result;
		}
		protected internal AbstractChartViewAction(object view) : base()
		{
			this.view = view;
			// The view is assigned first because getLocalization casts it to ChartView, so a view
			// of another type fails here.
			localize(getLocalization());
			((ChartView)this.view).addPropertyChangeListener(this);
		}
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			// This runs for any property the view reports, not only for a locale change.
			localize(getLocalization());
		}
		protected AbstractChartViewAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
