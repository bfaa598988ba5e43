/*
 * Describes a system event that is also a monitor event and reports one property change as a name
 * string and an untyped value. Being a MELBEVANEvent, it carries a timestamp as well.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{
	
	
	[Implements(new string[] { "es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SystemEvent", "es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent" })]
	public interface ChangedPropertyEvent : global::es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SystemEvent, global::es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, global::es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent
	{
		string getPropertyName();

		void setPropertyName(string str);

		object getPropertyValue();

		void setPropertyValue(object obj);
	}
}
