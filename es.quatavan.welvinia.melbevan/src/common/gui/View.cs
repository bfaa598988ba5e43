/*
 * Base for localizable views whose texts come from a resource bundle tied to the concrete
 * subclass. setLocale changes the bundle's locale and then calls updateProperties, where a
 * subclass refreshes its texts; this happens only when the locale really changes.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.i18n;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using java.awt;
using java.lang;
using java.util;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.common.gui
{
	[Implements(new string[] { "es.quatavan.welvinia.renvilor.i18n.Localable" })]
	public abstract class View : java.lang.Object, Localable
	{

		// Called after the bundle's locale changes; read the new texts from properties here.
		protected internal abstract void updateProperties();


		[LineNumberTable(new byte[] { 43, 136, 150 })]
		protected internal View()
		{
			// getClassFromObject(this) yields the runtime subclass, so each view loads its own
			// bundle.
			properties = new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
		}

		
		[LineNumberTable(new byte[] { 67, 255, 15, 69, 109, 166 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.util.MissingResourceException" })]
		public virtual void setLocale(Locale locale)
		{
			if (properties.getLocale() != locale)
			{
				if (properties.getLocale() == null || !properties.getLocale().equals(locale))
				{
					properties.setLocale(locale);
					updateProperties();
				}
			}
		}

		
		[LineNumberTable(133)]
		public virtual Locale getLocale()
		{
			return properties.getLocale();
		}

		
		protected internal DoubleResourceBundle properties;
	}
}
