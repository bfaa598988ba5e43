/*
 * Runs an electronic-institution manager over Pastry. Each agent, scene and transition manager it
 * creates gets its own Pastry publisher built on the institution's handler, and is registered with
 * that handler before its informer starts. Scene and transition managers are first offered to the
 * handler for remote creation, and the inherited local creation is used when it declines.
 * Node-creation events are handed to a lazily created thread pool, whose tasks call back into the
 * inherited handling.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.action;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.common.model.impl;
using java.lang;
using java.util;
using java.util.concurrent;

using Object = java.lang.Object;
namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	/// <summary>
	/// EInstitution manager for pastry systems.
	/// </summary>
	public class PastryEInstitutionManager : EInstitutionManager
	{
		/// <summary>
		/// Cached thread pool for node-creation events; it stays null until the first call to
		/// manageInformed creates it.
		/// </summary>
		private ExecutorService createNodeManager;

		public PastryEInstitutionManager(PastryEInstitution eInstitution, EInstitutionManagerPastryPublisher publisher)
			: base((EInstitution)eInstitution, (EInstitutionEventPublisher)publisher)
		{

			createNodeManager = null;
		}

		public virtual bool enterRemoteAgent(string name)
		{

			// The && short-circuits, so an invalid name is never added; the result is false for an
			// invalid name or when players.add reports no change.
			return AgentTypeImpl.getInstance().isValidValue(name) && players.add(name);
		}

		public virtual bool exitRemoteAgent(string name)
		{

			return players.remove(name);
		}

		public virtual Map getCurrentConversationPropertyValues()
		{

			return mainPSEnvironment == null ? ((Map)new HashMap()) : mainPSEnvironment.getAllCurrentPropertyValues();
		}

		public virtual Map getCurrentEInstitutionPropertyValues()
		{

			return eInstitutionEnvironment == null ? ((Map)new HashMap()) : eInstitutionEnvironment.getCurrentPropertyValues();
		}

		public override AgentManager createAgentManager(AgentInterface agent, AgentAttribute profile)
		{

			AgentManagerPastryPublisher agentManagerPublisher = new AgentManagerPastryPublisher(((PastryEInstitution)(object)eInstitution).handler);


			AgentManager manager = new AgentManager(getInitial(), getFinalNode(), agent, profile, ((PastryEInstitution)(object)eInstitution).getModel(), (EInstitutionEventPublisher)(object)agentManagerPublisher, normEngine);


			// The publisher is given its manager first, then the handler registers the manager,
			// and only then does the informer start; the scene and transition factories below keep
			// the same order.
			agentManagerPublisher.setManager(manager);
			((PastryEInstitution)(object)eInstitution).handler.addAgentManager(manager);
			manager.startInformer();

			return manager;
		}

		public override SceneManager createSceneManager(SceneEnvironment environment)
		{
			SceneManagerPastryPublisher sceneManagerPublisher = new SceneManagerPastryPublisher(((PastryEInstitution)(object)eInstitution).handler);


			global::es.quatavan.welvinia.melbevan.ameli.kernel.SceneManager manager = new global::es.quatavan.welvinia.melbevan.ameli.kernel.SceneManager(environment, (EInstitutionEventPublisher)(object)sceneManagerPublisher);


			sceneManagerPublisher.setManager(manager);
			((PastryEInstitution)(object)eInstitution).handler.addSceneManager(manager);
			manager.startInformer();

			return manager;
		}

		public override TransitionManager createTransitionManager(TransitionEnvironment environment)
		{

			TransitionManagerPastryPublisher transitionManagerPublisher = new TransitionManagerPastryPublisher(((PastryEInstitution)(object)eInstitution).handler);


			global::es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager manager = new global::es.quatavan.welvinia.melbevan.ameli.kernel.TransitionManager(environment, (EInstitutionEventPublisher)(object)transitionManagerPublisher);


			transitionManagerPublisher.setManager(manager);
			((PastryEInstitution)(object)eInstitution).handler.addTransitionManager(manager);
			manager.startInformer();

			return manager;
		}

		protected internal override PerformativeStructureEnvironment buildAndStartPSEnvironment(CreateNodeEvent action, PerformativeStructureEnvironment parentEnvironment, MultipleProtocolNode node, PerformativeStructure nodeType)
		{

			PerformativeStructureEnvironment environment1 = base.buildAndStartPSEnvironment(action, parentEnvironment, node, nodeType);

			// A null environment from the base method is returned without registering anything;
			// otherwise this manager is registered as conversation manager for the structure
			// instance and for its initial and final node instances.
			if (environment1 != null)
			{
				((EInstitutionManagerPastryPublisher)(object)publisher).handler.addConversationManager(environment1.getInstance(), this);
				((EInstitutionManagerPastryPublisher)(object)publisher).handler.addConversationManager(environment1.getInitialNodeInstance(), this);
				((EInstitutionManagerPastryPublisher)(object)publisher).handler.addConversationManager(environment1.getFinalNodeInstance(), this);
			}

			return environment1;
		}

		protected internal override bool createTransitionManagerFor(ConversationAttribute transition, PerformativeStructure ps)
		{


			// Remote creation comes first: when the handler creates the transition manager
			// remotely, no local one is built; otherwise the inherited local creation decides the
			// result.
			if (((PastryEInstitution)(object)eInstitution).handler.createRemoteTransitionManager(transition))
				return true;


			return base.createTransitionManagerFor(transition, ps);
		}

		protected internal override void createSceneManager(CreateNodeEvent @event, SceneEnvironment environment, SceneTimeoutTimer timer)
		{

			ConversationAttribute conversation = environment.getConversation();

			// The handler's return value chooses the path: -2 or lower falls back to the inherited
			// local creation with the given timer, -1 means a remote scene with no timer, and 0 or
			// more a remote scene with a timeout.
			long timeout = ((PastryEInstitution)(object)eInstitution).handler.createRemoteSceneManager(conversation, @event);

			if (timeout > -2L)
			{
				if (@event != null)
				{

					((EInstitutionManagerPastryPublisher)(object)publisher).publish((EInstitutionEvent)new DefaultCreatedSceneEvent(((PastryEInstitution)(object)eInstitution).getTimeStamp(), @event, environment.getState(), new ConversationAttribute(conversation)));
				}


				// For example, a return of 5000 starts a timer of 5000 for this conversation,
				// while -1 skips this step; with a null event the created-scene publish above is
				// skipped but this step still runs.
				if (timeout >= 0L)
				{
					eInstitutionTimer.startTimerFor(timeout, conversation);
				}
			}
			else

				base.createSceneManager(@event, environment, timer);
		}

		/// <summary>
		/// Synchronized so that concurrent calls create at most one pool; the call returns once the
		/// task is queued, and separate events may then be handled concurrently and in no fixed
		/// order.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		protected internal override void manageInformed(CreateNodeEvent @event)
		{


			if (createNodeManager == null)
			{
				createNodeManager = Executors.newCachedThreadPool();
			}


			createNodeManager.execute(new CreateNodeTask(this, @event));
		}

		/// <summary>
		/// Lets the nested task reach the inherited manageInformed, which it cannot call through
		/// base itself.
		/// </summary>
		private void baseManageInformed(CreateNodeEvent @event)
		{
			base.manageInformed(@event);
		}

		/// <summary>
		/// Runnable that carries one event and the owning manager into the thread pool.
		/// </summary>
		private sealed class CreateNodeTask : Object, Runnable
		{
			internal readonly CreateNodeEvent @event;
			internal readonly PastryEInstitutionManager manager;

			internal CreateNodeTask(PastryEInstitutionManager manager, CreateNodeEvent @event)
			{
				
				this.manager = manager;
				this.@event = @event;
			}

			public void run()
			{

				manager.baseManageInformed(@event);
			}
		}
	}
}
