using es.quatavan.welvinia.melbevan.oms.@event;

namespace es.quatavan.welvinia.melbevan.oms
{
	/// <summary>
	/// Queues the events of an OMS system and delivers them, in the order they came, to every
	/// listener in the order the listeners were added. processEvents may be called again while it
	/// delivers (a listener that asks for a value and wants the answer at once); the inner call
	/// delivers what is queued by then and the outer one goes on with what is left.
	/// </summary>
	public class EventController : java.lang.Object
	{
		protected internal java.util.List listeners;
		protected internal java.util.LinkedList queue;

		public EventController()
		{
			listeners = new java.util.ArrayList();
			queue = new java.util.LinkedList();
		}

		public virtual void addOMSEventListener(OMSEventListener listener)
		{
			lock (listeners)
			{
				listeners.add(listener);
			}
		}

		public virtual void eventDispatched(OMSEvent omsEvent)
		{
			lock (queue)
			{
				queue.add(omsEvent);
			}
		}

		public virtual void processEvents()
		{
			while (true)
			{
				OMSEvent omsEvent;
				lock (queue)
				{
					if (queue.size() == 0)
					{
						return;
					}
					omsEvent = (OMSEvent) queue.removeFirst();
				}
				object[] current;
				lock (listeners)
				{
					current = listeners.toArray();
				}
				foreach (object listener in current)
				{
					((OMSEventListener) listener).eventDispatched(omsEvent);
				}
			}
		}
	}
}
