/*
 * Base for the editor's menu actions. Each instance keeps the islander window it acts on,
 * registers for that window's "locale" changes and reloads its texts through getLocalization
 * whenever the locale changes. getLocalization falls back from the full locale to its language and
 * then to the bundle with no locale. Subclasses use getComponentFrom to pick a dialog parent and
 * isPopUpAction to tell whether the triggering component sits inside a popup menu. Subclasses that
 * listen for other properties handle those themselves and pass the rest to the base
 * propertyChange.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.extensions;

namespace es.quatavan.welvinia.melbevan.islander.action
{
	[Implements(new string[] { "java.beans.PropertyChangeListener" }), Serializable()]
	public abstract class AbstractIslanderAction : es.quatavan.welvinia.renvilor.i18n.AbstractLocalizableAction, java.beans.PropertyChangeListener
	{
		#region Fields
		// Window this action works on, set once in the constructor; subclasses read and change
		// project state and open their dialogs through it.
		protected internal Islander islander;
		#endregion

		#region Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle getLocalization()
		{
			// Example: for a locale es_ES the lookups try es_ES, then es, then the bundle with no
			// locale, and a warning is logged only before the last one.
			java.util.Locale locale = this.islander.getLocale();
			try
			{
				return new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(this.getClass(), locale);
			}
			catch (java.util.MissingResourceException)
			{
			}
			try
			{
				return new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(this.getClass(), new java.util.Locale(locale.getLanguage()));
			}
			catch (java.util.MissingResourceException)
			{
			}
			org.apache.log4j.Logger.getLogger(this.getClass()).warn("The '" + this.getClass().getName() + "' could not be localized to '" + locale + "'.");
			return new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(this.getClass());
		}
		#endregion

		#region Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal AbstractIslanderAction(Islander islander)
		{
            this.islander = islander;
            ((java.awt.Window)((Object)this.islander)).addPropertyChangeListener("locale", this);
            // The listener is registered first, then the texts are loaded once, so the action is
            // localized before any locale event arrives.
            this.localize(getLocalization());
 		}
		#endregion

		#region PropertyChangeListener Member
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void propertyChange(java.beans.PropertyChangeEvent @event)
		{
			if ("locale".Equals(@event.getPropertyName()))
			{
				this.localize(this.getLocalization());
			}
			else
			{
                // Only "locale" is expected here; subclasses must catch their own properties
                // before calling this, or the event is logged as an error.
                org.apache.log4j.Logger.getLogger(this.getClass()).error("The next event is unexpected.\n" + @event);
            }
		}
		#endregion

		#region Protected Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual java.awt.Component getComponentFrom(java.awt.@event.ActionEvent @event)
		{
			if (@event != null)
			{
				object source = @event.getSource();
				if (source is java.awt.Component)
				{
					return (java.awt.Component)source;
				}
				return this.islander;
			}
			// With no event, or with a source that is not a component, the islander window is used
			// as the parent for dialogs.
			return this.islander;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool isPopUpAction(java.awt.@event.ActionEvent @event)
		{
			if (@event != null)
			{
				object source = @event.getSource();
				if (source is java.awt.Component)
				{
					// Walks up the parent chain, so a menu item nested at any depth inside a popup
					// menu still counts.
					for (java.awt.Component component = (java.awt.Component)source; component != null; component = component.getParent())
					{
                        if (component is javax.swing.JPopupMenu)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		#endregion
		#region Serialization Support
		[HideFromJava]
		protected AbstractIslanderAction(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}
		#endregion
	}
}
