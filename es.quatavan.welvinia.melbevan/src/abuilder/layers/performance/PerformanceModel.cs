/*
 * Base monitor node for one performance. It is both a child, with a parent link, and a parent of
 * further models, so the tree hangs from an AgentModel. add wires the parent links, addEvent
 * records monitor events, and searchModel walks the subtree depth-first, matching models to
 * performances by identity. Subclasses give the concrete model kinds.
 */
using java.util;
using es.quatavan.welvinia.melbevan.ameli.monitors;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// The monitor model of one performance (task, scene or transition performance): its
	/// events, its children and whether it is running.
	/// </summary>
	public abstract class PerformanceModel : java.lang.Object, ChildPerformanceModel, ParentPerformanceModel
	{
		protected internal Performance performance;

		protected internal ParentPerformanceModel parent;

		protected internal List children;

		protected internal List events;

		protected internal bool active;

		protected internal bool consuming;

		protected internal PerformanceModel(Performance performance)
		{
			this.performance = performance;
			children = Collections.synchronizedList(new ArrayList());
			events = Collections.synchronizedList(new ArrayList());
		}

		public virtual Performance getPerformance()
		{
			return performance;
		}

		public virtual void setPerformance(Performance performance)
		{
			this.performance = performance;
		}

		public virtual string getName()
		{
			// The name is the performance's toString, or empty when there is no performance;
			// toString returns the same text.
			return performance == null ? "" : java.lang.Object.instancehelper_toString(performance);
		}

		public virtual List getChildren()
		{
			return children;
		}

		public virtual bool add(Model child)
		{
			// Null and duplicate children are rejected with false, so a model is never listed
			// twice under one parent.
			if (child == null || children.contains(child))
			{
				return false;
			}
			// A child that can have a parent gets this model as its parent before it is stored.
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
			return active;
		}

		public virtual void setActive(bool active)
		{
			this.active = active;
		}

		public virtual void setConsuming(bool consuming)
		{
			this.consuming = consuming;
		}

		/// <summary>
		/// The model of a performance among this model's descendants, or null.
		/// </summary>
		public virtual ChildPerformanceModel searchModel(Performance performance)
		{
			// The lock stays held while recursing, so the child lists are locked one after another
			// from this model downwards.
			lock (children)
			{
				for (int i = 0; i < children.size(); i++)
				{
					object child = children.get(i);
					// Only PerformanceModel children are searched; user properties and other
					// models are passed over.
					if (child is PerformanceModel)
					{
						PerformanceModel model = (PerformanceModel)child;
						// The comparison is by reference, so a distinct but equal performance
						// never matches. A match inside child 0's subtree is found before child 1
						// itself is checked.
						if (model.getPerformance() == performance)
						{
							return model;
						}
						ChildPerformanceModel found = model.searchModel(performance);
						if (found != null)
						{
							return found;
						}
					}
				}
			}
			return null;
		}

		public override string toString()
		{
			return getName();
		}
	}
}
