/*
 * Relays events from the event layer to an AgentInterface by calling the one agent method that
 * matches each event's concrete type. Control enters through eventInformed(MELBEVANEvent), which
 * admits only AgentInterfaceEvent instances. The AgentInterfaceEvent overload then tests the event
 * against a fixed chain of types, casts it, and calls the typed overload, which reads the event's
 * getters into one agent call. The agent reference is the only state; it is set at construction or
 * later through setAgentInterface. Any exception thrown while reading the event or by the agent is
 * caught and logged, so none of these methods throws back to its caller.
 */
using System;
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event
{
	using AgentInterface = es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface;
	using MELBEVANEvent = es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent;
	using MELBEVANEventListener = es.quatavan.welvinia.melbevan.common.events.MELBEVANEventListener;
	using AgentInterfaceEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.AgentInterfaceEvent;
	using CurrentAccessProtocolNodesEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.CurrentAccessProtocolNodesEvent;
	using CurrentAccessTransitionNodesEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.CurrentAccessTransitionNodesEvent;
	using CurrentSceneStateEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.CurrentSceneStateEvent;
	using EnteredAgentInSceneEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.EnteredAgentInSceneEvent;
	using ExitedAgentFromSceneEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitedAgentFromSceneEvent;
	using ExitedEInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.ExitedEInstitutionEvent;
	using ExitedFromSceneEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitedFromSceneEvent;
	using ExitedFromTransitionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitedFromTransitionEvent;
	using ExitFromSceneFailedEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitFromSceneFailedEvent;
	using MovedToSceneEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSceneEvent;
	using MoveToProtocolNodesFailedEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MoveToProtocolNodesFailedEvent;
	using MovedToTransitionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.MovedToTransitionEvent;
	using JoinedToTransitionEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.JoinedToTransitionEvent;
	using MoveToTransitionFailedEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.MoveToTransitionFailedEvent;
	using JoinToTransitionFailedEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.JoinToTransitionFailedEvent;
	using ReceivedSceneMessageEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ReceivedSceneMessageEvent;
	using SaySceneMessageFailedEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.SaySceneMessageFailedEvent;
	using SaidSceneMessageEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.SaidSceneMessageEvent;
	using SceneTimeoutEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.SceneTimeoutEvent;
	using StayAndGoSceneFailedEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.StayAndGoSceneFailedEvent;
	using StayedAndGoneSceneEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.StayedAndGoneSceneEvent;
	using CurrentPossibleMessagesInSceneEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.CurrentPossibleMessagesInSceneEvent;
	using MovedToSubPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.dummy.events.MovedToSubPerformativeStructureEvent;
	using ExitedSubPerformativeStructureEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.ExitedSubPerformativeStructureEvent;
	using SceneNodeTimeoutEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.SceneNodeTimeoutEvent;
	using SubPerformativeStructureNodeTimeoutEvent = es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.SubPerformativeStructureNodeTimeoutEvent;
	using NormativePositionAddedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionAddedEvent;
	using NormativePositionRemovedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionRemovedEvent;
	using Logger = org.apache.log4j.Logger;
	
	/// <summary> 
	/// This class is a default agent event to agent interface behaviour: each event received is forwarded
	/// to the matching method of the agent interface.
	/// 
	/// Note that this class has a reference to the agent using it.
	/// </summary>
	public class MELBEVANEventToAgentInterface : System.Object, MELBEVANEventListener
	{
		/// <summary>
		/// Target of every forwarded call; protected internal, so subclasses and same-assembly code
		/// can read or replace it directly. It may be null, as the parameterless constructor leaves
		/// it. Each typed overload then fails on the dereference inside its try, and the catch logs
		/// the failure instead of throwing.
		/// </summary>
		protected internal AgentInterface agent;
		
		/// <summary>
		/// Goes through the virtual setAgentInterface, so a subclass that overrides it also sees
		/// the initial assignment. Such an override runs before the subclass's own constructor body
		/// has executed.
		/// </summary>
		public MELBEVANEventToAgentInterface(AgentInterface agent)
		{
			setAgentInterface(agent);
		}
		
		/// <summary>
		/// Plain assignment with no locking or null check, and later events go to the new agent. A
		/// null argument is accepted, after which every forward is logged as a failure.
		/// </summary>
		public virtual void  setAgentInterface(AgentInterface agent)
		{
			this.agent = agent;
		}
		
		/// <summary>
		/// Second stage of dispatch: chooses the typed overload by testing the runtime type in a
		/// fixed order. Each branch casts before calling, so the compiler binds the call to the
		/// specific overload rather than back to this one.
		/// </summary>
		public virtual void  eventInformed(es.quatavan.welvinia.melbevan.abuilder.layers.@event.model.AgentInterfaceEvent agentInterfaceEvent)
		{
			// First match wins. If one listed type derives from another listed type, the branch
			// that comes first handles the event and the later branch never sees it, so keep
			// subtypes above their base types when adding branches.
			if (agentInterfaceEvent is CurrentAccessProtocolNodesEvent)
			{
				eventInformed((CurrentAccessProtocolNodesEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is CurrentAccessTransitionNodesEvent)
			{
				eventInformed((CurrentAccessTransitionNodesEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is CurrentSceneStateEvent)
			{
				eventInformed((CurrentSceneStateEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is EnteredAgentInSceneEvent)
			{
				eventInformed((EnteredAgentInSceneEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is ExitedAgentFromSceneEvent)
			{
				eventInformed((ExitedAgentFromSceneEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is ExitedEInstitutionEvent)
			{
				eventInformed((ExitedEInstitutionEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is ExitedFromSceneEvent)
			{
				eventInformed((ExitedFromSceneEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is ExitedFromTransitionEvent)
			{
				eventInformed((ExitedFromTransitionEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is ExitFromSceneFailedEvent)
			{
				eventInformed((ExitFromSceneFailedEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is MovedToSceneEvent)
			{
				eventInformed((MovedToSceneEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is MoveToProtocolNodesFailedEvent)
			{
				eventInformed((MoveToProtocolNodesFailedEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is MovedToTransitionEvent)
			{
				eventInformed((MovedToTransitionEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is JoinedToTransitionEvent)
			{
				eventInformed((JoinedToTransitionEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is MoveToTransitionFailedEvent)
			{
				eventInformed((MoveToTransitionFailedEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is JoinToTransitionFailedEvent)
			{
				eventInformed((JoinToTransitionFailedEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is ReceivedSceneMessageEvent)
			{
				eventInformed((ReceivedSceneMessageEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is SaySceneMessageFailedEvent)
			{
				eventInformed((SaySceneMessageFailedEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is SaidSceneMessageEvent)
			{
				eventInformed((SaidSceneMessageEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is SceneTimeoutEvent)
			{
				eventInformed((SceneTimeoutEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is StayAndGoSceneFailedEvent)
			{
				eventInformed((StayAndGoSceneFailedEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is StayedAndGoneSceneEvent)
			{
				eventInformed((StayedAndGoneSceneEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is CurrentPossibleMessagesInSceneEvent)
			{
				eventInformed((CurrentPossibleMessagesInSceneEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is MovedToSubPerformativeStructureEvent)
			{
				eventInformed((MovedToSubPerformativeStructureEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is ExitedSubPerformativeStructureEvent)
			{
				eventInformed((ExitedSubPerformativeStructureEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is SceneNodeTimeoutEvent)
			{
				eventInformed((SceneNodeTimeoutEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is SubPerformativeStructureNodeTimeoutEvent)
			{
				eventInformed((SubPerformativeStructureNodeTimeoutEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is NormativePositionAddedEvent)
			{
				eventInformed((NormativePositionAddedEvent) agentInterfaceEvent);
			}
			else if (agentInterfaceEvent is NormativePositionRemovedEvent)
			{
				eventInformed((NormativePositionRemovedEvent) agentInterfaceEvent);
			}
			else
			{
				// Reached for a null event, because is yields false for null, and for any event
				// type not listed above; the event is dropped and the agent is not called. A new
				// event type needs both a branch in this chain and its own typed overload.
				Logger logger = Logger.getLogger(GetType());
				// The level check skips building the message string when the logger is not enabled
				// for the checked priority.
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("Unexpected event '" + agentInterfaceEvent + "', so the agent will not be informed.");
				}
			}
		}
		
		/// <summary>
		/// Forwards the event's transition node and ways to currentAccessScenes. The getters run
		/// before the agent method, so an exception from a getter or from the agent lands in the
		/// same catch.
		/// </summary>
		public virtual void eventInformed(CurrentAccessProtocolNodesEvent currentAccessProtocolNodesEvent)
		{
			try
			{
				agent.currentAccessScenes(currentAccessProtocolNodesEvent.getTransitionNode(), currentAccessProtocolNodesEvent.getWays());
			}
			catch (System.Exception ex)
			{
				// The logger is looked up by the runtime type, so failures in a subclass are
				// logged under the subclass's name. The lookup happens only on this failure path.
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					// Passing ex as the second argument keeps the stack trace in the log. The
					// agent and event are rendered through string concatenation, so a null agent
					// appears as an empty string.
					logger.error("The agent '" + agent + "' could not be informed about the event '" + currentAccessProtocolNodesEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Pairs the event's protocol node with its transitions for currentAccessTransitions, using
		/// the same catch-and-log handling as the other typed overloads.
		/// </summary>
		public virtual void eventInformed(CurrentAccessTransitionNodesEvent currentAccessTransitionNodesEvent)
		{
			try
			{
				agent.currentAccessTransitions(currentAccessTransitionNodesEvent.getProtocolNode(), currentAccessTransitionNodesEvent.getTransitions());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + currentAccessTransitionNodesEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Passes the scene node and its state to currentSceneState.
		/// </summary>
		public virtual void eventInformed(CurrentSceneStateEvent currentSceneStateEvent)
		{
			try
			{
				agent.currentSceneState(currentSceneStateEvent.getSceneNode(), currentSceneStateEvent.getState());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + currentSceneStateEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Tells the agent which agent entered which scene node. The scene node is passed first,
		/// then the entering agent read from the event.
		/// </summary>
		public virtual void eventInformed(EnteredAgentInSceneEvent enteredRoleEvent)
		{
			try
			{
				agent.enteredAgent(enteredRoleEvent.getSceneNode(), enteredRoleEvent.getAgent());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + enteredRoleEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Mirror of the entered case: the scene node and the departing agent go to exitedAgent.
		/// </summary>
		public virtual void eventInformed(ExitedAgentFromSceneEvent agentExitedFromSceneEvent)
		{
			try
			{
				agent.exitedAgent(agentExitedFromSceneEvent.getSceneNode(), agentExitedFromSceneEvent.getAgent());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + agentExitedFromSceneEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Reads nothing from its event, because exitedEInstitution takes no arguments. The event
		/// itself appears only in the failure log.
		/// </summary>
		public virtual void eventInformed(ExitedEInstitutionEvent exitedEInstitutionEvent)
		{
			try
			{
				agent.exitedEInstitution();
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + exitedEInstitutionEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Unlike the ExitedAgentFromSceneEvent overload, this one passes no agent; only the scene
		/// node reaches exitedScene.
		/// </summary>
		public virtual void  eventInformed(ExitedFromSceneEvent agentExitedFromSceneEvent)
		{
			try
			{
				agent.exitedScene(agentExitedFromSceneEvent.getSceneNode());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + agentExitedFromSceneEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Forwards only the transition node to exitedTransition.
		/// </summary>
		public virtual void eventInformed(ExitedFromTransitionEvent agentExitedFromTransitionEvent)
		{
			try
			{
				agent.exitedTransition(agentExitedFromTransitionEvent.getTransitionNode());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + agentExitedFromTransitionEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Passes the scene node and the event's reason to exitSceneFailed.
		/// </summary>
		public virtual void eventInformed(ExitFromSceneFailedEvent exitFromSceneFailedEvent)
		{
			try
			{
				agent.exitSceneFailed(exitFromSceneFailedEvent.getSceneNode(), exitFromSceneFailedEvent.getReason());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + exitFromSceneFailedEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Widest of the scene calls: the transition node, scene node, role, state and players are
		/// read in that order and passed to movedToScene. If any getter throws, the agent receives
		/// nothing and the failure is logged.
		/// </summary>
		public virtual void eventInformed(MovedToSceneEvent movedToSceneEvent)
		{
			try
			{
				agent.movedToScene(movedToSceneEvent.getTransitionNode(), movedToSceneEvent.getSceneNode(), movedToSceneEvent.getRole(), movedToSceneEvent.getState(), movedToSceneEvent.getPlayers());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + movedToSceneEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// A MoveToProtocolNodesFailedEvent is reported through moveToScenesFailed, with the
		/// transition node, ways and reason.
		/// </summary>
		public virtual void eventInformed(MoveToProtocolNodesFailedEvent moveToScenesFailedEvent)
		{
			try
			{
				agent.moveToScenesFailed(moveToScenesFailedEvent.getTransitionNode(), moveToScenesFailedEvent.getWays(), moveToScenesFailedEvent.getReason());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + moveToScenesFailedEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Passes the protocol node, the transition node and the event's agents to
		/// movedToTransition.
		/// </summary>
		public virtual void eventInformed(MovedToTransitionEvent movedToCrossingEvent)
		{
			try
			{
				agent.movedToTransition(movedToCrossingEvent.getProtocolNode(), movedToCrossingEvent.getTransitionNode(), movedToCrossingEvent.getAgents());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + movedToCrossingEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Sends the same three values as the moved case to joinedToTransition.
		/// </summary>
		public virtual void eventInformed(JoinedToTransitionEvent joinedToTransitionEvent)
		{
			try
			{
				agent.joinedToTransition(joinedToTransitionEvent.getProtocolNode(), joinedToTransitionEvent.getTransitionNode(), joinedToTransitionEvent.getAgents());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + joinedToTransitionEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Unlike the join failure below, this passes the transition's name rather than a
		/// transition node, together with the protocol node, agents and reason.
		/// </summary>
		public virtual void eventInformed(MoveToTransitionFailedEvent moveToTransitionFailedEvent)
		{
			try
			{
				agent.moveToTransitionFailed(moveToTransitionFailedEvent.getProtocolNode(), moveToTransitionFailedEvent.getTransitionName(), moveToTransitionFailedEvent.getAgents(), moveToTransitionFailedEvent.getReason());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + moveToTransitionFailedEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Passes the protocol node, transition node, agents and reason to joinToTransitionFailed.
		/// </summary>
		public virtual void eventInformed(JoinToTransitionFailedEvent joinToTransitionFailedEvent)
		{
			try
			{
				agent.joinToTransitionFailed(joinToTransitionFailedEvent.getProtocolNode(), joinToTransitionFailedEvent.getTransitionNode(), joinToTransitionFailedEvent.getAgents(), joinToTransitionFailedEvent.getReason());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + joinToTransitionFailedEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Passes the scene node, the message, and the source and target states to
		/// receivedSceneMessage, with source before target.
		/// </summary>
		public virtual void eventInformed(ReceivedSceneMessageEvent receivedSceneMessageEvent)
		{
			try
			{
				agent.receivedSceneMessage(receivedSceneMessageEvent.getSceneNode(), receivedSceneMessageEvent.getMessage(), receivedSceneMessageEvent.getSourceState(), receivedSceneMessageEvent.getTargetState());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + receivedSceneMessageEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Failure counterpart of saying a message: passes the scene node, the message and the
		/// reason, with no states.
		/// </summary>
		public virtual void eventInformed(SaySceneMessageFailedEvent saySceneMessageFailedEvent)
		{
			try
			{
				agent.saySceneMessageFailed(saySceneMessageFailedEvent.getSceneNode(), saySceneMessageFailedEvent.getMessage(), saySceneMessageFailedEvent.getReason());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + saySceneMessageFailedEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Same argument shape as the received-message overload (scene node, message, source state,
		/// target state), sent to saidSceneMessage.
		/// </summary>
		public virtual void eventInformed(SaidSceneMessageEvent saidSceneMessageEvent)
		{
			try
			{
				agent.saidSceneMessage(saidSceneMessageEvent.getSceneNode(), saidSceneMessageEvent.getMessage(), saidSceneMessageEvent.getSourceState(), saidSceneMessageEvent.getTargetState());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + saidSceneMessageEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Passes the scene node with its source and target states to sceneTimeout; no message is
		/// involved.
		/// </summary>
		public virtual void eventInformed(SceneTimeoutEvent sceneTimeoutEvent)
		{
			try
			{
				agent.sceneTimeout(sceneTimeoutEvent.getSceneNode(), sceneTimeoutEvent.getSourceState(), sceneTimeoutEvent.getTargetState());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + sceneTimeoutEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Passes the scene node and the reason to stayAndGoSceneFailed.
		/// </summary>
		public virtual void eventInformed(StayAndGoSceneFailedEvent stayAndGoSceneFailedEvent)
		{
			try
			{
				agent.stayAndGoSceneFailed(stayAndGoSceneFailedEvent.getSceneNode(), stayAndGoSceneFailedEvent.getReason());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + stayAndGoSceneFailedEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Sends two scene nodes to stayedAndGoneScene: the event's scene node first, then its gone
		/// scene node.
		/// </summary>
		public virtual void eventInformed(StayedAndGoneSceneEvent stayedAndGoneSceneEvent)
		{
			try
			{
				agent.stayedAndGoneScene(stayedAndGoneSceneEvent.getSceneNode(), stayedAndGoneSceneEvent.getGoneSceneNode());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + stayedAndGoneSceneEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Forwards the scene node and the messages currently possible in it to
		/// currentPossibleMessages.
		/// </summary>
		public virtual void eventInformed(CurrentPossibleMessagesInSceneEvent currentMessagesEvent)
		{
			try
			{
				agent.currentPossibleMessages(currentMessagesEvent.getSceneNode(), currentMessagesEvent.getMessages());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + currentMessagesEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Passes five values to movedToSubPerformativeStructure in this order: transition node,
		/// sub-performative-structure node, initial node, role and agents.
		/// </summary>
		public virtual void eventInformed(MovedToSubPerformativeStructureEvent movedToSubPerformativeStructureEvent)
		{
			try
			{
				agent.movedToSubPerformativeStructure(movedToSubPerformativeStructureEvent.getTransitionNode(), movedToSubPerformativeStructureEvent.getSubPerformativeStructureNode(), movedToSubPerformativeStructureEvent.getInitialNode(), movedToSubPerformativeStructureEvent.getRole(), movedToSubPerformativeStructureEvent.getAgents());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + movedToSubPerformativeStructureEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Passes the transition node, final node, role and agents to
		/// exitedSubPerformativeStructure. Unlike the move-in case, no sub-performative-structure
		/// node is read from the event.
		/// </summary>
		public virtual void eventInformed(ExitedSubPerformativeStructureEvent exitedSubPerformativeStructureEvent)
		{
			try
			{
				agent.exitedSubPerformativeStructure(exitedSubPerformativeStructureEvent.getTransitionNode(), exitedSubPerformativeStructureEvent.getFinalNode(), exitedSubPerformativeStructureEvent.getRole(), exitedSubPerformativeStructureEvent.getAgents());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + exitedSubPerformativeStructureEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Forwards only the scene node to sceneNodeTimeout, whereas sceneTimeout also receives
		/// states.
		/// </summary>
		public virtual void eventInformed(SceneNodeTimeoutEvent sceneNodeTimeoutEvent)
		{
			try
			{
				agent.sceneNodeTimeout(sceneNodeTimeoutEvent.getSceneNode());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + sceneNodeTimeoutEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Passes the sub-performative-structure node and the role to
		/// subPerformativeStructureNodeTimeout.
		/// </summary>
		public virtual void eventInformed(SubPerformativeStructureNodeTimeoutEvent subPerformativeStructureNodeTimeoutEvent)
		{
			try
			{
				agent.subPerformativeStructureNodeTimeout(subPerformativeStructureNodeTimeoutEvent.getSubPerformativeStructureNode(), subPerformativeStructureNodeTimeoutEvent.getRole());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + subPerformativeStructureNodeTimeoutEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Forwards the single normative position carried by the event to normativePositionAdded.
		/// </summary>
		public virtual void eventInformed(NormativePositionAddedEvent eamEvent)
		{
			try
			{
				agent.normativePositionAdded(eamEvent.getNormativePosition());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + eamEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary>
		/// Removal counterpart: the event's normative position goes to normativePositionRemoved.
		/// </summary>
		public virtual void eventInformed(NormativePositionRemovedEvent eamEvent)
		{
			try
			{
				agent.normativePositionRemoved(eamEvent.getNormativePosition());
			}
			catch (System.Exception ex)
			{
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("The agent '" + agent + "' could not be informed about the event '" + eamEvent + "', because " + ex.Message, ex);
				}
			}
		}
		
		/// <summary> Constructor by default.</summary>
		public MELBEVANEventToAgentInterface():this(null)
		{
		}
		
		/// <summary> Returns the agent interface that is using this class.
		/// 
		/// </summary>
		/// <returns> The agent interface.
		/// </returns>
		public virtual AgentInterface getAgentInterface()
		{
			// Returns whatever was last assigned. For an instance built with the parameterless
			// constructor, that is null until setAgentInterface supplies an agent.
			return this.agent;
		}
		
		/// <summary>
		/// Entry point from the listener contract. Only AgentInterfaceEvent instances reach the
		/// agent; any other MELBEVANEvent is logged and dropped, never thrown.
		/// </summary>
		public virtual void  eventInformed(MELBEVANEvent eamEvent)
		{
			// A null event fails this test and is logged as unexpected rather than causing an
			// exception.
			if (eamEvent is AgentInterfaceEvent)
			{
				// Without this cast, the argument's static type would bind the call back to this
				// same method and recurse without end.
				eventInformed((AgentInterfaceEvent) eamEvent);
			}
			else
			{
				// Events that are not agent-interface events end here: they are logged under the
				// runtime type's logger and dropped, and no exception reaches the sender.
				Logger logger = Logger.getLogger(GetType());
				if (logger.isEnabledFor(org.apache.log4j.Priority.FATAL))
				{
					logger.error("Unexpected event '" + eamEvent + "', so the agent will not be informed.");
				}
			}
		}
	}
}
