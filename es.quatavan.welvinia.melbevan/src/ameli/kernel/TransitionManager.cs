using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.system;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.transition;
using es.quatavan.welvinia.melbevan.ameli.norms;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties; //It makes easy to work with property files
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.ameli.kernel {

	/// <summary>
	/// Class that acts like a ScreenPlayer, which controls the events related
	/// to the transitions of the agent from a scene to other.
	/// </summary>
	public class TransitionManager : PropertiesManager {

		/// <summary>
		/// Configuration file for this class </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual DoubleResourceBundle obtainProperties() {
			try {
				return new DoubleResourceBundle(ikvm.@internal.ClassLiteral<TransitionManager>.Value);
			} catch (MissingResourceException e) {
				if (logger.isEnabledFor(Level.ERROR)) {
					logger.error("It can't loaded the properties file.", e);
				}
				// A missing properties file leaves the properties field null.
				return null;
			}
		}

		protected internal DoubleResourceBundle properties;

		/// <summary>
		/// This class has to know about the state of all game of transitions.
		/// </summary>
		protected internal TransitionEnvironment environment;

		/// <summary>
		/// This class has a table with the movements of the agents. </summary>
		/// <seealso cref= environment; </seealso>
		protected internal Hashtable movements;

		/// <summary>
		/// This class has a list of the instances in which the manager is waiting to continue. </summary>
		/// <seealso cref= environment; </seealso>
		protected internal List waitInstances;

		protected internal bool stopWhenCan;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TransitionManager(TransitionEnvironment environment) {
			// The logger name is the class name followed by the conversation name and its
			// performative structure, separated by dots.
			logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this).getName() + "." + environment.getConversation().getName() + "." + environment.getConversation().getPerformativeStructure());
			properties = obtainProperties();
			this.environment = environment;
			movements = new Hashtable(5);
			waitInstances = new ArrayList(5);
			stopWhenCan = false;
		}

		/// <summary>
		/// Shutdowns the transition manager, liberating all the resources. 
		/// It is safe to call to this method more than one time.
		/// <p>
		/// Note: It is recommend to be invoked after some time of receiving the close conversation event,
		/// to give time to the other agent to receive it too. Otherwise it could be a race condition among 
		/// transition manager and other agents shutdowns
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override bool shutDown() {
			// Each resource is nulled after it is cleared, so repeated calls do nothing more.
			if(movements != null) {
				movements.clear();
				movements = null;
			}
			clearWaitInstances();
			if(environment != null) {
				environment.clear();
				environment = null;
			}
			return base.shutDown();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informed(JoinTransitionEvent @event) {
			try {
				List events;
				// Joins and enters are serialised on the environment. The resulting events are
				// published inside the lock, so their order matches the environment's state
				// changes.
				lock (environment) {
					events = environment.joinOrWaitPlayer(@event);
					if(events != null) {
						// A null result means the player is kept waiting, and nothing is published
						// yet.
						informOfTheEnterOrJoin(events);
					}
				}
				//lock end
			} catch (TransitionEnvironmentException e) {
				publisher.publish(new DefaultJoinTransitionFailedEvent(@event, e.getReason()));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informed(EnterTransitionEvent @event) {
			try {
				List events;
				lock (environment) {
					events = environment.enterOrWaitPlayer(@event);
					if(events != null) {
						informOfTheEnterOrJoin(events);
					}
				}
				//lock end
			} catch (TransitionEnvironmentException e) {
				publisher.publish(new DefaultEnterTransitionFailedEvent(@event, e.getReason()));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informed(MoveToScenesEvent @event) {
			try {
				long conversationId = @event.getConversation().getIdentifier();
				string agentName = @event.getAgentName();
				WayAttribute[] ways = @event.getWays();
				lock (environment) {
					// A zero result means the movement is not complete yet. Any other value starts
					// the movements of all the agents involved.
					if(environment.move(conversationId, agentName, ways) != 0) {
						doMovements(conversationId, agentName);
					}
				}
				//lock end
			} catch (TransitionEnvironmentException e) {
				publisher.publish(new DefaultMoveToScenesFailedEvent(@event, e.getReason()));
			} catch (System.Exception e) when (e is NullReferenceException || e is NullPointerException) {
				publisher.publish(new DefaultMoveToScenesFailedEvent(@event, new Reason(6000)));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informed(CreateNodeFailedEvent @event) {
			if(logger.isEnabledFor(Level.ERROR)) {
				logger.error(properties.getValue("CAN_NOT_CREATE_SCENE") + @event.getReason());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informed(CreatedSceneEvent @event) {
			environment.addNodeInstance(@event.getScene());
			ArrayList events = new ArrayList();
			CreateNodeEvent create = (CreateNodeEvent) @event.getAction();
			AgentAttribute[] agents = create.getAgents();
			string scenario = @event.getScene().getName();
			for(int j = 0; j < agents.Length; j++) {
				string agentName = agents[j].getName();
				long conversationId = create.getFrom(agents[j]);
				int moved = 0;
				// wait explicit Exit or Move transition event (Exit or Move => DefaultExitTransitionEvent and movements.remove
				// if there isn't any movement of the player, then send the events, else continue to the next player
				string key = agentName + "@" + conversationId;
				List pendingWays = (List) movements.get(key);
				if(pendingWays != null) {
					lock(pendingWays) {
						for(Iterator it = pendingWays.iterator(); it.hasNext(); ) {
							WayAttribute way = (WayAttribute) it.next();
							// only the creation way of the created scene
							if(java.lang.String.instancehelper_equals("NEW", way.getDestination()) && java.lang.String.instancehelper_equals(scenario, way.getSceneName())) {
								it.remove();
								moved = 1;
								break;
							}
						}
						// The agent leaves its current scene only after every pending way is
						// confirmed. For example, with two pending ways the exit happens on the
						// second confirmation.
						if(pendingWays.isEmpty()) {
							movements.remove(key);
							doExit(conversationId, agentName, events);
						}
					}
				}
				if(moved == 0 && logger.isEnabledFor(Level.ERROR))
					logger.error(properties.getValue("ENTER_BUT_NOT_MOVE"));
			}
			if(!events.isEmpty()) {
				publish(events);
				// With stopWhenCan set, the manager shuts itself down as soon as the last player
				// has left the environment.
				if(stopWhenCan && environment != null && !environment.hasPlayers()) {
					shutDown();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informed(CurrentSceneInstancesEvent @event) {
			SceneInstancesEvent query = (SceneInstancesEvent) @event.getQuery();
			lock(waitInstances) {
				// A reply is matched to its pending entry by comparing scene sets. An entry whose
				// scenes differ belongs to a different query and is skipped.
				Set toFind = new HashSet(Arrays.asList(query.getScenes()));
				for(Iterator iterator = waitInstances.iterator(); iterator.hasNext(); ) {
					object[] item = (object[]) iterator.next();
					if(java.lang.Object.instancehelper_equals(toFind, item[0])) {
						//this info we need it to construct the move to scenes event
						Map entries = (Map) item[1];
						ArrayList events = new ArrayList();
						List ways = (List) item[2];
						for(Iterator waysIterator = ways.iterator(); waysIterator.hasNext(); ) {
							WayAttribute way = (WayAttribute) waysIterator.next();
							//Maybe we need to include instances of conversations that are
							//not in the list of instances supplied in the event
							string scene = way.getSceneName();
							way.addConversationIds(@event.getInstances(scene));
							// Removing the scene from toFind means events are created once per
							// scene, even when several deferred ways share that scene.
							// Conversation ids are still added to every way.
							if(toFind.remove(scene)) { //new conversations only created after enter the agents
								createEvents(events, entries, way);
								addEnvironmentAllInstances(entries, way);
							}
						}
						publish(events);
						// The pending entry is dropped once it has been answered. Only the first
						// matching entry is served.
						iterator.remove();
						break;
					} // in other case this event is for other examinator transition
				} // use other performative structure
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informed(EnteredAgentsEvent @event) {
			ArrayList events = new ArrayList();
			EnterAgentsEvent enter = (EnterAgentsEvent) @event.getAction();
			AgentAttribute[] agents = enter.getAgents();
			string scenario = enter.getScene().getName();
			long conversationId_Node = enter.getScene().getIdentifier();
			for(int j = 0; j < agents.Length; j++) {
				string agentName = agents[j].getName();
				long conversationId = enter.getFrom(agents[j]);
				// wait explicit Exit or Move transition event (Exit or Move => DefaultExitTransitionEvent and movements.remove
				// if there isn't any movement of the player, then send the events, else continue to the next player
				int moved = 0;
				string key = agentName + "@" + conversationId;
				List pendingWays = (List) movements.get(key);
				if(pendingWays != null) {
					lock(pendingWays) {
						//maybe we need to create a new conversation (maybe exists already)
						for(Iterator it = pendingWays.iterator(); it.hasNext(); ) {
							WayAttribute way = (WayAttribute) it.next();
							// A way can target several instances. Each EnteredAgentsEvent removes
							// one conversation id, and the way is dropped only after its last id
							// is consumed.
							if(!java.lang.String.instancehelper_equals("NEW", way.getDestination()) && java.lang.String.instancehelper_equals(scenario, way.getSceneName()) && way.removeConversationId(conversationId_Node)) {
								if(!way.hasConversationIds()) {
									it.remove();
								}
								moved = 1;
								break;
							}
						}
						if(pendingWays.isEmpty()) {
							movements.remove(key);
							doExit(conversationId, agentName, events);
						}
					}
				}
				if(moved == 0 && logger.isEnabledFor(Level.ERROR))
					logger.error(properties.getValue("ENTER_BUT_NOT_MOVE") + "\n" + @event);
			}
			if(!events.isEmpty()) {
				publish(events);
				if(stopWhenCan && environment != null && !environment.hasPlayers()) {
					shutDown();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informed(EnterAgentsFailedEvent @event) {
			if(logger.isEnabledFor(Level.ERROR)) {
				logger.error(properties.getValue("CAN_NOT_ENTER_SCENE") + @event.getReason());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informed(FinishedConversationEvent @event) {
			if(environment != null) {
				environment.removeNodeInstance(@event.getConversation());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informed(FinishedPerformativeStructureEvent @event) {
			if(environment != null) {
				environment.removeNodeInstance(@event.getConversation());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void informOfTheEnterOrJoin(List events) {
			for(int i = 0, l = events.size(); i < l; i++) {
				object ev = events.get(i);
				if(ev is JoinTransitionEvent) {
					JoinTransitionEvent join = (JoinTransitionEvent) ev;
					publisher.publish(new DefaultJoinedTransitionEvent(join));
	
				} else if(ev is EnterTransitionEvent) {
					EnterTransitionEvent enter = (EnterTransitionEvent) ev;
					publisher.publish(new DefaultEnteredTransitionEvent(enter));		
				} else {
					// Only join and enter events are expected from the environment. Anything else
					// stops the publishing loop with an exception.
					throw new IllegalArgumentException("Unexpected enter or join event." + ev);
				}
			}
	
		}

		/// <summary>
		/// Analyze the movements of the agent that is moving and calculates the agents that
		/// have to move. It creates events for the agents that have to move and send events
		/// for create scenes and synchronise the new agents.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void doMovements(long instance, string agent) {
			// Collects the create and enter events so they go out only after the synchronised move
			// event published at the end of this method.
			ArrayList events = new ArrayList();
			Set waysTo = new HashSet();
			Set scenes = new HashSet();
			ArrayList provisionalAll = new ArrayList();
			Map entries = environment.movedAgents(instance, agent);
			for(Iterator it = entries.keySet().iterator(); it.hasNext(); ) {
				string name = (string) it.next();
				long conversationId = ((Long) entries.get(name)).longValue();
				WayAttribute[] ways = environment.movedWays(conversationId, name);
				List copies = new ArrayList(ways.Length);
				for(int j = 0; j < ways.Length; j++) {
					// Each way is cloned first, so clearing the role, adding the agent and adding
					// conversation ids all change the copies and never the objects returned by
					// movedWays.
					ways[j] = (WayAttribute) ways[j].clone();
					copies.add(ways[j]);
				}
				// The copies stored here are the same objects used to build the events. The
				// handlers for created scenes and entered agents consume them one by one, and the
				// agent exits its current scene once its list is empty.
				movements.put(name + "@" + conversationId, copies);
				for(int j = 0; j < ways.Length; j++) {
					string role = ways[j].getRole();
					// The role moves from the way onto the AgentAttribute, so ways that differ
					// only by role can compare equal in waysTo.
					ways[j].setRole(null);
					ways[j].addAgent(new AgentAttribute(name, role));

					// Ways with an ALL destination cannot be resolved until the current instances
					// of the scene are known, so they are deferred until a
					// CurrentSceneInstancesEvent arrives.
					if(java.lang.String.instancehelper_equals("ALL", ways[j].getDestination())) {
						scenes.add(ways[j].getSceneName());
						provisionalAll.add(ways[j]);
					} else if(waysTo.add(ways[j])) {
						createEvents(events, entries, ways[j]);
					}
				}
			}
			if(!scenes.isEmpty()) {
				string[] asString = new string[scenes.size()];
				asString = (string[]) scenes.toArray(asString);
				// The pending entry is registered before askInstances publishes the query, so a
				// fast reply always finds it. Each entry is an array of {scene set,
				// agent-to-conversation map, deferred ways}.
				lock(waitInstances) {
					waitInstances.add(new object[] {scenes, entries, provisionalAll});
				}
				askInstances(asString);
			}

			// The synchronised event lists every way, including the deferred ALL ways that do not
			// have their instances yet.
			waysTo.addAll(provisionalAll);
			WayAttribute[] waysToArray = new WayAttribute[waysTo.size()];
			waysToArray = (WayAttribute[]) waysTo.toArray(waysToArray);

			publisher.publish(new DefaultSynchronizedMoveToScenesEvent(
					environment.getConversation(), entries, waysToArray));
			publish(events);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void doExit(long instance, string agentName, List events) {
			try {
				WayAttribute[] exits = environment.removePlayer(instance, agentName);
				// The conversation is cloned before its identifier is set, so the environment's
				// own conversation keeps its identifier.
				ConversationAttribute conversation = (ConversationAttribute) environment.getConversation().clone();
				conversation.setIdentifier(instance);
				events.add(new DefaultExitedTransitionEvent(conversation, agentName, exits));
			} catch (TransitionEnvironmentException e) {
				if(logger.isEnabledFor(Level.ERROR)) {
					logger.error(properties.getValue("MOVE_BUT_NOT_EXIT"), e);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void publish(List events) {
			// The events are shuffled before publishing, so receivers must not depend on any order
			// among them.
			Collections.shuffle(events);
			for(Iterator iter = events.iterator(); iter.hasNext(); ) {
				publisher.publish((EInstitutionEvent) iter.next());
			}

		}

		/// <summary>
		/// Creates the create node or enter agents events for actor moving to certain node.
		/// </summary>
		/// <param name="events"> Array list of generated events </param>
		/// <param name="instances"> Instances of the moving agents </param>
		/// <param name="way"> Movement of the agent </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void createEvents(List events, Map instances, WayAttribute way) {
			Hashtable agents = new Hashtable();
			AgentAttribute[] wayAgents = way.getAgents();
			for(int i = 0; i < wayAgents.Length; i++) {
				agents.put(wayAgents[i], instances.get(wayAgents[i].getName()));
			}
			PerformativeStructure structure = environment.getPerformativeStructure();
			string name = way.getSceneName();
			if(way is CreateNodeWay) {
				CreateNodeWay way2 = (CreateNodeWay) way;
				events.add(new DefaultCreateNodeEvent(environment.getConversation(), agents, name, way2.getNodeType(), way2.getNodeProperties()));		
			} else {
				// Type stays null when a MultipleProtocolNode declares zero types or more than
				// one.
				string type = null;
				ProtocolNode node = (ProtocolNode) structure.getNode(name);

				if(node is MultipleProtocolNode) {
					MultipleProtocolNode multpnode = (MultipleProtocolNode) node;
					List types = multpnode.getNodeTypes();
					if(types.size() == 1) {
						ProtocolNodeType nodeType = (ProtocolNodeType) types.get(0);
						type = nodeType.getName();
					}
				} else {
					type = PerformativeStructureEnvironment.getNodeType(node);
				}

				long[] ids = way.getConversationIds();
				for(int j2 = 0; j2 < ids.Length; j2++) {
					ConversationAttribute inst = environment.getNodeInstance(ids[j2], node.getName());
					// A new ConversationAttribute is built only when the environment does not
					// already hold this instance.
					if(inst == null) {
						inst = new ConversationAttribute(ids[j2], name, type, environment.getConversation().getPerformativeStructure());
					}
					events.add(new DefaultEnterAgentsEvent(environment.getConversation(), agents, inst));
				}
			}
		}

		/// <param name="agents"> Agents that move </param>
		/// <param name="way"> Movement of the agent </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void addEnvironmentAllInstances(Map agents, WayAttribute way) {
			for(Iterator it = agents.keySet().iterator(); it.hasNext(); ) {
				string name = (string) it.next();
				long conversationId = ((Long) agents.get(name)).longValue();
				WayAttribute[] movements = environment.movedWays(conversationId, name);
				for(int i = 0; i < movements.Length; i++) {
					if(java.lang.String.instancehelper_equals("ALL", movements[i].getDestination()) && java.lang.String.instancehelper_equals(way.getSceneName(), movements[i].getSceneName())) {
						// This copies the instance ids into the environment's own ways. Only the
						// first ALL way with a matching scene is updated for each agent.
						movements[i].addConversationIds(way.getConversationIds());
						break;
					}
				}
			}
		}




		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void askInstances(string[] scenes) {
			publisher.publish(new DefaultSceneInstancesEvent(scenes, environment.getConversation().getPerformativeStructure()));
		}


		/// <summary>
		/// Discards the pending scene instance queries, informing every agent
		/// waiting on them that its movement failed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void clearWaitInstances() {
			if(waitInstances != null) {
				if(!waitInstances.isEmpty()) {
					lock(waitInstances) {
						ConversationAttribute env_conversation;
						if(environment != null) {
							env_conversation = environment.getConversation();
						} else {
							env_conversation = new ConversationAttribute();
						}
						// The size is read once and entry 0 is removed on each pass, so every
						// entry present at the start is drained.
						int size = waitInstances.size();
						for(int i = 0; i < size; i++) {
							object[] vs = (object[]) waitInstances.remove(0);
							//this info we need it to construct the move to scenes event
							Map entries = (Map) vs[1];
							List ways = (List) vs[2];
							WayAttribute[] waysArray = (WayAttribute[]) ways.toArray(new WayAttribute[ways.size()]);

							if(entries != null && !entries.isEmpty()) {
								for(Iterator z = entries.keySet().iterator(); z.hasNext(); ) {
									string agentName = (string) z.next();
									// A fresh copy is made for each agent, so each failed event
									// keeps its own conversation identifier.
									env_conversation = new ConversationAttribute(env_conversation);
									env_conversation.setIdentifier(((Number) entries.get(agentName)).longValue());
									publisher.publish(new DefaultMoveToScenesFailedEvent(
											new DefaultMoveToScenesEvent(env_conversation, agentName, waysArray),
											new Reason(13)));
								}
								((Set) vs[0]).clear();
								entries.clear();
								ways.clear();
							}
						}
					}
				}
				// After this the list is null, which makes a second shutDown skip this method's
				// work.
				waitInstances = null;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TransitionManager(TransitionEnvironment environment, EInstitutionEventPublisher publisher) : this(environment) {
			this.publisher = publisher;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void informed(EInstitutionEvent @event) {
			if(logger.isDebugEnabled()) {

				logger.debug(properties.getValue("RECEIVED_EVENT") + "'" + @event + "'");
			}
			// CloseConversationEvent shuts the manager down once its last player has left.
			if(@event is CloseConversationEvent) {
				enableStopWhenCan();
			} else if(@event is JoinTransitionEvent) {
				informed((JoinTransitionEvent) @event);
			} else if(@event is EnterTransitionEvent) {
				informed((EnterTransitionEvent) @event);
			} else if(@event is MoveToScenesEvent) {
				informed((MoveToScenesEvent) @event);
			} else if(@event is CreateNodeFailedEvent) {
				informed((CreateNodeFailedEvent) @event);
			} else if(@event is CreatedSceneEvent) {
				informed((CreatedSceneEvent) @event);
			} else if(@event is CurrentSceneInstancesEvent) {
				informed((CurrentSceneInstancesEvent) @event);
			} else if(@event is EnteredAgentsEvent) {
				informed((EnteredAgentsEvent) @event);
			} else if(@event is EnterAgentsFailedEvent) {
				informed((EnterAgentsFailedEvent) @event);
			} else if(@event is FinishedConversationEvent) {
				informed((FinishedConversationEvent) @event);
			} else if(@event is FinishedPerformativeStructureEvent) {
				informed((FinishedPerformativeStructureEvent) @event);
			} else if(logger.isEnabledFor(Level.ERROR)) {

				logger.error(properties.getValue("UNEXPECTED_EVENT") + "'" + @event + "'");
			}
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString() {
			StringBuffer sb = new StringBuffer();
			sb.append("TransitionManager[");
			if(environment != null) {
				ConversationAttribute actual = environment.getConversation();
				if(actual == null) {
					sb.append(actual);
				} else {
					// The output is the identifier and name of each nested level, for example
					// "TransitionManager[5.scene.2.ps]".
					sb.append(actual.getIdentifier());
					sb.append(".");
					sb.append(actual.getName());
					actual = actual.getPerformativeStructure();
					while(actual != null) {
						sb.append(".");
						sb.append(actual.getIdentifier());
						sb.append(".");
						sb.append(actual.getName());
						actual = actual.getPerformativeStructure();
					}
				}
			}
			sb.append("]");
			return sb.toString();
		}


		/// <summary>
		/// When an Agent finishes a node (Conversation, PerformativeStructure, Scene)
		/// the manager disables (shutdowns) automatically. This is for automatic
		/// transitions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void enableStopWhenCan() {
			stopWhenCan = true;
			// If there are no players when this is enabled, the manager shuts down at once.
			// Otherwise it shuts down after the last exit is published.
			if(environment != null && !environment.hasPlayers()) {
				shutDown();
			}
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ConversationAttribute getConversation() {
			// This returns null once the manager has been shut down.
			if(environment != null) {
				return environment.getConversation();
			}
			return null;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setNormEngine(NormEngine normEngine) {
			environment.setNormEngine(normEngine);
		}
	}

}
