/*
 * Abstract Swing panel in a GridBagLayout for editing the shared generator properties; it builds
 * its components once and relabels them whenever its locale changes. The constructor builds the
 * components before setting the default locale, so the first localizeEditorComponents call finds
 * them in place. firePropertiesChange tells listeners that the properties were edited.
 */
using ikvm.@internal;
using System;
using IKVM.Runtime;
using java.awt;
using java.lang;
using java.util;
using javax.swing;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

	[Serializable]
	public abstract class AbstractPropertiesEditorPanel : JPanel
	{
		public const string PROPERTIES_ID = "";

		protected internal PerformanceProjectGeneratorProperties properties;

		private Locale locale;

		public override void setLocale(Locale locale)
		{
			base.setLocale(locale);
			this.locale = locale;
			localizeEditorComponents(getLocalization());
		}

		protected internal abstract void buildEditorComponents();
		/// <summary>
		/// Uses the same fallback order as the wizard step, except that a null locale gives the
		/// default bundle. A substituted locale is stored in the field and sent to base.setLocale;
		/// calling this class's setLocale instead would reenter getLocalization.
		/// </summary>
		protected internal virtual DoubleResourceBundle getLocalization()
		{
			if(locale == null)
			{
				return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
			}
			string language = locale.getLanguage();
			if("en".Equals(language) && "".Equals(locale.getCountry()) && "".Equals(locale.getVariant()))
			{
				return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
			}
			try
			{
				return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this), locale);
			}
			catch (MissingResourceException)
			{
			}
			try
			{
				if ("en".Equals(language))
				{
					return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
				}
			}
			catch (MissingResourceException)
			{
			}
			try
			{
				locale = new Locale(language);
				DoubleResourceBundle drb = new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this), locale);
				base.setLocale(locale);
				return drb;
			}
			catch (MissingResourceException)
			{
			}
			locale = new Locale("en");
			base.setLocale(locale);
			return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
		}

		protected internal abstract void localizeEditorComponents(DoubleResourceBundle drb);
		public abstract void synchonizeEditorComponents();
		public AbstractPropertiesEditorPanel(PerformanceProjectGeneratorProperties properties) : base(new GridBagLayout())
		{
				this.properties = properties;
			buildEditorComponents();
			setLocale(Locale.getDefault());
		}

		protected internal virtual void firePropertiesChange()
		{
			// Because the old value is null, Swing does not suppress the event as unchanged.
			firePropertyChange("", null, properties);
		}
	}
}
