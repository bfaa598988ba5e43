/*
 * Runs one institution on top of an event publisher: start builds the world properties, starts the
 * informer and builds the main structure environment with its transitions and static scenes, after
 * which enter admits agents. Events given to informed are dispatched by runtime type to the
 * manageInformed overloads, which create scene and sub-structure instances, answer queries, handle
 * exits and block or unblock properties, reporting each result through publisher. psEnvironments,
 * players and agentManagers are shared by these paths; structure environments are keyed by their
 * instance, and players and agentManagers share the same agent names. Counted instance numbers
 * come from nextInstance.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.norms;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
	/// <summary>
	/// Runs one institution: the main performative structure with its transitions and static
	/// scenes, the scenes and sub-structures the transitions ask for, the agents that enter (one
	/// agent manager each), the institution and structure properties and the norm engine. How the
	/// scene, transition and agent managers are built and reached is left to the layer.
	/// </summary>
	public abstract partial class EInstitutionManager : global::__WorkaroundBaseClass__.es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionManager
	{
		/// <summary>
		/// The world properties of the institution; a changed value is told to its monitors.
		/// </summary>
		internal sealed class WorldEnvironment : PropertyableEnvironment
		{
			/// <summary>
			/// May be null; informChangedProperty then reports nothing.
			/// </summary>
			private readonly EInstitution eInstitution;

			/// <summary>
			/// With a null world the environment starts with no properties.
			/// </summary>
			internal WorldEnvironment(EInstitution eInstitution, Propertyable world)
			{
				this.eInstitution = eInstitution;
				if (world != null)
				{
					setPropertiesFrom(world);
				}
			}

			/// <summary>
			/// Passes the property's default value as the new value, the same way
			/// publishChangedProperty does.
			/// </summary>
			protected internal override void informChangedProperty(Property p)
			{
				if (eInstitution != null)
				{
					eInstitution.informWorldPropertyChanged(p.getName(), p.getDefaultValue());
				}
			}
		}

		protected internal EInstitution eInstitution;

		/// <summary>
		/// Read when each scene or transition environment is built, so a later setNormEngine
		/// reaches only environments built after it.
		/// </summary>
		protected internal NormEngine normEngine;

		/// <summary>
		/// Built by start from the model's world.
		/// </summary>
		protected internal PropertyableEnvironment eInstitutionEnvironment;

		/// <summary>
		/// Null until start builds it; enter dereferences it without a check and relies on running
		/// being true only after this is set.
		/// </summary>
		protected internal PerformativeStructureEnvironment mainPSEnvironment;

		/// <summary>
		/// Running structure environments by their instance.
		/// </summary>
		protected internal Map psEnvironments;

		/// <summary>
		/// Names of the agents playing in the institution.
		/// </summary>
		protected internal Set players;

		/// <summary>
		/// Agent managers by agent name.
		/// </summary>
		protected internal Map agentManagers;

		/// <summary>
		/// createSceneManager starts a scene's node timer only when this is set.
		/// </summary>
		protected internal EInstitutionTimer eInstitutionTimer;

		/// <summary>
		/// Lock and monitor on which norm-driven property changes wait for a blocked property.
		/// </summary>
		protected internal object waitBlockEvents;

		/// <summary>
		/// Stays null when the resource bundle is missing; construction still succeeds.
		/// </summary>
		protected internal DoubleResourceBundle properties;

		/// <summary>
		/// Set by start only when the main structure environment exists; stop clears it.
		/// </summary>
		protected internal bool running;

		/// <summary>
		/// Last counted instance number, guarded by the psEnvironments lock. The main structure
		/// uses -1 and static scenes and transitions use 0, so counted instances start at 1 and
		/// never clash with them.
		/// </summary>
		private long lastInstance;

		public EInstitutionManager(EInstitution eInstitution, EInstitutionEventPublisher publisher) : base(publisher)
		{
			this.eInstitution = eInstitution;
			// These are synchronized wrappers; compound steps such as the size-then-toArray in
			// getPlayers still lock the wrapper itself.
			psEnvironments = Collections.synchronizedMap(new HashMap());
			players = Collections.synchronizedSet(new HashSet());
			agentManagers = Collections.synchronizedMap(new HashMap());
			waitBlockEvents = new java.lang.Object();
			try
			{
				properties = new DoubleResourceBundle(ikvm.@internal.ClassLiteral<EInstitutionManager>.Value);
			}
			catch (MissingResourceException e)
			{
				// The failure is only logged, so properties stays null.
				logger.error("It can't loaded the properties file.", e);
			}
		}

		public abstract SceneManager createSceneManager(SceneEnvironment environment);

		public abstract TransitionManager createTransitionManager(TransitionEnvironment environment);

		public abstract AgentManager createAgentManager(AgentInterface agent, AgentAttribute attributes);

		/// <summary>
		/// Starts the informer and the main performative structure of the model.
		/// </summary>
		public virtual bool start()
		{
			// Locking this makes start and stop mutually exclusive; a second start while running
			// returns false and builds nothing.
			lock (this)
			{
				if (running)
				{
					return false;
				}
				ElectronicInstitution model = eInstitution.getModel();
				// A model without a main performative structure fails before anything is built or
				// started.
				if (model == null || model.getMainPerformativeStructure() == null)
				{
					return false;
				}
				eInstitutionEnvironment = new WorldEnvironment(eInstitution, model.getWorld());
				// The informer is started before the main structure is built, so it is already
				// running when that build returns.
				startInformer();
				mainPSEnvironment = buildAndStartPSEnvironment(null, null, null, model.getMainPerformativeStructure());
				// buildAndStartPSEnvironment returns its environment even when some children
				// failed, so running depends only on that environment existing.
				running = mainPSEnvironment != null;
				return running;
			}
		}

		/// <summary>
		/// Only clears the flag: enter then refuses new agents, but environments and agent managers
		/// remain until shutDown. Returns whether it was running.
		/// </summary>
		public virtual bool stop()
		{
			lock (this)
			{
				bool wasRunning = running;
				running = false;
				return wasRunning;
			}
		}

		public override bool shutDown()
		{
			stop();
			// The managers are copied and the map cleared first, so each manager is shut down
			// after it can no longer be found by name.
			object[] managers = agentManagers.values().toArray();
			agentManagers.clear();
			for (int i = 0; i < managers.Length; i++)
			{
				((AgentManager)managers[i]).shutDown();
			}
			players.clear();
			psEnvironments.clear();
			return base.shutDown();
		}

		/// <summary>
		/// Lets an agent in with the role of its attributes. Returns null when the role is not one
		/// of the institution, the name already plays or no agent manager can be built.
		/// </summary>
		public virtual EInstitutionInterface enter(AgentInterface agent, AgentAttribute attributes)
		{
			// running is checked first because mainPSEnvironment is dereferenced below.
			if (!running || agent == null || attributes == null || attributes.getName() == null)
			{
				return null;
			}
			// Roles are checked against the main structure's dialogical framework only.
			DialogicalFramework df = mainPSEnvironment.getModel().getDialogicalFramework();
			if (df == null || attributes.getRole() == null || df.getRole(attributes.getRole()) == null)
			{
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
				{
					logger.warn("The agent '" + attributes + "' can't enter: the role '" + attributes.getRole() + "' isn't defined.");
				}
				return null;
			}
			string name = attributes.getName();
			// add on the synchronized set is atomic, so of two concurrent enters with the same
			// name only one passes; the other gets null.
			if (!players.add(name))
			{
				return null;
			}
			// Monitors see the agent enter the main structure before anything it does inside.
			eInstitution.informEntered(attributes);
			// A null manager and a manager without an interface are undone the same way: the
			// manager is shut down, the name is freed and the exit is announced to balance the
			// earlier informEntered.
			AgentManager manager = createAgentManager(agent, attributes);
			EInstitutionInterface result = manager == null ? null : manager.getEInstitutionInterface();
			if (result == null)
			{
				if (manager != null)
				{
					manager.shutDown();
				}
				players.remove(name);
				eInstitution.informExited(name);
				return null;
			}
			// The manager is registered only once the agent has a working interface.
			agentManagers.put(name, manager);
			return result;
		}

		public virtual ConversationAttribute getInitial()
		{
			// Null before start has built the main structure.
			return mainPSEnvironment == null ? null : mainPSEnvironment.getInitialNodeInstance();
		}

		public virtual ConversationAttribute getFinalNode()
		{
			return mainPSEnvironment == null ? null : mainPSEnvironment.getFinalNodeInstance();
		}

		public virtual ConversationAttribute getOutput()
		{
			return getFinalNode();
		}

		public virtual string[] getPlayers()
		{
			lock (players)
			{
				// Locking keeps the size used for the array and the copied contents consistent.
				return (string[])players.toArray(new string[players.size()]);
			}
		}

		public virtual bool hasPlayers()
		{
			return !players.isEmpty();
		}

		public virtual bool isPlayer(string name)
		{
			return players.contains(name);
		}

		public virtual void setNormEngine(NormEngine normEngine)
		{
			this.normEngine = normEngine;
		}

		public virtual NormListener getNormListener()
		{
			// A new wrapper around this manager on each call.
			return new NormListenerFirewall(this);
		}

		protected internal virtual void addPSEnvironment(PerformativeStructureEnvironment environment)
		{
			// Keyed by instance; adding an environment with an existing instance replaces the old
			// one.
			psEnvironments.put(environment.getInstance(), environment);
		}

		protected internal virtual void removePSEnvironment(PerformativeStructureEnvironment environment)
		{
			psEnvironments.remove(environment.getInstance());
		}

		/// <summary>
		/// The environment of a structure instance, or of the structure a node instance runs in.
		/// Throws IllegalArgumentException when neither is running.
		/// </summary>
		public virtual PerformativeStructureEnvironment getPSEnvironment(ConversationAttribute conversation)
		{
			// The conversation itself is the key; a null conversation throws too.
			PerformativeStructureEnvironment environment = conversation == null ? null : (PerformativeStructureEnvironment)psEnvironments.get(conversation);
			if (environment == null)
			{
				throw new java.lang.IllegalArgumentException("The performative structure '" + conversation + "' isn't running.");
			}
			return environment;
		}

		protected internal virtual long nextInstance()
		{
			// Uses the same mutex as the synchronized map, so increments are serialized; after
			// three calls the next result is 4.
			lock (psEnvironments)
			{
				return ++lastInstance;
			}
		}

		/// <summary>
		/// Builds the environment of a structure instance (the main one when parent is null), its
		/// transition managers and its static scenes.
		/// </summary>
		protected internal virtual PerformativeStructureEnvironment buildAndStartPSEnvironment(CreateNodeEvent action, PerformativeStructureEnvironment parentEnvironment, MultipleProtocolNode node, PerformativeStructure nodeType)
		{
			string name = nodeType.getName();
			// The main structure gets instance -1 with its type name as both node and type name
			// and no parent; a sub-structure gets a fresh number, its node name, its type name and
			// the parent's instance.
			ConversationAttribute instance = parentEnvironment == null ? new ConversationAttribute(-1, name, name) : new ConversationAttribute(nextInstance(), node.getName(), name, parentEnvironment.getInstance());
			PerformativeStructureEnvironment environment = new PerformativeStructureEnvironment(this, instance, nodeType, parentEnvironment);
			// Registered before its children are created, so it is already findable by its
			// instance while they are built.
			addPSEnvironment(environment);
			List nodes = nodeType.getNodes();
			// A structure with a null node list gets an environment with no instances.
			for (int i = 0; nodes != null && i < nodes.size(); i++)
			{
				PerformativeStructureNode child = (PerformativeStructureNode)nodes.get(i);
				if (child is TransitionNode)
				{
					// Transitions all use instance 0; one whose manager can't be built is logged
					// and left out of the structure's instances.
					ConversationAttribute transition = new ConversationAttribute(0, child.getName(), PerformativeStructureEnvironment.getNodeType(child), instance);
					if (createTransitionManagerFor(transition, nodeType))
					{
						environment.addInstance(transition);
					}
				}
				else if (child is MultipleProtocolNode && !((MultipleProtocolNode)child).isMultipleInstanciable() && ((MultipleProtocolNode)child).getNodeTypes() != null && ((MultipleProtocolNode)child).getNodeTypes().size() == 1)
				{
					// A scene node that can't be instanced on demand runs from the start, with no
					// players, as instance 0.
					object type = ((MultipleProtocolNode)child).getNodeTypes().get(0);
					// Nodes that are multiply instanciable, or that have several types, are
					// skipped here and wait for a CreateNodeEvent.
					ConversationAttribute scene = new ConversationAttribute(0, child.getName(), ((Named)type).getName(), instance);
					// A single type that is not a scene type is not started here.
					if (type is SceneType && createSceneFor(null, scene, nodeType, (MultipleProtocolNode)child, (SceneType)type))
					{
						environment.addInstance(scene);
					}
				}
			}
			return environment;
		}

		/// <summary>
		/// The environments of the execution engine, built in EInstitutionManager.Environments.cs.
		/// </summary>
		partial void buildTransitionManager(ConversationAttribute transition, PerformativeStructure ps, ref TransitionManager manager);

		partial void buildSceneEnvironment(CreateNodeEvent @event, ConversationAttribute scene, PerformativeStructure ps, MultipleProtocolNode node, SceneType type, ref SceneEnvironment environment, ref SceneTimeoutTimer timer);

		protected internal virtual bool createTransitionManagerFor(ConversationAttribute transition, PerformativeStructure ps)
		{
			try
			{
				TransitionManager manager = null;
				// The partial implementation builds the environment and asks
				// createTransitionManager for the manager; a null manager makes this false.
				buildTransitionManager(transition, ps, ref manager);
				return manager != null;
			}
			catch (System.Exception e)
			{
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
				{
					logger.warn("Could not create the transition '" + transition + "'.", e);
				}
				return false;
			}
		}

		protected internal virtual bool createSceneFor(CreateNodeEvent @event, ConversationAttribute scene, PerformativeStructure ps, MultipleProtocolNode node, SceneType type)
		{
			try
			{
				SceneEnvironment environment = null;
				SceneTimeoutTimer timer = null;
				// If no environment comes back the scene is not created and the result is false.
				buildSceneEnvironment(@event, scene, ps, node, type, ref environment, ref timer);
				if (environment == null)
				{
					return false;
				}
				if (@event != null)
				{
					// Agents of the requesting event are players before the manager exists; static
					// scenes, with a null event, start with none.
					environment.addPlayers(@event.getAgents());
				}
				// This overload throws IllegalStateException on a null manager; the catch below
				// logs it and returns false.
				createSceneManager(@event, environment, timer);
				return true;
			}
			catch (System.Exception e)
			{
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
				{
					logger.warn("Could not create the scene '" + scene + "'.", e);
				}
				return false;
			}
		}

		/// <summary>
		/// Builds the scene manager of a new scene, links it with its environment and timer, starts
		/// the scene and tells it is created (a requested scene to its transition, every scene to the monitors).
		/// </summary>
		protected internal virtual void createSceneManager(CreateNodeEvent @event, SceneEnvironment environment, SceneTimeoutTimer timer)
		{
			// The manager is linked to the timer and the environment, and the norm engine is set,
			// before start, so the scene runs fully wired from its first step.
			SceneManager manager = createSceneManager(environment);
			if (manager == null)
			{
				throw new java.lang.IllegalStateException("Can't create the scene manager of '" + environment.getConversation() + "'.");
			}
			timer.setManager(manager);
			environment.setPropertiesService(manager);
			environment.setManager(manager);
			environment.setNormEngine(normEngine);
			environment.start();
			// Published after start so the event carries the started scene's state; a copy of the
			// conversation is sent.
			publisher.publish(new DefaultCreatedSceneEvent(eInstitution.getTimeStamp(), @event, environment.getState(), new ConversationAttribute(environment.getConversation())));
			long timeout = environment.getSceneNodeTimerTime();
			// A negative time means no node timer; for example -1 is skipped while 0 starts one.
			if (timeout >= 0L && eInstitutionTimer != null)
			{
				eInstitutionTimer.startTimerFor(timeout, environment.getConversation());
			}
		}

		/// <summary>
		/// The first matching type wins, so an event implementing several of these types is handled
		/// only by the earliest branch; an event matching none is ignored.
		/// </summary>
		protected internal override void informed(EInstitutionEvent @event)
		{
			if (@event is CreateNodeEvent)
			{
				manageInformed((CreateNodeEvent)@event);
			}
			else if (@event is SceneInstancesEvent)
			{
				manageInformed((SceneInstancesEvent)@event);
			}
			else if (@event is EnterAgentsEvent)
			{
				manageInformed((EnterAgentsEvent)@event);
			}
			else if (@event is FinishedConversationEvent)
			{
				manageInformed((FinishedConversationEvent)@event);
			}
			else if (@event is ExitedPerformativeStructureEvent)
			{
				manageInformed((ExitedPerformativeStructureEvent)@event);
			}
			else if (@event is ExitedEInstitutionEvent)
			{
				manageInformed((ExitedEInstitutionEvent)@event);
			}
			else if (@event is BlockPropertiesEvent)
			{
				manageInformed((BlockPropertiesEvent)@event);
			}
			else if (@event is UnblockPropertiesEvent)
			{
				manageInformed((UnblockPropertiesEvent)@event);
			}
		}

		/// <summary>
		/// A transition asks for a new scene or sub-structure instance of a node of its structure.
		/// </summary>
		protected internal virtual void manageInformed(CreateNodeEvent @event)
		{
			ConversationAttribute transition = @event.getConversation();
			// The parent is the running structure of the requesting transition; a null transition,
			// unknown structure or unknown node all end as an unreachable conversation.
			PerformativeStructureEnvironment parent = transition == null ? null : (PerformativeStructureEnvironment)psEnvironments.get(transition.getPerformativeStructure());
			PerformativeStructureNode node = parent == null ? null : parent.getModel().getNode(@event.getNodeName());
			if (!(node is MultipleProtocolNode))
			{
				publisher.publish(new DefaultCreateNodeFailedEvent(eInstitution.getTimeStamp(), @event, new Reason(Reason.UNREACHABLE_CONVERSATION)));
				return;
			}
			MultipleProtocolNode multiple = (MultipleProtocolNode)node;
			// A named type is looked up first; without a match, a node with exactly one type uses
			// it. A node with two types and no matching name leaves type null and ends as an
			// undefined node type.
			ProtocolNodeType type = @event.getNodeTypeName() == null ? null : multiple.getNodeType(@event.getNodeTypeName());
			if (type == null && multiple.getNodeTypes() != null && multiple.getNodeTypes().size() == 1)
			{
				type = (ProtocolNodeType)multiple.getNodeTypes().get(0);
			}
			if (type is PerformativeStructure)
			{
				PerformativeStructureEnvironment environment = buildAndStartPSEnvironment(@event, parent, multiple, (PerformativeStructure)type);
				// The new sub-structure is recorded in its parent and announced with its instance
				// and its initial and final node instances.
				parent.addInstance(environment.getInstance());
				publisher.publish(new DefaultCreatedSubPerformativeStructureEvent(eInstitution.getTimeStamp(), @event, environment.getInstance(), environment.getInitialNodeInstance(), environment.getFinalNodeInstance()));
				return;
			}
			if (type is SceneType)
			{
				// A requested scene gets a fresh counted number and joins the parent's instances
				// only when it was created.
				ConversationAttribute scene = new ConversationAttribute(nextInstance(), multiple.getName(), type.getName(), parent.getInstance());
				if (createSceneFor(@event, scene, parent.getModel(), multiple, (SceneType)type))
				{
					parent.addInstance(scene);
					return;
				}
				publisher.publish(new DefaultCreateNodeFailedEvent(eInstitution.getTimeStamp(), @event, new Reason(Reason.CAN_NOT_CREATE_MANAGER)));
				return;
			}
			publisher.publish(new DefaultCreateNodeFailedEvent(eInstitution.getTimeStamp(), @event, new Reason(Reason.UNDEFINED_NODE_TYPE)));
		}

		/// <summary>
		/// Answers which instances of the asked scenes run in a structure.
		/// </summary>
		protected internal virtual void manageInformed(SceneInstancesEvent @event)
		{
			// A request about a structure that isn't running gets no answer.
			PerformativeStructureEnvironment environment = (PerformativeStructureEnvironment)psEnvironments.get(@event.getPerformativeStructureInstance());
			if (environment != null)
			{
				publisher.publish(new DefaultCurrentSceneInstancesEvent(eInstitution.getTimeStamp(), @event, environment.getInstances(@event.getScenes())));
			}
		}

		/// <summary>
		/// Agents sent to the final node of a structure, or into a sub-structure, are in.
		/// </summary>
		protected internal virtual void manageInformed(EnterAgentsEvent @event)
		{
			// When the target is itself a running structure the agents entered a sub-structure;
			// otherwise they are reported as entered agents with no structure nodes.
			PerformativeStructureEnvironment entered = @event.getScene() == null ? null : (PerformativeStructureEnvironment)psEnvironments.get(@event.getScene());
			if (entered != null)
			{
				publisher.publish(new DefaultEnteredSubPerformativeStructureEvent(eInstitution.getTimeStamp(), @event, entered.getInitialNodeInstance(), entered.getFinalNodeInstance()));
			}
			else
			{
				publisher.publish(new DefaultEnteredAgentsEvent(eInstitution.getTimeStamp(), @event, null, @event.getAgents()));
			}
		}

		protected internal virtual void manageInformed(FinishedConversationEvent @event)
		{
			ConversationAttribute conversation = @event.getConversation();
			// A finished sub-structure is unregistered, but the main structure never is; a
			// finished scene is not a key, so only the removal from its parent applies.
			PerformativeStructureEnvironment finished = (PerformativeStructureEnvironment)psEnvironments.get(conversation);
			if (finished != null && finished != mainPSEnvironment)
			{
				removePSEnvironment(finished);
			}
			PerformativeStructureEnvironment parent = conversation == null ? null : (PerformativeStructureEnvironment)psEnvironments.get(conversation.getPerformativeStructure());
			if (parent != null)
			{
				parent.removeInstance(conversation);
			}
		}

		/// <summary>
		/// An agent that leaves the main structure leaves the institution.
		/// </summary>
		protected internal virtual void manageInformed(ExitedPerformativeStructureEvent @event)
		{
			// Only leaving the main structure counts as leaving the institution; exits from
			// sub-structures are ignored here.
			if (mainPSEnvironment != null && mainPSEnvironment.getInstance().equals(@event.getConversation()))
			{
				exited(@event.getAgentName());
			}
		}

		protected internal virtual void manageInformed(ExitedEInstitutionEvent @event)
		{
			exited(@event.getAgentName());
		}

		protected internal virtual void exited(string name)
		{
			// remove is false for an unknown or already removed name, so a repeated exit event
			// announces nothing twice.
			if (name == null || !players.remove(name))
			{
				return;
			}
			AgentManager manager = (AgentManager)agentManagers.remove(name);
			eInstitution.informExited(name);
			// The agent hears of its exit on its own informer, after the institution let it go.
			if (manager != null)
			{
				// The agent's manager is told only after the name and manager were removed and the
				// exit was announced.
				manager.inform(new DefaultExitedEInstitutionEvent(name));
			}
		}

		protected internal virtual void manageInformed(BlockPropertiesEvent @event)
		{
			PerformativeStructureEnvironment environment = (PerformativeStructureEnvironment)psEnvironments.get(@event.getConversation());
			// Events for a structure that isn't running are dropped without an answer.
			if (environment == null)
			{
				return;
			}
			Property[] blocked = null;
			try
			{
				// IllegalArgumentException is reported as undefined properties, and a null result
				// as concurrent writing.
				blocked = environment.blockAllProperties(@event.getPropertyNames());
			}
			catch (java.lang.IllegalArgumentException)
			{
				publisher.publish(new DefaultBlockPropertiesFailedEvent(eInstitution.getTimeStamp(), @event, new Reason(Reason.UNDEFINED_PROPERTIES)));
				return;
			}
			if (blocked == null)
			{
				publisher.publish(new DefaultBlockPropertiesFailedEvent(eInstitution.getTimeStamp(), @event, new Reason(Reason.CONCURRENT_PROPERTY_WRITTING)));
			}
			else
			{
				publisher.publish(new DefaultBlockedPropertiesEvent(eInstitution.getTimeStamp(), @event, blocked));
			}
		}

		protected internal virtual void manageInformed(UnblockPropertiesEvent @event)
		{
			PerformativeStructureEnvironment environment = (PerformativeStructureEnvironment)psEnvironments.get(@event.getConversation());
			if (environment == null)
			{
				return;
			}
			bool unblocked = false;
			try
			{
				// An IllegalArgumentException leaves unblocked false, so it is answered as already
				// unblocked.
				unblocked = environment.unblockProperties(@event.getProperties());
			}
			catch (java.lang.IllegalArgumentException)
			{
			}
			if (unblocked)
			{
				publisher.publish(new DefaultUnblockedPropertiesEvent(eInstitution.getTimeStamp(), @event));
			}
			else
			{
				publisher.publish(new DefaultUnblockPropertiesFailedEvent(eInstitution.getTimeStamp(), @event, new Reason(Reason.ALREADY_UNBLOCKED)));
			}
			// Waiters on waitBlockEvents are woken after either outcome so they can check the
			// properties again.
			lock (waitBlockEvents)
			{
				java.lang.Object.instancehelper_notifyAll(waitBlockEvents);
			}
		}

		/// <summary>
		/// Publishes that a property of a structure instance has a new value.
		/// </summary>
		protected internal virtual void publishChangedProperty(ConversationAttribute conversation, Property property)
		{
			// Without a publisher the change is not reported.
			if (publisher != null)
			{
				publisher.publish(new DefaultChangedConversationPropertyEvent(conversation, property.getName(), property.getDefaultValue(), eInstitution.getTimeStamp()));
			}
		}

		public virtual void sendChangeScenePropertyEvent(ConversationAttribute scene, string propertyName, object value)
		{
			// Unlike publishChangedProperty, the norm engine notifications publish without
			// checking publisher for null.
			publisher.publish(new ChangedConversationPropertyByNormEngineEvent(scene, propertyName, value, eInstitution.getTimeStamp()));
		}

		public virtual void sendNormativePositionAdded(NormativePosition position)
		{
			publisher.publish(new NormativePositionAddedEvent(position, eInstitution.getTimeStamp()));
		}

		public virtual void sendNormativePositionRemoved(NormativePosition position)
		{
			publisher.publish(new NormativePositionRemovedEvent(position, eInstitution.getTimeStamp()));
		}
	}
}
