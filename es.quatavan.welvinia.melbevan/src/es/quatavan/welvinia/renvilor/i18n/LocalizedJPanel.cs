using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using java.beans;
using java.lang;
using java.util;
using javax.swing;
using org.apache.log4j;

namespace es.quatavan.welvinia.renvilor.i18n
{
	/// <summary>
	/// A localizable JPanel.
	/// 
	/// @since 1.4
	/// @version 1.6.0
	/// </summary>
	/// <seealso cref="JPanel"/>
	[System.Serializable]
	public abstract class LocalizedJPanel : JPanel
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// The default language
		/// </summary>
		public const string DEFAULT_LANGUAGE = "en";

		/// <summary>
		/// The loacle property fire name.
		/// </summary>
		public const string LOCALE = "locale";

		/// <summary>
		/// Method called by the setLocale to change the labels.
		/// </summary>
		/// <param name="DoubleResourceBundle">r the resource bundle with the label.
		/// </param>
		protected internal abstract void localize(DoubleResourceBundle drb);

		/// <summary>
		/// Returns the localization object for this panel.
		/// 
		/// @since 1.6.0
		/// </summary>
		[LineNumberTable(new byte[]
		{
			60,
			103,
			134,
			135,
			208,
			191,
			6,
			129,
			108,
			141,
			255,
			11,
			72
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual DoubleResourceBundle getLocalization()
		{
			// Only the language is used; country and variant are dropped.
			Locale locale = this.getLocale();
			if (locale != null)
			{
				string language = locale.getLanguage();
				// English, or no locale, goes straight to the base bundle with no lookup.
				if (!DEFAULT_LANGUAGE.Equals(language))
				{
					try
					{
						return new DoubleResourceBundle(Object.instancehelper_getClass(this), new Locale(language));
					}
					catch (MissingResourceException ex)
					{
					}
					// A missing bundle is logged and the base bundle is used.
					Logger logger = Logger.getLogger(Object.instancehelper_getClass(this));
					if (logger.isEnabledFor(global::org.apache.log4j.Level.WARN))
					{
						logger.warn(new StringBuilder().append(
							"Could not obtain the localization for the language '").append(language).append("', so it use the default.").toString());
					}
				}
			}
			return new DoubleResourceBundle(Object.instancehelper_getClass(this));
		}

		/// <summary>
		/// Create a locale property changer.
		/// 
		/// @since 1.4
		/// </summary>
		[LineNumberTable(new byte[]
		{
			43,
			136,
			144
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal LocalizedJPanel()
		{
			// Uses base.setLocale so localize is not called on a subclass that is not constructed
			// yet.
			base.setLocale(new Locale(DEFAULT_LANGUAGE));
		}

		/// <summary>
		/// Overridden method. Changes the locale with the specified.
		/// 
		/// @since 1.4
		/// @version 1.6.0
		/// </summary>
		/// <seealso cref="JPanel.setLocale(Locale)"/>
		/// <seealso cref="PropertyChangeSupport.firePropertyChange(String, Object, Object)"/>
		[LineNumberTable(new byte[]
		{
			101,
			98,
			131,
			200,
			167,
			98,
			103,
			131,
			167,
			137,
			108,
			108,
			173
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setLocale(Locale locale)
		{
			// A null argument is treated as English.
			string language;
			if (locale == null)
			{
				language = DEFAULT_LANGUAGE;
			}
			else
			{
				language = locale.getLanguage();
			}
			string text = null;
			Locale currentLocale = this.getLocale();
			if (currentLocale != null)
			{
				text = currentLocale.getLanguage();
			}
			// Compares languages only, so en_US to en_GB does nothing; text is null when there is
			// no current locale, so the first change always applies.
			if (!language.Equals(text))
			{
				// The stored locale is cut to the language, e.g. fr_CA becomes fr.
				base.setLocale(new Locale(language));
				localize(getLocalization());
				// The event carries the argument as passed, not the stored language-only locale.
				this.firePropertyChange(LOCALE, currentLocale, locale);
			}
		}

		[HideFromJava]
		protected LocalizedJPanel(SerializationInfo _param1, StreamingContext _param2)
			: base(_param1, _param2)
		{
		}
	}
}
