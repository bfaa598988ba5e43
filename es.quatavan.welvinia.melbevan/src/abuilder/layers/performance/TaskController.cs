using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// Carries a task's moves to transitions to the institution and registers the performances
	/// it launches with the institution controller.
	/// </summary>
	public class TaskController : PerformanceController
	{
		public TaskController(EInstitutionController controller) : base(controller)
		{
		}

		public virtual void goTransition(Task task, ConversationAttribute scene, string transition, AgentAttribute[] agents)
		{
			if (controller != null)
			{
				controller.eInstitution.moveToTransition(scene, transition, agents);
			}
		}

		public virtual void accessTransitions(Task task, ConversationAttribute scene)
		{
			if (controller != null)
			{
				controller.eInstitution.accessTransitions(scene);
			}
		}

		/// <summary>
		/// Registers a performance of the task under its conversation and launches it.
		/// </summary>
		public virtual bool launch(Task task, Performance performance, ConversationAttribute conversation)
		{
			if (controller == null || !controller.add(task, performance, conversation))
			{
				return false;
			}
			launched(performance);
			return true;
		}

		/// <summary>
		/// Hands a conversation of a task to a subtask and launches the subtask.
		/// </summary>
		public virtual bool launch(Task task, Task subTask, ConversationAttribute conversation)
		{
			if (controller == null || !controller.add(task, subTask, conversation))
			{
				return false;
			}
			task.playingNodes.remove(conversation);
			launched(subTask);
			return true;
		}

		protected internal virtual void launched(Performance performance)
		{
			if (isMonitoring())
			{
				PerformanceModel model = controller.getMonitor().informStarted(performance, controller);
				performance.launched();
				controller.getMonitor().informConsumed(model);
			}
			else
			{
				performance.launched();
			}
		}

		/// <summary>
		/// Ends a task: the monitor shows it finished, and its conversations go back to its
		/// parent task. A task without a parent keeps them, so a move it asked for before (its
		/// way from a second scene to the final node) still reaches it.
		/// </summary>
		public virtual void shutdown(Task task)
		{
			if (controller == null)
			{
				return;
			}
			if (isMonitoring())
			{
				controller.getMonitor().informFinished(task, controller);
			}
			Task parent = task.getParent();
			lock (task.playingNodes)
			{
				java.util.Iterator iterator = task.playingNodes.iterator();
				while (iterator.hasNext())
				{
					object conversation = iterator.next();
					if (controller.performances.get(conversation) != task)
					{
						continue;
					}
					if (parent != null)
					{
						controller.performances.put(conversation, parent);
						parent.playingNodes.add(conversation);
					}
				}
				task.playingNodes.clear();
			}
		}
	}
}
