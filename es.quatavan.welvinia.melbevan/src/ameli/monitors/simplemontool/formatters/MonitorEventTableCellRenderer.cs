/*
 * Extends the default event renderer to highlight rows that concern a chosen set of agents.
 * Callers fill the set of names through clearSelectedAgents and addSelectedAgent. For each cell,
 * the base class first sets the stripe background, text and icon. Then, if the event involves a
 * selected agent, the background is replaced with one of the base class's color properties.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.ameli.monitors.events;
	using es.quatavan.welvinia.melbevan.ameli.monitors.formatters;
	using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters;
	using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
	using IKVM.Attributes;
	using java.awt;
	using java.util;
	using javax.swing;
	using javax.swing.table;
	
	[Serializable]
	public class MonitorEventTableCellRenderer : DefaultMonitorEventTableCellRenderer
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MonitorEventTableCellRenderer() : 
				base()
		{
			// Holds agent names. Adding a name twice has no effect, and lookups compare strings
			// exactly, so names are case-sensitive.
			this.selectedAgents = new global::java.util.HashSet();
		}
		
		[HideFromJava]
		protected MonitorEventTableCellRenderer(global::System.Runtime.Serialization.SerializationInfo arg0, global::System.Runtime.Serialization.StreamingContext arg1) : 
				base(arg0, arg1)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void clearSelectedAgents()
		{
			this.selectedAgents.clear();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void addSelectedAgent(string agent)
		{
			// The set is read on every render, so a change shows up the next time cells are
			// painted.
			this.selectedAgents.add(agent);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getTableCellRendererComponent(JTable table, object value, bool isSelected, bool hasFocus, int row, int col)
		{
			base.getTableCellRendererComponent(table, value, isSelected, hasFocus, row, col);
			// Non-event values keep the base class's stripe background.
			if (!(value is MonitorEvent))
			{
				return this;
			}
			// Entries and stay-and-go events get ENTERED_COLOR, and exits and node timeouts get
			// EXITED_COLOR. This happens only when the moving agent's name is in the set;
			// otherwise the stripe stays.
			if (value is EnteredSceneEvent || value is EnteredTransitionEvent || value is StayedAndGoneEvent)
			{
				MovementEvent movementEvent = (MovementEvent)value;
				if (this.selectedAgents.contains(movementEvent.getAgent()))
				{
					this.setBackground(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.ENTERED_COLOR);
				}
			}
			else
			{
				if (value is ExitedSceneEvent || value is SceneNodeTimeoutEvent || value is ExitedTransitionEvent)
				{
					MovementEvent movementEvent = (MovementEvent)value;
					if (this.selectedAgents.contains(movementEvent.getAgent()))
					{
						this.setBackground(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.EXITED_COLOR);
					}
				}
				else
				{
					if (value is SceneMessageEvent)
					{
						SceneMessageEvent e = (SceneMessageEvent)value;
						SceneMessage messageData = e.getMessage();
						// The sender is checked first. If the sender is selected, the row gets
						// FAILED_COLOR for a failed say and SENT_COLOR otherwise, even when the
						// receiver is also selected.
						if (this.selectedAgents.contains(messageData.getSender().getName()))
						{
							if (value is SayMessageFailedEvent)
							{
								this.setBackground(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.FAILED_COLOR);
							}
							else
							{
								this.setBackground(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.SENT_COLOR);
							}
						}
						else
						{
							// Only a said message is tinted for its receiver, so a failed message
							// from an unselected sender keeps the stripe. A receiver named exactly
							// "all" gets RECEIVED_COLOR even when no agent is selected.
							if (value is SaidMessageEvent)
							{
								string receiverName = messageData.getReceiver().getName();
								if (global::java.lang.String.instancehelper_equals("all", receiverName) || this.selectedAgents.contains(receiverName))
								{
									this.setBackground(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.RECEIVED_COLOR);
								}
							}
						}
					}
				}
			}
			return this;
		}
		
		protected internal global::java.util.Set selectedAgents;
	}
}
