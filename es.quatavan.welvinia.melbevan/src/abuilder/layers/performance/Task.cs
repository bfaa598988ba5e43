using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// A task of an agent in a performative structure: it moves the agent to transitions and
	/// scenes and launches the scene and transition performances (and subtasks) that act
	/// there. playingNodes holds the conversations the task is in charge of. Subclasses override
	/// the empty callbacks the institution controller calls.
	/// </summary>
	public abstract class Task : Performance
	{
		public java.util.List playingNodes;

		protected internal Task()
		{
			playingNodes = java.util.Collections.synchronizedList(new java.util.ArrayList());
		}

		public virtual void setController(TaskController controller)
		{
			base.setController(controller);
		}

		protected internal virtual TaskController getTaskController()
		{
			return controller as TaskController;
		}

		/// <summary>
		/// Asks to move from a scene to a transition, with the given agents.
		/// </summary>
		protected internal virtual void goTransition(ConversationAttribute scene, string transition, AgentAttribute[] agents)
		{
			TaskController taskController = getTaskController();
			if (taskController != null)
			{
				taskController.goTransition(this, scene, transition, agents);
			}
		}

		protected internal virtual void accessTransitions(ConversationAttribute scene)
		{
			TaskController taskController = getTaskController();
			if (taskController != null)
			{
				taskController.accessTransitions(this, scene);
			}
		}

		/// <summary>
		/// Launches the performance of a transition the agent entered.
		/// </summary>
		protected internal virtual bool launch(TransitionPerf performance, ConversationAttribute from, ConversationAttribute to)
		{
			if (performance == null || getTaskController() == null)
			{
				return false;
			}
			performance.setParent(this);
			performance.setScene(from);
			performance.setTransition(to);
			return getTaskController().launch(this, performance, to);
		}

		/// <summary>
		/// Launches the performance of a scene the agent entered, with the scene's status.
		/// </summary>
		protected internal virtual bool launch(ScenePerf performance, ConversationAttribute scene, SceneData status)
		{
			if (performance == null || getTaskController() == null)
			{
				return false;
			}
			performance.setParent(this);
			performance.setScene(scene);
			performance.setStatus(status);
			return getTaskController().launch(this, performance, scene);
		}

		/// <summary>
		/// Hands a conversation to a subtask, which acts there from now on.
		/// </summary>
		protected internal virtual bool launch(Task subTask, ConversationAttribute conversation)
		{
			if (subTask == null || getTaskController() == null)
			{
				return false;
			}
			subTask.setParent(this);
			return getTaskController().launch(this, subTask, conversation);
		}

		/// <summary>
		/// Ends the task; its conversations go back to its parent task.
		/// </summary>
		protected internal virtual void shutdown()
		{
			TaskController taskController = getTaskController();
			if (taskController != null)
			{
				taskController.shutdown(this);
			}
		}

		public virtual void enteredScene(ConversationAttribute from, ConversationAttribute to, SceneData status)
		{
		}

		public virtual void exitedScene(ConversationAttribute scene, ScenePerf performance)
		{
		}

		public virtual void enteredTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents)
		{
		}

		public virtual void exitedTransition(ConversationAttribute transition)
		{
		}

		public virtual void joinedTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents)
		{
		}

		public virtual void goTransitionFailed(ConversationAttribute from, string to, AgentAttribute[] agents, Reason reason)
		{
		}

		/// <summary>
		/// Joining the transition of other agents failed.
		/// </summary>
		public virtual void goTransitionFailed(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents, Reason reason)
		{
		}

		public virtual void goScenesFailed(ConversationAttribute from, WayAttribute[] to, Reason reason)
		{
		}

		public virtual void enteredSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, ConversationAttribute initialNodeInstance, SceneData status)
		{
		}

		public virtual void exitedSubPerformativeStructure(ConversationAttribute from, ConversationAttribute to, SceneData status)
		{
		}

		public virtual void timeoutSubPerformativeStructure(ConversationAttribute from, string role)
		{
		}

		public virtual void currentAccessTransitions(ConversationAttribute from, ConversationAttribute[] transitions)
		{
		}
	}
}
