/*
 * Scene state event for the performance monitor: it adds no fields and only forwards the scene,
 * its new state and the platform, federation and institution names to SceneStateEvent.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events
{
	public class SceneStateChangedEvent : SceneStateEvent, PerformanceMonitorEvent, MonitorEvent, MELBEVANEvent
	{
		/// <summary>
		/// The fifth base argument is always passed as null.
		/// </summary>
		public SceneStateChangedEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute scene, string state) : 
			base(timeStamp, platform, federation, eInstitution, null, scene, state)
		{
		}

		public SceneStateChangedEvent()
		{
		}

		public SceneStateChangedEvent(SceneStateChangedEvent @event) : 
			base(@event)
		{
		}
	}
}
