/*
 * Connects a local norm engine, or a chain of them, to the rest of a Pastry-hosted institution,
 * and passes traffic both ways. Notifications from the institution, such as entry, exit, property
 * changes and node or scene time-outs, go first to the local engine if one is set. They are then
 * forwarded as action objects to remote norm engines through the handler. informNormEngine replays
 * actions received from elsewhere on the local engine only and does not forward them again.
 * Callbacks raised by the norm engine are checked against the institution model from getModel,
 * wrapped in events stamped with the handler's time, and routed to agent, institution or scene
 * managers.
 */
using java.lang;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine;
using es.quatavan.welvinia.melbevan.ameli.norms;
using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	public class NormEngineManager : AbstractNormListener, NormListener, NormEngine
	{
		/// <summary>
		/// Returns null when there is no handler or the handler has no element yet, so the check
		/// methods below can receive a null model.
		/// </summary>
		private ElectronicInstitution getModel()
		{
			if (this.handler != null && this.handler.element != null)
			{
				return ((PastryEInstitution)this.handler.element).getModel();
			}
			return null;
		}

		public NormEngineManager(PastryEInstitutionHandler handler)
		{
			this.handler = handler;
			this.normEngine = null;
		}

		/// <summary>
		/// Keeps every engine added so far. The first engine is stored directly, the second wraps
		/// both in a MultipleNormEngine, and later ones are appended to that composite. For
		/// example, adding A, B and C gives A, then Multiple(A,B), then the same composite with C
		/// added.
		/// </summary>
		public virtual void addNormEngine(NormEngine normEngineToAdd)
		{
			if (this.normEngine == null)
			{
				this.normEngine = normEngineToAdd;
			}
			else
			{
				if (this.normEngine is MultipleNormEngine)
				{
					MultipleNormEngine multipleNormEngine = (MultipleNormEngine)this.normEngine;
					multipleNormEngine.addNormEngine(normEngineToAdd);
				}
				else
				{
					this.normEngine = new MultipleNormEngine(this.normEngine, normEngineToAdd);
				}
			}
		}

		/// <summary>
		/// Builds one NormativePositionAddedEvent and sends that same instance to the agent manager
		/// of each addressee, looked up by name. A position with no addressees informs nobody. The
		/// check runs before any event is built.
		/// </summary>
		public override void normativePositionAdded(NormativePosition position)
		{
			checkNormativePosition(ADD_NORMATIVE_POSITION, position);
			NormativePositionAddedEvent @event = new NormativePositionAddedEvent(position, this.handler.getTime());
			AgentAttribute[] addressees = position.getAddressees();
			int addresseeCount = addressees.Length;
			for (int i = 0; i < addresseeCount; i++)
			{
				AgentAttribute addressee = addressees[i];
				this.handler.informAgentManager(addressee.getName(), @event);
			}
		}

		/// <summary>
		/// Works the same way as normativePositionAdded, but with the remove check and a removal
		/// event.
		/// </summary>
		public override void normativePositionRemoved(NormativePosition position)
		{
			checkNormativePosition(REMOVE_NORMATIVE_POSITION, position);
			NormativePositionRemovedEvent @event = new NormativePositionRemovedEvent(position, this.handler.getTime());
			AgentAttribute[] addressees = position.getAddressees();
			int addresseeCount = addressees.Length;
			for (int i = 0; i < addresseeCount; i++)
			{
				AgentAttribute addressee = addressees[i];
				this.handler.informAgentManager(addressee.getName(), @event);
			}
		}

		/// <summary>
		/// Only the affected agent's manager is told. The overloads below send institution-wide
		/// changes to the institution manager and conversation changes to the scene manager for
		/// that conversation.
		/// </summary>
		public override void agentPropertyValueChanged(AgentAttribute agent, string property, object value)
		{
			this.checkAgentProperty(this.getModel(), agent, property, value);
			ChangedAgentPropertyByNormEngineEvent @event = new ChangedAgentPropertyByNormEngineEvent(agent, property, value, this.handler.getTime());
			this.handler.informAgentManager(agent.getName(), @event);
		}

		public override void propertyValueChanged(string property, object value)
		{
			this.checkEInstitutionProperty(this.getModel(), property, value);
			ChangedEInstitutionPropertyByNormEngineEvent @event = new ChangedEInstitutionPropertyByNormEngineEvent(property, value, this.handler.getTime());
			this.handler.informEInstitutionManager(@event);
		}

		public override void propertyValueChanged(ConversationAttribute conversation, string property, object value)
		{
			this.checkConversationProperty(this.getModel(), conversation, property, value);
			ChangedConversationPropertyByNormEngineEvent @event = new ChangedConversationPropertyByNormEngineEvent(conversation, property, value, this.handler.getTime());
			this.handler.informSceneManager(conversation, @event);
		}

		/// <summary>
		/// The local engine is told first and the remote engines second. With no local engine, the
		/// change is still forwarded remotely. Each notification method down to sceneTimeOut
		/// follows this pattern.
		/// </summary>
		public virtual void changedAgentProperty(AgentAttribute agent, string property, object value)
		{
			if (this.normEngine != null)
			{
				this.normEngine.changedAgentProperty(agent, property, value);
			}
			this.handler.informRemoteNormEngines(new ChangedAgentPropertyAction(agent, property, value));
		}

		public virtual void changedProperty(string property, object value)
		{
			if (this.normEngine != null)
			{
				this.normEngine.changedProperty(property, value);
			}
			this.handler.informRemoteNormEngines(new ChangedEInstitutionPropertyAction(property, value));
		}

		public virtual void changedProperty(ConversationAttribute conversation, string property, object value)
		{
			if (this.normEngine != null)
			{
				this.normEngine.changedProperty(conversation, property, value);
			}
			this.handler.informRemoteNormEngines(new ChangedConversationPropertyAction(conversation, property, value));
		}

		public virtual void enteredAgent(AgentAttribute agent)
		{
			if (this.normEngine != null)
			{
				this.normEngine.enteredAgent(agent);
			}
			this.handler.informRemoteNormEngines(new EnteredAgentAction(agent));
		}

		public virtual void exitedAgent(string agent)
		{
			if (this.normEngine != null)
			{
				this.normEngine.exitedAgent(agent);
			}
			this.handler.informRemoteNormEngines(new ExitedAgentAction(agent));
		}

		public virtual void finishedNode(ConversationAttribute node)
		{
			if (this.normEngine != null)
			{
				this.normEngine.finishedNode(node);
			}
			this.handler.informRemoteNormEngines(new FinishedNodeAction(node));
		}

		public virtual void nodeTimeOut(ConversationAttribute node)
		{
			if (this.normEngine != null)
			{
				this.normEngine.nodeTimeOut(node);
			}
			this.handler.informRemoteNormEngines(new NodeTimeOutAction(node));
		}

		public virtual void sceneTimeOut(ConversationAttribute scene, string sourceState, string targetState)
		{
			if (this.normEngine != null)
			{
				this.normEngine.sceneTimeOut(scene, sourceState, targetState);
			}
			this.handler.informRemoteNormEngines(new SceneTimeOutAction(scene, sourceState, targetState));
		}

		/// <summary>
		/// The local engine's answer takes priority: a non-null Reason is returned at once and the
		/// remote engines are not asked. Remote engines are consulted only when the local result is
		/// null or there is no local engine. For example, local null and remote R gives R.
		/// </summary>
		public virtual Reason apply(AgentAction action)
		{
			if (this.normEngine != null)
			{
				Reason reason = this.normEngine.apply(action);
				if (reason != null)
				{
					return reason;
				}
			}
			return this.handler.applyInRemoteNormEngines(action);
		}

		/// <summary>
		/// Dispatches on the concrete action type and calls the matching local engine method. The
		/// types are tested in order and the first match returns. Throws IllegalStateException when
		/// no local engine is set and IllegalArgumentException for any other action type.
		/// </summary>
		public virtual void informNormEngine(NormEngineAction @event)
		{
			if (this.normEngine == null)
			{
				throw new IllegalStateException("The manager does not have a norm engine to inform.");
			}
			if (@event is ChangedAgentPropertyAction)
			{
				ChangedAgentPropertyAction action = (ChangedAgentPropertyAction)@event;
				this.normEngine.changedAgentProperty(action.getAgent(), action.getProperty(), action.getValue());
				return;
			}
			if (@event is ChangedEInstitutionPropertyAction)
			{
				ChangedEInstitutionPropertyAction action2 = (ChangedEInstitutionPropertyAction)@event;
				this.normEngine.changedProperty(action2.getProperty(), action2.getValue());
				return;
			}
			if (@event is ChangedConversationPropertyAction)
			{
				ChangedConversationPropertyAction action3 = (ChangedConversationPropertyAction)@event;
				this.normEngine.changedProperty(action3.getConversation(), action3.getProperty(), action3.getValue());
				return;
			}
			if (@event is EnteredAgentAction)
			{
				EnteredAgentAction action4 = (EnteredAgentAction)@event;
				this.normEngine.enteredAgent(action4.getAgent());
				return;
			}
			if (@event is ExitedAgentAction)
			{
				ExitedAgentAction action5 = (ExitedAgentAction)@event;
				this.normEngine.exitedAgent(action5.getAgent());
				return;
			}
			if (@event is FinishedNodeAction)
			{
				FinishedNodeAction action6 = (FinishedNodeAction)@event;
				this.normEngine.finishedNode(action6.getConversation());
				return;
			}
			if (@event is NodeTimeOutAction)
			{
				NodeTimeOutAction action7 = (NodeTimeOutAction)@event;
				this.normEngine.nodeTimeOut(action7.getConversation());
				return;
			}
			if (@event is SceneTimeOutAction)
			{
				SceneTimeOutAction action8 = (SceneTimeOutAction)@event;
				this.normEngine.sceneTimeOut(action8.getConversation(), action8.getSourceState(), action8.getTargetState());
				return;
			}
			throw new IllegalArgumentException("The manager does not known how to inform to the norm engine.");
		}

		/// <summary>
		/// Answers an action using only the local engine, without asking any remote engine.
		/// </summary>
		public virtual Reason remoteApply(AgentAction action)
		{
			return this.normEngine.apply(action);
		}

		/// <summary>
		/// An agent counts as a player if this institution element reports it playing. Otherwise
		/// the handler's root check decides, but only when the element has no institution manager.
		/// With no handler or no element the result is false.
		/// </summary>
		protected internal override bool isPlayer(string agentName)
		{
			if (this.handler != null && this.handler.element != null)
			{
				if (((PastryEInstitution)this.handler.element).isPlaying(agentName))
				{
					return true;
				}
				if (!((PastryEInstitution)this.handler.element).hasEInstitutionManager())
				{
					return this.handler.isPlayingInRoot(agentName);
				}
			}
			return false;
		}

		private readonly PastryEInstitutionHandler handler;

		/// <summary>
		/// Null until addNormEngine is first called. After that it holds either a single engine or
		/// a MultipleNormEngine.
		/// </summary>
		private NormEngine normEngine;
	}
}
