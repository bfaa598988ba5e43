/*
 * An element with a topic, bool register and unregister, root checks, a time, a monitor event hook
 * and untyped message delivery. PastryManager.register and unregister take it.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	
	
	public interface ElementHandler
	{
		object getTopic();

		bool register();

		bool unregister();

		bool isRoot();

		object getRootId();

		long getTime();

		void informMonitors(global::es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent me);

		void deliver(object message);
	}
}
