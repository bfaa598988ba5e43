namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	using es.quatavan.welvinia.melbevan.ameli.monitors.formatters;
	using java.util;
	using org.jdom;

	/// <summary>
	/// The events the monitoring tool has shown, in order of arrival. They can be selected by a
	/// filter, saved as an XML document (one element per event, as XMLFormatter writes it, under
	/// a <c>MonitorEvents</c> root) and read back from one.
	/// </summary>
	public class MonitorEventCollection : java.lang.Object
	{
		public const string MONITOR_EVENTS_TAG = "MonitorEvents";

		protected internal List monitorEvents;

		protected internal XMLFormatter formatter;

		public MonitorEventCollection()
		{
			monitorEvents = Collections.synchronizedList(new ArrayList());
			formatter = new XMLFormatter();
		}

		public virtual void add(MonitorEvent @event)
		{
			monitorEvents.add(@event);
		}

		public virtual void clear()
		{
			monitorEvents.clear();
		}

		/// <summary>
		/// A copy of all the events.
		/// </summary>
		public virtual Collection getMonitorEvents()
		{
			lock (monitorEvents)
			{
				return new ArrayList(monitorEvents);
			}
		}

		/// <summary>
		/// The events the filter accepts, in order.
		/// </summary>
		public virtual Collection getMonitorEvents(MonitorEventFilter filter)
		{
			ArrayList result = new ArrayList();
			lock (monitorEvents)
			{
				for (Iterator iterator = monitorEvents.iterator(); iterator.hasNext(); )
				{
					MonitorEvent @event = (MonitorEvent)iterator.next();
					if (filter.apply(@event))
					{
						result.add(@event);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The events as a document; events XMLFormatter does not know are left out.
		/// </summary>
		public virtual Document toXMLDocument()
		{
			Element root = new Element(MONITOR_EVENTS_TAG);
			lock (monitorEvents)
			{
				for (Iterator iterator = monitorEvents.iterator(); iterator.hasNext(); )
				{
					Element element = (Element)formatter.format((MonitorEvent)iterator.next());
					if (element != null)
					{
						root.addContent(element);
					}
				}
			}
			return new Document(root);
		}

		/// <summary>
		/// The events of a document written by toXMLDocument, or null when it is not one or one of
		/// its events can not be read.
		/// </summary>
		public virtual Collection parseXMLDocument(Document document)
		{
			Element root = document == null ? null : document.getRootElement();
			if (root == null || !MONITOR_EVENTS_TAG.Equals(root.getName()))
			{
				return null;
			}
			ArrayList result = new ArrayList();
			for (Iterator iterator = root.getChildren().iterator(); iterator.hasNext(); )
			{
				MonitorEvent @event = formatter.unformat(iterator.next());
				if (@event == null)
				{
					return null;
				}
				result.add(@event);
			}
			return result;
		}
	}
}
