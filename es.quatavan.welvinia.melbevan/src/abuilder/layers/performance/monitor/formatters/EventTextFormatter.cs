/*
 * Turns performance-monitor events into text by looking up a pattern keyed on the event's runtime
 * class name in a bundle built for the formatter's class, then filling placeholders through the
 * inherited replace method. format chooses the filling step from the event's concrete type. A null
 * event, a missing or empty pattern, or an event type with no branch gives null. PerformanceEvent
 * subtypes always get the performance name and location first, and then any type-specific fields.
 */
using es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.formatters;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.formatters
{
	public class EventTextFormatter : TextFormatter
	{
		public const string PERFORMANCE = "#PERFORMANCE#";

		/// <summary>
		/// Unlike the other constants this is a bundle key, not a placeholder; replacePerformance
		/// looks up its value to build the location suffix.
		/// </summary>
		public const string LOCATION = "LOCATION";

		public const string CONVERSATION = "#CONVERSATION#";

		public const string STATE = "#STATE#";

		public const string SOURCE = "#SOURCE#";

		public const string REASON = "#REASON#";

		public const string DESCRIPTION = "#DESCRIPTION#";

		public const string VALUE = "#VALUE#";

		protected internal DoubleResourceBundle properties;

		public EventTextFormatter()
		{
			// Passes this object's runtime class, so a subclass hands its own class to the bundle.
			this.properties = new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
		}

		public virtual object format(PerformanceMonitorEvent @event)
		{
			if (@event != null && this.properties != null)
			{
				// Patterns are keyed by the fully qualified runtime class name, so a subclass of a
				// known event needs its own entry to produce any text.
				string text = this.properties.getValue(java.lang.Object.instancehelper_getClass(@event).getName());
				if (text != null && java.lang.String.instancehelper_length(text) != 0)
				{
					if (@event is PerformanceEvent)
					{
						text = this.replacePerformance(text, (PerformanceEvent)@event);
						// Started and finished events need nothing past the performance;
						// user-property events also fill in description and value; any other
						// PerformanceEvent subtype returns null.
						if (@event is StartedPerformanceEvent || @event is FinishedPerformanceEvent)
						{
							return text;
						}
						if (@event is UserPropertyEvent)
						{
							return this.replaceUserProperty(text, (UserPropertyEvent)@event);
						}
						return null;
					}
					else
					{
						// Both failed-event types share one branch because both supply a source
						// and a reason.
						if (@event is StayAndGoFailedEvent || @event is ExitSceneFailedEvent)
						{
							return this.replaceSourceAndReason(text, @event);
						}
						if (@event is SceneStateChangedEvent)
						{
							return this.replaceState(text, (SceneStateChangedEvent)@event);
						}
						return null;
					}
				}
			}
			return null;
		}

		protected internal virtual string replacePerformance(string pattern, PerformanceEvent @event)
		{
			// Used as the placeholder text when the event has no performance; in that case no
			// location suffix is appended either.
			string text = "NULL_PERFORMANCE";
			if (@event.getPerformance() != null)
			{
				text = java.lang.Object.instancehelper_getClass(@event.getPerformance()).getName();
				// Strips the package: for a class named a.b.Outer$Inner this yields Outer.Inner.
				// With no dot at all, lastIndexOf gives -1, so the whole name is kept.
				text = java.lang.String.instancehelper_substring(text, java.lang.String.instancehelper_lastIndexOf(text, ".") + 1);
				text = java.lang.String.instancehelper_replace(text, '$', '.');
				string location = "";
				Performance performance = @event.getPerformance();
				if (performance is ScenePerf)
				{
					// The suffix starts with a space and takes the LOCATION text from the bundle,
					// with the scene filling its conversation placeholder; the transition branch
					// does the same with the transition.
					location = new java.lang.StringBuilder().append(" ").append(this.properties.getValue("LOCATION")).toString();
					location = this.replace(location, "#CONVERSATION#", ((ScenePerf)performance).getScene());
				}
				else if (performance is TransitionPerf)
				{
					location = new java.lang.StringBuilder().append(" ").append(this.properties.getValue("LOCATION")).toString();
					location = this.replace(location, "#CONVERSATION#", ((TransitionPerf)performance).getTransition());
				}
				// A space is added before the location, which itself starts with a space, so scene
				// and transition performances follow the pattern after two spaces; other
				// performance types leave a single trailing space.
				pattern = new java.lang.StringBuilder().append(pattern).append(" ").append(location).toString();
			}
			return this.replace(pattern, "#PERFORMANCE#", text);
		}

		protected internal virtual string replaceUserProperty(string pattern, UserPropertyEvent @event)
		{
			pattern = this.replace(pattern, "#DESCRIPTION#", @event.getDescription());
			return this.replace(pattern, "#VALUE#", @event.getValue());
		}

		protected internal virtual string replaceSourceAndReason(string pattern, PerformanceMonitorEvent @event)
		{
			if (@event is StayAndGoFailedEvent)
			{
				StayAndGoFailedEvent stayAndGoFailedEvent = (StayAndGoFailedEvent)@event;
				pattern = this.replace(pattern, "#SOURCE#", stayAndGoFailedEvent.getSource());
				pattern = this.replace(pattern, "#REASON#", stayAndGoFailedEvent.getReason());
				return pattern;
			}
			if (@event is ExitSceneFailedEvent)
			{
				ExitSceneFailedEvent exitSceneFailedEvent = (ExitSceneFailedEvent)@event;
				pattern = this.replace(pattern, "#SOURCE#", exitSceneFailedEvent.getSource());
				pattern = this.replace(pattern, "#REASON#", exitSceneFailedEvent.getReason());
				return pattern;
			}
			// Reached only by a direct call with another event type; format sends only the two
			// failed-event types here.
			return null;
		}

		protected internal virtual string replaceState(string pattern, SceneStateChangedEvent @event)
		{
			// The scene's new state fills the state placeholder.
			return this.replace(pattern, "#STATE#", @event.getState());
		}
	}
}
