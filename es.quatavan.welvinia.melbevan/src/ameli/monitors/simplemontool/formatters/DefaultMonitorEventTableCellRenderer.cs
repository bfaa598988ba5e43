/*
 * Renders each cell of a Swing table of monitor events. The row background alternates between
 * white and a fixed tint, the text comes from a MonitorEventTableFormatter, and the icon is picked
 * by the event's runtime type. getTableCellRendererComponent drives the work and passes the value
 * to getIconOf(MonitorEvent). That method tests the event against six category types and forwards
 * it, cast, to the matching overload. Each overload's chain of type tests picks a key for the
 * shared ImageResource. Six static colors are built once, when the class is first used, and
 * read-only properties expose them so subclasses can tint rows.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using es.quatavan.welvinia.melbevan.ameli.monitors.events;
	using es.quatavan.welvinia.melbevan.ameli.monitors.formatters;
	using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
	using IKVM.Attributes;
	using java.awt;
	using javax.swing;
	using javax.swing.table;
	
	[Serializable]
	public class DefaultMonitorEventTableCellRenderer : DefaultTableCellRenderer
	{
		/// <summary>
		/// Runs once before the class is first used, so every color property below returns an
		/// already built Color. Each Color takes red, green and blue components in the 0–255 range.
		/// </summary>
		[HideFromJava]
		static DefaultMonitorEventTableCellRenderer()
		{
			global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.enteredColor = new global::java.awt.Color(144, 238, 144);
			global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.exitedColor = new global::java.awt.Color(255, 193, 193);
			global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.receivedColor = new global::java.awt.Color(245, 222, 179);
			global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.sentColor = new global::java.awt.Color(176, 196, 222);
			global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.failedColor = new global::java.awt.Color(255, 48, 48);
			global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.evenRowColor = new global::java.awt.Color(238, 233, 233);
		}
		
		/// <summary>
		/// Both collaborators are created here once and then reused for every cell this renderer
		/// draws. imageResource comes from ImageResource.getInstance rather than being built by
		/// this renderer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefaultMonitorEventTableCellRenderer() : 
				base()
		{
			this.imageResource = global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.getInstance();
			this.textFormatter = new global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.MonitorEventTableFormatter();
		}
		
		/// <summary>
		/// Used when the renderer is rebuilt from serialized data. It only forwards its arguments
		/// to the base constructor.
		/// </summary>
		[HideFromJava]
		protected DefaultMonitorEventTableCellRenderer(global::System.Runtime.Serialization.SerializationInfo arg0, global::System.Runtime.Serialization.StreamingContext arg1) : 
				base(arg0, arg1)
		{
		}
		
		/// <summary>
		/// These three strings are matched against a transition conversation's type with a
		/// case-insensitive compare, so "and", "AND" and "And" all select the AND icons.
		/// </summary>
		public const string AND = "And";
		
		public const string OR = "Or";
		
		public const string ORX = "OrX";
		
		/// <summary>
		/// Each color property only returns its internal static field. Code in the same assembly
		/// that reassigns a field therefore changes that color for every renderer at once.
		/// MonitorEventTableCellRenderer reads these properties to tint rows.
		/// </summary>
		public static global::java.awt.Color ENTERED_COLOR
		{
			[HideFromJava]
			get
			{
				return global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.enteredColor;
			}
		}
		
		internal static global::java.awt.Color enteredColor;
		
		public static global::java.awt.Color EXITED_COLOR
		{
			[HideFromJava]
			get
			{
				return global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.exitedColor;
			}
		}
		
		internal static global::java.awt.Color exitedColor;
		
		public static global::java.awt.Color RECEIVED_COLOR
		{
			[HideFromJava]
			get
			{
				return global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.receivedColor;
			}
		}
		
		internal static global::java.awt.Color receivedColor;
		
		public static global::java.awt.Color SENT_COLOR
		{
			[HideFromJava]
			get
			{
				return global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.sentColor;
			}
		}
		
		internal static global::java.awt.Color sentColor;
		
		public static global::java.awt.Color FAILED_COLOR
		{
			[HideFromJava]
			get
			{
				return global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.failedColor;
			}
		}
		
		internal static global::java.awt.Color failedColor;
		
		/// <summary>
		/// Applied when the zero-based row index is odd. For rows 0, 1, 2 and 3 it tints rows 1 and
		/// 3, which are the second and fourth rows on screen. Even indexes get white.
		/// </summary>
		public static global::java.awt.Color EVENROW_COLOR
		{
			[HideFromJava]
			get
			{
				return global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.evenRowColor;
			}
		}
		
		internal static global::java.awt.Color evenRowColor;
		
		/// <summary>
		/// The tests run from top to bottom and the first matching category wins, so an event that
		/// belongs to more than one of these types reaches only the earliest overload. Each cast
		/// selects the specific overload at compile time. Every overload is virtual, so a subclass
		/// can replace the icons of one category without touching the others. A null event, or one
		/// outside all six categories, yields null and leaves the cell without an icon.
		/// </summary>
		protected internal virtual global::javax.swing.ImageIcon getIconOf(MonitorEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent)
			{
				return this.getIconOf((global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent)@event);
			}
			
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent)
			{
				return this.getIconOf((global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent)@event);
			}
			
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent)
			{
				return this.getIconOf((global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent)@event);
			}
			
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent)
			{
				return this.getIconOf((global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent)@event);
			}
			
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent)
			{
				return this.getIconOf((global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent)@event);
			}
			
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent)
			{
				return this.getIconOf((global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent)@event);
			}
			
			return null;
		}
		
		/// <summary>
		/// Scene, transition, timeout, message and property events each map to a fixed
		/// ImageResource key. The _DISABLED keys mark the finished counterpart of a started scene
		/// or transition.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual global::javax.swing.ImageIcon getIconOf(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ConversationEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedSceneEvent)
			{
				return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.SCENE);
			}
			else
			{
				if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSceneEvent)
				{
					return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.SCENE_DISABLED);
				}
				else
				{
					// For transitions the icon also depends on the conversation's type string,
					// read through getConversation().getType(). For example, a started transition
					// whose type is "or" gets ImageResource.OR.
					if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedTransitionEvent)
					{
						string type = @event.getConversation().getType();
						if (global::java.lang.String.instancehelper_compareToIgnoreCase(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.AND, type) == 0)
						{
							return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AND);
						}
						else
						{
							if (global::java.lang.String.instancehelper_compareToIgnoreCase(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.OR, type) == 0)
							{
								return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.OR);
							}
							else
							{
								// A type that matches none of the three constants leaves this
								// branch without trying any later event check. It ends at the
								// final return null, so that transition is drawn without an icon.
								if (global::java.lang.String.instancehelper_compareToIgnoreCase(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.ORX, type) == 0)
								{
									return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.ORX);
								}
							}
						}
					}
					else
					{
						// Mirrors the started-transition branch but uses the _DISABLED keys.
						// Matching is case-insensitive in the same way, and an unknown type again
						// gives null.
						if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedTransitionEvent)
						{
							string type = @event.getConversation().getType();
							if (global::java.lang.String.instancehelper_compareToIgnoreCase(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.AND, type) == 0)
							{
								return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AND_DISABLED);
							}
							else
							{
								if (global::java.lang.String.instancehelper_compareToIgnoreCase(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.OR, type) == 0)
								{
									return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.OR_DISABLED);
								}
								else
								{
									if (global::java.lang.String.instancehelper_compareToIgnoreCase(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.ORX, type) == 0)
									{
										return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.ORX_DISABLED);
									}
								}
							}
						}
						else
						{
							// SceneTimeoutEvent shares the TIMEOUT key with SceneNodeTimeoutEvent
							// in the movement overload.
							if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneTimeoutEvent)
							{
								return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.TIMEOUT);
							}
							else
							{
								if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SaidMessageEvent)
								{
									return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MESSAGE_SAID);
								}
								else
								{
									// A failed say has its own key, separate from a message that
									// was said.
									if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SayMessageFailedEvent)
									{
										return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MESSAGE_SAID_FAILED);
									}
									else
									{
										// ChangedPropertyEvent is also tested in the EInstitution
										// overload. The category the dispatcher reaches first
										// decides which test applies, and both give
										// CHANGED_PROPERTY.
										if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedPropertyEvent)
										{
											return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.CHANGED_PROPERTY);
										}
									}
								}
							}
						}
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Scene and transition moves are grouped, so exits share AGENT_EXITED and entries share
		/// AGENT_ENTERED. The institution, performative structure, federation and platform
		/// overloads use the same two keys for agents entering and leaving.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual global::javax.swing.ImageIcon getIconOf(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedSceneEvent || @event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedTransitionEvent)
			{
				return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AGENT_EXITED);
			}
			else
			{
				if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent || @event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredTransitionEvent)
				{
					return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AGENT_ENTERED);
				}
				else
				{
					// Each remaining movement kind has its own key. Any other movement event falls
					// through to return null.
					if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToTransitionFailedEvent)
					{
						return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MOVE_TO_TRANSITION_FAILED);
					}
					else
					{
						if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StayedAndGoneEvent)
						{
							return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.STAY_AND_GO);
						}
						else
						{
							if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToScenesEvent)
							{
								return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MOVE_TO_SCENES);
							}
							else
							{
								if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToScenesFailedEvent)
								{
									return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.MOVE_TO_SCENES_FAILED);
								}
								else
								{
									if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SynchronizedMovementEvent)
									{
										return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.SYNCHRONIZED);
									}
									else
									{
										if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneNodeTimeoutEvent)
										{
											return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.TIMEOUT);
										}
									}
								}
							}
						}
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// A performative structure finished by a sub-node timeout gets the same disabled icon as
		/// one that finished normally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual global::javax.swing.ImageIcon getIconOf(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PerformativeStructureMonitorEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPerformativeStructureEvent)
			{
				return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.PERFORMATIVE_STRUCTURE);
			}
			else
			{
				if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPerformativeStructureEvent || @event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedSubPerformativeStructureNodeByTimeoutEvent)
				{
					return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.PERFORMATIVE_STRUCTURE_DISABLED);
				}
				else
				{
					if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentPerformativeStructureEvent)
					{
						return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AGENT_ENTERED);
					}
					else
					{
						if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentPerformativeStructureEvent)
						{
							return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AGENT_EXITED);
						}
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Follows the same started, finished, agent entered and agent exited pattern as the
		/// federation and platform overloads, with an extra property-change case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual global::javax.swing.ImageIcon getIconOf(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedEInstitutionEvent)
			{
				return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.EINSTITUTION);
			}
			else
			{
				if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedEInstitutionEvent)
				{
					return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.EINSTITUTION_DISABLED);
				}
				else
				{
					if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentEInstitutionEvent)
					{
						return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AGENT_ENTERED);
					}
					else
					{
						if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentEInstitutionEvent)
						{
							return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AGENT_EXITED);
						}
						else
						{
							if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedPropertyEvent)
							{
								return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.CHANGED_PROPERTY);
							}
						}
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Covers started, finished, agent entered and agent exited; any other federation event
		/// returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual global::javax.swing.ImageIcon getIconOf(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedFederationEvent)
			{
				return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.FEDERATION);
			}
			else
			{
				if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedFederationEvent)
				{
					return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.FEDERATION_DISABLED);
				}
				else
				{
					if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent)
					{
						return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AGENT_ENTERED);
					}
					else
					{
						if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentFederationEvent)
						{
							return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AGENT_EXITED);
						}
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Covers started, finished, agent entered and agent exited; any other platform event
		/// returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual global::javax.swing.ImageIcon getIconOf(global::es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent @event)
		{
			if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.StartedPlatformEvent)
			{
				return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.PLATFORM);
			}
			else
			{
				if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.FinishedPlatformEvent)
				{
					return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.PLATFORM_DISABLED);
				}
				else
				{
					if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentPlatformEvent)
					{
						return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AGENT_ENTERED);
					}
					else
					{
						if (@event is global::es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentPlatformEvent)
						{
							return this.imageResource.getImageIcon(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.ImageResource.AGENT_EXITED);
						}
					}
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// JTable calls this for every cell it paints, and the same renderer instance is returned
		/// each time. Every property set here must therefore be reset for each cell, or it carries
		/// over into the next one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getTableCellRendererComponent(JTable table, object value, bool isSelected, bool hasFocus, int row, int column)
		{
			// The base call runs first so its default text, font and selection handling are in
			// place. The background set afterwards overwrites the one it chose, so selected rows
			// keep the stripe color instead of the table's selection color.
			base.getTableCellRendererComponent(table, value, isSelected, hasFocus, row, column);
			if (row % 2 == 0)
			{
				this.setBackground(global::java.awt.Color.white);
			}
			else
			{
				this.setBackground(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.formatters.DefaultMonitorEventTableCellRenderer.EVENROW_COLOR);
			}
			// Cleared before the type check because the instance is reused. Without this step, a
			// non-event cell would show the icon of the event drawn just before it.
			this.setIcon(null);
			if (value is MonitorEvent)
			{
				// Replaces the text the base call derived from the value with the formatter's
				// output. A non-event value keeps the base class's text.
				this.setText(this.textFormatter.format((MonitorEvent)value));
				this.setIcon(this.getIconOf((MonitorEvent)value));
			}
			return this;
		}
		
		/// <summary>
		/// The image source that every getIconOf overload queries with an ImageResource key.
		/// </summary>
		protected internal ImageResource imageResource;
		
		/// <summary>
		/// Produces the cell text for MonitorEvent values; it is assigned once in the constructor.
		/// </summary>
		protected internal MonitorEventTableFormatter textFormatter;
	}
}
