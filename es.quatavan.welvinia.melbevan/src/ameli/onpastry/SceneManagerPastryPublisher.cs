/*
 * Turns scene-manager events into deliveries to the agent managers, transition managers, the
 * e-institution manager and the monitor through the shared handler. publish tests the event type
 * in a fixed order, and each matching branch informs its recipients and returns. Events that match
 * no branch go to the base publisher. Said messages go through informManagers, which works out the
 * set of receiving agents and informs each of them once.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.scene;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	public class SceneManagerPastryPublisher : AbstractPastryPublisher
	{
		public SceneManagerPastryPublisher(PastryEInstitutionHandler handler) : base(handler)
		{
		}

		/// <summary>
		/// Builds the recipient set for a said message from the receiver, the event's agents and
		/// the sender, then informs the monitor once. hashSet records the names already informed.
		/// </summary>
		private void informManagers(SaidMessageEvent action)
		{
			SayMessageEvent sayMessageEvent = (SayMessageEvent)action.getAction();
			java.util.HashSet hashSet = new java.util.HashSet();
			global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute receiver = sayMessageEvent.getMessage().getReceiver();
			// Example: receiver name "all", role "buyer", players a(buyer), b(seller), c(buyer),
			// sender b and no extra agents. This informs a and c, then b as the sender, so three
			// managers receive the event.
			if ("all".Equals(receiver.getName()))
			{
				string role = receiver.getRole();
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] array;
				// When both name and role are "all", every player is informed and the method
				// returns at once. Duplicate player names are not filtered, and the event's agents
				// and the sender are skipped unless they are players.
				if ("all".Equals(role))
				{
					array = ((SceneManager)this.manager).getPlayers();
					int num = 0;
					global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] array2 = array;
					int num2 = array2.Length;
					while (num < num2)
					{
						global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute = array2[num];
						this.handler.informAgentManager(agentAttribute.getName(), action);
						num++;
					}
					this.handler.informMonitor(action);
					return;
				}
				array = ((SceneManager)this.manager).getPlayers();
				int num3 = 0;
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] array3 = array;
				int num4 = array3.Length;
				while (num3 < num4)
				{
					global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute2 = array3[num3];
					string name = agentAttribute2.getName();
					if (role.Equals(agentAttribute2.getRole()))
					{
						// add returns false for a name already seen, so each manager receives the
						// event at most once across role matches, listed agents and the sender.
						if (hashSet.add(name))
						{
							this.handler.informAgentManager(name, action);
						}
					}
					num3++;
				}
			}
			// Also reached for a receiver addressed by name rather than "all"; hashSet is then
			// still empty here.
			string[] agents = action.getAgents();
			foreach (string text in agents)
			{
				if (hashSet.add(text))
				{
					this.handler.informAgentManager(text, action);
				}
			}
			string name2 = sayMessageEvent.getMessage().getSender().getName();
			if (hashSet.add(name2))
			{
				this.handler.informAgentManager(name2, action);
			}
			this.handler.informMonitor(action);
		}

		public override void publish(EInstitutionEvent action)
		{
			if (action is SaidMessageEvent)
			{
				this.informManagers((SaidMessageEvent)action);
				return;
			}
			// A failed say is reported only to the sender's manager and the monitor.
			if (action is SayMessageFailedEvent)
			{
				SayMessageEvent sayMessageEvent = (SayMessageEvent)((SayMessageFailedEvent)action).getAction();
				this.handler.informAgentManager(sayMessageEvent.getMessage().getSender().getName(), action);
				this.handler.informMonitor(action);
				return;
			}
			if (action is StayedAndGoneEvent)
			{
				StayAndGoEvent stayAndGoEvent = (StayAndGoEvent)((StayedAndGoneEvent)action).getAction();
				this.handler.informAgentManager(stayAndGoEvent.getAgent().getName(), action);
				this.handler.informMonitor(action);
				return;
			}
			// The exiting agent is informed first, then every current player. No deduplication is
			// done here, so a name in both places is informed twice.
			if (action is ExitedSceneEvent)
			{
				ExitedSceneEvent exitedSceneEvent = (ExitedSceneEvent)action;
				ExitSceneEvent exitSceneEvent = (ExitSceneEvent)exitedSceneEvent.getAction();
				this.handler.informAgentManager(exitSceneEvent.getAgent().getName(), action);
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players = ((SceneManager)this.manager).getPlayers();
				int num = 0;
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] array = players;
				int num2 = array.Length;
				while (num < num2)
				{
					global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute = array[num];
					this.handler.informAgentManager(agentAttribute.getName(), action);
					num++;
				}
				this.handler.informMonitor(action);
				return;
			}
			// Only the exiting agent's manager learns of the failure; the monitor is not told.
			if (action is ExitSceneFailedEvent)
			{
				ExitSceneEvent exitSceneEvent2 = (ExitSceneEvent)((ExitSceneFailedEvent)action).getAction();
				this.handler.informAgentManager(exitSceneEvent2.getAgent().getName(), action);
				return;
			}
			// All current players, the transition manager of the event's conversation and the
			// monitor each receive a successful entry.
			if (action is EnteredAgentsEvent)
			{
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] players2 = ((SceneManager)this.manager).getPlayers();
				int num3 = 0;
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] array2 = players2;
				int num4 = array2.Length;
				while (num3 < num4)
				{
					global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute2 = array2[num3];
					this.handler.informAgentManager(agentAttribute2.getName(), action);
					num3++;
				}
				EnterAgentsEvent enterAgentsEvent = (EnterAgentsEvent)((EnteredAgentsEvent)action).getAction();
				this.handler.informTransitionManager(enterAgentsEvent.getConversation(), action);
				this.handler.informMonitor(action);
				return;
			}
			// A failed entry goes to the agents that tried to enter, not to the current players.
			if (action is EnterAgentsFailedEvent)
			{
				EnterAgentsEvent enterAgentsEvent2 = (EnterAgentsEvent)((EnterAgentsFailedEvent)action).getAction();
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] agents = enterAgentsEvent2.getAgents();
				int num5 = 0;
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute[] array3 = agents;
				int num6 = array3.Length;
				while (num5 < num6)
				{
					global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agentAttribute3 = array3[num5];
					this.handler.informAgentManager(agentAttribute3.getName(), action);
					num5++;
				}
				this.handler.informTransitionManager(enterAgentsEvent2.getConversation(), action);
				this.handler.informMonitor(action);
				return;
			}
			if (action is FinishedConversationEvent)
			{
				this.handler.informEInstitutionManager(action);
				this.handler.informMonitor(action);
				return;
			}
			if (action is SceneTimeoutEvent)
			{
				foreach (string agent in ((SceneTimeoutEvent)action).getAgents())
				{
					this.handler.informAgentManager(agent, action);
				}
				this.handler.informMonitor(action);
				return;
			}
			// Scene-wide block and unblock go to the e-institution manager with this manager as
			// the reply target, and the monitor is not told.
			if (action is BlockPropertiesEvent || action is UnblockPropertiesEvent)
			{
				this.handler.informEInstitutionManagerAndReplyTo((ActionEvent)action, this.manager);
				return;
			}
			// Agent-level block and unblock go to that agent's manager, again with this manager as
			// reply target.
			if (action is BlockAgentPropertiesEvent || action is UnblockAgentPropertiesEvent)
			{
				global::es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent2 = ((AgentEvent)action).getAgent();
				this.handler.informAgentManagerAndReplyTo(agent2.getName(), (ActionEvent)action, this.manager);
				return;
			}
			if (action is SceneNodeTimeoutEvent)
			{
				SceneNodeTimeoutEvent sceneNodeTimeoutEvent = (SceneNodeTimeoutEvent)action;
				this.handler.informAgentManager(sceneNodeTimeoutEvent.getAgent().getName(), action);
				this.handler.informMonitor(action);
				return;
			}
			// Property changes reach only the monitor.
			if (action is ChangedPropertyEvent)
			{
				this.handler.informMonitor(action);
				return;
			}
			base.publish(action);
		}
	}
}
