using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// Base of what an agent performs in an institution (tasks, scene and transition
	/// performances): the agent, the task it belongs to and the controller that carries its
	/// requests to the institution. Subclasses override the empty callbacks.
	/// </summary>
	public abstract class Performance : java.lang.Object
	{
		protected internal EIAgent myAgent;

		protected internal Task myParent;

		protected internal PerformanceController controller;

		protected internal Performance()
		{
		}

		public virtual void setController(PerformanceController controller)
		{
			this.controller = controller;
		}

		public virtual PerformanceController getController()
		{
			return controller;
		}

		public virtual Task getParent()
		{
			return myParent;
		}

		/// <summary>
		/// Joins the performance to its task; it acts for the task's agent.
		/// </summary>
		public virtual void setParent(Task parent)
		{
			myParent = parent;
			if (parent != null && myAgent == null)
			{
				myAgent = parent.getEIAgent();
			}
		}

		public virtual EIAgent getEIAgent()
		{
			return myAgent;
		}

		public virtual void setEIAgent(EIAgent agent)
		{
			myAgent = agent;
		}

		/// <summary>
		/// Called once the performance is registered and may act.
		/// </summary>
		public virtual void launched()
		{
		}

		/// <summary>
		/// The node the performance plays in ended by a timeout.
		/// </summary>
		public virtual void finishedByTimeout(ConversationAttribute from, string role)
		{
		}

		public virtual bool isMonitoring()
		{
			return controller != null && controller.isMonitoring();
		}

		/// <summary>
		/// Shows a value under a description in the agent's monitor, when it is on.
		/// </summary>
		public virtual void informToMonitor(string description, string value)
		{
			if (controller != null)
			{
				controller.informToMonitor(this, description, value);
			}
		}
	}
}
