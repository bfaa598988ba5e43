/*
 * Help menu with an About item and a help-window item, whose texts and accessible descriptions
 * come from a DoubleResourceBundle keyed by this class. The parameterless constructor wires the
 * help item to its own ShowHelpWindowListener. The other constructor wires it to a caller's
 * listener and keeps showHelpWindowListener null, so setHelpIndex does nothing and the getter
 * returns null. changeLocale switches the bundle, refreshes the labels and forwards the locale to
 * the about listener.
 */
using System;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.renvilor.gui
{
	
	[Serializable]
	public class HelpMenu : javax.swing.JMenu
	{

		private const long serialVersionUID = 1L;

		protected internal es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties;

		protected internal javax.swing.JMenuItem aboutItem;

		protected internal AboutListener aboutListener;

		protected internal javax.swing.JMenuItem showHelpWindowItem;

		protected internal ShowHelpWindowListener showHelpWindowListener;

		public HelpMenu()
		{
			this.aboutItem = new javax.swing.JMenuItem();
			add(this.aboutItem);
			// The about listener receives this menu as its owner.
			this.aboutListener = new AboutListener(this);
			this.aboutItem.addActionListener(this.aboutListener);
			this.showHelpWindowItem = new javax.swing.JMenuItem();
			add(this.showHelpWindowItem);
			this.showHelpWindowListener = new ShowHelpWindowListener();
			this.showHelpWindowItem.addActionListener(this.showHelpWindowListener);
			// Created after both items exist because putPropertyValues writes labels into them.
			this.properties = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this), null);
			putPropertyValues();
		}

		public virtual void showAboutMessage()
		{
			this.aboutListener.showAbout();
		}

		public virtual void setAboutMessage(string message)
		{
			this.aboutListener.setAboutMessage(message);
		}

		public virtual void setHelpIndex(string path)
		{
			// Null when built with a caller's listener, in which case the index page is not stored
			// here.
			if (this.showHelpWindowListener != null)
			{
				this.showHelpWindowListener.setIndexPage(path);
			}
		}

		public HelpMenu(java.awt.@event.ActionListener listener)
		{
			this.aboutItem = new javax.swing.JMenuItem();
			add(this.aboutItem);
			this.aboutListener = new AboutListener(this);
			this.aboutItem.addActionListener(this.aboutListener);
			this.showHelpWindowItem = new javax.swing.JMenuItem();
			add(this.showHelpWindowItem);
			// The caller's listener handles the help item instead, so no index page can be set
			// through this menu.
			this.showHelpWindowListener = null;
			this.showHelpWindowItem.addActionListener(listener);
			this.properties = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this), null);
			putPropertyValues();
		}

		public virtual void changeLocale(java.util.Locale locale)
		{
			// The bundle's locale must change first so the refresh reads labels in the new locale.
			this.properties.setLocale(locale);
			putPropertyValues();
			this.aboutListener.changeLocale(locale);
		}

		protected internal virtual void putPropertyValues()
		{
			// Without a bundle, labels are left untouched.
			if (this.properties == null)
			{
				return;
			}
			setText(this.properties.getValue("HELP_MENU_TEXT"));
			getAccessibleContext().setAccessibleDescription(this.properties.getValue("HELP_MENU_DESCRIPTION"));
			this.aboutItem.setText(this.properties.getValue("ABOUT_MENU_TITLE"));
			this.aboutItem.getAccessibleContext().setAccessibleDescription(this.properties.getValue("ABOUT_MENU_DESCRIPTION"));
			this.showHelpWindowItem.setText(this.properties.getValue("SHOW_HELP_WINDOW_MENU_TITLE"));
			this.showHelpWindowItem.getAccessibleContext().setAccessibleDescription(this.properties.getValue("SHOW_HELP_WINDOW_MENU_DESCRIPTION"));
		}

		public virtual javax.swing.JMenuItem getAboutItem()
		{
			return this.aboutItem;
		}

		public virtual javax.swing.JMenuItem getShowHelpWindowItem()
		{
			return this.showHelpWindowItem;
		}

		public virtual AboutListener getAboutListener()
		{
			return this.aboutListener;
		}

		public virtual ShowHelpWindowListener getShowHelpWindowListener()
		{
			return this.showHelpWindowListener;
		}

		protected HelpMenu(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
