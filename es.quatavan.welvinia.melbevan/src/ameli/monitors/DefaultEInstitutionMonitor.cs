/*
 * Turns each callback from an institution into one monitor event and passes it to inform. Every
 * event carries the time stamp, the platform and federation stored here, and the institution name
 * held in the inherited name field. Events about scenes, transitions, structures, messages and
 * conversation properties also get the conversation's holding performative structure, worked out
 * by performativeStructureOf. Agents given as attributes are reduced to their name, and sometimes
 * also their role, through null-tolerant helpers. Only started and finished change the stored
 * name.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors
{
	using System;
	using IKVM.Attributes;
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.ameli.monitors.events;
	using NormativePosition = es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition;

	/// <summary>
	/// Monitor of one institution of a federation of a platform: each callback of the institution
	/// becomes the matching monitor event, which is handed to the listener. A scene, transition or
	/// performative structure event names the performative structure that holds the conversation.
	/// </summary>
	[Implements(new string[] {"es.quatavan.welvinia.melbevan.ameli.EInstitutionMonitor"})]
	public class DefaultEInstitutionMonitor : DefaultMonitor, EInstitutionMonitor, Monitor
	{
		// The no-argument constructor leaves this and federation null until the setters run.
		// Events built before that carry null for them.
		protected internal string platform;

		protected internal string federation;

		public DefaultEInstitutionMonitor()
		{
			platform = null;
			federation = null;
		}

		public DefaultEInstitutionMonitor(string eInstitution, MonitorEventListener listener, string platform, string federation) : base(eInstitution, listener)
		{
			this.platform = platform;
			this.federation = federation;
		}

		public virtual void setPlatform(string platform)
		{
			this.platform = platform;
		}

		public virtual void setFederation(string federation)
		{
			this.federation = federation;
		}

		/// <summary>
		/// The performative structure that holds the conversation (null for none).
		/// </summary>
		private static ConversationAttribute performativeStructureOf(ConversationAttribute conversation)
		{
			// A null conversation gives null instead of a call on it.
			return conversation == null ? null : conversation.getPerformativeStructure();
		}

		private static string nameOf(AgentAttribute agent)
		{
			// Lets callbacks pass a null agent and still produce an event with a null agent name.
			return agent == null ? null : agent.getName();
		}

		public virtual void started(string name, long timeStamp)
		{
			// The name is set before the event is built, so this event, and every event after it,
			// carry the new institution name.
			setName(name);
			inform(new StartedEInstitutionEvent(timeStamp, platform, federation, this.name));
		}

		public virtual void finished(string name, long timeStamp)
		{
			setName(name);
			inform(new FinishedEInstitutionEvent(timeStamp, platform, federation, this.name));
		}

		public virtual void entered(string agent, long timeStamp)
		{
			inform(new EnteredAgentEInstitutionEvent(timeStamp, platform, federation, name, agent));
		}

		public virtual void exited(string agent, long timeStamp)
		{
			inform(new ExitedAgentEInstitutionEvent(timeStamp, platform, federation, name, agent));
		}

		public virtual void startedPerformativeStructure(ConversationAttribute performativeStructure, long timeStamp)
		{
			// The event gets both the structure that holds this structure and the structure
			// itself.
			inform(new StartedPerformativeStructureEvent(timeStamp, platform, federation, name, performativeStructureOf(performativeStructure), performativeStructure));
		}

		public virtual void finishedPerformativeStructure(ConversationAttribute performativeStructure, long timeStamp)
		{
			inform(new FinishedPerformativeStructureEvent(timeStamp, platform, federation, name, performativeStructureOf(performativeStructure), performativeStructure));
		}

		public virtual void enteredPerformativeStructure(ConversationAttribute performativeStructure, AgentAttribute agent, long timeStamp)
		{
			// Unlike the started and finished structure events, this one passes the given
			// structure directly as the reference and does not look up its holder.
			inform(new EnteredAgentPerformativeStructureEvent(timeStamp, platform, federation, name, performativeStructure, nameOf(agent)));
		}

		public virtual void exitedPerformativeStructure(ConversationAttribute performativeStructure, AgentAttribute agent, long timeStamp)
		{
			inform(new ExitedAgentPerformativeStructureEvent(timeStamp, platform, federation, name, performativeStructure, nameOf(agent)));
		}

		public virtual void createdScene(ConversationAttribute scene, string state, long timeStamp)
		{
			inform(new StartedSceneEvent(timeStamp, platform, federation, name, performativeStructureOf(scene), scene, state));
		}

		public virtual void destroyedScene(ConversationAttribute scene, long timeStamp)
		{
			inform(new FinishedSceneEvent(timeStamp, platform, federation, name, performativeStructureOf(scene), scene));
		}

		public virtual void createdTransition(ConversationAttribute transition, long timeStamp)
		{
			inform(new StartedTransitionEvent(timeStamp, platform, federation, name, performativeStructureOf(transition), transition));
		}

		public virtual void destroyedTransition(ConversationAttribute transition, long timeStamp)
		{
			inform(new FinishedTransitionEvent(timeStamp, platform, federation, name, performativeStructureOf(transition), transition));
		}

		/// <summary>
		/// The agent entered the scene coming from the source conversation; the event carries the
		/// role the agent plays there.
		/// </summary>
		public virtual void enteredScene(ConversationAttribute source, ConversationAttribute scene, AgentAttribute agent, long timeStamp)
		{
			// The holder is looked up from the target scene, not from the source. The role is read
			// from the agent attribute and is null when the agent is null.
			inform(new EnteredSceneEvent(timeStamp, platform, federation, name, performativeStructureOf(scene), nameOf(agent), source, scene, agent == null ? null : agent.getRole()));
		}

		public virtual void exitedScene(ConversationAttribute scene, string agent, long timeStamp)
		{
			inform(new ExitedSceneEvent(timeStamp, platform, federation, name, performativeStructureOf(scene), agent, scene));
		}

		public virtual void enteredTransition(ConversationAttribute source, ConversationAttribute transition, string agent, long timeStamp)
		{
			// The agent here is already a name, and the event's last argument is given as null.
			inform(new EnteredTransitionEvent(timeStamp, platform, federation, name, performativeStructureOf(transition), agent, source, transition, null));
		}

		public virtual void exitedTransition(ConversationAttribute transition, string agent, long timeStamp)
		{
			inform(new ExitedTransitionEvent(timeStamp, platform, federation, name, performativeStructureOf(transition), agent, transition));
		}

		public virtual void saidMessage(ConversationAttribute scene, SceneMessage message, string state, long timeStamp)
		{
			inform(new SaidMessageEvent(timeStamp, platform, federation, name, performativeStructureOf(scene), scene, state, message));
		}

		public virtual void sayMessageFailed(ConversationAttribute scene, SceneMessage message, string state, Reason reason, long timeStamp)
		{
			inform(new SayMessageFailedEvent(timeStamp, platform, federation, name, performativeStructureOf(scene), scene, state, message, reason));
		}

		public virtual void moveToScenes(ConversationAttribute transition, WayAttribute[] ways, string agent, long timeStamp)
		{
			// The ways array is handed to the event as it stands.
			inform(new MoveToScenesEvent(timeStamp, platform, federation, name, performativeStructureOf(transition), agent, transition, ways));
		}

		public virtual void synchronizedMoveToScenes(ConversationAttribute transition, WayAttribute[] ways, string agent, long timeStamp)
		{
			inform(new SynchronizedMovementEvent(timeStamp, platform, federation, name, performativeStructureOf(transition), agent, transition, ways));
		}

		public virtual void moveToScenesFailed(ConversationAttribute transition, WayAttribute[] ways, string agent, Reason reason, long timeStamp)
		{
			inform(new MoveToScenesFailedEvent(timeStamp, platform, federation, name, performativeStructureOf(transition), agent, transition, ways, reason));
		}

		public virtual void moveToTransitionFailed(ConversationAttribute scene, ConversationAttribute transition, string agent, Reason reason, long timeStamp)
		{
			// The scene is passed as the source and the transition as the target. Scene filters
			// read the scene from the source of this event.
			inform(new MoveToTransitionFailedEvent(timeStamp, platform, federation, name, performativeStructureOf(scene), agent, scene, transition, null, reason));
		}

		public virtual void stayedAndGone(ConversationAttribute scene, ConversationAttribute goneScene, string agent, long timeStamp)
		{
			inform(new StayedAndGoneEvent(timeStamp, platform, federation, name, performativeStructureOf(scene), agent, scene, goneScene));
		}

		public virtual void timeout(ConversationAttribute scene, string state, long timeStamp)
		{
			inform(new SceneTimeoutEvent(timeStamp, platform, federation, name, performativeStructureOf(scene), scene, state));
		}

		public virtual void sceneNodeTimeout(ConversationAttribute scene, AgentAttribute agent, long timeStamp)
		{
			// The holder is looked up from the scene, and the agent is reduced to its name.
			inform(new SceneNodeTimeoutEvent(timeStamp, platform, federation, name, performativeStructureOf(scene), nameOf(agent), scene));
		}

		public virtual void finishedSubPerformativeStructureNodeByTimeout(ConversationAttribute performativeStructure, string[] nodeNames, long timeStamp)
		{
			// The node names are handed to the event as it stands.
			inform(new FinishedSubPerformativeStructureNodeByTimeoutEvent(timeStamp, platform, federation, name, performativeStructureOf(performativeStructure), performativeStructure, nodeNames));
		}

		public virtual void changedPropertyValue(string propertyName, object propertyValue, long timeStamp)
		{
			// This is the institution-level change. The overloads below carry an agent's name and
			// role, or a conversation with its holding structure.
			inform(new ChangedEInstitutionPropertyValueEvent(timeStamp, platform, federation, name, propertyName, propertyValue));
		}

		public virtual void changedPropertyValue(AgentAttribute agent, string propertyName, object propertyValue, long timeStamp)
		{
			inform(new ChangedAgentPropertyValueEvent(timeStamp, platform, federation, name, nameOf(agent), agent == null ? null : agent.getRole(), propertyName, propertyValue));
		}

		public virtual void changedPropertyValue(ConversationAttribute conversation, string propertyName, object propertyValue, long timeStamp)
		{
			inform(new ChangedConversationPropertyValueEvent(timeStamp, platform, federation, name, performativeStructureOf(conversation), conversation, propertyName, propertyValue));
		}

		public virtual void changedWorldPropertyValue(string propertyName, object propertyValue, long timeStamp)
		{
			// Carries only the property name and value, with no agent or conversation.
			inform(new ChangedWorldPropertyValueEvent(timeStamp, platform, federation, name, propertyName, propertyValue));
		}

		public virtual void normativePositionAdded(NormativePosition position)
		{
			// Unlike every other callback, this event is built from the position alone, with no
			// time stamp, platform, federation or institution name added here.
			inform(new es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionAddedEvent(position));
		}

		public virtual void normativePositionRemoved(NormativePosition position)
		{
			inform(new es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionRemovedEvent(position));
		}
	}
}
