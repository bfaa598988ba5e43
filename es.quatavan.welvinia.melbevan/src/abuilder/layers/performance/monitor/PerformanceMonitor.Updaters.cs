/*
 * Two Runnable tasks that carry out PerformanceMonitor refreshes wherever they are run.
 * NodeUpdater refreshes the events table of one agent node and then tells the tree model that the
 * node changed. EventsTableUpdater refreshes the events of the whole table.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.lang;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	[Implements(new string[] { "java.lang.Runnable" })]
	[SourceFile("PerformanceMonitor.java")]
	internal sealed class NodeUpdater : java.lang.Object, Runnable
	{
		internal AgentMonitorTreeNode agentNode;

		internal PerformanceMonitor monitor;

		[LineNumberTable(345)]
		internal NodeUpdater(PerformanceMonitor monitor, AgentMonitorTreeNode agentNode)
			: base()
		{
			this.monitor = monitor;
			this.agentNode = agentNode;
		}

		[LineNumberTable(new byte[]
		{
			160,
			237,
			113,
			155
		})]
		public void run()
		{
			// The cast throws unless the node is a DefaultAgentMonitorTreeNode; the table is
			// updated before nodeChanged, so the tree redraws the node with the new data.
			monitor.upDateEventsTableOf((DefaultAgentMonitorTreeNode)agentNode);
			monitor.gui.treeModel.nodeChanged(agentNode);
		}
	}

	[Implements(new string[] { "java.lang.Runnable" })]
	[SourceFile("PerformanceMonitor.java")]
	internal sealed class EventsTableUpdater : java.lang.Object, Runnable
	{
		internal PerformanceMonitor monitor;

		[LineNumberTable(382)]
		internal EventsTableUpdater(PerformanceMonitor monitor)
			: base()
		{
			this.monitor = monitor;
		}

		[LineNumberTable(386)]
		public void run()
		{
			// Takes no node, so one instance can be reused for every refresh of the table.
			monitor.upDateAllEventsOfTable();
		}
	}
}
