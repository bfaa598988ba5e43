/*
 * Connects a kernel transition manager to an event service, so that it receives only the events
 * meant for it. The constructor subscribes it to eleven event classes, all sharing one filter
 * built from the environment's conversation. Other subscriptions last only until their answer
 * arrives. Each send overload subscribes to the success and failure results of its action before
 * publishing it, and inform removes both once either result comes back. Scene-instance queries and
 * created scenes follow the same subscribe-then-remove pattern, and shutDown drops every
 * subscription at once. The inherited publisher is cast to EInstitutionEventService on each use.
 */
namespace es.quatavan.welvinia.melbevan.ameli.onevents
{

	using TransitionManagerFilter = es.quatavan.welvinia.melbevan.ameli.onevents.filters.TransitionManagerFilter;
	using ActionResultsFilter = es.quatavan.welvinia.melbevan.ameli.onevents.filters.ActionResultsFilter;
	using ConversationFilter = es.quatavan.welvinia.melbevan.ameli.onevents.filters.ConversationFilter;
	using CurrentSceneInstancesEventFilter = es.quatavan.welvinia.melbevan.ameli.onevents.filters.CurrentSceneInstancesEventFilter;
	using BlockAgentPropertiesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesEvent;
	using BlockAgentPropertiesFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockAgentPropertiesFailedEvent;
	using BlockPropertiesFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockPropertiesFailedEvent;
	using BlockedAgentPropertiesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedAgentPropertiesEvent;
	using BlockedPropertiesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.BlockedPropertiesEvent;
	using CloseConversationEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.CloseConversationEvent;
	using CurrentSceneInstancesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.CurrentSceneInstancesEvent;
	using FinishedConversationEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.FinishedConversationEvent;
	using FinishedPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.FinishedPerformativeStructureEvent;
	using UnblockAgentPropertiesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesEvent;
	using UnblockAgentPropertiesFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockAgentPropertiesFailedEvent;
	using UnblockPropertiesFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockPropertiesFailedEvent;
	using UnblockedAgentPropertiesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedAgentPropertiesEvent;
	using UnblockedPropertiesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.system.UnblockedPropertiesEvent;
	using CreateNodeFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreateNodeFailedEvent;
	using CreatedSceneEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreatedSceneEvent;
	using CreatedSubPerformativeStructureEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreatedSubPerformativeStructureEvent;
	using EnterAgentsFailedEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterAgentsFailedEvent;
	using EnterTransitionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnterTransitionEvent;
	using EnteredAgentsEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.EnteredAgentsEvent;
	using MoveToScenesEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.MoveToScenesEvent;
	using ResultEvent = es.quatavan.welvinia.melbevan.ameli.kernel.events.ResultEvent;
	using TransitionEnvironment = es.quatavan.welvinia.melbevan.ameli.kernel.TransitionEnvironment;
	using EInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent;
	using EInstitutionEventSubscriber = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEventSubscriber;

	using Class = java.lang.Class;
	using Level = org.apache.log4j.Level;

	/// <summary>
	/// This class represents a manager for a conversation's transition. Once a
	/// conversation's transition is managed, the agents can enter to it and perform.
	/// 
	/// @since February 9, 2010
	/// @version 16.06.2014
	/// </summary>
	public class TransitionManager : es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager
	{
		/// <summary>
		/// Constructs a {@code TransitionManager} and subscribes it to the
		/// transition's events.
		/// </summary>
		public TransitionManager(EInstitutionEventService publisher, TransitionEnvironment environment) : base(environment, publisher)
		{
			// One filter instance, keyed on this manager's conversation, serves all eleven
			// subscriptions below, so every one of them is limited to that conversation.
			TransitionManagerFilter transitionManagerFilter = new TransitionManagerFilter(environment.getConversation());

			// A failed subscription is only logged at FATAL level. Construction still completes,
			// and the manager then never receives that event class.
			subscribeTo(ikvm.@internal.ClassLiteral<BlockPropertiesFailedEvent>.Value, transitionManagerFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<BlockedPropertiesEvent>.Value, transitionManagerFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<CloseConversationEvent>.Value, transitionManagerFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<CreateNodeFailedEvent>.Value, transitionManagerFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<CreatedSceneEvent>.Value, transitionManagerFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<EnterAgentsFailedEvent>.Value, transitionManagerFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<EnterTransitionEvent>.Value, transitionManagerFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<EnteredAgentsEvent>.Value, transitionManagerFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<MoveToScenesEvent>.Value, transitionManagerFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<UnblockPropertiesFailedEvent>.Value, transitionManagerFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<UnblockedPropertiesEvent>.Value, transitionManagerFilter);
		}


		/// <summary>
		/// Subscribes to receive events of the given class filtered by.
		/// </summary>
		/// <param name="clazz"> the event's class to receive. </param>
		/// <param name="filter"> the subscription's filter. </param>
		protected internal virtual void subscribeTo(Class clazz, EInstitutionEventFilter filter)
		{
			// Because of the && short-circuit, subscribe always runs first. The level check only
			// decides whether the failure message is built and logged.
			if (!((EInstitutionEventService)publisher).subscribe(clazz, filter, this) && logger.isEnabledFor(Level.FATAL))
			{
			  logger.fatal("Can't subscribe to receive the events '" + clazz + "' filtered by '" + filter + "'.");
			}
		}

		/// <summary>
		/// Unsubscribes of receive events of the given class filtered by.
		/// </summary>
		/// <param name="clazz"> the event's class to not receive. </param>
		/// <param name="filter"> the subscription's filter. </param>
		protected internal virtual void unsubscribeOf(Class clazz, EInstitutionEventFilter filter)
		{
			// Callers pass a newly built filter rather than the one used when subscribing. Removal
			// therefore depends on the new filter being equal to the subscribed one, not identical
			// to it.
			if (!((EInstitutionEventService)publisher).unsubscribe(clazz, filter, this) && logger.isEnabledFor(Level.FATAL))
			{
			  logger.fatal("Can't unsubscribe to not receive more the events '" + clazz + "' filtered by '" + filter + "'.");
			}
		}

		/// <summary>
		/// Send the agent properties lock action to institution agent and publish it.
		/// </summary>
		/// <param name="action"> the agent properties lock action. </param>
		protected internal override void send(BlockAgentPropertiesEvent action)
		{
			// The filter is keyed on the action itself. When either result arrives, inform can
			// rebuild an equal filter from the result's action and remove both subscriptions.
			ActionResultsFilter actionResultFilter = new ActionResultsFilter(action);
			// Subscribing before publishing means that a result delivered as soon as the action is
			// published still finds a listener.
			subscribeTo(ikvm.@internal.ClassLiteral<BlockedAgentPropertiesEvent>.Value, actionResultFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<BlockAgentPropertiesFailedEvent>.Value, actionResultFilter);

			((EInstitutionEventService)publisher).publish(action);
		}

		/// <summary>
		/// Sends the agent properties unlock action to institution agent and publish it.
		/// </summary>
		/// <param name="action"> the agent properties unlock action. </param>
		protected internal override void send(UnblockAgentPropertiesEvent action)
		{
			// Same pattern as the lock action: an action-keyed filter covers both the success and
			// the failure result of the unlock, subscribed before publishing.
			ActionResultsFilter actionResultFilter = new ActionResultsFilter(action);
			subscribeTo(ikvm.@internal.ClassLiteral<UnblockedAgentPropertiesEvent>.Value, actionResultFilter);
			subscribeTo(ikvm.@internal.ClassLiteral<UnblockAgentPropertiesFailedEvent>.Value, actionResultFilter);

			((EInstitutionEventService)publisher).publish(action);
		}


		/// <seealso cref= es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager#inform(
		/// es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionEvent) </seealso>
		public override void inform(EInstitutionEvent @event)
		{
			// The filter is assigned only in the two result branches below. Every other event goes
			// straight to the base class.
			ActionResultsFilter actionResultsFilter;

			// Success and failure both end the wait for one action. Either one removes both
			// subscriptions, so a BlockAgentPropertiesFailedEvent also cancels the
			// BlockedAgentPropertiesEvent subscription.
			if (@event is BlockedAgentPropertiesEvent || @event is BlockAgentPropertiesFailedEvent)
			{
				// Both matched classes are handled as ResultEvent here. getAction returns the
				// published action, so this filter matches the one created in the lock send.
				actionResultsFilter = new ActionResultsFilter(((ResultEvent) @event).getAction());
				unsubscribeOf(ikvm.@internal.ClassLiteral<BlockedAgentPropertiesEvent>.Value, actionResultsFilter);
				unsubscribeOf(ikvm.@internal.ClassLiteral<BlockAgentPropertiesFailedEvent>.Value, actionResultsFilter);
			}
			else if (@event is UnblockedAgentPropertiesEvent || @event is UnblockAgentPropertiesFailedEvent)
			{
				// Same cleanup for the unlock results: the filter is rebuilt from the original
				// unlock action and both unlock result subscriptions are dropped.
				actionResultsFilter = new ActionResultsFilter(((ResultEvent) @event).getAction());
				unsubscribeOf(ikvm.@internal.ClassLiteral<UnblockedAgentPropertiesEvent>.Value, actionResultsFilter);
				unsubscribeOf(ikvm.@internal.ClassLiteral<UnblockAgentPropertiesFailedEvent>.Value, actionResultsFilter);
			}

			// Every event reaches the base class, and any subscription cleanup happens before it.
			base.inform(@event);
		}

		/// <seealso cref= es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager#informed(
		/// es.quatavan.welvinia.melbevan.ameli.kernel.events.system.CurrentSceneInstancesEvent) </seealso>
		protected internal override void informed(CurrentSceneInstancesEvent @event)
		{
			// The base class handles the reply first. The one-shot subscription is then removed,
			// using a filter built the same way as in askInstances. Because this calls the service
			// directly instead of unsubscribeOf, a failure here is not logged.
			base.informed(@event);
			CurrentSceneInstancesEventFilter filter = new CurrentSceneInstancesEventFilter(environment.getConversation().getPerformativeStructure());

			((EInstitutionEventService)publisher).unsubscribe(ikvm.@internal.ClassLiteral<CurrentSceneInstancesEvent>.Value, filter, this);
		}

		/// <seealso cref= es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager#askInstances(String[]) </seealso>
		protected internal override void askInstances(string[] scenes)
		{
			// The subscription is made before the base request runs, so the
			// CurrentSceneInstancesEvent reply reaches informed, which then removes it. Its result
			// is ignored, so a failed subscription goes unlogged.
			CurrentSceneInstancesEventFilter filter = new CurrentSceneInstancesEventFilter(environment.getConversation().getPerformativeStructure());

			((EInstitutionEventService)publisher).subscribe(ikvm.@internal.ClassLiteral<CurrentSceneInstancesEvent>.Value, filter, this);

			base.askInstances(scenes);
		}


		/// <seealso cref= es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager#shutDown() </seealso>
		public override bool shutDown()
		{
			((EInstitutionEventService)publisher).unsubscribe(this);

			// All of this manager's subscriptions are removed before the base shutdown runs, so no
			// further events reach it while it shuts down.
			return base.shutDown();
		}

		/// <seealso cref= es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager#informed(
		/// es.quatavan.welvinia.melbevan.ameli.kernel.events.system.FinishedConversationEvent) </seealso>
		protected internal override void informed(FinishedConversationEvent @event)
		{
			// The filter is built from the finished conversation, so it equals the one subscribed
			// when that scene was created. Only that scene's subscription is removed.
			ConversationFilter filter = new ConversationFilter(@event.getConversation());

			unsubscribeOf(ikvm.@internal.ClassLiteral<FinishedConversationEvent>.Value, filter);

			base.informed(@event);
		}

		/// <seealso cref= es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager#informed(
		/// es.quatavan.welvinia.melbevan.ameli.kernel.events.system.FinishedPerformativeStructureEvent) </seealso>
		protected internal override void informed(FinishedPerformativeStructureEvent @event)
		{
			// Same cleanup for a finished sub performative structure, whose subscription was added
			// when it was created as a scene.
			ConversationFilter filter = new ConversationFilter(@event.getConversation());

			unsubscribeOf(ikvm.@internal.ClassLiteral<FinishedPerformativeStructureEvent>.Value, filter);

			base.informed(@event);
		}

		/// <seealso cref= es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager#informed(
		/// es.quatavan.welvinia.melbevan.ameli.kernel.events.transition.CreatedSceneEvent) </seealso>
		protected internal override void informed(CreatedSceneEvent @event)
		{
			// The filter is keyed on the created scene, so only the end of that particular scene
			// or structure is reported back.
			ConversationFilter filter = new ConversationFilter(@event.getScene());

			// CreatedSubPerformativeStructureEvent is treated as a kind of CreatedSceneEvent here.
			// It must be tested first, because sub-structures signal their end with
			// FinishedPerformativeStructureEvent rather than FinishedConversationEvent.
			if (@event is CreatedSubPerformativeStructureEvent)
			{
				subscribeTo(ikvm.@internal.ClassLiteral<FinishedPerformativeStructureEvent>.Value, filter);
			}
			else
			{
				subscribeTo(ikvm.@internal.ClassLiteral<FinishedConversationEvent>.Value, filter);
			}

			// The finish subscription is registered before the base handling runs, so a finish
			// event raised during that handling is still received.
			base.informed(@event);
		}
	}

}
