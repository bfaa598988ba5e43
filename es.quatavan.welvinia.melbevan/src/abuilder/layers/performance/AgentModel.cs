/*
 * Root node of an agent's monitor tree. Its children and events are kept in synchronized lists.
 * add makes this model the parent of each child performance model, and getUserProperty scans the
 * children for a UserProperty by name. It has the same list handling as PerformanceModel, but no
 * parent, performance or consuming flag.
 */
using java.util;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// The root of an agent's monitor: the agent's name, its events and the main task models of
	/// the institutions it plays in.
	/// </summary>
	public class AgentModel : java.lang.Object, ParentPerformanceModel
	{
		protected internal string name;

		protected internal List children;

		protected internal List events;

		protected internal bool active;

		public AgentModel() : this(null)
		{
		}

		public AgentModel(string name)
		{
			this.name = name;
			// Both lists are wrapped as synchronized, but iterating them still needs a lock on the
			// list, as getUserProperty takes.
			children = Collections.synchronizedList(new ArrayList());
			events = Collections.synchronizedList(new ArrayList());
		}

		public virtual string getName()
		{
			return name;
		}

		public virtual void setName(string name)
		{
			this.name = name;
		}

		public virtual List getChildren()
		{
			return children;
		}

		public virtual bool add(Model child)
		{
			// Null and already present children (by contains) give false, so a child appears once
			// and its parent is not set again.
			if (child == null || children.contains(child))
			{
				return false;
			}
			if (child is ChildPerformanceModel)
			{
				((ChildPerformanceModel)child).setParent(this);
			}
			return children.add(child);
		}

		public virtual List getEvents()
		{
			return events;
		}

		public virtual bool addEvent(MonitorEvent @event)
		{
			return @event != null && events.add(@event);
		}

		public virtual UserProperty getUserProperty(string description)
		{
			// Locking the list keeps other threads from changing it during the whole scan, which
			// single synchronized calls would not.
			lock (children)
			{
				for (int i = 0; i < children.size(); i++)
				{
					object child = children.get(i);
					if (child is UserProperty && description != null && description.Equals(((UserProperty)child).getName()))
					{
						return (UserProperty)child;
					}
				}
			}
			return null;
		}

		public virtual bool isActive()
		{
			return active;
		}

		/// <summary>
		/// Active while the agent is in an institution.
		/// </summary>
		public virtual void setActive(bool active)
		{
			this.active = active;
		}

		public override string toString()
		{
			// An agent without a name shows as an empty string.
			return name == null ? "" : name;
		}
	}
}
