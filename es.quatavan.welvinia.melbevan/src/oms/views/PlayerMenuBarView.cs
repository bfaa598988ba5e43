/*
 * Builds the player's menu bar, which holds one File menu with open and exit items, and sends
 * their clicks to the OMSPlayer. Every menu and item gets an action command that also serves as a
 * resource key prefix. updateProperties reads '<command>_TEXT' and '<command>_HELP' for the label
 * and tool tip, and actionPerformed compares the same command strings to choose the player call.
 * The constructor builds everything at once, so getMenuBar returns the built bar as soon as
 * construction ends.
 */
using System;
using javax.swing;
using es.quatavan.welvinia.melbevan.common.gui;

namespace es.quatavan.welvinia.melbevan.oms.views
{
	public class PlayerMenuBarView : View, java.awt.@event.ActionListener
	{
		protected internal javax.swing.JMenuBar menuBar;
		protected internal OMSPlayer omsPlayer;

		public PlayerMenuBarView(OMSPlayer omsPlayer)
		{
			this.omsPlayer = omsPlayer;
			buildComponents();
		}

		public virtual javax.swing.JMenuBar getMenuBar()
		{
			return menuBar;
		}

		protected internal virtual void buildComponents()
		{
			this.menuBar = new JMenuBar();

			// File menu
			this.menuBar.add(buildFileMenu());

			// Property updates
			updateProperties();
		}

		public virtual javax.swing.JMenu buildFileMenu()
		{
			javax.swing.JMenu menu;
			javax.swing.JMenuItem item;

			menu = new JMenu();
			// FILE_MENU only serves as the key prefix for the menu's text and tool tip; the menu
			// itself gets no listener.
			menu.setActionCommand("FILE_MENU");

			item = new JMenuItem();
			item.setActionCommand("OPEN_FILE");
			item.addActionListener(this);
			menu.add(item);

			item = new JMenuItem();
			item.setActionCommand("EXIT");
			item.addActionListener(this);
			menu.add(item);

			return menu;
		}

		// Property updating
		protected internal override void updateProperties()
		{
			for (int i = 0; i < menuBar.getMenuCount(); i++)
			{
				updateProperties(menuBar.getMenu(i));
			}
		}

		public virtual void updateProperties(javax.swing.JMenu menu)
		{
			// Update the menu properties
			menu.setText(properties.getValue(menu.getActionCommand() + "_TEXT"));
			menu.setToolTipText(properties.getValue(menu.getActionCommand() + "_HELP"));

			// Update the menu items properties
			for (int i = 0; i < menu.getMenuComponentCount(); i++)
			{
				// Update the menu
				java.awt.Component component = menu.getMenuComponent(i);
				// Submenus are tested before AbstractButton because a JMenu is itself an
				// AbstractButton. Recursing here gives nested menus the same lookup, so a submenu
				// tagged X reads X_TEXT and X_HELP and then updates its own items.
				if (component is JMenu)
				{
					updateProperties((JMenu) component);
				}
					// Update the abstract button
				else if (component is AbstractButton)
				{
					AbstractButton abstractButton = (AbstractButton) component;
					abstractButton.setText(properties.getValue(abstractButton.getActionCommand() + "_TEXT"));
					abstractButton.setToolTipText(properties.getValue(abstractButton.getActionCommand() + "_HELP"));
				}
			}
		}

		public override void setLocale(java.util.Locale locale)
		{
			base.setLocale(locale);
		}

		// Action listener implementation
		public virtual void actionPerformed(java.awt.@event.ActionEvent e)
		{

			// The two commands are tested separately, but they are different strings, so at most
			// one player call runs per event.
			if (java.lang.String.instancehelper_equals("OPEN_FILE", e.getActionCommand()))
			{
				omsPlayer.openOMSExperimentFile();

			}

			if (java.lang.String.instancehelper_equals("EXIT", e.getActionCommand()))
			{
				omsPlayer.exit();
			}
		}
	}
}
