/*
 * Its one callback receives both the menu and a MonitorEventFilter, which lets a single listener
 * tell several menus apart.
 */
using IKVM.Attributes;
using Runtime = IKVM.Runtime;


#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	public interface MonitorEventFilterMenuListener
	{
		void filterChanged(global::es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool.MonitorEventFilterMenu mefm, global::es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEventFilter mef);
	}
}
