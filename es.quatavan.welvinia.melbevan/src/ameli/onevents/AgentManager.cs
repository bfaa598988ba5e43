/*
 * Keeps one agent's event subscriptions in step with where that agent is in the institution.
 * Requests the agent sends (entering a transition, moving to scenes) first subscribe this manager
 * to the matching success and failure events. Answers that arrive through inform or the
 * informAgent overrides then add or drop subscriptions before the base class handles them. Every
 * filter handed to the publisher is stored in filters under its conversation, so the same object
 * can be passed back when unsubscribing. The kind of filter found there decides which event
 * classes are dropped. Normative position events reach the agent as copies, and scene-instance
 * queries share one filter per performative structure instance.
 */
using System;

namespace es.quatavan.welvinia.melbevan.ameli.onevents
{
	using Level = org.apache.log4j.Level;

	using EInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent;
	using EInstitutionEventSubscriber = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventSubscriber;
	using AgentInterface = es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface;
	using AgentPerformativeStructureEnvironment = es.quatavan.welvinia.melbevan.ameli.kernel.agent.AgentPerformativeStructureEnvironment;
	using AgentProtocolEnvironment = es.quatavan.welvinia.melbevan.ameli.kernel.agent.AgentProtocolEnvironment;
	using AgentSceneEnvironment = es.quatavan.welvinia.melbevan.ameli.kernel.agent.AgentSceneEnvironment;
	using AgentTransitionEnvironment = es.quatavan.welvinia.melbevan.ameli.kernel.agent.AgentTransitionEnvironment;
	using CreateNodeEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreateNodeEvent;
	using CreateNodeFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreateNodeFailedEvent;
	using CreatedSceneEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreatedSceneEvent;
	using CreatedSubPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreatedSubPerformativeStructureEvent;
	using EnterAgentsEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterAgentsEvent;
	using EnterAgentsFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterAgentsFailedEvent;
	using EnteredAgentsEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredAgentsEvent;
	using EnteredSubPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredSubPerformativeStructureEvent;
	using EnteredTransitionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredTransitionEvent;
	using EnterTransitionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterTransitionEvent;
	using ExitSceneFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitSceneFailedEvent;
	using ExitedSceneEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitedSceneEvent;
	using ExitedSubPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.ExitedSubPerformativeStructureEvent;
	using ExitedTransitionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.ExitedTransitionEvent;
	using MoveToScenesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesEvent;
	using MoveToScenesFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesFailedEvent;
	using ExitSceneEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.ExitSceneEvent;
	using BlockAgentPropertiesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesEvent;
	using SubPerformativeStructureNodeTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SubPerformativeStructureNodeTimeoutEvent;
	using UnblockAgentPropertiesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesEvent;
	using EnterTransitionFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterTransitionFailedEvent;
	using StayedAndGoneEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.StayedAndGoneEvent;
	using SceneTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneTimeoutEvent;
	using SceneNodeTimeoutEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SceneNodeTimeoutEvent;
	using SaidMessageEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SaidMessageEvent;
	using SayMessageFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.scene.SayMessageFailedEvent;
	using FailEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.FailEvent;
	using CurrentSceneInstancesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.CurrentSceneInstancesEvent;
	using SceneInstancesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.SceneInstancesEvent;
	using NormativePositionAddedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionAddedEvent;
	using NormativePositionRemovedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormativePositionRemovedEvent;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using AgentNameFilter = es.quatavan.welvinia.melbevan.ameli.onevents.filters.AgentNameFilter;
	using AgentEnterTransitionFilter = es.quatavan.welvinia.melbevan.ameli.onevents.filters.AgentEnterTransitionFilter;
	using AgentTransitionFilter = es.quatavan.welvinia.melbevan.ameli.onevents.filters.AgentTransitionFilter;
	using AgentSceneFilter = es.quatavan.welvinia.melbevan.ameli.onevents.filters.AgentSceneFilter;
	using CurrentSceneInstancesEventFilter = es.quatavan.welvinia.melbevan.ameli.onevents.filters.CurrentSceneInstancesEventFilter;
	using ConversationFilter = es.quatavan.welvinia.melbevan.ameli.onevents.filters.ConversationFilter;
	using ElectronicInstitution = es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution;
	using NormEngine = es.quatavan.welvinia.melbevan.ameli.norms.NormEngine;
	using NormativePosition = es.quatavan.welvinia.melbevan.ameli.norms.NormativePosition;
	using ikvm.@internal;

	using Object = java.lang.Object;
	using Throwable = java.lang.Throwable;
	using String = java.lang.String;

	/// <summary>
	/// Subclass of the kernel class with the same simple name. It only manages subscriptions around
	/// the base class's manage, informAgent, informed, askInstances and shutDown steps, and always
	/// ends by delegating to them, except in the last branch of manage(FailEvent) and in the
	/// timeout error path.
	/// </summary>
	public class AgentManager : es.quatavan.welvinia.melbevan.ameli.kernel.AgentManager
	{
		/// <summary>
		/// Maps a ConversationAttribute (performative structure instance, scene, transition or
		/// "from" node) to the filter subscribed for it. Lookups go through the key's equals and
		/// hashCode. Storing an AgentSceneFilter, AgentTransitionFilter, AgentEnterTransitionFilter
		/// or ConversationFilter is what later selects the event classes to unsubscribe.
		/// </summary>
		protected internal java.util.Hashtable filters;
		/// <summary>
		/// Holds one CurrentSceneInstancesEventFilter per performative structure instance. It is
		/// read and written only while locked on itself, in askInstances and informed.
		/// </summary>
		protected internal java.util.Hashtable sceneInstancesFilters;

		/// <summary>
		/// Asks the publisher to send events of clazz that pass filter to this manager. A false
		/// answer is only logged at FATAL level, and the caller carries on as if subscribed.
		/// </summary>
		protected internal virtual void subscribeTo(java.lang.Class clazz, EInstitutionEventFilter filter)
		{
			if (!((EInstitutionEventService)publisher).subscribe(clazz, filter, this))
				if (logger.isEnabledFor(Level.FATAL))
				{
					// The exception is never thrown. It only captures the caller's stack so the
					// log shows which path failed to subscribe.
					Throwable exception = new java.lang.Exception("Stack Trace:");
					java.io.ByteArrayOutputStream outputStream = new java.io.ByteArrayOutputStream();
					exception.printStackTrace(new java.io.PrintStream(outputStream));
					logger.fatal("Can't subscribe to receive the events n'" + clazz + "'\n filtered by \n'" + filter + "'.\n" + outputStream.toString());
				}
			return;
		}

		/// <summary>
		/// Removes the conversation's entry whatever its kind. Only an AgentSceneFilter leads to
		/// unsubscribing. Anything else, including no entry at all, is logged as unexpected.
		/// </summary>
		protected internal virtual void unsubscribeByExitScene(ConversationAttribute conversation, EInstitutionEvent @event)
		{
			EInstitutionEventFilter sceneFilter = (EInstitutionEventFilter)this.filters.remove(conversation);
			if (sceneFilter is AgentSceneFilter)
			{
				// These seven classes must match the lists subscribed in both scene overloads of
				// subscribeToEventsAfter and unsubscribed in
				// unsubscribeFor(AgentSceneEnvironment). A class left out here keeps arriving
				// after the agent has left the scene.
				unsubscribeOf(ClassLiteral<EnteredAgentsEvent>.Value, sceneFilter);
				unsubscribeOf(ClassLiteral<ExitSceneFailedEvent>.Value, sceneFilter);
				unsubscribeOf(ClassLiteral<ExitedSceneEvent>.Value, sceneFilter);
				unsubscribeOf(ClassLiteral<SaidMessageEvent>.Value, sceneFilter);
				unsubscribeOf(ClassLiteral<SayMessageFailedEvent>.Value, sceneFilter);
				unsubscribeOf(ClassLiteral<SceneNodeTimeoutEvent>.Value, sceneFilter);
				unsubscribeOf(ClassLiteral<SceneTimeoutEvent>.Value, sceneFilter);
			}
			else if (logger.isEnabledFor(Level.FATAL))
				logger.fatal(properties.getValue("UNEXPECTED_EVENT") + "'" + @event + "'");
		}

		/// <summary>
		/// Takes the new structure's instance from its initial node and subscribes to its node
		/// timeouts. The filter is stored under the event's own instance so that unsubscribeFor and
		/// sendConfirmExitPerformativeStructure can find it by that key later.
		/// </summary>
		public virtual void subscribeToEventsAfter(CreatedSubPerformativeStructureEvent @event)
		{
			ConversationAttribute psInstance = @event.getInitialNodeInstance().getPerformativeStructure();
			// The filter is built on a clone rather than on the object the event carries.
			ConversationAttribute filteredPs = (ConversationAttribute)psInstance.clone();
			ConversationFilter conversationFilter = new ConversationFilter(filteredPs);
			this.filters.put(psInstance, conversationFilter);
			subscribeTo(ClassLiteral<SubPerformativeStructureNodeTimeoutEvent>.Value, conversationFilter);
		}

		/// <summary>
		/// Subscribes like the created case but stores nothing in filters. When the agent later
		/// leaves, sendConfirmExitPerformativeStructure finds no entry and builds a fresh
		/// ConversationFilter for the unsubscribe.
		/// </summary>
		protected internal virtual void subscribeToEventsAfter(EnteredSubPerformativeStructureEvent @event)
		{
			ConversationAttribute psInstance = @event.getInitialNodeInstance().getPerformativeStructure();
			ConversationAttribute filteredPs = (ConversationAttribute)psInstance.clone();
			ConversationFilter conversationFilter = new ConversationFilter(filteredPs);
			subscribeTo(ClassLiteral<SubPerformativeStructureNodeTimeoutEvent>.Value, conversationFilter);
		}

		/// <summary>
		/// A scene was created by an action listing its agents. This finds the role given to this
		/// manager's agent and subscribes to the seven scene event classes through an
		/// AgentSceneFilter.
		/// </summary>
		protected internal virtual void subscribeToEventsAfter(CreatedSceneEvent @event)
		{
			string agentName = environment.getAgent();
			CreateNodeEvent createSceneEvent = (CreateNodeEvent)@event.getAction();
			ConversationAttribute filteredScene = (ConversationAttribute)@event.getScene().clone();
			AgentAttribute[] agentParticipations = createSceneEvent.getAgents();
			// The role defaults to the empty string, so a filter is built even when the agent is
			// not listed. For agents [(a, buyer), (b, seller)] and agent b, the role becomes
			// "seller"; for agent c it stays "".
			string agentRole = "";
			for (int iNdEx_agentParticipations = 0; iNdEx_agentParticipations < agentParticipations.Length; iNdEx_agentParticipations++)
			{
				AgentAttribute agentAttribute = agentParticipations[iNdEx_agentParticipations];
				if (String.instancehelper_equals(agentName, agentAttribute.getName()))
				{
					// This agent takes part on the role Assigned to it.
					agentRole = agentAttribute.getRole();
					break;
				}
			}

			AgentAttribute agent = new AgentAttribute(agentName, agentRole);
			AgentSceneFilter sceneFilter = new AgentSceneFilter(agent, filteredScene);
			// The key is the clone, the same object the filter holds. Later lookups use the scenes
			// carried by other events and match through equals.
			this.filters.put(filteredScene, sceneFilter);
			subscribeTo(ClassLiteral<EnteredAgentsEvent>.Value, sceneFilter);
			subscribeTo(ClassLiteral<ExitSceneFailedEvent>.Value, sceneFilter);
			subscribeTo(ClassLiteral<ExitedSceneEvent>.Value, sceneFilter);
			subscribeTo(ClassLiteral<SaidMessageEvent>.Value, sceneFilter);
			subscribeTo(ClassLiteral<SayMessageFailedEvent>.Value, sceneFilter);
			subscribeTo(ClassLiteral<SceneNodeTimeoutEvent>.Value, sceneFilter);
			subscribeTo(ClassLiteral<SceneTimeoutEvent>.Value, sceneFilter);
		}

		/// <summary>
		/// Agents entered an existing scene. Subscriptions are added only when this manager's agent
		/// is among them and the scene is not the final node of its performative structure.
		/// </summary>
		protected internal virtual void subscribeToEventsAfter(EnteredAgentsEvent @event)
		{
			EnterAgentsEvent createSceneEvent = (EnterAgentsEvent)@event.getAction();
			string agentName = environment.getAgent();
			string agentRole = null;
			ConversationAttribute filteredFrom = (ConversationAttribute)createSceneEvent.getConversation().clone();
			AgentAttribute[] agentParticipations = createSceneEvent.getAgents();
			for (int iNdEx_agentParticipations = 0; iNdEx_agentParticipations < agentParticipations.Length; iNdEx_agentParticipations++)
			{
				AgentAttribute agentAttribute = agentParticipations[iNdEx_agentParticipations];
				if (String.instancehelper_equals(agentName, agentAttribute.getName()))
				{
					// This agent takes part on the role Assigned to it.
					agentRole = agentAttribute.getRole();
					filteredFrom.setIdentifier(createSceneEvent.getFrom(agentAttribute));
					break;
				}
			}
			// A null role means the event listed only other agents, so nothing is subscribed. This
			// differs from the created-scene case, where an unlisted agent still gets a filter.
			if (!ReferenceEquals(agentRole, null))
			{
				ConversationAttribute scene = createSceneEvent.getScene();
				AgentPerformativeStructureEnvironment psEnv = getPSEnvironmentFor(scene);
				// No subscription is made when getPSEnvironmentFor finds no environment for the
				// scene, or when the scene is that structure's final node.
				if (!ReferenceEquals(psEnv, null) && !psEnv.isFinalNode(scene))
				{
					AgentAttribute agent = new AgentAttribute(agentName, agentRole);
					ConversationAttribute filteredScene = (ConversationAttribute)scene.clone();
					AgentSceneFilter sceneFilter = new AgentSceneFilter(agent, filteredScene);
					// Unlike the created-scene case, the key here is the event's scene, not the
					// clone.
					this.filters.put(scene, sceneFilter);
					subscribeTo(ClassLiteral<EnteredAgentsEvent>.Value, sceneFilter);
					subscribeTo(ClassLiteral<ExitSceneFailedEvent>.Value, sceneFilter);
					subscribeTo(ClassLiteral<ExitedSceneEvent>.Value, sceneFilter);
					subscribeTo(ClassLiteral<SaidMessageEvent>.Value, sceneFilter);
					subscribeTo(ClassLiteral<SayMessageFailedEvent>.Value, sceneFilter);
					subscribeTo(ClassLiteral<SceneNodeTimeoutEvent>.Value, sceneFilter);
					subscribeTo(ClassLiteral<SceneTimeoutEvent>.Value, sceneFilter);
				}
			}
		}

		/// <summary>
		/// Mirror of subscribeTo. A refused unsubscribe is logged at WARN rather than FATAL, and
		/// execution continues.
		/// </summary>
		protected internal virtual void unsubscribeOf(java.lang.Class clazz, EInstitutionEventFilter filter)
		{
			if (!((EInstitutionEventService)publisher).unsubscribe(clazz, filter, this))
				if (logger.isEnabledFor(Level.WARN))
				{
					Throwable exception = new java.lang.Exception("Stack Trace:");
					java.io.ByteArrayOutputStream outputStream = new java.io.ByteArrayOutputStream();
					exception.printStackTrace(new java.io.PrintStream(outputStream));
					logger.warn("Can't unsubscribe to not receive more the events\n '" + clazz + "'\n filtered by \n'" + filter + "'.\n" + outputStream.toString());
				}
			return;
		}

		/// <summary>
		/// Receives the subscribed events. Only the first matching branch updates subscriptions,
		/// and add then receives every event, whichever branch ran. The timeout branch is tested
		/// before the exit branch, and each scene event is dispatched to the subscribeToEventsAfter
		/// overload for its type.
		/// </summary>
		public override void inform(EInstitutionEvent @event)
		{
			if (@event is SceneNodeTimeoutEvent)
			{
				SceneNodeTimeoutEvent timeout = (SceneNodeTimeoutEvent)@event;
				unsubscribeByExitScene(timeout.getConversation(), @event);
			}
			else if (@event is ExitedSceneEvent && !(@event is StayedAndGoneEvent))
			{
				ExitedSceneEvent exitEvent = (ExitedSceneEvent)@event;
				ExitSceneEvent sceneEvent = (ExitSceneEvent)exitEvent.getAction();
				// Other agents' exits from the same scene pass the shared scene filter too. Only
				// the exit of this manager's own agent ends the subscriptions.
				if (String.instancehelper_equals(environment.getAgent(), sceneEvent.getAgent().getName()))
					unsubscribeByExitScene(sceneEvent.getConversation(), @event);
			}
			else if (@event is CreatedSubPerformativeStructureEvent)
				subscribeToEventsAfter((CreatedSubPerformativeStructureEvent)@event);
			else if (@event is EnteredSubPerformativeStructureEvent)
				subscribeToEventsAfter((EnteredSubPerformativeStructureEvent)@event);
			else if (@event is CreatedSceneEvent)
				subscribeToEventsAfter((CreatedSceneEvent)@event);
			else if (@event is EnteredAgentsEvent)
				subscribeToEventsAfter((EnteredAgentsEvent)@event);
			// Called after any subscription change, so add sees the event with the new
			// subscriptions already in place.
			add(@event);
		}

		/// <summary>
		/// Picks the overload by the environment's runtime type, because callers hold it as
		/// AgentProtocolEnvironment. Any other kind is treated as a transition instance: its filter
		/// is removed and eight event classes are unsubscribed directly on the publisher, so a
		/// refusal is not logged.
		/// </summary>
		protected internal virtual void unsubscribeFor(AgentProtocolEnvironment protocolEnvironment)
		{
			if (protocolEnvironment is AgentPerformativeStructureEnvironment)
				unsubscribeFor((AgentPerformativeStructureEnvironment)protocolEnvironment);
			else if (protocolEnvironment is AgentSceneEnvironment)
				unsubscribeFor((AgentSceneEnvironment)protocolEnvironment);
			else
			{
				EInstitutionEventFilter transitionFilter = (EInstitutionEventFilter)this.filters.remove(protocolEnvironment.getInstance());
				if (!ReferenceEquals(transitionFilter, null))
				{
					((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<CreateNodeFailedEvent>.Value, transitionFilter,this);
					((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<CreatedSceneEvent>.Value, transitionFilter,this);
					((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnterAgentsFailedEvent>.Value, transitionFilter,this);
					((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnteredAgentsEvent>.Value, transitionFilter,this);
					((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<ExitedTransitionEvent>.Value, transitionFilter,this);
					((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<MoveToScenesFailedEvent>.Value, transitionFilter,this);
					((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnterTransitionFailedEvent>.Value, transitionFilter,this);
					((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnteredTransitionEvent>.Value, transitionFilter,this);
				}
			}
		}

		/// <summary>
		/// Drops the structure's own timeout subscription, then walks every protocol environment
		/// and every transition environment it holds. Nested structures are reached through the
		/// dispatching overload, so the whole tree is unsubscribed depth first.
		/// </summary>
		protected internal virtual void unsubscribeFor(AgentPerformativeStructureEnvironment environment)
		{
			ConversationAttribute psInstance = environment.getInstance();
			EInstitutionEventFilter filter = (EInstitutionEventFilter)this.filters.remove(psInstance);
			if (filter is ConversationFilter)
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<SubPerformativeStructureNodeTimeoutEvent>.Value, filter,this);
			java.util.List sceneEnvironments = environment.getProtocolEnvironments();
			if (!ReferenceEquals(sceneEnvironments, null))
				lock (sceneEnvironments)
				{
					int total = sceneEnvironments.size();
					for (int i = 0; i < total; i++)
					{
						AgentProtocolEnvironment sceneEnvironment = (AgentProtocolEnvironment)sceneEnvironments.get(i);
						// Each element is typed as AgentProtocolEnvironment, so the call goes
						// through the dispatching overload and can reach a nested structure.
						unsubscribeFor(sceneEnvironment);
					}
				}
			sceneEnvironments = environment.getTransitionEnvironments();
			if (!ReferenceEquals(sceneEnvironments, null))
				lock (sceneEnvironments)
				{
					int total = sceneEnvironments.size();
					for (int i = 0; i < total; i++)
					{
						AgentTransitionEnvironment transitionEnvironment = (AgentTransitionEnvironment)sceneEnvironments.get(i);
						// The static type AgentTransitionEnvironment selects the transition
						// overload directly.
						unsubscribeFor(transitionEnvironment);
					}
				}
		}

		/// <summary>
		/// With an AgentSceneFilter stored, the seven scene classes are dropped. Otherwise the
		/// scene is treated as a "from" node with a pending transition entry, and the two classes
		/// subscribed by manage(EnterTransitionEvent) are dropped instead.
		/// </summary>
		protected internal virtual void unsubscribeFor(AgentSceneEnvironment environment)
		{
			ConversationAttribute psInstance = environment.getInstance();
			object filter = (EInstitutionEventFilter)this.filters.remove(psInstance);
			if (filter is AgentSceneFilter)
			{
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnteredAgentsEvent>.Value, (EInstitutionEventFilter) filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<ExitSceneFailedEvent>.Value, (EInstitutionEventFilter) filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<ExitedSceneEvent>.Value, (EInstitutionEventFilter) filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<SaidMessageEvent>.Value, (EInstitutionEventFilter) filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<SayMessageFailedEvent>.Value, (EInstitutionEventFilter) filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<SceneNodeTimeoutEvent>.Value, (EInstitutionEventFilter) filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<SceneTimeoutEvent>.Value, (EInstitutionEventFilter) filter,this);
			}
			else
			{
				// When the entry is missing or of another kind, a new filter for this agent and
				// instance is built to pass to unsubscribe.
				if (!(filter is AgentEnterTransitionFilter))
					filter = new AgentEnterTransitionFilter(this.environment.getAgent(), psInstance);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnterTransitionFailedEvent>.Value, (EInstitutionEventFilter)filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnteredTransitionEvent>.Value, (EInstitutionEventFilter)filter,this);
			}
		}

		/// <summary>
		/// Keyed by the transition rather than the instance. An AgentTransitionFilter has its six
		/// classes dropped: those subscribed in informAgent(EnteredTransitionEvent) and
		/// manage(MoveToScenesEvent). Any other entry falls back to the enter-transition pair.
		/// </summary>
		protected internal virtual void unsubscribeFor(AgentTransitionEnvironment environment)
		{
			ConversationAttribute psInstance = environment.getTransition();
			object filter = (EInstitutionEventFilter)this.filters.remove(psInstance);
			if (filter is AgentTransitionFilter)
			{
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<CreateNodeFailedEvent>.Value, (EInstitutionEventFilter)filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<CreatedSceneEvent>.Value, (EInstitutionEventFilter)filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnterAgentsFailedEvent>.Value, (EInstitutionEventFilter)filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnteredAgentsEvent>.Value, (EInstitutionEventFilter)filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<ExitedTransitionEvent>.Value, (EInstitutionEventFilter)filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<MoveToScenesFailedEvent>.Value, (EInstitutionEventFilter)filter,this);
			}
			else
			{
				if (!(filter is AgentEnterTransitionFilter))
					filter = new AgentEnterTransitionFilter(this.environment.getAgent(), psInstance);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnterTransitionFailedEvent>.Value, (EInstitutionEventFilter)filter,this);
				((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnteredTransitionEvent>.Value, (EInstitutionEventFilter)filter,this);
			}
		}

		/// <summary>
		/// Returns null for null. Otherwise it clones the position and then gives it its own
		/// addressees array of new AgentAttribute objects, its own norm-name array and a new
		/// context. Null arrays and a null context are left as the clone has them.
		/// </summary>
		protected internal virtual NormativePosition buildCopyOf(NormativePosition position)
		{
			if (ReferenceEquals(position, null))
				return null;
			NormativePosition newPosition = (NormativePosition)position.clone();
			AgentAttribute[] addressees = position.getAddressees();
			if (!ReferenceEquals(addressees, null))
			{
				int total = addressees.Length;
				AgentAttribute[] newAdressees = new AgentAttribute[total];
				// Null slots stay null, so [x, null] becomes [copy of x, null]. The norm-name
				// strings themselves are shared, only the array is new.
				for (int i = 0; i < total; i++)
					if (ReferenceEquals(addressees[i], null))
						newAdressees[i] = null;
					else
						newAdressees[i] = new AgentAttribute(addressees[i]);
				newPosition.setAddressees(newAdressees);
			}
			string[] normNames = position.getNormNames();
			if (!ReferenceEquals(normNames, null))
			{
				int total = normNames.Length;
				string[] newNormNames = new string[total];
				for (int i = 0; i < total; i++)
					newNormNames[i] = normNames[i];
				newPosition.setNormNames(newNormNames);
			}
			ConversationAttribute context = position.getContext();
			if (!ReferenceEquals(context, null))
				newPosition.setContext(new ConversationAttribute(context));
			return newPosition;
		}

		/// <summary>
		/// Passes its arguments to the base constructor in a different order. It then subscribes to
		/// four system event classes filtered only by the agent's name, which stay subscribed until
		/// shutDown.
		/// </summary>
		public AgentManager(EInstitutionEventService publisher, ConversationAttribute initial, ConversationAttribute finalNode, AgentInterface agent, AgentAttribute agentAttribute, ElectronicInstitution eInstitution, NormEngine normEngine) : base(initial, finalNode, agent, agentAttribute, eInstitution, publisher, normEngine)
		{
			// Both maps are created before the subscriptions below are made.
			this.filters = new java.util.Hashtable();
			sceneInstancesFilters = new java.util.Hashtable();
			AgentNameFilter agentNameFilter = new AgentNameFilter(agentAttribute.getName());
			subscribeTo(ClassLiteral<BlockAgentPropertiesEvent>.Value, agentNameFilter);
			subscribeTo(ClassLiteral<UnblockAgentPropertiesEvent>.Value, agentNameFilter);
			subscribeTo(ClassLiteral<NormativePositionAddedEvent>.Value, agentNameFilter);
			subscribeTo(ClassLiteral<NormativePositionRemovedEvent>.Value, agentNameFilter);
		}

		/// <summary>
		/// The agent is now inside the transition. The pending enter subscriptions for the "from"
		/// node are dropped, and an AgentTransitionFilter is stored under the transition and
		/// subscribed to its exit, before the base informs the agent.
		/// </summary>
		protected internal override void informAgent(EnteredTransitionEvent @event)
		{
			EnterTransitionEvent transitionAction = (EnterTransitionEvent)@event.getAction();
			ConversationAttribute from = transitionAction.getFrom();
			// The entry for the "from" node is removed whatever its kind, so an AgentSceneFilter
			// stored under the same scene is dropped from the map here too.
			object filter = (EInstitutionEventFilter)this.filters.remove(from);
			if (ReferenceEquals(filter, null) || !(filter is AgentEnterTransitionFilter))
				filter = new AgentEnterTransitionFilter(environment.getAgent(), from);
			unsubscribeOf(ClassLiteral<EnterTransitionFailedEvent>.Value, (EInstitutionEventFilter)filter);
			unsubscribeOf(ClassLiteral<EnteredTransitionEvent>.Value, (EInstitutionEventFilter)filter);
			ConversationAttribute conversation = transitionAction.getConversation();
			AgentTransitionFilter transitionFilter = new AgentTransitionFilter(conversation,environment.getAgent());
			// This stored filter is what manage(MoveToScenesEvent), manage(FailEvent),
			// informAgent(ExitedTransitionEvent) and unsubscribeFor(AgentTransitionEnvironment)
			// later look up.
			this.filters.put(conversation, transitionFilter);
			subscribeTo(ClassLiteral<ExitedTransitionEvent>.Value, transitionFilter);
			base.informAgent(@event);
		}

		/// <summary>
		/// Unlike the success case, the entry is removed only when it is an
		/// AgentEnterTransitionFilter, so a scene filter under the same key stays in place. The
		/// second unsubscribe goes straight to the publisher, so its refusal is not logged.
		/// </summary>
		protected internal override void informAgent(EnterTransitionFailedEvent @event)
		{
			EnterTransitionEvent transitionAction = (EnterTransitionEvent)@event.getAction();
			ConversationAttribute from = transitionAction.getFrom();
			object filter = (EInstitutionEventFilter)this.filters.get(from);
			if (ReferenceEquals(filter, null) || !(filter is AgentEnterTransitionFilter))
				filter = new AgentEnterTransitionFilter(environment.getAgent(), from);
			else
				this.filters.remove(from);
			unsubscribeOf(ClassLiteral<EnterTransitionFailedEvent>.Value, (EInstitutionEventFilter)filter);
			((EInstitutionEventService)publisher).unsubscribe(ClassLiteral<EnteredTransitionEvent>.Value, (EInstitutionEventFilter)filter,this);
			base.informAgent(@event);
		}

		/// <summary>
		/// Drops the five classes that manage(MoveToScenesEvent) subscribed. The filter is only
		/// read, so the entry and its ExitedTransitionEvent subscription stay and can serve another
		/// move.
		/// </summary>
		protected internal override void informAgent(MoveToScenesFailedEvent @event)
		{
			MoveToScenesEvent moveEvent = (MoveToScenesEvent)@event.getAction();
			ConversationAttribute conversation = moveEvent.getConversation();
			EInstitutionEventFilter filter = (EInstitutionEventFilter)this.filters.get(conversation);
			if (!ReferenceEquals(filter, null))
			{
				unsubscribeOf(ClassLiteral<CreateNodeFailedEvent>.Value, filter);
				unsubscribeOf(ClassLiteral<CreatedSceneEvent>.Value, filter);
				unsubscribeOf(ClassLiteral<EnterAgentsFailedEvent>.Value, filter);
				unsubscribeOf(ClassLiteral<EnteredAgentsEvent>.Value, filter);
				unsubscribeOf(ClassLiteral<MoveToScenesFailedEvent>.Value, filter);
			}
			base.informAgent(@event);
		}

		/// <summary>
		/// Drops the six classes subscribed while entering and moving through the transition, using
		/// the filter stored under the event's conversation. The entry is read, not removed.
		/// </summary>
		protected internal override void informAgent(ExitedTransitionEvent @event)
		{
			ConversationAttribute conversation = @event.getConversation();
			EInstitutionEventFilter filter = (EInstitutionEventFilter)this.filters.get(conversation);
			unsubscribeOf(ClassLiteral<CreateNodeFailedEvent>.Value, filter);
			unsubscribeOf(ClassLiteral<CreatedSceneEvent>.Value, filter);
			unsubscribeOf(ClassLiteral<EnterAgentsFailedEvent>.Value, filter);
			unsubscribeOf(ClassLiteral<EnteredAgentsEvent>.Value, filter);
			unsubscribeOf(ClassLiteral<ExitedTransitionEvent>.Value, filter);
			unsubscribeOf(ClassLiteral<MoveToScenesFailedEvent>.Value, filter);
			base.informAgent(@event);
		}

		/// <summary>
		/// One publisher call removes every subscription of this manager. The filters map is then
		/// cleared and set to null, so no method that uses filters may run after this.
		/// </summary>
		public override bool shutDown()
		{
			((EInstitutionEventService)publisher).unsubscribe(this);
			this.filters.clear();
			this.filters = null;
			return base.shutDown();
		}

		/// <summary>
		/// Subscribes to both answers for the "from" node before the base handles the request. An
		/// existing AgentEnterTransitionFilter is reused. A new one is stored only when the key is
		/// free, so a scene filter under that key is kept and the new filter is used without being
		/// stored.
		/// </summary>
		protected internal override void manage(EnterTransitionEvent @event)
		{
			ConversationAttribute from = @event.getFrom();
			object filter = (EInstitutionEventFilter)this.filters.get(from);
			if (ReferenceEquals(filter, null) || !(filter is AgentEnterTransitionFilter))
			{
				AgentEnterTransitionFilter agentFilter = new AgentEnterTransitionFilter(environment.getAgent(), from);
				if (ReferenceEquals(filter, null))
					this.filters.put(from, agentFilter);
				filter = agentFilter;
			}
			subscribeTo(ClassLiteral<EnterTransitionFailedEvent>.Value, (EInstitutionEventFilter)filter);
			subscribeTo(ClassLiteral<EnteredTransitionEvent>.Value, (EInstitutionEventFilter)filter);
			base.manage(@event);
		}

		/// <summary>
		/// Reuses the AgentTransitionFilter stored when the agent entered the transition, and
		/// subscribes to the five answers of a move before the base handles it.
		/// </summary>
		protected internal override void manage(MoveToScenesEvent @event)
		{
			ConversationAttribute conversation = @event.getConversation();
			EInstitutionEventFilter filter = (EInstitutionEventFilter)this.filters.get(conversation);
			subscribeTo(ClassLiteral<CreateNodeFailedEvent>.Value, filter);
			subscribeTo(ClassLiteral<CreatedSceneEvent>.Value, filter);
			subscribeTo(ClassLiteral<EnterAgentsFailedEvent>.Value, filter);
			subscribeTo(ClassLiteral<EnteredAgentsEvent>.Value, filter);
			subscribeTo(ClassLiteral<MoveToScenesFailedEvent>.Value, filter);
			base.manage(@event);
		}

		/// <summary>
		/// Branches on the action that failed. A failed enter is resubscribed only when no
		/// AgentEnterTransitionFilter is stored. A failed move is resubscribed with the stored
		/// filter, or passed to inform when there is none. Any other action skips base.manage: it
		/// goes to inform and is then published.
		/// </summary>
		protected internal override void manage(FailEvent @event)
		{
			object actionEvent = @event.getAction();
			if (actionEvent is EnterTransitionEvent)
			{
				EnterTransitionEvent enterAction = (EnterTransitionEvent)actionEvent;
				ConversationAttribute from = enterAction.getFrom();
				object filter = (EInstitutionEventFilter)this.filters.get(from);
				// With a matching filter already stored, no subscription is repeated. Storing
				// follows the same free-key rule as manage(EnterTransitionEvent).
				if (ReferenceEquals(filter, null) || !(filter is AgentEnterTransitionFilter))
				{
					AgentEnterTransitionFilter agentFilter = new AgentEnterTransitionFilter(environment.getAgent(), from);
					if (ReferenceEquals(filter, null))
						this.filters.put(from, agentFilter);
					subscribeTo(ClassLiteral<EnterTransitionFailedEvent>.Value, agentFilter);
					subscribeTo(ClassLiteral<EnteredTransitionEvent>.Value, agentFilter);
				}
				base.manage(@event);
			}
			else if (actionEvent is MoveToScenesEvent)
			{
				MoveToScenesEvent moveAction = (MoveToScenesEvent)actionEvent;
				ConversationAttribute conversation = moveAction.getConversation();
				EInstitutionEventFilter filter = (EInstitutionEventFilter)this.filters.get(conversation);
				if (!ReferenceEquals(filter, null))
				{
					subscribeTo(ClassLiteral<CreateNodeFailedEvent>.Value, filter);
					subscribeTo(ClassLiteral<CreatedSceneEvent>.Value, filter);
					subscribeTo(ClassLiteral<EnterAgentsFailedEvent>.Value, filter);
					subscribeTo(ClassLiteral<EnteredAgentsEvent>.Value, filter);
					subscribeTo(ClassLiteral<MoveToScenesFailedEvent>.Value, filter);
				}
				else
					inform(@event);
				base.manage(@event);
			}
			else
			{
				if (actionEvent is ExitSceneEvent)
				{
					ExitSceneEvent exitScene = (ExitSceneEvent)actionEvent;
					// For a failed scene exit, setAgent receives the scene and the action before
					// the event is handled locally and published.
					setAgent(exitScene.getConversation(), exitScene);
				}
				inform(@event);
				((EInstitutionEventService)publisher).publish(@event);
			}
		}

		/// <summary>
		/// Returns false, leaving the filter in place, for a query that is null or not in
		/// askedInstances. Locking the table keeps this from interleaving with askInstances.
		/// </summary>
		protected internal override bool informed(CurrentSceneInstancesEvent @event)
		{
			lock (sceneInstancesFilters)
			{
				SceneInstancesEvent sceneInstances = (SceneInstancesEvent)@event.getQuery();
				if (sceneInstances == null || !askedInstances.contains(sceneInstances))
					return false;
				// One answered query removes the shared filter, before the answer goes to the agent,
				// which may ask again (askInstances then subscribes again).
				CurrentSceneInstancesEventFilter filter = (CurrentSceneInstancesEventFilter)this.sceneInstancesFilters.remove(sceneInstances.getPerformativeStructureInstance());
				if (!ReferenceEquals(filter, null))
					unsubscribeOf(ClassLiteral<CurrentSceneInstancesEvent>.Value, filter);
				return base.informed(@event);
			}
		}

		/// <summary>
		/// Creates and subscribes a filter only for the first ask about an instance. Asking twice
		/// about P before any answer gives one subscription, the answer removes it in informed, and
		/// the next ask subscribes again. The base call runs after the lock is released.
		/// </summary>
		protected internal override void askInstances(string[] scenes, ConversationAttribute psInstance)
		{
			lock (sceneInstancesFilters)
			{
				CurrentSceneInstancesEventFilter filter = (CurrentSceneInstancesEventFilter)this.sceneInstancesFilters.get(psInstance);
				if (ReferenceEquals(filter, null))
				{
					filter = new CurrentSceneInstancesEventFilter(psInstance);
					this.sceneInstancesFilters.put(psInstance, filter);
					subscribeTo(ClassLiteral<CurrentSceneInstancesEvent>.Value, filter);
				}
			}
			base.askInstances(scenes, psInstance);
		}

		/// <summary>
		/// Before the base confirms the exit, the structure's node-timeout subscription is dropped
		/// using the stored filter or a new ConversationFilter for the instance.
		/// </summary>
		protected internal override void sendConfirmExitPerformativeStructure(AgentPerformativeStructureEnvironment psEnvironment)
		{
			ConversationAttribute conversation = psEnvironment.getInstance();
			object conversationFilter = (EInstitutionEventFilter)this.filters.get(conversation);
			// The class must equal ConversationFilter exactly, so a subclass instance is neither
			// removed from the map nor used.
			if (!ReferenceEquals(conversationFilter, null) && ReferenceEquals(Object.instancehelper_getClass((EInstitutionEventFilter)conversationFilter),ClassLiteral<ConversationFilter>.Value))
				this.filters.remove(conversation);
			else
				conversationFilter = new ConversationFilter(conversation);
			unsubscribeOf(ClassLiteral<SubPerformativeStructureNodeTimeoutEvent>.Value, (EInstitutionEventFilter)conversationFilter);
			base.sendConfirmExitPerformativeStructure(psEnvironment);
		}

		/// <summary>
		/// Finds the protocol environment named by the timeout and unsubscribes all of it,
		/// recursing into a nested structure, before the base informs the agent. If it is not
		/// found, only an error is logged and the base is not called.
		/// </summary>
		protected internal override void informAgent(SubPerformativeStructureNodeTimeoutEvent @event)
		{
			ConversationAttribute timeoutProtocol = @event.getConversation();
			AgentPerformativeStructureEnvironment psEnvironment = getPSEnvironmentFor(timeoutProtocol);
			AgentProtocolEnvironment timeoutEnvironment = psEnvironment.getProtocolEnvironment(timeoutProtocol);
			if (ReferenceEquals(timeoutEnvironment, null))
			{
				if (logger.isEnabledFor(Level.ERROR))
					logger.error("Unexpected event '" + @event + "'.");
			}
			else
			{
				unsubscribeFor(timeoutEnvironment);
				base.informAgent(@event);
			}
		}

		/// <summary>
		/// The event carries the copy from buildCopyOf in place of the position it arrived with, so
		/// the base handler and the agent only see the copy.
		/// </summary>
		protected internal override void informAgent(NormativePositionAddedEvent @event)
		{
			NormativePosition np = @event.getNormativePosition();
			@event.setNormativePosition(buildCopyOf(np));
			base.informAgent(@event);
		}

		/// <summary>
		/// Handled the same way as an added position: the event's position is replaced by a copy
		/// before delegating.
		/// </summary>
		protected internal override void informAgent(NormativePositionRemovedEvent @event)
		{
			NormativePosition np = @event.getNormativePosition();
			@event.setNormativePosition(buildCopyOf(np));
			base.informAgent(@event);
		}
	}

}
