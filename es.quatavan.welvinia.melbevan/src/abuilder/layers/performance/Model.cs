using java.util;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// A node of what an agent's monitor shows: a name, the events it received, its children
	/// (performances and user properties).
	/// </summary>
	public interface Model
	{
		string getName();

		List getChildren();

		bool add(Model child);

		List getEvents();

		bool addEvent(MonitorEvent @event);

		/// <summary>
		/// The user property child with the given description, or null.
		/// </summary>
		UserProperty getUserProperty(string description);
	}
}
