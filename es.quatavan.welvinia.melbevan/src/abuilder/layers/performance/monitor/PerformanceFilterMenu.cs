/*
 * Menu of filter check boxes, one for each label in a static list, under "Select all" and "Clear
 * all" items and a separator. One inner listener handles both action items. For each action it
 * removes itself as item listener from every check box, sets all of their states, then adds itself
 * back, so the bulk state changes do not reach it as item events. addMenuItems builds the boxes
 * and must run before the other loops, which read the checkBoxMenuItem array.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.awt.@event;
using java.lang;
using java.util;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	[Serializable]
	public class PerformanceFilterMenu : JMenu
	{
		[InnerClass(null, Modifiers.Private)]
		[Implements(new string[] { "java.awt.event.ActionListener", "java.awt.event.ItemListener" })]
		[SourceFile("PerformanceFilterMenu.java")]
		internal sealed class ActionItemListener : java.lang.Object, ActionListener, EventListener, ItemListener
		{
			// Back-reference through which the listener calls the menu's private helpers.
			private PerformanceFilterMenu menu;

			[LineNumberTable(153)]
			internal ActionItemListener(PerformanceFilterMenu menu)
				: base()
			{
				this.menu = menu;
			}

			[LineNumberTable(new byte[]
			{
				113,
				139,
				103,
				109,
				109,
				109,
				139,
				107
			})]
			public void actionPerformed(ActionEvent evt)
			{
				menu.removeItemListenerFromMenuItems();
				string actionCommand = evt.getActionCommand();
				// Commands are matched against the strings set in addMenuItems; any other command
				// only removes the listener and adds it back.
				if (actionCommand.Equals("Select all"))
				{
					menu.selectAllFilters();
				}
				else if (actionCommand.Equals("Clear all"))
				{
					menu.clearAllFilters();
				}
				menu.addItemListenerToMenuItems();
			}

			// Left empty, so a box's item events change nothing beyond the box's own state.
			public void itemStateChanged(ItemEvent evt)
			{
			}
		}

		/// <summary>
		/// The labels are static, so every instance shares them; each menu keeps its own check
		/// boxes.
		/// </summary>
		private static string[] checkBoxLabel;

		/// <summary>
		/// Index i holds the box for checkBoxLabel[i]; the loops below use the label count as the
		/// bound, so the two arrays must have the same length.
		/// </summary>
		private JCheckBoxMenuItem[] checkBoxMenuItem;

		/// <summary>
		/// A single instance is used for every registration, so removeItemListener finds the same
		/// object that addItemListener added.
		/// </summary>
		private ActionItemListener actionItemListener;

		[LineNumberTable(new byte[]
		{
			64,
			107,
			50,
			166
		})]
		private void addItemListenerToMenuItems()
		{
			for (int i = 0; i < checkBoxLabel.Length; i++)
			{
				checkBoxMenuItem[i].addItemListener(actionItemListener);
			}
		}

		[LineNumberTable(new byte[]
		{
			74,
			107,
			50,
			166
		})]
		private void removeItemListenerFromMenuItems()
		{
			for (int i = 0; i < checkBoxLabel.Length; i++)
			{
				checkBoxMenuItem[i].removeItemListener(actionItemListener);
			}
		}

		[LineNumberTable(new byte[]
		{
			39,
			173,
			107,
			107,
			108,
			136,
			107,
			107,
			108,
			136,
			166,
			144,
			107,
			120,
			14,
			198
		})]
		private void addMenuItems()
		{
			actionItemListener = new ActionItemListener(this);
			JMenuItem jMenuItem = new JMenuItem("Select all");
			jMenuItem.setActionCommand("Select all");
			jMenuItem.addActionListener(actionItemListener);
			add(jMenuItem);
			jMenuItem = new JMenuItem("Clear all");
			jMenuItem.setActionCommand("Clear all");
			jMenuItem.addActionListener(actionItemListener);
			add(jMenuItem);
			addSeparator();
			// The boxes start unchecked and with no item listener; it is first added at the end of
			// a "Select all" or "Clear all" action.
			checkBoxMenuItem = new JCheckBoxMenuItem[checkBoxLabel.Length];
			for (int i = 0; i < checkBoxLabel.Length; i++)
			{
				checkBoxMenuItem[i] = new JCheckBoxMenuItem(checkBoxLabel[i]);
				add(checkBoxMenuItem[i]);
			}
		}

		[LineNumberTable(new byte[]
		{
			27,
			105,
			102
		})]
		public PerformanceFilterMenu(string title)
			: base(title)
		{
			addMenuItems();
		}

		[LineNumberTable(new byte[]
		{
			84,
			107,
			45,
			166
		})]
		public virtual void selectAllFilters()
		{
			for (int i = 0; i < checkBoxLabel.Length; i++)
			{
				checkBoxMenuItem[i].setState(true);
			}
		}

		[LineNumberTable(new byte[]
		{
			94,
			107,
			45,
			166
		})]
		public virtual void clearAllFilters()
		{
			for (int i = 0; i < checkBoxLabel.Length; i++)
			{
				checkBoxMenuItem[i].setState(false);
			}
		}

		[LineNumberTable(60)]
		static PerformanceFilterMenu()
		{
			// Two labels, so each menu gets two check boxes.
			checkBoxLabel = new string[2] { "PERFORMANCE_STARTED", "PERFORMANCE_FINISHED" };
		}

		[HideFromJava]
		protected PerformanceFilterMenu(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
