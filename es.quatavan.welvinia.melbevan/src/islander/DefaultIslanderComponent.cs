using DefaultLocalable = es.quatavan.welvinia.renvilor.i18n.DefaultLocalable;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// Editor component whose texts come from the bundle of its runtime class.
	/// </summary>
	public abstract class DefaultIslanderComponent : DefaultLocalable, IslanderComponent
	{
		protected internal DefaultIslanderComponent()
		{
		}

		/// <summary>
		/// Switches the texts to the locale; when the bundle has nothing for it the texts already
		/// in use stay and false is returned.
		/// </summary>
		public new virtual bool setLocale(java.util.Locale locale)
		{
			try
			{
				base.setLocale(locale);
				return true;
			}
			catch (java.util.MissingResourceException)
			{
				properties = buildClassResourceBundle();
				return false;
			}
		}
	}
}
