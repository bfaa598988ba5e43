/*
 * Adds chart commands to a tree's popup menu for any path where the subclass reports an available
 * chart property. "New chart" creates a chart view through the controller and selects it. "Append
 * to chart" appears only when the controller already has views. It asks which chart to use, adds
 * the property, lets the subclass fill in earlier values, then selects that chart. Localized text
 * comes from this class's bundle, with the base menu's bundle set as its grandparent.
 */
using es.quatavan.welvinia.renvilor.properties;
using java.awt.@event;
using java.lang;
using java.util;
using javax.swing.tree;
using javax.swing;
using es.quatavan.welvinia.renvilor.gui;
using Class = java.lang.Class;
namespace es.quatavan.welvinia.melbevan.common.chart
{
	public abstract class AbstractChartTreePopupMenu : JTreePopupMenu
	{
		/// <summary>
		/// Shared with the menu item listeners through the outer instance, and used for every chart
		/// lookup and change.
		/// </summary>
		protected internal ChartController controller;
		public abstract string getAvailableChartProperty(TreePath tp);
		public abstract void addPropertyPreviousValues(object cps, TreePath tp);
		/// <summary>
		/// Uses the tree's locale, or the default locale when it has none; if no bundle exists for
		/// that locale, the base bundle of this class is used instead.
		/// </summary>
		protected internal override DoubleResourceBundle getLocaleProperties()
		{
			java.util.Locale locale = tree.getLocale();
			if (locale == null)
				locale = Locale.getDefault();
			DoubleResourceBundle dc;
			try
			{
				dc = new DoubleResourceBundle(typeof(AbstractChartTreePopupMenu), locale);
			}
			catch (MissingResourceException)
			{
				dc = new DoubleResourceBundle(typeof(AbstractChartTreePopupMenu));
			}
			DoubleResourceBundle parent = base.getLocaleProperties();
			dc.setGrandParent(parent);
			return dc;
		}
		/// <summary>
		/// The listener calls newChart with the property name and path captured here, so a click
		/// acts on the path the menu was opened for.
		/// </summary>
		protected internal virtual JMenuItem buildNewChartMenu(string propertyName, DoubleResourceBundle properties, TreePath path)
		{
			JMenuItem jmi = new JMenuItem();
			jmi.setText(properties.getValue("NEW_CHART_MENU_TEXT", propertyName));
			jmi.setToolTipText(properties.getValue("NEW_CHART_MENU_TOOL_TIP_TEXT", propertyName));
			jmi.addActionListener(new ActionListenerAnonymousInnerClassHelper(this, propertyName, path));
			return jmi;
		}
		
		/// <summary>
		/// Holds the values bound when the menu was built, because the click arrives after the
		/// popup has closed.
		/// </summary>
		private class ActionListenerAnonymousInnerClassHelper : ActionListener
		{
			private readonly AbstractChartTreePopupMenu outerInstance;
			
			private string propertyName;
			private TreePath path;

			public ActionListenerAnonymousInnerClassHelper(AbstractChartTreePopupMenu outerInstance, string propertyName, TreePath path)
			{
				this.outerInstance = outerInstance;
				this.propertyName = propertyName;
				this.path = path;
			}

			public void actionPerformed(ActionEvent @event)
			{
				outerInstance.newChart(propertyName, path);
			}
		}
		
		/// <summary>
		/// Same pattern as the new-chart item, except that a click goes to appendToChart.
		/// </summary>
		protected internal virtual JMenuItem buildAppendToChartMenu(string propertyName, DoubleResourceBundle properties, TreePath path)
		{
			JMenuItem jmi = new JMenuItem();
			jmi.setText(properties.getValue("APPEND_TO_CHART_MENU_TEXT", propertyName));
			jmi.setToolTipText(properties.getValue("APPEND_TO_CHART_MENU_TOOL_TIP_TEXT", propertyName));
			jmi.addActionListener(new ActionListenerAnonymousInnerClassHelper2(this, propertyName, path));
			return jmi;
		}
		
		private class ActionListenerAnonymousInnerClassHelper2 : ActionListener
		{
			private readonly AbstractChartTreePopupMenu outerInstance;
			
			private string propertyName;
			private TreePath path;

			public ActionListenerAnonymousInnerClassHelper2(AbstractChartTreePopupMenu outerInstance, string propertyName, TreePath path)
			{
				this.outerInstance = outerInstance;
				this.propertyName = propertyName;
				this.path = path;
			}

			public void actionPerformed(ActionEvent @event)
			{
				outerInstance.appendToChart(propertyName, path);
			}
		}
		
		/// <summary>
		/// Returns the chosen ChartView, or null on cancel. With exactly one view it returns view 0
		/// directly, with no dialog. Null entries from the controller are left out of the combo
		/// box.
		/// </summary>
		private object showSelectChartDialog()
		{
			int chartViewCount = controller.getChartViewCount();
			if (chartViewCount == 1)
				return controller.getChartView(0);
			DoubleResourceBundle properties = getLocaleProperties();
			JPanel contentPane = new JPanel();
			contentPane.setLayout(new BoxLayout(contentPane, BoxLayout.Y_AXIS));
			JLabel message = new JLabel(properties.getValue("SELECT_CHART_MESSAGE"));
			message.setAlignmentX(JComponent.LEFT_ALIGNMENT);
			contentPane.add(message);
			JComboBox charts = new JComboBox();
			charts.setRenderer(new ChartViewListCellRenderer());
			charts.setAlignmentX(JComponent.LEFT_ALIGNMENT);
			contentPane.add(charts);
			for (int n = 0; n < chartViewCount; n++)
			{
				object chartView = controller.getChartView(n);
				if (chartView != null)
					charts.addItem(chartView);
			}
			int selOption = JOptionPane.showConfirmDialog(tree, contentPane, properties.getValue("SELECT_CHART_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (selOption == JOptionPane.OK_OPTION)
				return (ChartView)charts.getSelectedItem();
			return null;
		}
		public AbstractChartTreePopupMenu(JTree tree, ChartController controller) : base(tree)
		{
			this.controller = controller;
		}
		/// <summary>
		/// The base class may return null when it has nothing to offer; then a fresh menu is made,
		/// otherwise a separator divides the base items from the chart items.
		/// </summary>
		protected internal override JPopupMenu buildPopUpFor(TreePath path)
		{
			JPopupMenu jpm = base.buildPopUpFor(path);
			string propertyName = getAvailableChartProperty(path);
			if (propertyName != null)
			{
				if (jpm == null)
					jpm = new JPopupMenu();
				else
					jpm.addSeparator();
				DoubleResourceBundle properties = getLocaleProperties();
				jpm.add(buildNewChartMenu(propertyName, properties, path));
				if (controller.hasChartViews())
					jpm.add(buildAppendToChartMenu(propertyName, properties, path));
			}
			return jpm;
		}
		/// <summary>
		/// The path is not used here; the new view is selected right after creation.
		/// </summary>
		protected internal virtual void newChart(string propertyName, TreePath path)
		{
			object newChartView = controller.addNewChartView(propertyName);
			controller.setSelectedChart((ChartView)newChartView);
		}
		/// <summary>
		/// Returns true only when a chart was chosen. The property must be added before
		/// addPropertyPreviousValues receives it, and the chart is selected last.
		/// </summary>
		protected internal virtual bool appendToChart(string propertyName, TreePath path)
		{
			object selChart = showSelectChartDialog();
			if (selChart != null)
			{
				object newProperty = controller.addChartProperty(propertyName);
				addPropertyPreviousValues(newProperty, path);
				controller.setSelectedChart((ChartView)selChart);
				return true;
			}
			return false;
		}
	}
}
