using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.renvilor.i18n
{
	/// <summary>
	/// Implementacion por defecto de el interfaz Localable.
	/// Este implementación no aplica los metodos que deberian, pero no daría
	/// error en caso de ser usados.
	/// 
	/// @since 1.5.0
	/// </summary>
	/// <seealso cref="Localable"/>
	[Implements(new string[]
	{
		"es.quatavan.welvinia.renvilor.i18n.Localable"
	})]
	public class DefaultLocalable : Object, Localable
	{

		/// <summary>
		/// The internationalization properties for this locale.
		/// 
		/// @since 1.5.7
		/// </summary>
		protected internal DoubleResourceBundle properties;

		/// <summary>
		/// Establece el Locale.
		/// </summary>
		/// <param name="Locale">locale La configuración regional actual</param>
		[LineNumberTable(new byte[]
		{
			62,
			105,
			173
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.util.MissingResourceException"
		})]
		public virtual void setLocale(Locale locale)
		{
			// Reloads the bundle only when the locale actually changes; the Throws attribute
			// declares a MissingResourceException.
			if (!equalsLocale(locale))
			{
				this.properties.setLocale(locale);
			}
		}

		/// <summary>
		/// @since 1.6.0
		/// </summary>
		[LineNumberTable(93)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual DoubleResourceBundle buildClassResourceBundle()
		{
			// Bundle for the runtime class, so a subclass gets its own resources; override to
			// supply another bundle.
			return new DoubleResourceBundle(Object.instancehelper_getClass(this));
		}

		/// <summary>
		/// Indica si el Locale indicado es igual al Locale actual.
		/// </summary>
		/// <returns>
		/// true si ambos Locale son iguales.
		/// </returns>
		[LineNumberTable(138)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool equalsLocale(Locale locale)
		{
			// Null-safe comparison: two nulls are equal and a null current locale never matches a
			// non-null one.
			return properties.getLocale() == locale || (properties.getLocale() != null && properties.getLocale().equals(locale));
		}

		[LineNumberTable(new byte[]
		{
			26,
			136,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal DefaultLocalable()
		{
			// Calls the virtual builder in the constructor; overrides run before subclass fields
			// are set.
			properties = buildClassResourceBundle();
		}

		/// <summary>
		/// Devuelve el Locale.
		/// </summary>
		/// <returns>
		/// el Locale.
		/// </returns>
		[LineNumberTable(124)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Locale getLocale()
		{
			return properties.getLocale();
		}
	}
}
