// Headless stand-in for java.awt.EventQueue (AWT): one event-dispatch thread that runs posted work in order and ends when the queue stays empty.
using System;
using System.Collections.Generic;
using System.Threading;

namespace java.awt
{
	public class EventQueue : java.lang.Object
	{
		static readonly Queue<Action> queue = new Queue<Action>();
		static Thread dispatcher;

		static void post(Action a)
		{
			lock (queue)
			{
				queue.Enqueue(a);
				if (dispatcher == null)
				{
					// a foreground thread while work is queued, so work posted just before Main returns still runs
					dispatcher = new Thread(loop) { IsBackground = false, Name = "AWT-EventQueue-0" };
					dispatcher.Start();
				}
				Monitor.PulseAll(queue);
			}
		}
		static void loop()
		{
			while (true)
			{
				Action a;
				lock (queue)
				{
					// the thread ends once the queue has stayed empty for a while; the next post starts a new one
					while (queue.Count == 0) if (!Monitor.Wait(queue, 500) && queue.Count == 0) { dispatcher = null; return; }
					a = queue.Dequeue();
				}
				try { a(); }
				catch (Exception e) { Console.Error.WriteLine("Exception in thread \"AWT-EventQueue-0\" " + e); }
			}
		}
		public static void invokeLater(java.lang.Runnable runnable) => post(runnable.run);
	}
}
