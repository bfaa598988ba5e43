using System;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.renvilor.properties;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.monitors.formatters
{
	/// <summary>
	/// Formats a monitor event as one line of text: the pattern keyed by the simple class name of
	/// the event in this formatter's resource bundle, filled with the time stamp, platform,
	/// federation, institution and performative structure of the event, then the values of its
	/// kind (agent; source, target or ways; conversation, state, message and reason; property
	/// name and value).
	/// </summary>
	public class TextFormatter : java.lang.Object, MonitorEventFormatter
	{
		protected internal DoubleResourceBundle properties;

		public TextFormatter()
		{
			properties = new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
		}

		/// <summary>
		/// The line ended by a line separator, as writers write it.
		/// </summary>
		object MonitorEventFormatter.format(MonitorEvent @event)
		{
			string text = format(@event);
			return text == null ? null : text + "\n";
		}

		/// <summary>
		/// The line of the event (no line separator), or null for a null event.
		/// </summary>
		public virtual string format(MonitorEvent @event)
		{
			if (@event == null)
			{
				return null;
			}
			string name = java.lang.Object.instancehelper_getClass(@event).getName();
			name = name.Substring(name.LastIndexOf('.') + 1);
			ArrayList values = new ArrayList();
			values.add(new java.lang.Long(@event.getTimeStamp()));
			if (@event is PlatformMonitorEvent)
				values.add(((PlatformMonitorEvent)@event).getPlatform());
			if (@event is FederationMonitorEvent)
				values.add(((FederationMonitorEvent)@event).getFederation());
			if (@event is EInstitutionMonitorEvent)
				values.add(((EInstitutionMonitorEvent)@event).getEInstitution());
			if (@event is PerformativeStructureMonitorEvent)
				values.add(((PerformativeStructureMonitorEvent)@event).getPerformativeStructureRef());
			if (@event is AgentPlatformEvent)
				values.add(((AgentPlatformEvent)@event).getAgent());
			else if (@event is AgentFederationEvent)
				values.add(((AgentFederationEvent)@event).getAgent());
			else if (@event is AgentEInstitutionEvent)
				values.add(((AgentEInstitutionEvent)@event).getAgent());
			else if (@event is AgentPerformativeStructureEvent)
				values.add(((AgentPerformativeStructureEvent)@event).getAgent());
			if (@event is MovementEvent)
			{
				values.add(((MovementEvent)@event).getAgent());
				values.add(((MovementEvent)@event).getSource());
				if (@event is SimpleMovementEvent)
					values.add(((SimpleMovementEvent)@event).getTarget());
				else if (@event is MultipleMovementEvent && ((MultipleMovementEvent)@event).getWays() != null)
					values.add(Arrays.asList(((MultipleMovementEvent)@event).getWays()));
			}
			if (@event is ConversationEvent)
			{
				values.add(((ConversationEvent)@event).getConversation());
				if (@event is SceneStateEvent)
					values.add(((SceneStateEvent)@event).getState());
				if (@event is SceneMessageEvent)
					values.add(((SceneMessageEvent)@event).getMessage());
				if (@event is SayMessageFailedEvent)
					values.add(((SayMessageFailedEvent)@event).getReason());
			}
			if (@event is ChangedPropertyEvent)
			{
				values.add(((ChangedPropertyEvent)@event).getPropertyName());
				values.add(((ChangedPropertyEvent)@event).getPropertyValue());
			}
			return properties.getValue(name, values.toArray());
		}

		/// <summary>
		/// The text with every occurrence of the tag replaced by the value's text ("null" for null).
		/// </summary>
		protected internal virtual string replace(string text, string tag, object value)
		{
			return text == null ? null : text.Replace(tag, java.lang.String.valueOf(value));
		}
	}
}
