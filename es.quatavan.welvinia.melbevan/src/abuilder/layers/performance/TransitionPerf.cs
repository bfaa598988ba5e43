using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// What an agent does in a transition it entered from a scene: it chooses the scenes to go
	/// to. Subclasses override launched and the callbacks.
	/// </summary>
	public abstract class TransitionPerf : Performance
	{
		protected internal ConversationAttribute scene;

		protected internal ConversationAttribute transition;

		protected internal AgentAttribute[] agents;

		protected internal TransitionPerf()
		{
		}

		public virtual void setController(TransitionController controller)
		{
			base.setController(controller);
		}

		/// <summary>
		/// The scene the agent came from.
		/// </summary>
		public virtual ConversationAttribute getScene()
		{
			return scene;
		}

		public virtual void setScene(ConversationAttribute scene)
		{
			this.scene = scene;
		}

		public virtual ConversationAttribute getTransition()
		{
			return transition;
		}

		public virtual void setTransition(ConversationAttribute transition)
		{
			this.transition = transition;
		}

		public virtual AgentAttribute[] getAgents()
		{
			return agents;
		}

		public virtual void setAgents(AgentAttribute[] agents)
		{
			this.agents = agents;
		}

		/// <summary>
		/// Asks for the scenes the agent may go to now; the answer comes in currentAccessScenes.
		/// </summary>
		protected internal virtual void accessScenes()
		{
			if (controller is TransitionController)
			{
				((TransitionController)controller).accessScenes(this);
			}
		}

		/// <summary>
		/// Asks to move to the scenes of the ways.
		/// </summary>
		protected internal virtual void goScenes(WayAttribute[] ways)
		{
			if (controller is TransitionController)
			{
				((TransitionController)controller).goScenes(this, ways);
			}
		}

		public virtual void currentAccessScenes(WayAttribute[] ways)
		{
		}

		public virtual void enteredScene(ConversationAttribute to, string role)
		{
		}

		public virtual void enteredSubPerformativeStructure(ConversationAttribute to, string role)
		{
		}

		public virtual void exitedSubPerformativeStructure(ConversationAttribute to, string role)
		{
		}

		public virtual void goScenesFailed(WayAttribute[] to, Reason reason)
		{
		}

		public virtual void joined(ConversationAttribute from, AgentAttribute[] agents)
		{
		}

		public virtual void exited()
		{
		}
	}
}
