/*
 * Builds a menu and a toolbar that hold one menu item and one button per action, with this view
 * listening to all of them, and moves toolbar refreshes onto the Swing event thread. updateToolBar
 * wraps the model in a ToolBarUpdateTask and queues it with SwingUtilities.invokeLater. When the
 * task runs, it calls the subclass's updateToolBarThreadSave. Components are matched back to an
 * action index through isSourceOf, and their texts and icons are filled per index by
 * updateComponentAt.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	using global::java.lang;

	using System;
	using System.Resources;

	internal sealed class ToolBarUpdateTask : global::java.lang.Object, global::java.lang.Runnable
	{
		internal object model;
		internal ActionsView view;

		internal ToolBarUpdateTask(ActionsView view, object model)
		{
			this.view = view;
			this.model = model;
		}

		public void run()
		{
			// Runs on the event dispatch thread because updateToolBar queues this task with
			// invokeLater.
			view.updateToolBarThreadSave(model);
		}
	}

	public abstract class ActionsView : DefaultView, global::java.awt.@event.ActionListener, global::java.util.EventListener
	{
		protected internal global::javax.swing.JMenu menu;

		protected internal global::javax.swing.JToolBar toolBar;

		public virtual void updateToolBar(object model)
		{
			ToolBarUpdateTask task = new ToolBarUpdateTask(this, model);
			global::javax.swing.SwingUtilities.invokeLater(task);
		}

		protected internal abstract void updateToolBarThreadSave(object model);

		protected internal virtual void buildComponents()
		{
			// Items and buttons are added in the same order, so index i names the same action in
			// both menu and toolBar.
			menu = new global::javax.swing.JMenu();
			toolBar = new global::javax.swing.JToolBar();
			toolBar.setFloatable(false);
			int actions = getActions();
			for (int i = 0; i < actions; i++)
			{
				global::javax.swing.JMenuItem item = new global::javax.swing.JMenuItem();
				item.addActionListener(this);
				menu.add(item);
				global::javax.swing.JButton button = new global::javax.swing.JButton();
				button.setMargin(new global::java.awt.Insets(5, 5, 5, 5));
				button.addActionListener(this);
				toolBar.add(button);
			}
			// Runs after every slot exists, so subclass code can call updateComponentAt for any
			// index below getActions().
			updateProperties();
		}

		protected internal abstract int getActions();

		protected internal ActionsView(es.quatavan.welvinia.melbevan.ameli.dummy.controllers.DummyAgentController controller) : base(controller)
		{
			// Subclass overrides of getActions and updateProperties run here, before the subclass
			// constructor body has executed.
			buildComponents();
		}

		public virtual global::javax.swing.JToolBar getToolBar()
		{
			int actions = getActions();
			for (int i = 0; i < actions; i++)
			{
				// Re-enables the first getActions() buttons on every call, undoing any earlier
				// disabling before the bar is handed out.
				toolBar.getComponentAtIndex(i).setEnabled(true);
			}
			return toolBar;
		}

		protected internal virtual global::javax.swing.JMenuItem buildCopy(global::javax.swing.JMenuItem item)
		{
			global::javax.swing.JMenuItem copy = new global::javax.swing.JMenuItem();
			copy.setToolTipText(item.getToolTipText());
			copy.setIcon(item.getIcon());
			copy.setText(item.getText());
			// The copy shares the original's text, tooltip and icon references, which lets
			// isSourceOf match it by comparison.
			copy.addActionListener(this);
			return copy;
		}

		protected internal virtual bool isSourceOf(int index, global::java.awt.@event.ActionEvent @event)
		{
			if (@event.getSource() is global::javax.swing.JMenuItem)
			{
				global::javax.swing.JMenuItem source = (global::javax.swing.JMenuItem)@event.getSource();
				global::javax.swing.JMenuItem item = menu.getItem(index);
				if (item == source)
				{
					return true;
				}
				// Non-identical items match when their text, tooltip and icon are the same
				// references, as they are for copies made by buildCopy.
				return item.getText() == (object)source.getText()
					&& item.getToolTipText() == (object)source.getToolTipText()
					&& item.getIcon() == source.getIcon();
			}
			return toolBar.getComponentAtIndex(index) == @event.getSource();
		}

		public virtual global::javax.swing.JMenu getMenu()
		{
			return menu;
		}

		public abstract void addMenuTo(global::javax.swing.JPopupMenu jpm, object model);

		protected internal virtual void updateComponentAt(int index, string key)
		{
			global::javax.swing.JMenuItem item = menu.getItem(index);
			// For example, key "OPEN" reads "OPEN" for the label, "OPEN_HELP" for the tooltip and
			// "OPEN_ICON" for the icon.
			item.setText(properties.getValue(key));
			item.setToolTipText(properties.getValue(key + "_HELP"));
			item.setIcon(controller.getView().getImageIcon(key + "_ICON"));
			// The button gets only the tooltip and icon, not the text.
			global::javax.swing.JButton button = (global::javax.swing.JButton)toolBar.getComponentAtIndex(index);
			button.setToolTipText(properties.getValue(key + "_HELP"));
			button.setIcon(controller.getView().getImageIcon(key + "_ICON"));
		}

		public abstract void actionPerformed(global::java.awt.@event.ActionEvent p0);
	}
}
