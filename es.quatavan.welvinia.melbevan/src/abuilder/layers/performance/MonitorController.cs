/*
 * Keeps an agent's performance model tree and a PerformanceMonitor window in step with what the
 * agent does. active() builds the root AgentModel and the window, inactive() drops both, and
 * setVisible toggles the isMonitoring flag that other controllers read. To find a performance's
 * model, the inform methods walk the performance up to its root task. They then take the
 * MainTaskModel for that task whose platform, federation and institution fit the given
 * EInstitutionController, and search inside it. They record events on that model (for start and
 * finish also on its parent), change active or consuming flags, and push each change to the window
 * by concrete model type.
 */
using IKVM.Attributes;
using org.apache.log4j;
using System;
using System.Runtime.CompilerServices;
using java.util;
using JavaSystem = java.lang.System;

using es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events;

using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	public class MonitorController : java.lang.Object
	{
		protected internal Logger logger;
		/// <summary>
		/// Mirrors the last argument given to setVisible. It does not imply a model exists;
		/// isActive checks that.
		/// </summary>
		protected internal bool isMonitoring = false;
		/// <summary>
		/// Root of the tree: its children hold the main task models and user properties that
		/// searchMainTaskModel scans. Null until active() runs and again after inactive().
		/// </summary>
		protected internal AgentModel model = null;
		/// <summary>
		/// The window showing the model, made when monitoring is first turned on.
		/// </summary>
		protected internal PerformanceMonitor monitor = null;
		[LineNumberTable(new byte[]
		{
			77, 168, 113, 103, 103
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal MonitorController()
		{
			// The logger is keyed by the runtime class, so subclasses log under their own name.
			this.logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
		}
		/// <summary>
		/// Active means a model exists, which holds from active() until inactive(), whatever the
		/// visibility.
		/// </summary>
		public virtual bool isActive()
		{
			return this.model != null;
		}
		/// <summary>
		/// Replaces any previous model and window with new ones named after the agent, so earlier
		/// models are no longer referenced here, then shows the window.
		/// </summary>
		public virtual void active(EIAgent agent)
		{
			this.model = new AgentModel(agent.getName());
			this.monitor = new PerformanceMonitor(this.model);
			this.setVisible(true);
		}
		[LineNumberTable(new byte[]
		{
			159, 105, 99, 103, 191,
			3, 240, 69
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setVisible(bool visible)
		{
			// The flag is set even when no window exists yet; the check below only logs that case.
			this.isMonitoring = visible;
			if (this.monitor != null)
			{
				this.monitor.setVisible(visible);
			}
			if (this.isMonitoring && !this.isActive() && logger.isEnabledFor(Level.bnt))
			{
				logger.warn("Can't do visible the monitor because the controller isn't active.");
			}
		}
		[LineNumberTable(new byte[]
		{
			160, 134, 141
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void addEvent(MonitorEvent @event)
		{
			// Records the event on the agent-level model.
			this.addEvent(this.model, @event);
		}
		[LineNumberTable(new byte[]
		{
			160, 155, 140
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informChanged()
		{
			// Refreshes the agent-level model in the window.
			this.informChanged(this.model);
		}
		[LineNumberTable(new byte[]
		{
			160, 239, 131, 130, 136,
			206, 108, 136, 103, 115,
			110, 213, 255, 5, 58,
			244, 75, 181
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual MainTaskModel searchMainTaskModel(EInstitutionController controller, Task task)
		{
			// Recurses through getParent until it reaches a task with no parent. It then scans the
			// root model's children for a MainTaskModel whose performance is that same root task
			// object and whose location fits the controller. A task two levels below its root
			// resolves to the root's model; a null task or no match gives null. The model must
			// have been set by active().
			MainTaskModel result;
			if (task == null)
			{
				result = null;
			}
			else if (task.getParent() != null)
			{
				result = this.searchMainTaskModel(controller, task.getParent());
			}
			else
			{
				List children = this.model.getChildren();
				// Locks the children list for the scan; this excludes only other code that locks
				// the same list.
				lock (children)
				{
					int count = children.size();
					for (int i = 0; i < count; i++)
					{
						// The agent's user properties share the list with the main task models.
						MainTaskModel mainTaskModel = children.get(i) as MainTaskModel;
						// Identity comparison: only the exact root task object matches, not an
						// equal one.
						if (mainTaskModel == null || task != mainTaskModel.getPerformance())
						{
							continue;
						}
						if (this.match(controller, mainTaskModel))
						{
							result = mainTaskModel;
							return result;
						}
					}
				}
				result = null;
			}
			return result;
		}
		/// <summary>
		/// Does nothing without a window. Models of any type other than the four tested are not
		/// added.
		/// </summary>
		protected internal virtual void addModel(Model model)
		{
			if (this.monitor == null)
				return;
			if (model is MainTaskModel)
				this.monitor.add((MainTaskModel)model);
			else if (model is TaskModel)
				this.monitor.add((TaskModel)model);
			else if (model is ScenePerfModel)
				this.monitor.add((ScenePerfModel)model);
			else if (model is TransitionPerfModel)
				this.monitor.add((TransitionPerfModel)model);
		}
		[LineNumberTable(new byte[]
		{
			161, 94, 105, 131, 140,
			109, 172, 104, 103, 104,
			135, 135, 116, 255, 16,
			70
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual PerformanceModel informStarted(Performance performance, EInstitutionController controller)
		{
			// The same started event goes to the parent and to the model itself. The model is
			// marked active and, if it is a PerformanceModel, consuming until informConsumed
			// clears it.
			ChildPerformanceModel childPerformanceModel = this.searchModel(controller, performance);
			PerformanceModel result;
			if (childPerformanceModel != null)
			{
				StartedPerformanceEvent startedPerformanceEvent = new StartedPerformanceEvent(JavaSystem.currentTimeMillis(), performance);
				this.addEvent(childPerformanceModel.getParent(), startedPerformanceEvent);
				this.informChanged(childPerformanceModel.getParent());
				this.addEvent(childPerformanceModel, startedPerformanceEvent);
				childPerformanceModel.setActive(true);
				if (childPerformanceModel is PerformanceModel)
				{
					childPerformanceModel.setConsuming(true);
				}
				this.informChanged(childPerformanceModel);
				// A model that is not a PerformanceModel is still updated, but the caller gets
				// null.
				result = (PerformanceModel)((childPerformanceModel is PerformanceModel) ? childPerformanceModel : null);
			}
			else
			{
				if (logger.isEnabledFor(Level.bnt))
				{
					logger.warn("Can't inform that the performance '" + performance + "' has started.");
				}
				// The model was not found here, so the result is null.
				result = (PerformanceModel)((childPerformanceModel is PerformanceModel) ? childPerformanceModel : null);
			}
			return result;
		}
		[LineNumberTable(new byte[]
		{
			161, 222, 131, 103, 137,
			114, 240, 69
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void informConsumed(PerformanceModel model)
		{
			// Clears the consuming flag set by informStarted or informNewEvent and refreshes the
			// window.
			if (model != null)
			{
				model.setConsuming(false);
				this.informChanged(model);
			}
			else if (logger.isEnabledFor(Level.bnt))
			{
				logger.warn("Can't inform that a model is consumed because it's 'null'.");
			}
		}
		protected internal virtual void informChanged(Model model)
		{
			// Without a window nothing is pushed, but the models themselves have already been
			// changed by the caller.
			if (this.monitor == null)
				return;
			if (model is AgentModel)
				this.monitor.updated((AgentModel)model);
			else if (model is MainTaskModel)
				this.monitor.updated((MainTaskModel)model);
			else if (model is TaskModel)
				this.monitor.updated((TaskModel)model);
			else if (model is ScenePerfModel)
				this.monitor.updated((ScenePerfModel)model);
			else if (model is TransitionPerfModel)
				this.monitor.updated((TransitionPerfModel)model);
		}
		[LineNumberTable(new byte[]
		{
			161, 253, 105, 107, 108,
			105, 136, 135, 104, 142,
			104, 142, 104, 172, 134,
			103, 124, 126, 159, 0,
			114, 255, 16, 70, 116,
			255, 32, 71
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual Model informAddedPerformance(Task task, Performance performance, EInstitutionController controller)
		{
			// Finds the task's model to act as parent. If the performance already has a model,
			// that model is returned so repeated calls add nothing. Otherwise a model is built by
			// performance type and linked both ways.
			object performanceModel = this.searchModel(controller, task);
			if (performanceModel != null)
			{
				// The task's model must be a ParentPerformanceModel; otherwise the cast throws.
				ParentPerformanceModel parentPerformanceModel = (ParentPerformanceModel)performanceModel;
				if ((performanceModel = this.searchModel(controller, performance)) != null)
				{
					return (Model)performanceModel;
				}
				// Only tasks, scene performances and transition performances get models; any other
				// type leaves performanceModel null and is just logged.
				if (performance is Task)
				{
					performanceModel = new TaskModel((Task)performance);
				}
				else if (performance is ScenePerf)
				{
					performanceModel = new ScenePerfModel((ScenePerf)performance);
				}
				else if (performance is TransitionPerf)
				{
					performanceModel = new TransitionPerfModel((TransitionPerf)performance);
				}
				if (performanceModel != null)
				{
					// The performance's parent is set to the task so later lookups of a non-task
					// performance can climb from it to its root task.
					performance.setParent(task);
					ChildPerformanceModel childPerformanceModel = (ChildPerformanceModel)performanceModel;
					childPerformanceModel.setParent(parentPerformanceModel);
					parentPerformanceModel.add(childPerformanceModel);
					// The window is told only after the new model is linked into its parent.
					this.addModel((Model)performanceModel);
				}
				else if (logger.isEnabledFor(Level.bnt))
				{
					logger.warn("Unknown performance '" + performance + "', so can't create a model for it.");
				}
			}
			else if (logger.isEnabledFor(Level.bnt))
			{
				logger.warn(new java.lang.StringBuilder().append("Can't obtain the parent model of '").append(task).append("' to add the performance model of '").append(performance).append("'.").toString());
			}
			// Returns the new model, or null when the parent was not found or the type is unknown.
			return (Model)performanceModel;
		}
		[LineNumberTable(539), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual PerformanceModel informNewEvent(MonitorEvent @event, Performance performance, EInstitutionController controller)
		{
			// Defaults to marking the model as consuming.
			return this.informNewEvent(@event, performance, controller, true);
		}
		[LineNumberTable(new byte[]
		{
			161, 133, 105, 99, 140,
			104, 103, 103, 109, 140,
			116, 255, 16, 69
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informFinished(Performance performance, EInstitutionController controller)
		{
			// Mirrors informStarted in reverse order: the child is updated and deactivated first,
			// then the same finished event reaches the parent. The consuming flag is left
			// unchanged.
			ChildPerformanceModel childPerformanceModel = this.searchModel(controller, performance);
			if (childPerformanceModel != null)
			{
				FinishedPerformanceEvent finishedPerformanceEvent = new FinishedPerformanceEvent(JavaSystem.currentTimeMillis(), performance);
				this.addEvent(childPerformanceModel, finishedPerformanceEvent);
				childPerformanceModel.setActive(false);
				this.informChanged(childPerformanceModel);
				this.addEvent(childPerformanceModel.getParent(), finishedPerformanceEvent);
				this.informChanged(childPerformanceModel.getParent());
			}
			else if (logger.isEnabledFor(Level.bnt))
			{
				logger.warn("Can't inform that the performance '" + performance + "'  has finished.");
			}
		}
		[LineNumberTable(new byte[]
		{
			160, 89, 98, 102, 104,
			107, 103, 141, 131, 250,
			72, 236, 72, 226, 69,
			117, 255, 32, 69
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void addEvent(Model model, MonitorEvent @event)
		{
			// The warning covers three cases: a null model, a model that rejects the event, and a
			// user property that fails to be added.
			bool added = false;
			if (model != null)
			{
				if (added = model.addEvent(@event))
				{
					// A user property event also keeps a named property on the model: it creates
					// one on first sight and afterwards only updates its value.
					if (@event is UserPropertyEvent)
					{
						UserPropertyEvent userPropertyEvent = (UserPropertyEvent)@event;
						UserProperty userProperty = model.getUserProperty(userPropertyEvent.getDescription());
						if (userProperty == null)
						{
							// Here the result reflects whether the new property was accepted.
							added = model.add(new UserProperty(userPropertyEvent.getDescription(), userPropertyEvent.getValue()));
						}
						else
						{
							userProperty.setValue(userPropertyEvent.getValue());
						}
					}
				}
			}
			if (!added)
			{
				if (this.logger.isEnabledFor(Level.bnt))
				{
					this.logger.warn("Can't add to the model '" + model + "' the event '" + @event + "'.");
				}
			}
		}
		[LineNumberTable(new byte[]
		{
			160, 182, 131, 194
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool match(string pattern, string value)
		{
			// A null pattern acts as a wildcard. For example, pattern "x" matches only "x", while
			// a null pattern matches any value, including null.
			return pattern == null || java.lang.String.instancehelper_equals(pattern, value);
		}
		[LineNumberTable(new byte[]
		{
			160, 209, 131, 194
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool match(EInstitutionController controller, MainTaskModel mainModel)
		{
			// A null controller matches every main model. Otherwise platform, federation and
			// institution name must each be null or equal to the model's value.
			return controller == null || ((match(controller.platform, mainModel.getPlatform()) && match(controller.federation, mainModel.getFederation())) && match(controller.eInstitutionName, mainModel.getEInstitution()));
		}
		[LineNumberTable(new byte[]
		{
			161, 32, 131, 130, 136,
			208
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual MainTaskModel searchMainTaskModel(EInstitutionController controller, Performance performance)
		{
			// A task is searched from itself; any other performance starts from its parent, which
			// informAddedPerformance sets.
			MainTaskModel result;
			if (performance == null)
			{
				result = null;
			}
			else if (performance is Task)
			{
				result = this.searchMainTaskModel(controller, (Task)performance);
			}
			else
			{
				result = this.searchMainTaskModel(controller, performance.getParent());
			}
			return result;
		}
		[LineNumberTable(new byte[]
		{
			161, 61, 105, 99, 137,
			194, 234, 69
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual ChildPerformanceModel searchModel(EInstitutionController controller, Performance performance)
		{
			// Returns the main model itself when the performance is its root task; otherwise it
			// searches within that main model.
			ChildPerformanceModel result;
			MainTaskModel mainTaskModel;
			if ((mainTaskModel = this.searchMainTaskModel(controller, performance)) != null)
			{
				if (mainTaskModel.getPerformance() == performance)
				{
					result = mainTaskModel;
				}
				else
				{
					result = mainTaskModel.searchModel(performance);
				}
			}
			else
			{
				result = null;
			}
			return result;
		}
		[LineNumberTable(new byte[]
		{
			159, 2, 163, 137, 131,
			103, 104, 137, 114, 255,
			32, 71
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual PerformanceModel informNewEvent(MonitorEvent @event, Performance performance, EInstitutionController controller, bool consuming)
		{
			// The consuming flag is set before the event is added, so the window refresh shows
			// both.
			ChildPerformanceModel childPerformanceModel = this.searchModel(controller, performance);
			if (childPerformanceModel != null)
			{
				childPerformanceModel.setConsuming(consuming);
				this.addEvent(childPerformanceModel, @event);
				this.informChanged(childPerformanceModel);
			}
			else if (this.logger.isEnabledFor(Level.bnt))
			{
				this.logger.warn("Can't found the model of the performance '" + performance + "' to inform of the event '" + @event + "'.");
			}
			// Null when no model was found or when the model is not a PerformanceModel.
			return (PerformanceModel)((childPerformanceModel is PerformanceModel) ? childPerformanceModel : null);
		}
		/// <summary>
		/// The window is hidden while it is still referenced, then both references are dropped, so
		/// isActive reports false afterwards.
		/// </summary>
		public virtual void inactive()
		{
			this.setVisible(false);
			this.monitor = null;
			this.model = null;
		}
	}
}
