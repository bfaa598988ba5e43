using System;
using System.Runtime.Serialization;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	/// <summary>
	/// The table of the events of the selected node of the performance monitor; its cells are
	/// not editable.
	/// </summary>
	[Serializable]
	public class EventsTableModel : javax.swing.table.DefaultTableModel
	{
		[NonSerialized]
		protected internal PerformanceMonitorGUI gui;

		public EventsTableModel(PerformanceMonitorGUI gui, object[] columnNames, int rowCount) : base(columnNames, rowCount)
		{
			this.gui = gui;
		}

		public override bool isCellEditable(int row, int column)
		{
			return false;
		}

		protected EventsTableModel(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
