/*
 * Builds the dummy agent's menu bar: a File menu, an Actions menu gathered from the controller's
 * action views, horizontal glue and a help menu. It then fills in all their texts and tooltips
 * from the properties lookup. The constructor calls buildComponents, which assembles the bar and
 * ends with updateProperties. updateFileMenu finds File items by fixed position, so the item order
 * in buildFileMenu and the indices there must change together. Each File item gets its own small
 * listener that holds this menu and forwards clicks to its controller.
 */
using java.awt;
using java.awt.@event;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	public class DummyMenu : es.quatavan.welvinia.melbevan.ameli.dummy.views.DefaultView
	{
		/// <summary>
		/// Created in buildComponents; updateFileMenu reads the File menu as menu 0 of this bar, so
		/// nothing may be inserted ahead of it.
		/// </summary>
		protected internal global::javax.swing.JMenuBar menuBar;

		/// <summary>
		/// Kept in a field so updateProperties can relabel it; it is null until buildActionMenu
		/// runs.
		/// </summary>
		protected internal global::javax.swing.JMenu actionsMenu;

		/// <summary>
		/// Added after the glue, so the menu bar's box layout pushes it to the right edge.
		/// </summary>
		protected internal global::es.quatavan.welvinia.renvilor.gui.HelpMenu help;

		[LineNumberTable(new byte[] { 71, 105, 134 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DummyMenu(global::es.quatavan.welvinia.melbevan.ameli.dummy.controllers.DummyAgentController controller)
            : base(controller)
		{
			// Everything is built here, so getMenuBar returns a filled bar right after
			// construction. Because buildComponents is virtual, a subclass override runs before
			// that subclass's own constructor body.
			this.buildComponents();
		}

		/// <summary>
		/// Returns the bar built in the constructor, the same instance on each call.
		/// </summary>
		public virtual global::javax.swing.JMenuBar getMenuBar()
		{
			return this.menuBar;
		}

		[LineNumberTable(new byte[] { 91, 139, 114, 146, 113, 107, 178, 134 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void buildComponents()
		{
			this.menuBar = new global::javax.swing.JMenuBar();
			// File must be added first, because updateFileMenu fetches it as menu 0.
			this.menuBar.add(this.buildFileMenu());
			this.menuBar.add(this.buildActionMenu());
			this.menuBar.add(global::javax.swing.Box.createHorizontalGlue());
			this.help = new global::es.quatavan.welvinia.renvilor.gui.HelpMenu();
			this.menuBar.add(this.help);
			// Runs last because it reads actionsMenu, help and the File menu, all of which are
			// created above.
			this.updateProperties();
		}

		[LineNumberTable(new byte[] { 160, 69, 166, 102, 236, 71, 104, 102, 236, 71, 104, 166, 102, 236, 71, 104, 103, 237, 71, 105, 166, 103, 237, 73, 146, 104, 170, 104, 215, 105, 166, 103, 237, 71, 169, 103, 237, 71, 137 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual global::javax.swing.JMenu buildFileMenu()
		{
			// Items are created without text; updateFileMenu labels them later by index. The
			// resulting positions are 0 open, 1 save, 2 separator, 3 open connection, 4 close
			// connection, 5 separator, 6 auto actions, 7 separator, 8 restart and 9 exit.
			global::javax.swing.JMenu jMenu = new global::javax.swing.JMenu();
			global::javax.swing.JMenuItem jMenuItem = new global::javax.swing.JMenuItem();
			jMenuItem.addActionListener(new global::es.quatavan.welvinia.melbevan.ameli.dummy.views.OpenListener(this));
			jMenu.add(jMenuItem);
			global::javax.swing.JMenuItem jMenuItem2 = new global::javax.swing.JMenuItem();
			jMenuItem2.addActionListener(new global::es.quatavan.welvinia.melbevan.ameli.dummy.views.SaveListener(this));
			jMenu.add(jMenuItem2);
			jMenu.addSeparator();
			global::javax.swing.JMenuItem jMenuItem3 = new global::javax.swing.JMenuItem();
			jMenuItem3.addActionListener(new global::es.quatavan.welvinia.melbevan.ameli.dummy.views.OpenConnectionListener(this));
			jMenu.add(jMenuItem3);
			global::javax.swing.JMenuItem jMenuItem4 = new global::javax.swing.JMenuItem();
			jMenuItem4.addActionListener(new global::es.quatavan.welvinia.melbevan.ameli.dummy.views.CloseConnectionListener(this));
			jMenu.add(jMenuItem4);
			jMenu.addSeparator();
			global::javax.swing.JCheckBoxMenuItem jCheckBoxMenuItem = new global::javax.swing.JCheckBoxMenuItem();
			jCheckBoxMenuItem.addActionListener(new global::es.quatavan.welvinia.melbevan.ameli.dummy.views.AutoActionsListener(this));
			// With no profile the box is disabled and shown unchecked; otherwise it mirrors the
			// dummy's current auto-actions setting. This method reads that setting only once, at
			// build time.
			if (this.controller.getDummy().getProfile() == null)
			{
				jCheckBoxMenuItem.setEnabled(false);
				jCheckBoxMenuItem.setState(false);
			}
			else
			{
				jCheckBoxMenuItem.setEnabled(true);
				jCheckBoxMenuItem.setState(this.controller.getDummy().isAutoActionsEnabled());
			}
			jMenu.add(jCheckBoxMenuItem);
			jMenu.addSeparator();
			global::javax.swing.JMenuItem jMenuItem5 = new global::javax.swing.JMenuItem();
			jMenuItem5.addActionListener(new global::es.quatavan.welvinia.melbevan.ameli.dummy.views.RestartListener(this));
			jMenu.add(jMenuItem5);
			global::javax.swing.JMenuItem jMenuItem6 = new global::javax.swing.JMenuItem();
			jMenuItem6.addActionListener(new global::es.quatavan.welvinia.melbevan.ameli.dummy.views.ExitListener(this));
			jMenu.add(jMenuItem6);
			return jMenu;
		}

		/// <summary>
		/// Each submenu comes from one of the action views on the controller's view, so that view
		/// must already exist when this menu is built.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 212, 139, 223, 2, 223, 2, 223, 2, 223, 2, 223, 2, 223, 2 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual global::javax.swing.JMenu buildActionMenu()
		{
			// Stored in the field so updateProperties can later set its text and tooltip.
			this.actionsMenu = new global::javax.swing.JMenu();
			this.actionsMenu.add(this.controller.getView().getDummyActionsView().getMenu());
			this.actionsMenu.add(this.controller.getView().getPlatformActionsView().getMenu());
			this.actionsMenu.add(this.controller.getView().getFederationActionsView().getMenu());
			this.actionsMenu.add(this.controller.getView().getEInstitutionActionsView().getMenu());
			this.actionsMenu.add(this.controller.getView().getSceneActionsView().getMenu());
			this.actionsMenu.add(this.controller.getView().getTransitionActionsView().getMenu());
			return this.actionsMenu;
		}

		/// <summary>
		/// Only sets texts on components that already exist, so it can be called again to re-apply
		/// labels after the properties change.
		/// </summary>
		[LineNumberTable(new byte[] { 111, 134, 123, 155, 255, 10, 72, 155 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void updateProperties()
		{
			this.updateFileMenu();
			this.actionsMenu.setText(this.properties.getValue("ACTIONS"));
			this.actionsMenu.setToolTipText(this.properties.getValue("ACTIONS_HELP"));
			// The about message gets the revision string as its single formatting argument.
			this.help.setAboutMessage(this.properties.getValue("ABOUT_MESSAGE", new object[]{"$Revision: 1.12.2.1 $ $Date: 2010-03-17 09:33:01 $"}));
			this.help.setHelpIndex(this.properties.getValue("HELP_INDEX_PAGE"));
		}

		/// <summary>
		/// The fixed indices skip the separators at 2, 5 and 7. getItem returns null for a
		/// separator, so an index that lands on one throws here.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 169, 109, 118, 150, 104, 118, 150, 104, 118, 150, 104, 118, 182, 105, 119, 183, 105, 119, 215, 105, 119, 151, 106, 119, 151 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void updateFileMenu()
		{
			// Menu 0 is the File menu because buildComponents adds it first.
			global::javax.swing.JMenu jMenu = this.menuBar.getMenu(0);
			jMenu.setText(this.properties.getValue("FILE"));
			jMenu.setToolTipText(this.properties.getValue("FILE_HELP"));
			global::javax.swing.JMenuItem item = jMenu.getItem(0);
			item.setText(this.properties.getValue("FILE_OPEN"));
			item.setToolTipText(this.properties.getValue("FILE_OPEN_HELP"));
			global::javax.swing.JMenuItem item2 = jMenu.getItem(1);
			item2.setText(this.properties.getValue("FILE_SAVE"));
			item2.setToolTipText(this.properties.getValue("FILE_SAVE_HELP"));
			global::javax.swing.JMenuItem item3 = jMenu.getItem(3);
			item3.setText(this.properties.getValue("FILE_OPEN_CONNECTION"));
			item3.setToolTipText(this.properties.getValue("FILE_OPEN_CONNECTION_HELP"));
			global::javax.swing.JMenuItem item4 = jMenu.getItem(4);
			item4.setText(this.properties.getValue("FILE_CLOSE_CONNECTION"));
			item4.setToolTipText(this.properties.getValue("FILE_CLOSE_CONNECTION_HELP"));
			// Index 6 is the auto-actions check box; it is a JMenuItem too, so the same setters
			// apply.
			global::javax.swing.JMenuItem item5 = jMenu.getItem(6);
			item5.setText(this.properties.getValue("FILE_AUTO_ACTIONS"));
			item5.setToolTipText(this.properties.getValue("FILE_AUTO_ACTIONS_HELP"));
			global::javax.swing.JMenuItem item6 = jMenu.getItem(8);
			item6.setText(this.properties.getValue("FILE_RESTART"));
			item6.setToolTipText(this.properties.getValue("FILE_RESTART_HELP"));
			global::javax.swing.JMenuItem item7 = jMenu.getItem(9);
			item7.setText(this.properties.getValue("FILE_EXIT"));
			item7.setToolTipText(this.properties.getValue("FILE_EXIT_HELP"));
		}
	}
}
