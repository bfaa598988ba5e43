/*
 * Connects agent performance models to a Swing monitor window. The add methods wrap each model
 * type in its own tree node and attach that node under the node found for the model's parent. The
 * updated methods look up the existing node, refresh its properties and queue a NodeUpdater on the
 * Swing event thread. Tree selection changes queue an EventsTableUpdater, which refills the events
 * table from the selected node's event list, fully or incrementally, through the GUI's current
 * filter. Selecting a table row shows that event's text, and NonEditableTableModel refuses every
 * cell edit.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.common.chart;
using ikvm.@internal;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.@event;
using javax.swing.table;
using javax.swing.text;
using javax.swing.tree;
using es.quatavan.welvinia.melbevan.ameli.monitors;


namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	[ImplementsAttribute(new string[] {
		"javax.swing.event.TreeSelectionListener",
		"javax.swing.event.ListSelectionListener"
	})]
	public class PerformanceMonitor : Object, TreeSelectionListener, EventListener, ListSelectionListener
	{
		// Agent model this monitor belongs to; its name labels every scene node created in
		// add(ScenePerfModel).
		protected internal AgentModel model;
		
		// Created in the constructor; every tree, table, filter and text-area access goes through
		// it.
		protected internal PerformanceMonitorGUI gui;

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
		{
			161, 61, 134, 108, 
			145, 131, 135, 103, 177, 98, 
			113, 99, 100, 179, 105, 133, 
			203, 137, 109, 104, 140, 111, 
			111, 251, 60, 232, 73, 240, 
			70
		})]
		protected internal virtual void  upDateEventsTableOf(DefaultAgentMonitorTreeNode node)
		{
			// A null node does nothing.
			if (node != null)
			{
				DefaultAgentMonitorTreeNode selectedNode = gui.getSelectedNode();
				// When the given node reports the selected node as its child and that node is a
				// leaf, the selected leaf's events are used instead.
				if (node.isNodeChild(selectedNode) && selectedNode.isLeaf())
					node = selectedNode;
				// The table only ever shows the selected node's events, so updates for any other
				// node are dropped here.
				if (node == selectedNode)
				{
                    List list = node.getEvents();
					if (list != null && !list.isEmpty())
					{
						object lastSeenEvent = null;
						// The last row's first column holds the newest event already shown; with
						// an empty table lastSeenEvent stays null.
						int count = gui.getTableModel().getRowCount();
						if (count != 0)
						{
							count += -1;
							lastSeenEvent = gui.getTableModel().getValueAt(count, 0);
						}
						// Example: the table ends with the event at index 4 of a 7-event list, so
						// the loop below appends indexes 5 and 6 only. When the event is not found
						// (an empty table, or rows left from another node), the table is rebuilt
						// from scratch.
						int idx = list.lastIndexOf(lastSeenEvent);
						if (idx < 0)
						{
							upDateAllEventsOfTable();
						}
						else
						{
                            // Holds the list's monitor while reading, so code that also locks this
                            // list cannot change it between size() and get().
                            lock (list)
                            {
                                // A null filter lets every event through.
                                MonitorEventFilter filter = gui.getEventFilter();
                                int size = list.size();
                                for (int i = idx + 1; i < size; i ++)
                                {
                                    MonitorEvent me = (MonitorEvent)list.get(i);
                                    if (filter == null || filter.apply(me))
                                    {
                                        gui.getTableModel().addRow(new object[] { me });
                                    }
                                }
                            }
						}
					}
				}
			}
		}

        // Synchronized like upDateEventsTableOf, so a full rebuild and an incremental append never
        // run at the same time on this monitor.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]
		{
			161, 30, 108, 113, 134, 
			141, 108, 108, 136, 116, 109, 
			251, 60, 232, 73, 175
		})]
		public virtual void  upDateAllEventsOfTable()
		{
			DefaultAgentMonitorTreeNode node = gui.getSelectedNode();
			// Clearing comes first, so with no selected node the table is left empty.
			gui.getTableModel().setRowCount(0);
			if (node != null)
			{
                // Locks the node's event list for the whole copy, on the assumption that getEvents
                // returns the same list on each call.
                lock (node.getEvents())
                {
                    MonitorEventFilter filter = gui.getEventFilter();
                    int size = node.getEvents().size();
                    for (int i = 0; i < size; i ++)
                    {
                        MonitorEvent monitorEvent = (MonitorEvent)node.getEvents().get(i);
                        if (filter == null || filter.apply(monitorEvent))
                        {
                            gui.getTableModel().addRow(new object[] { monitorEvent });
                        }
                    }

                }
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
		{
			90, 136, 103, 141
		})]
		public PerformanceMonitor(AgentModel model, ChartController chartManager)
		{
			this.model = model;
			// Passes this instance to the GUI together with the chart controller.
			this.gui = new PerformanceMonitorGUI(this, chartManager);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
		{
			160, 225, 99, 162, 113, 236, 
			78
		})]
		protected internal virtual bool updateNode(AgentMonitorTreeNode node)
		{
			// False here is what the updated overloads return when the model has no node in the
			// tree.
			if (node == null)
				return false;
			// Properties are refreshed on the calling thread. The NodeUpdater is then queued with
			// invokeLater and runs later on the event dispatch thread.
			node.updateProperties(gui.treeModel);
			SwingUtilities.invokeLater(new NodeUpdater(this,node));
			return true;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
		{
			160, 212, 114
		})]
		protected internal virtual bool addChild(ChildPerformanceModel model, AgentMonitorTreeNode child)
		{
			// The new node is placed under the node registered for the model's parent; the result
			// is whatever gui.addNode reports.
			AgentMonitorTreeNode modelNode = gui.getNode(model.getParent());
			return gui.addNode(modelNode, child);
		}

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]
		{
			161, 11, 235, 75
		})]
		public virtual void  updateEventsTable()
		{
			// Returns at once: the table work runs later on the event dispatch thread.
			SwingUtilities.invokeLater(new EventsTableUpdater(this));
		}

        // Default constructor, with a fresh agent model and chart controller.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 57, 144 })]
		public PerformanceMonitor():this(new AgentModel(), new ChartController())
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 68, 140 })]
		public PerformanceMonitor(AgentModel model):this(model, new ChartController())
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 80, 140 })]
		public PerformanceMonitor(ChartController chartManager):this(new AgentModel(), chartManager)
		{
		}

		public virtual AgentModel getModel()
		{
			return model;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			121, 109, 99, 162, 104
		})]
		public virtual bool updated(AgentModel model)
		{
			// Returns true whenever a node exists, ignoring updateNode's result.
			AgentMonitorTreeNode node = gui.getNode(model);
			if (node == null)
				return false;
			updateNode(node);
			return true;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 77, 99, 162, 151
		})]
        public virtual bool add(ScenePerfModel model)
		{
			if (model == null)
				return false;
			// Scene nodes take this monitor's agent model name as their label; the other node
			// types are built from their model alone.
			ScenePerfTreeNode performanceNode = new ScenePerfTreeNode(this.model.getName(), model);
			return addChild(model, performanceNode);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 97, 109
		})]
		public virtual bool updated(ScenePerfModel model)
		{
			AgentMonitorTreeNode node = gui.getNode(model);
			return updateNode(node);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 111, 99, 162, 103
		})]
        public virtual bool add(TransitionPerfModel model)
		{
			if (model == null)
				return false;
			TransitionPerfTreeNode performanceNode = new TransitionPerfTreeNode(model);
			return addChild(model, performanceNode);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 130, 109
		})]
		public virtual bool updated(TransitionPerfModel model)
		{
			AgentMonitorTreeNode node = gui.getNode(model);
			return updateNode(node);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 144, 99, 162, 103
		})]
        public virtual bool add(MainTaskModel model)
		{
			if (model == null)
				return false;
			MainTaskTreeNode performanceNode = new MainTaskTreeNode(model);
			return addChild(model, performanceNode);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 163, 109
		})]
		public virtual bool updated(MainTaskModel model)
		{
			AgentMonitorTreeNode node = gui.getNode(model);
			return updateNode(node);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 177, 99, 162, 103
		})]
        public virtual bool add(TaskModel model)
		{
			if (model == null)
				return false;
			TaskTreeNode performanceNode = new TaskTreeNode(model);
			return addChild(model, performanceNode);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 196, 114
		})]
		public virtual bool updated(TaskModel model)
		{
			// A null lookup result passes the cast and makes updateNode return false.
			TaskTreeNode node = (TaskTreeNode) gui.getNode(model);
			return updateNode(node);
		}

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]
		{
			159, 50, 131, 140
		})]
		public virtual void  setVisible(bool visible)
		{
            this.gui.setVisible(visible);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
		{
			161, 116, 102
		})]
		public virtual void  valueChanged(TreeSelectionEvent e)
		{
			// Any change in the tree selection rebuilds or extends the events table for the newly
			// selected node.
			this.updateEventsTable();
		}

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        [LineNumberTable(new byte[]
		{
			161, 127, 108, 104, 183, 103, 
			114, 191, 8, 175
		})]
		public virtual void  valueChanged(ListSelectionEvent e)
		{
            // The event source is taken to be the table's selection model.
            ListSelectionModel lsm = ((ListSelectionModel) e.getSource());
			if (lsm.isSelectionEmpty())
			{
				// With nothing selected, the detail text is cleared.
				gui.getTextArea().setText("");
			}
			else
			{
				// When several rows are selected, the lowest index is shown.
				int selectedRow = lsm.getMinSelectionIndex();
                // Locks the table model while reading the row.
                lock (gui.getTableModel())
                {
                    gui.getTextArea().setText(Object.instancehelper_toString(gui.getTableModel().getValueAt(selectedRow, 0)));
                }
			}
		}
	}


	/// <summary>
	/// Table model for the events table: rows hold one event object each, and isCellEditable
	/// refuses every edit.
	/// </summary>
	[System.Serializable]
	[EnclosingMethod("es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.PerformanceMonitorGUI", "<init>", "(Les.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.PerformanceMonitor;Les.quatavan.welvinia.melbevan.common.chart.ChartController;)V")]
	[SourceFile("PerformanceMonitorGUI.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class NonEditableTableModel:DefaultTableModel
	{
		/// <summary>
		/// GUI that created this model, stored by the constructor.
		/// </summary>
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal PerformanceMonitorGUI enclosingGui;

        /// <summary>
        /// Builds the columns from the given names, starting with rowCount empty rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(202)]
        internal NonEditableTableModel(PerformanceMonitorGUI gui, object[] columnNames, int rowCount):base(columnNames, rowCount)
        {
            this.enclosingGui = gui;
        }

        public override bool isCellEditable(int row, int column)
        {
            // Every cell is read-only.
            return false;
        }

        /// <summary>
        /// Serialization constructor; hands the stored state to DefaultTableModel.
        /// </summary>
        [HideFromJava]
        protected NonEditableTableModel(SerializationInfo info, StreamingContext context):base(info, context)
        {
        }

    }
}
