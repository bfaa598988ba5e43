/*
 * Routes transition-manager events to the handler's recipients by event type. Each matching branch
 * returns, and unmatched events go to the base publisher. A finished conversation also removes
 * this transition manager from the handler.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	public class TransitionManagerPastryPublisher : AbstractPastryPublisher
	{
		public TransitionManagerPastryPublisher(PastryEInstitutionHandler handler) : base(handler)
		{
		}

		public override void publish(EInstitutionEvent action)
		{
			if (action is FinishedConversationEvent)
			{
				// The manager is removed before the monitor is told. Unlike a scene's finished
				// conversation, the e-institution manager is not informed here.
				this.handler.removeTransitionManager((TransitionManager)this.manager);
				this.handler.informMonitor(action);
				return;
			}
			// Scene-instance and node-creation events go only to the e-institution manager, with
			// no monitor notice.
			if (action is SceneInstancesEvent || action is CreateNodeEvent)
			{
				this.handler.informEInstitutionManager(action);
				return;
			}
			if (action is BlockPropertiesEvent || action is UnblockPropertiesEvent)
			{
				this.handler.informEInstitutionManagerAndReplyTo((ActionEvent)action, this.manager);
				return;
			}
			if (action is EnteredTransitionEvent || action is EnterTransitionFailedEvent)
			{
				// Both outcomes carry the original EnterTransitionEvent through
				// ResultEvent.getAction, which names the agent to inform.
				EnterTransitionEvent enterTransitionEvent = (EnterTransitionEvent)((ResultEvent)action).getAction();
				this.handler.informAgentManager(enterTransitionEvent.getAgent().getName(), action);
				this.handler.informMonitor(action);
				return;
			}
			if (action is MoveToScenesFailedEvent)
			{
				MoveToScenesEvent moveToScenesEvent = (MoveToScenesEvent)((MoveToScenesFailedEvent)action).getAction();
				this.handler.informAgentManager(moveToScenesEvent.getAgentName(), action);
				this.handler.informMonitor(action);
				return;
			}
			// Synchronized moves are only reported to the monitor.
			if (action is SynchronizedMoveToScenesEvent)
			{
				this.handler.informMonitor(action);
				return;
			}
			if (action is EnterAgentsEvent)
			{
				EnterAgentsEvent enterAgentsEvent = (EnterAgentsEvent)action;
				// Forwarded only to the manager of the scene named in the event, with no agent or
				// monitor notice.
				this.handler.informSceneManager(enterAgentsEvent.getScene(), action);
				return;
			}
			if (action is ExitedTransitionEvent)
			{
				string agentName = ((ExitedTransitionEvent)action).getAgentName();
				this.handler.informAgentManager(agentName, action);
				this.handler.informMonitor(action);
				return;
			}
			if (action is BlockAgentPropertiesEvent || action is UnblockAgentPropertiesEvent)
			{
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent = ((AgentEvent)action).getAgent();
				// Agent-level block and unblock go to that agent's manager, with this transition
				// manager as the reply target.
				this.handler.informAgentManagerAndReplyTo(agent.getName(), (ActionEvent)action, this.manager);
				return;
			}
			base.publish(action);
		}
	}
}
