/*
 * Holds one named string value as a leaf monitor model: it has no children, refuses added models,
 * is always active and ignores activity and consuming changes. A tree node refresh finds the leaf
 * showing this property by identity and copies getValue into it, so a setValue shows up on the
 * next refresh.
 */
using java.util;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// A value a performance reported to the monitor under a description (the user property
	/// events); a later report replaces the value.
	/// </summary>
	public class UserProperty : java.lang.Object, ChildPerformanceModel
	{
		protected internal string name;

		protected internal string value;

		protected internal ParentPerformanceModel parent;

		protected internal List events;

		public UserProperty(string name) : this(name, null)
		{
		}

		public UserProperty(string name, string value)
		{
			this.name = name;
			this.value = value;
			// Synchronized, so a caller can lock the list while iterating it.
			events = Collections.synchronizedList(new ArrayList());
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual string getValue()
		{
			return value;
		}

		public virtual void setValue(string value)
		{
			this.value = value;
		}

		public virtual List getChildren()
		{
			// The shared immutable empty list; callers must not add to it.
			return Collections.EMPTY_LIST;
		}

		public virtual bool add(Model child)
		{
			return false;
		}

		public virtual List getEvents()
		{
			return events;
		}

		public virtual bool addEvent(MonitorEvent @event)
		{
			// A null event is refused and false returned; the list is left untouched.
			return @event != null && events.add(@event);
		}

		public virtual UserProperty getUserProperty(string description)
		{
			return null;
		}

		public virtual ParentPerformanceModel getParent()
		{
			return parent;
		}

		public virtual void setParent(ParentPerformanceModel parent)
		{
			this.parent = parent;
		}

		public virtual bool isActive()
		{
			return true;
		}

		public virtual void setActive(bool active)
		{
		}

		public virtual void setConsuming(bool consuming)
		{
		}

		public override string toString()
		{
			return name + "=" + value;
		}
	}
}
