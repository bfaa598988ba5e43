using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using java.lang;
using java.util;
using org.apache.log4j;

namespace es.quatavan.welvinia.renvilor.i18n
{
	/// <summary>
	/// A model of the localizable object.
	/// This class keeps the locale of the object and obtains the localization
	/// for it.
	/// 
	/// @since 1.6.0
	/// </summary>
	public class BasicLocalizationSupport : Object
	{

		/// <summary>
		/// The default language when the default locale is not present.
		/// </summary>
		protected internal const string DEFAULT_LANGUAGE = "en";

		/// <summary>
		/// The locale of the object.
		/// @serial
		/// </summary>
		protected internal Locale locale;

		/// <summary>
		/// Constructor of the localizable object whit the specified locale.
		/// </summary>
		/// <param name="Locale">locale the new locale.
		/// </param>
		/// <seealso cref="BasicLocalizationSupport()"/>
		[LineNumberTable(new byte[]
		{
			74,
			136,
			135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal BasicLocalizationSupport(Locale locale)
		{
			// Goes through the virtual setLocale, so an override runs during construction.
			setLocale(locale);
		}

		/// <summary>
		/// Changes the locale of this support whit the given new locale.
		/// 
		/// @since 1.5.0
		/// </summary>
		/// <param name="Locale">locale the new locale.
		/// </param>
		/// <seealso cref="BasicLocalizationSupport.locale"/>
		public virtual void setLocale(Locale locale)
		{
			this.locale = locale;
		}

		/// <summary>
		/// Constructor of the localizable object whit the default locale for this
		/// machine/VM.
		/// </summary>
		/// <seealso cref="BasicLocalizationSupport(Locale)"/>
		[LineNumberTable(new byte[]
		{
			63,
			139
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal BasicLocalizationSupport()
			: this(Locale.getDefault())
		{
		}

		/// <summary>
		/// Returns the current locale of this Localizable object.
		/// </summary>
		/// <returns> the current locale.
		/// </returns>
		/// <seealso cref="BasicLocalizationSupport.locale"/>
		public virtual Locale getLocale()
		{
			return locale;
		}

		/// <summary>
		/// Get the localization object for the current locale.
		/// 
		/// @since 1.6.0
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160,
			68,
			98,
			136,
			206,
			166,
			240,
			69,
			159,
			6,
			129,
			108,
			141,
			255,
			37,
			69,
			231,
			70
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual DoubleResourceBundle getLocalization()
		{
			// A null locale is treated as the default language.
			string language;
			if (locale != null)
			{
				language = locale.getLanguage();

			}
			else
			{
				language = DEFAULT_LANGUAGE;
			}
			// English uses the base bundle directly; other languages try a language-only bundle,
			// e.g. a fr_FR locale looks up fr.
			if (!DEFAULT_LANGUAGE.Equals(language))
			{
				try
				{
					return new DoubleResourceBundle(Object.instancehelper_getClass(this), new Locale(language));
				}
				catch (MissingResourceException ex)
				{
				}
				Logger logger = Logger.getLogger(Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
				{
					logger.warn(new StringBuilder().append("Could not obtain the '").append(language).append("' localization of the '").append(
						Object.instancehelper_getClass(this).getName()).append("'.").toString());
				}
				// After a failed lookup the locale is cleared, so later calls treat it as English
				// and do not warn again.
				locale = null;
			}
			// Base bundle reached for English, null locale, or a failed lookup.
			return new DoubleResourceBundle(Object.instancehelper_getClass(this));
		}
	}
}
