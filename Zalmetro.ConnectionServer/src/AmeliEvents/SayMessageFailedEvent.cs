/*
 * Wraps a failed say-message monitor event. It takes the failure reason from either the XML or the
 * library event, and reports it at error level.
 */
using System.Xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
	public class SayMessageFailedEvent : SceneMessageEvent
	{	
		public string Reason { get; private set; }
		
		public SayMessageFailedEvent (XmlDocument doc) : base(doc) 
		{
			// The XPath //reason matches the first reason element anywhere in the document. When
			// there is none, Reason stays null and the message shows empty quotes.
			var node = doc.SelectSingleNode ("//reason");
			if (node != null)
			{
				Reason = node.InnerText;
			}
		}
        public SayMessageFailedEvent(MonitorEvent evt)
            : base(evt)
        {
			// The cast to the library's event type throws InvalidCastException for any other kind
			// of MonitorEvent.
			Reason reason = ((es.quatavan.welvinia.melbevan.ameli.monitors.events.SayMessageFailedEvent)evt).getReason();
            Reason = reason.toString();
        }

        public override string DisplayMessage
        {
            get
            {
                return string.Format("Could not say message: '{0}'", Reason);
            }
        }

		public override EventLevel Level 
		{
			get {
				return EventLevel.Error;
			}
		}
	}
}
