/*
 * Draws each row of the monitor's event table. The base renderer runs first and sets the defaults.
 * Performance monitor events then get their text from an EventTextFormatter. Said messages, failed
 * sends and failed scene moves get their own background colours. The icon override sends
 * performance events and performance monitor events to the two overloads by their kind, and leaves
 * every other event to the base class.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	using EventTextFormatter = es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.formatters.EventTextFormatter;
	using SaidMessageEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.SaidMessageEvent;
	using ImageResource = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource;
	using DefaultMonitorEventTableCellRenderer = es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer;
	using Component = java.awt.Component;
	using ImageIcon = javax.swing.ImageIcon;
	using JTable = javax.swing.JTable;

	public class PerformanceTableCellRenderer : DefaultMonitorEventTableCellRenderer
	{
		/// <summary>
		/// Compared with the sender's name of a said message to choose the sent or received
		/// background; the GUI passes the model's name here, or an empty string when the monitor
		/// has no model.
		/// </summary>
		protected internal string agentName;
		protected internal EventTextFormatter formatter;

		public PerformanceTableCellRenderer(string agentName) : base()
		{
			this.agentName = agentName;
			formatter = new EventTextFormatter();
		}

		/// <summary>
		/// For start and finish events, chooses the icon by the kind of performance: a task, scene
		/// or transition gets its normal icon when started and its disabled icon when finished. Any
		/// other event or performance kind gives null.
		/// </summary>
		protected internal virtual ImageIcon getIconOf(es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.PerformanceEvent @event)
		{
			ImageIcon icon = null;
			Performance performance;
			if (@event is es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StartedPerformanceEvent)
			{
				performance = @event.getPerformance();
				if (performance is Task)
				{
					icon = imageResource.getImageIcon(ImageResource.NEW_TASK);
				}
				else if (performance is ScenePerf)
				{
					icon = imageResource.getImageIcon(ImageResource.SCENE);
				}
				else if (performance is TransitionPerf)
				{
					icon = imageResource.getImageIcon(ImageResource.AND);
				}
			}
			else if (@event is es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.FinishedPerformanceEvent)
			{
				performance = @event.getPerformance();
				if (performance is Task)
				{
					icon = imageResource.getImageIcon(ImageResource.TASK_DISABLED);
				}
				else if (performance is ScenePerf)
				{
					icon = imageResource.getImageIcon(ImageResource.SCENE_DISABLED);
				}
				else if (performance is TransitionPerf)
				{
					icon = imageResource.getImageIcon(ImageResource.AND_DISABLED);
				}
			}
			return icon;
		}

		/// <summary>
		/// Covers the monitor events that are not start or finish events: scene state changes get
		/// the state icon, and both stay-and-go failures and exit-scene failures get the
		/// agent-exited icon; anything else gives null.
		/// </summary>
		protected internal virtual ImageIcon getIconOf(es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.PerformanceMonitorEvent @event)
		{
			if (@event is es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.SceneStateChangedEvent)
			{
				return imageResource.getImageIcon(ImageResource.STATE);
			}
			else if (@event is es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent || @event is es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitSceneFailedEvent)
			{
				return imageResource.getImageIcon(ImageResource.AGENT_EXITED);
			}
			return null;
		}

		/// <summary>
		/// Configures the table cell. Useful for background colour or font colour.
		/// </summary>
		/// <param name="table"> The table. </param>
		/// <param name="value"> The value to be rendered on the cell. </param>
		/// <param name="isSelected"> Whether the value is selected. </param>
		/// <param name="hasFocus"> Whether the value has the focus of the table. </param>
		/// <param name="row"> The value's row. </param>
		/// <param name="column"> The value's column. </param>
		/// <returns> The component with the properties set accordingly. </returns>
		public override Component getTableCellRendererComponent(JTable table, object value, bool isSelected, bool hasFocus, int row, int column)
		{
			// Runs first so that the base renderer's text, colours and icon become defaults, which
			// the steps below may overwrite.
			base.getTableCellRendererComponent(table, value, isSelected, hasFocus, row, column);

			if (value is es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.PerformanceMonitorEvent)
			{
				es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.PerformanceMonitorEvent ame = (es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.PerformanceMonitorEvent) value;
				// Only performance monitor events get the formatter's text; every other event
				// keeps the text that the base renderer set.
				setText((string)formatter.format(ame));
			}

			// Set background colors depending on the kind of event
			if (value is SaidMessageEvent)
			{
				SaidMessageEvent nmsg = (SaidMessageEvent) value;
				string nmsgSender = nmsg.getMessage().getSender().getName();
				// When the sender's name equals this agent's name, the message counts as sent; any
				// other sender name counts as received.
				if (agentName.Equals(nmsgSender))
				{
					setBackground(SENT_COLOR);
				}
				else
				{
					setBackground(RECEIVED_COLOR);
				}
			}
			else if (value is es.quatavan.welvinia.melbevan.ameli.monitors.events.SayMessageFailedEvent)
			{
				setBackground(FAILED_COLOR);
			}
			else if (value is es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.StayAndGoFailedEvent || value is es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitSceneFailedEvent)
			{
				setBackground(FAILED_COLOR);
			}

			// The single renderer component is reconfigured for each cell and returned each time.
			return this;
		}

		protected internal override ImageIcon getIconOf(es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent @event)
		{
			// PerformanceEvent is tested before PerformanceMonitorEvent, so an event of both types
			// reaches only the start/finish overload, and a null from that overload is returned as
			// is.
			if (@event is es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.PerformanceEvent)
			{
				return getIconOf((es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.PerformanceEvent) @event);
			}
			else if (@event is es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.PerformanceMonitorEvent)
			{
				return getIconOf((es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events.PerformanceMonitorEvent) @event);
			}
			// Events of neither type get the base renderer's icon.
			return base.getIconOf(@event);
		}
	}
}
