using System;
using System.Threading;
namespace es.quatavan.welvinia.melbevan.ameli.dummy.controllers
{
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using AccessEInstitutionsEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.AccessEInstitutionsEvent;
	using AccessFederationsEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.AccessFederationsEvent;
	using AccessScenesEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.AccessScenesEvent;
	using AccessTransitionsEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.AccessTransitionsEvent;
	using EnterAgentEInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentEInstitutionEvent;
	using EnterAgentFederationEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentFederationEvent;
	using EnterAgentPlatformEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.EnterAgentPlatformEvent;
	using ExitAgentFederationEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentFederationEvent;
	using ExitAgentPlatformEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitAgentPlatformEvent;
	using ExitSceneEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.ExitSceneEvent;
	using JoinToTransitionEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.JoinToTransitionEvent;
	using MoveToTransitionEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.MoveToTransitionEvent;
	using PossibleMessagesEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.PossibleMessagesEvent;
	using SayMessageEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.SayMessageEvent;
	using StayAndGoEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.StayAndGoEvent;
	using SceneMessage = es.quatavan.welvinia.melbevan.ameli.content.SceneMessage;
	using EInstitutionMonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.EInstitutionMonitorEvent;
	using FederationMonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.FederationMonitorEvent;
	using MoveToScenesEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToScenesEvent;
	using PlatformMonitorEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.PlatformMonitorEvent;
	using MELBEVANActionEvent = es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent;

	public abstract class AbstractActionController : ActionController
	{
		/// <summary>
		/// Action executor. </summary>
		protected internal DummyAgent dummy;

		/// <summary>
		/// Executes a list of actions in order, waiting between consecutive actions
		/// as long as the difference of their time stamps. </summary>
		/// <param name="actions"> Actions. </param>
		public virtual void executeActions(java.util.List actions)
		{
			// A null or empty list does nothing and informs no one.
			if (actions != null && !actions.isEmpty())
			{
				// The lock is held for the whole replay, so two replays of the same list on
				// different threads run one after the other, not interleaved.
				lock (actions)
				{
					MELBEVANActionEvent action = (MELBEVANActionEvent)actions.get(0);
					action = adjustWithStatus(action);
					long previousTimeStamp = action.getTimeStamp();
					// The recorded stamp is replaced with the replay time only after it has been
					// saved in previousTimeStamp. Reversing the two steps would make every later
					// delta be computed from the current clock.
					action.setTimeStamp(java.lang.System.currentTimeMillis());
					execute(action);

					// n is read once, so elements appended to the list during replay are not
					// executed.
					for (int i = 1, n = actions.size(); i < n; i++)
					{
						MELBEVANActionEvent nextAction = (MELBEVANActionEvent)actions.get(i);
						// The delay is measured between recorded stamps, not replay times. For
						// example, recorded stamps 1000 and 1500 give a 500 ms wait, however long
						// the previous execute call took. previousTimeStamp must therefore be
						// captured before the stamp is overwritten.
						long deltaTimeStamp = nextAction.getTimeStamp() - previousTimeStamp;

						if (deltaTimeStamp > 0)
						{
							try
							{
								// Monitor.Wait needs the lock on actions, which is why the loop
								// runs inside the lock block. While waiting it releases that lock,
								// so another thread can briefly lock the list. A Pulse on the same
								// list ends the wait early and the next action runs at once.
								global::System.Threading.Monitor.Wait(actions, TimeSpan.FromMilliseconds(deltaTimeStamp));
							}
							catch (ThreadInterruptedException)
							{
								// Ignore
							}
						}

						// Each action is adjusted just before it runs, so it sees the agent state
						// left by the actions already executed rather than the state when replay
						// began.
						action = adjustWithStatus(nextAction);
						previousTimeStamp = action.getTimeStamp();
						action.setTimeStamp(java.lang.System.currentTimeMillis());

						execute(action);
					}
				}
			}
		}

		/// <summary>
		/// Executes an action. </summary>
		/// <param name="action"> Action. </param>
		public abstract void execute(MELBEVANActionEvent action);

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action. </returns>
		/// <exception cref="System.ArgumentException"> Unknown action. </exception>
		public virtual MELBEVANActionEvent adjustWithStatus(MELBEVANActionEvent action)
		{
			// Events are routed by their monitor level. An event matching none of the three, or a
			// handler that returns null, ends in ArgumentException and stops the replay from
			// executing that action.
			MELBEVANActionEvent adjusted = null;
			if (action is EInstitutionMonitorEvent)
			{
				adjusted = adjustWithStatus((EInstitutionMonitorEvent) action);
			}
			else if (action is FederationMonitorEvent)
			{
				adjusted = adjustWithStatus((FederationMonitorEvent) action);
			}
			else if (action is PlatformMonitorEvent)
			{
				adjusted = adjustWithStatus((PlatformMonitorEvent) action);
			}

			if (adjusted != null)
			{
				// Only actions that passed adjustment are reported, whether they are a copy or the
				// original instance.
				dummy.getEventController().informAdjusted(adjusted);
				return adjusted;
			}

			throw new System.ArgumentException("Unknown action:" + action);
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action. </returns>
		/// <exception cref="System.ArgumentException"> Unknown action. </exception>
		protected internal virtual MELBEVANActionEvent adjustWithStatus(EInstitutionMonitorEvent action)
		{
			if (action is EnterAgentEInstitutionEvent)
			{
				// The recorded event is copied rather than edited, so the list stays replayable.
				// The agent name recorded is replaced by this dummy's own name.
				EnterAgentEInstitutionEvent enter = new EnterAgentEInstitutionEvent((EnterAgentEInstitutionEvent)action);
				enter.setAgent(dummy.getName());
				return enter;
			}
			else if (action is AccessTransitionsEvent)
			{
				return adjustWithStatus((AccessTransitionsEvent)action);
			}
			else if (action is AccessScenesEvent)
			{
				return adjustWithStatus((AccessScenesEvent)action);
			}
			else if (action is JoinToTransitionEvent)
			{
				return adjustWithStatus((JoinToTransitionEvent)action);
			}
			else if (action is MoveToTransitionEvent)
			{
				return adjustWithStatus((MoveToTransitionEvent)action);
			}
			else if (action is StayAndGoEvent)
			{
				return adjustWithStatus((StayAndGoEvent)action);
			}
			else if (action is ExitSceneEvent)
			{
				return adjustWithStatus((ExitSceneEvent)action);
			}
			else if (action is MoveToScenesEvent)
			{
				return adjustWithStatus((MoveToScenesEvent)action);
			}
			else if (action is SayMessageEvent)
			{
				return adjustWithStatus((SayMessageEvent)action);
			}
			else if (action is PossibleMessagesEvent)
			{
				return adjustWithStatus((PossibleMessagesEvent)action);
			}

			throw new System.ArgumentException("Unknown action:" + action);
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action. </returns>
		/// <exception cref="System.ArgumentException"> Unknown action. </exception>
		protected internal virtual MELBEVANActionEvent adjustWithStatus(FederationMonitorEvent action)
		{
			if (action is EnterAgentFederationEvent)
			{
				EnterAgentFederationEvent enter = new EnterAgentFederationEvent((EnterAgentFederationEvent)action);
				enter.setAgent(dummy.getName());
				return enter;
			}
			else if (action is AccessEInstitutionsEvent)
			{
				// Listing institutions depends on no agent state, so the recorded event is passed
				// through.
				return (AccessEInstitutionsEvent)action;
			}
			else if (action is ExitAgentFederationEvent)
			{
				ExitAgentFederationEvent exit = new ExitAgentFederationEvent((ExitAgentFederationEvent)action);
				exit.setAgent(dummy.getName());
				return exit;
			}

			throw new System.ArgumentException("Unknown action:" + action);
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action. </returns>
		/// <exception cref="System.ArgumentException"> Unknown action. </exception>
		protected internal virtual MELBEVANActionEvent adjustWithStatus(PlatformMonitorEvent action)
		{
			if (action is EnterAgentPlatformEvent)
			{
				EnterAgentPlatformEvent enter = new EnterAgentPlatformEvent((EnterAgentPlatformEvent)action);
				enter.setAgent(dummy.getName());
				return enter;
			}
			else if (action is AccessFederationsEvent)
			{
				// Listing federations depends on no agent state, so the recorded event is passed
				// through.
				return (AccessFederationsEvent)action;
			}
			else if (action is ExitAgentPlatformEvent)
			{
				ExitAgentPlatformEvent exit = new ExitAgentPlatformEvent((ExitAgentPlatformEvent)action);
				exit.setAgent(dummy.getName());
				return exit;
			}

			throw new System.ArgumentException("Unknown action:" + action);
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action, or the same action if nothing changes. </returns>
		protected internal virtual AccessTransitionsEvent adjustWithStatus(AccessTransitionsEvent action)
		{
			EInstitutionStatus playingEInstitution = searchPlayingEInstitution(action);
			if (playingEInstitution != null)
			{
				// Access and listing requests look for a conversation the agent is not playing in
				// (playing false). Actions done from inside a scene use true.
				ConversationAttribute source = adjustConversation(playingEInstitution, action.getConversation(), false);
				if (source != action.getConversation())
				{
					AccessTransitionsEvent adjusted = new AccessTransitionsEvent(action);
					adjusted.setConversation(source);
					return adjusted;
				}
			}

			return action;
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action, or the same action if nothing changes. </returns>
		protected internal virtual AccessScenesEvent adjustWithStatus(AccessScenesEvent action)
		{
			EInstitutionStatus playingEInstitution = searchPlayingEInstitution(action);
			if (playingEInstitution != null)
			{
				ConversationAttribute source = adjustConversation(playingEInstitution, action.getConversation(), false);
				if (source != action.getConversation())
				{
					AccessScenesEvent adjusted = new AccessScenesEvent(action);
					adjusted.setConversation(source);
					return adjusted;
				}
			}

			return action;
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action, or the same action if nothing changes. </returns>
		protected internal virtual JoinToTransitionEvent adjustWithStatus(JoinToTransitionEvent action)
		{
			EInstitutionStatus playingEInstitution = searchPlayingEInstitution(action);
			if (playingEInstitution != null)
			{
				// Joining a transition starts from a conversation not yet played, false, and
				// targets one already played, true. Either side changing produces a copy with both
				// sides set.
				ConversationAttribute source = adjustConversation(playingEInstitution, action.getSource(), false);
				ConversationAttribute target = adjustConversation(playingEInstitution, action.getTarget(), true);
				// These are reference comparisons. They rely on adjustConversation returning the
				// very same instance when nothing changes.
				if (action.getSource() != source || action.getTarget() != target)
				{
					JoinToTransitionEvent adjusted = new JoinToTransitionEvent(action);
					adjusted.setSource(source);
					adjusted.setTarget(target);
					return adjusted;
				}
			}

			return action;
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action, or the same action if nothing changes. </returns>
		protected internal virtual MoveToTransitionEvent adjustWithStatus(MoveToTransitionEvent action)
		{
			EInstitutionStatus playingEInstitution = searchPlayingEInstitution(action);
			if (playingEInstitution != null)
			{
				ConversationAttribute source = adjustConversation(playingEInstitution, action.getSource(), false);
				if (action.getSource() != source)
				{
					MoveToTransitionEvent adjusted = new MoveToTransitionEvent(action);
					adjusted.setSource(source);
					return adjusted;
				}
			}

			return action;
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action, or the same action if nothing changes. </returns>
		protected internal virtual StayAndGoEvent adjustWithStatus(StayAndGoEvent action)
		{
			EInstitutionStatus playingEInstitution = searchPlayingEInstitution(action);
			if (playingEInstitution != null)
			{
				// Staying, exiting and moving to scenes act on a conversation the agent is
				// currently playing in.
				ConversationAttribute source = adjustConversation(playingEInstitution, action.getSource(), true);
				if (action.getSource() != source)
				{
					StayAndGoEvent adjusted = new StayAndGoEvent(action);
					adjusted.setSource(source);
					return adjusted;
				}
			}

			return action;
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action, or the same action if nothing changes. </returns>
		protected internal virtual ExitSceneEvent adjustWithStatus(ExitSceneEvent action)
		{
			EInstitutionStatus playingEInstitution = searchPlayingEInstitution(action);
			if (playingEInstitution != null)
			{
				ConversationAttribute source = adjustConversation(playingEInstitution, action.getSource(), true);
				if (action.getSource() != source)
				{
					ExitSceneEvent adjusted = new ExitSceneEvent(action);
					adjusted.setSource(source);
					return adjusted;
				}
			}

			return action;
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action, or the same action if nothing changes. </returns>
		protected internal virtual MoveToScenesEvent adjustWithStatus(MoveToScenesEvent action)
		{
			EInstitutionStatus playingEInstitution = searchPlayingEInstitution(action);
			if (playingEInstitution != null)
			{
				ConversationAttribute source = adjustConversation(playingEInstitution, action.getSource(), true);
				if (action.getSource() != source)
				{
					MoveToScenesEvent adjusted = new MoveToScenesEvent(action);
					adjusted.setSource(source);
					return adjusted;
				}
			}

			return action;
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action, or the same action if nothing changes. </returns>
		protected internal virtual SayMessageEvent adjustWithStatus(SayMessageEvent action)
		{
			SayMessageEvent adjusted = null;

			// A message that has a receiver is always copied. The second constructor argument is
			// set to null and particle, receiver and content are kept.
			if (action.getMessage() != null && action.getMessage().getReceiver() != null)
			{
				adjusted = new SayMessageEvent(action);
				adjusted.setMessage(new SceneMessage(action.getMessage().getParticle(), null, action.getMessage().getReceiver(), action.getMessage().getContent()));
			}

			EInstitutionStatus playingEInstitution = searchPlayingEInstitution(action);
			if (playingEInstitution != null)
			{
				ConversationAttribute source = adjustConversation(playingEInstitution, action.getConversation(), true);
				if (action.getConversation() != source)
				{
					// The copy made for the message is reused, so both changes end up on a single
					// event.
					if (adjusted == null)
					{
						adjusted = new SayMessageEvent(action);
					}
					adjusted.setConversation(source);
				}
			}

			// The original instance is returned only when neither the message nor the conversation
			// needed changing.
			return adjusted != null ? adjusted : action;
		}

		/// <summary>
		/// Adjust an action with the state of the agent. </summary>
		/// <param name="action"> Action. </param>
		/// <returns> The adjusted action, or the same action if nothing changes. </returns>
		protected internal virtual PossibleMessagesEvent adjustWithStatus(PossibleMessagesEvent action)
		{
			EInstitutionStatus playingEInstitution = searchPlayingEInstitution(action);
			if (playingEInstitution != null)
			{
				ConversationAttribute source = adjustConversation(playingEInstitution, action.getConversation(), false);
				if (source != action.getConversation())
				{
					PossibleMessagesEvent adjusted = new PossibleMessagesEvent(action);
					adjusted.setConversation(source);
					return adjusted;
				}
			}

			return action;
		}

		/// <summary>
		/// Adjust a conversation with another conversation whose status is stored in
		/// an EInstitutionStatus. </summary>
		/// <param name="eInstitution"> EInstitution status. </param>
		/// <param name="conversation"> Conversation. </param>
		/// <param name="playing">      Should the conversation be available with the
		///                     playing state? </param>
		/// <returns> An adjusted conversation or null if it does not correspond to the
		/// status of the EInstitution. </returns>
		protected internal virtual ConversationAttribute adjustConversation(EInstitutionStatus eInstitution, ConversationAttribute conversation, bool playing)
		{
			// Fast path: if the institution already knows this exact conversation in the requested
			// playing state and it has not moved, the caller's instance is returned unchanged. The
			// callers rely on that identity when they compare with != to decide whether to copy
			// the event.
			ConversationStatus conversationForPlaying = eInstitution.getConversationStatus(conversation);
			if (conversationForPlaying != null && conversationForPlaying.isPlaying() == playing && !conversationForPlaying.hasMoved())
			{
				return conversation;
			}

			// Otherwise the conversation is searched for by name and type inside its enclosing
			// performative structure, which has to be found first.
			PerformativeStructureStatus status = eInstitution.getPerformativeStructureStatusFor(conversation);
			if (status == null)
			{
				// A parent structure other than the institution's own conversation is resolved
				// recursively and must itself be playing. If any level along the chain cannot be
				// matched, the whole result is null.
				ConversationAttribute parent = conversation.getPerformativeStructure();
				if (parent != null && !parent.Equals(eInstitution.getConversation()))
				{
					parent = adjustConversation(eInstitution, parent, true);
					if (parent == null)
					{
						return null;
					}

					// The caller's attribute is copied before its parent is replaced, so the
					// recorded action is not modified.
					conversation = new ConversationAttribute(conversation);
					conversation.setPerformativeStructure(parent);
					status = eInstitution.getPerformativeStructureStatusFor(conversation);
					if (status == null)
					{
						return null;
					}
				}
				else
				{
					// A conversation with no parent, or whose parent is the institution itself, is
					// searched for directly in the institution's list.
					status = eInstitution;
				}
			}

			System.Collections.IList statusList = status.getConversationStatus();
			// The list is locked while it is scanned. The first entry matching name, type and
			// playing state that has not moved wins, and a copy of it is returned, not the stored
			// attribute.
			lock (statusList)
			{
				string conversationName = conversation.getName();
				string conversationType = conversation.getType();

				for (int i = 0, n = statusList.Count; i < n; i++)
				{
					ConversationStatus convStatus = (ConversationStatus)statusList[i];
					if (convStatus.getConversation().getName().Equals(conversationName) && convStatus.getConversation().getType().Equals(conversationType) && convStatus.isPlaying() == playing && !convStatus.hasMoved())
					{
						return new ConversationAttribute(convStatus.getConversation());
					}
				}
			}

			// No match gives null. The callers then see a value different from the original and
			// build a copy carrying that null conversation.
			return null;
		}

		/// <summary>
		/// Search an EInstitutionStatus structure in which the agent is playing from
		/// the information contained in a monitor event. </summary>
		/// <param name="event"> Monitor event. </param>
		/// <returns> The EInstitutionStatus, or null if it cannot be found. </returns>
		protected internal virtual EInstitutionStatus searchPlayingEInstitution(EInstitutionMonitorEvent @event)
		{
			// An institution counts only when both its federation and the institution itself are
			// playing for this agent. Otherwise the event is returned as recorded.
			FederationStatus federationStatus = dummy.getPlatformStatus().getFederation(@event.getFederation());
			if (federationStatus != null && federationStatus.isPlaying())
			{
				EInstitutionStatus eInstitutionStatus = federationStatus.getEInstitution(@event.getEInstitution());
				if (eInstitutionStatus != null && eInstitutionStatus.isPlaying())
				{
					return eInstitutionStatus;
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		/// <param name="dummy"> Dummy agent </param>
		protected internal AbstractActionController(DummyAgent dummy)
		{
				this.dummy = dummy;
		}

		public virtual DummyAgent getDummy()
		{
			return dummy;
		}
	}

}
