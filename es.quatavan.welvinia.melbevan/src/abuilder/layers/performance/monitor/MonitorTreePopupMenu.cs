/*
 * Popup menu for the monitor tree that picks the chart property of the selected node. Only a
 * UserPropertyLeaf whose current value reads as a number offers its description. Any other
 * selection gives null.
 */
using System;
using es.quatavan.welvinia.melbevan.common.chart;
using IKVM.Attributes;
using javax.swing;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	public class MonitorTreePopupMenu : AbstractChartTreePopupMenu
	{
		[LineNumberTable(new byte[]
		{
			45,
			136
		})]
		public MonitorTreePopupMenu(JTree tree, ChartController controller)
			: base(tree, controller)
		{
		}

		[LineNumberTable(new byte[]
		{
			64,
			131,
			162,
			103,
			136,
			145,
			108,
			162,
			247,
			69,
			226,
			61,
			129,
			162,
			131,
			194,
			226,
			69
		})]
		public override string getAvailableChartProperty(TreePath path)
		{
			// A null return means the selection has nothing that can be charted.
			if (path == null)
			{
				return null;
			}
			object lastPathComponent = path.getLastPathComponent();
			if (!(lastPathComponent is UserPropertyLeaf))
			{
				return null;
			}
			string text = ((UserPropertyLeaf)lastPathComponent).getDescription().ToString();
			object value = ((UserPropertyLeaf)lastPathComponent).getValue();
			try
			{
				// The parse only tests the text and its result is dropped: "12.5" passes, while
				// "n/a" throws and gives null.
				java.lang.Double.parseDouble(value.ToString());
			}
			catch (java.lang.NumberFormatException)
			{
				return null;
			}
			return text;
		}

		// The leaves of this monitor keep only the current value of a property, so a new chart
		// series has no earlier values to take.
		public override void addPropertyPreviousValues(object cps, TreePath tp)
		{
		}
	}
}
