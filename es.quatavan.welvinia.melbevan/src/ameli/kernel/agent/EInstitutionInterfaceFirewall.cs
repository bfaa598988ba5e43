using System.Linq;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.agent
{
	/// <summary>
	/// The institution as one agent sees it: each action is checked against where the agent is
	/// (the scenes and transitions it plays in, the nodes it has left) before it is passed on to
	/// its agent manager. A refused action is answered at once through the agent layer, as the
	/// institution would answer it, with the reason NO_PLAYING_CONVERSATION.
	/// </summary>
	public class EInstitutionInterfaceFirewall : java.lang.Object, EInstitutionInterface
	{
		protected internal AgentManager manager;

		protected internal AgentLayer layer;

		protected internal org.apache.log4j.Logger logger;

		public EInstitutionInterfaceFirewall(AgentManager manager, AgentLayer layer, org.apache.log4j.Logger logger)
		{
			this.manager = manager;
			this.layer = layer;
			this.logger = logger;
		}

		/// <summary>
		/// A node the agent can act from: one it plays in or one it has left and not moved on from.
		/// </summary>
		protected internal virtual bool isIn(ConversationAttribute conversation)
		{
			return conversation != null && (layer.isPlaying(conversation) || layer.hasExited(conversation));
		}

		/// <summary>
		/// A request may name a node without its enclosing structure (identifier, name and type
		/// only, as the remote agents send it): it stands for the node of that identifier and name
		/// the agent plays in or has left.
		/// </summary>
		protected internal virtual ConversationAttribute known(ConversationAttribute conversation)
		{
			if (conversation == null || conversation.getPerformativeStructure() != null)
				return conversation;
			object[] nodes = layer.playing.toArray();
			object[] left = layer.exited.toArray();
			foreach (object node in new object[][] { nodes, left }.SelectMany(w => w))
				if (((ConversationAttribute) node).getIdentifier() == conversation.getIdentifier() && ((ConversationAttribute) node).getName().Equals(conversation.getName()))
					return (ConversationAttribute) node;
			return conversation;
		}

		protected internal virtual Reason refused(string action, ConversationAttribute conversation)
		{
			if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
			{
				logger.warn(action + "(" + conversation + ") refused: the agent isn't there.");
			}
			return new Reason(Reason.NO_PLAYING_CONVERSATION);
		}

		public virtual void accessTransitions(ConversationAttribute scene)
		{
			scene = known(scene);
			if (isIn(scene))
			{
				manager.accessTransitions(scene);
			}
			else
			{
				refused("accessTransitions", scene);
				layer.informCurrentAccessTransitions(scene, new ConversationAttribute[0]);
			}
		}

		public virtual void moveToTransition(ConversationAttribute from, string transition, AgentAttribute[] agents)
		{
			from = known(from);
			if (isIn(from))
			{
				manager.moveToTransition(from, transition, agents);
			}
			else
			{
				layer.informMoveToTransitionFailed(from, transition, agents, refused("moveToTransition", from));
			}
		}

		public virtual void joinToTransition(ConversationAttribute from, ConversationAttribute transition, AgentAttribute[] agents)
		{
			from = known(from);
			if (isIn(from))
			{
				manager.joinToTransition(from, transition, agents);
			}
			else
			{
				layer.informJoinToTransitionFailed(from, transition, agents, refused("joinToTransition", from));
			}
		}

		public virtual void possibleMessages(ConversationAttribute scene)
		{
			scene = known(scene);
			if (layer.isPlaying(scene))
			{
				manager.possibleMessages(scene);
			}
			else
			{
				refused("possibleMessages", scene);
				layer.informCurrentPossibleMessages(scene, new SceneMessage[0]);
			}
		}

		public virtual void saySceneMessage(ConversationAttribute scene, SceneMessage message)
		{
			scene = known(scene);
			if (layer.isPlaying(scene))
			{
				manager.saySceneMessage(scene, message);
			}
			else
			{
				layer.informSaySceneMessageFailed(scene, message, refused("saySceneMessage", scene));
			}
		}

		public virtual void exitScene(ConversationAttribute scene)
		{
			scene = known(scene);
			if (layer.isPlaying(scene))
			{
				manager.exitScene(scene);
			}
			else
			{
				layer.informExitSceneFailed(scene, refused("exitScene", scene));
			}
		}

		public virtual void stayAndGoScene(ConversationAttribute scene)
		{
			scene = known(scene);
			if (layer.isPlaying(scene))
			{
				manager.stayAndGoScene(scene);
			}
			else
			{
				layer.informStayAndGoSceneFailed(scene, refused("stayAndGoScene", scene));
			}
		}

		public virtual void accessScenes(ConversationAttribute transition)
		{
			transition = known(transition);
			if (layer.isPlaying(transition))
			{
				manager.accessScenes(transition);
			}
			else
			{
				refused("accessScenes", transition);
				layer.informCurrentAccessScenes(transition, new WayAttribute[0]);
			}
		}

		public virtual void moveToScenes(ConversationAttribute transition, WayAttribute[] ways)
		{
			transition = known(transition);
			if (layer.isPlaying(transition))
			{
				manager.moveToScenes(transition, ways);
			}
			else
			{
				layer.informMoveToScenesFailed(transition, ways, refused("moveToScenes", transition));
			}
		}

		/// <summary>
		/// Moves to the transition and, once there, on to the given scenes: the pending move is
		/// kept by the layer, which finishes it when the transition is reached (asking the access
		/// scenes up to tries times, timeBetweenTries ms apart, while destinations are missing).
		/// </summary>
		public virtual void moveTo(ConversationAttribute from, ConversationAttribute transition, AgentAttribute[] agents, WayAttribute[] ways, int tries, long timeBetweenTries)
		{
			from = known(from);
			if (!isIn(from) || transition == null)
			{
				layer.informMoveToTransitionFailed(from, transition == null ? null : transition.getName(), agents, refused("moveTo", from));
				return;
			}
			layer.addMoveToStatus(from, transition, ways == null ? new WayAttribute[0] : ways, tries, timeBetweenTries);
			manager.moveToTransition(from, transition.getName(), agents);
		}
	}
}
