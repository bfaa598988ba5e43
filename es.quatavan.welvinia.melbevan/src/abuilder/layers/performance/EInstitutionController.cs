using System;
using org.apache.log4j;
using java.util;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.norms;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor;
using es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance
{
	/// <summary>
	/// Esta clase es la encargada de servir puente entre un agente BDI y la institución donde está el agente.
	/// Concretamente se especializa para gestionar los despliegues reglados por coreografias en AMELI.
	/// </summary>
	public class EInstitutionController : AgentInterface
	{
		/*---------- LOGGER ------------*/
		/**
		 * El log general de la clase.
		 */
		protected internal Logger logger;

		/*---------- ATRIBUTOS ------------*/
		/**
		 * La plataforma AMELI con la que interactua el agente. 
		 */
		protected internal EInstitutionInterface eInstitution;
		
		/**
		 * El EIAgentController que es el gestor general de todas las cuestiones del agente.
		 */
		protected internal EIAgentController agentController;
		
		/**
		 * Las performaces que están desplegadas en función de las conversaciones que está
		 * siguiendo el agente.
		 */
		// <ConversationAttribute, Performance>
		protected internal volatile Hashtable performances = new Hashtable(10);
				
		/**
		 * El controlador de todas las tareas.
		 */
		protected internal TaskController taskController;
		
		/** 
		 * El controlador de todas las escenas.
		 */
		protected internal SceneController sceneController;
		
		/** 
		 * El controlador de todas las transiciones.
		 */
		protected internal TransitionController transitionController;
		
		/**
		 * El nombre de la institución.
		 */
		protected internal string eInstitutionName;
		
		/** 
		 * La federación.
		 */
		protected internal string federation;
		
		/** 
		 * La plataforma.
		 */
		protected internal string platform;


		/**
		 * Un objeto del <code>EInstitutionController</code>.
		 */
		public EInstitutionController()
		{
		}

		/**
		 * Un objeto del <code>EInstitutionController</code>.
		 * @param agentController
		 */
		public EInstitutionController(EIAgentController agentController) : this()
		{
			this.agentController = agentController;
		}

		/**
		 * Indica el <code>EInstitutionInterface</code> con el que se va a relacionar el agente.
		 * @param eInstitution
		 */
		public virtual void setEInstitution(EInstitutionInterface eInstitution)
		{
			this.eInstitution = eInstitution;
			
			// The sub-controllers are rebuilt each time an institution is set. Performances
			// registered earlier keep references to the previous controllers.
			taskController = new TaskController(this);
			sceneController = new SceneController(this);
			transitionController = new TransitionController(this);
		}

		/**
		 * Indica que ya puede comenzar el juego.
		 */
		public virtual bool enteredEInstitution(string platform, string federation, string eInstitutionName, ConversationAttribute initial,
		                                string role, Task mainTask)
		{
			this.platform = platform;
			this.federation = federation;
			this.eInstitutionName = eInstitutionName;

			// The logger is created here and not in a constructor. Any method that logs before
			// enteredEInstitution runs would dereference a null logger. The name joins class,
			// agent, role, platform, federation and institution, for example
			// "...EInstitutionController.a1.buyer.p.f.inst".
			logger = Logger.getLogger(this.GetType().FullName + "." + agentController.agent.getName() + "." + role +
			                          "." + platform + "." + federation + "." + eInstitution);
			
			if (isMonitoring()) {
				informEnteredEInstitution(initial, role, mainTask);
			}
			
			return launchMain(mainTask, initial);
		}
		
		/**
		 * Indica si se están monitorizando los eventos.
		 * @return
		 */
		public virtual bool isMonitoring()
		{
			return (agentController != null && agentController.monitorController.isMonitoring);
		}
		
		/**
		 * Informa de que se ha entrado en la i-instituttion.
		 * @param initial
		 * @param role
		 * @param main
		 */
		protected internal virtual void informEnteredEInstitution(ConversationAttribute initial, string role, Task main)
		{
			// A single timestamp is shared by the institution entry and the initial scene entry,
			// so the monitor orders them as simultaneous.
			long now = java.lang.System.currentTimeMillis();
			
			// enteredEInstitution
			if (agentController.helper is EInstitutionHelper) {
				getMonitor().model.setActive(true);
			}
			
			getMonitor().addEvent(new EnteredAgentEInstitutionEvent(now, platform, federation, eInstitutionName, agentController.agent.getName()));
			
			EnteredSceneEvent entered = new EnteredSceneEvent(now, platform, federation, eInstitutionName,
			                         getPerformativeStructureOf(initial),
			                         agentController.agent.getName(), null, initial, role);			                                                     
			
			getMonitor().addEvent(entered);

			getMonitor().informChanged();
			
			// The main task model is added only once. If the same controller and task enter again,
			// the existing model is reused.
			MainTaskModel taskmodel = getMonitor().searchMainTaskModel(this, main);
			
			if (taskmodel == null) {
				taskmodel = new MainTaskModel(getMonitor().model, platform, federation, eInstitutionName);
				taskmodel.setPerformance(main);
				
				getMonitor().model.add(taskmodel);
				getMonitor().addModel(taskmodel);
				
				getMonitor().informChanged();
			}
		}
		
		/**
		 * Lanza una tarea del modelo de coreografías.
		 * @param main
		 * @param initial
		 */
		public virtual bool launchMain(Task main, ConversationAttribute initial)
		{
			// adding.
			if (main != null && initial != null) {
				// The main task owns the initial conversation before it is launched, so notices
				// arriving during launch can already be routed to it.
				performances.put(initial, main);
				main.setController(taskController);
				main.playingNodes.add(initial);
				
				// launched.
				try {
					main.setEIAgent(agentController.agent);
					
					if (isMonitoring()) {
						informAndDoLaunched(main, initial);
					} else {
						// Right after launch, the task is told it has left the initial scene with
						// no scene performance, which matches the monitored path.
						main.launched();
						
						main.exitedScene(initial, null);
					}
					
					return true;
				} catch (Exception e) {
					if (logger.isEnabledFor(Level.WARN)) {
						logger.warn("Can't launch the main task.", e);
					}
				}
			} else {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't add the main task.");
				}
			}
			
			return false;
		}
		
		/**
		 * Obtiene el monitor.
		 * @return
		 */
		public virtual MonitorController getMonitor()
		{
			if (isMonitoring()) {
				return agentController.monitorController;
			}
			
			return null;
		}
		
		/**
		 * Nos informa del PS si es que hay.
		 * @param conversation
		 * @return
		 */
		protected internal virtual ConversationAttribute getPerformativeStructureOf(ConversationAttribute conversation)
		{
			if (conversation == null) {
				return null;
			}
			
			return conversation.getPerformativeStructure();
		}

		/**
		 * Informa y lanza para monitorizar como se ha comenzado el programa.
		 * @param main
		 * @param initial
		 */
		protected internal virtual void informAndDoLaunched(Task main, ConversationAttribute initial)
		{
			// informar start a la perf-view
			PerformanceModel m = getMonitor().informStarted(main, this);					
				
			// Es reservado, pues no se espera respuesta del planificador.
			main.launched();
			
			getMonitor().informConsumed(m);
						
			// que se ha salido de la scene inicial
			m.addEvent(new ExitedSceneEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(initial), agentController.agent.getName(), initial));

			// The model is marked as consuming before the exit notice, so the monitor shows the
			// task busy while exitedScene runs.
			m.setConsuming(true);
			getMonitor().informChanged(m);
			
			// Es reservado, pues no se espera respuesta del planificador.
			main.exitedScene(initial, null);
			
			getMonitor().informConsumed(m);
		}

		
		/**
		 * Busca el performance de la conversación que es transición. Da un warning,
		 * si no encuentra nada.
		 * @param tran
		 * @return
		 */
		protected internal virtual TransitionPerf getTransitionPerf(ConversationAttribute tran)
		{
			try {
				// tiene que ser trancisión.
				return (TransitionPerf)performances.get(tran);
			} catch (InvalidCastException e) {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Unexpected performance.", e);
				}
			}
			
			return null;
		}
		
		/**
		 * Busca el performance de la conversación que es tarea. Da un warning,
		 * si no encuentra nada.
		 * @param conversation
		 * @return
		 */
		protected internal virtual Task getTask(ConversationAttribute conversation)
		{
			// Tiene que ser task.
			try {
				return (Task)performances.get(conversation);
			} catch (InvalidCastException e) {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Unexpected performance.", e);
				}
			}
			
			return null;
		}
		
		/**
		 * Busca el performance de la conversación que es escena. Da un warning,
		 * si no encuentra nada.
		 * @param scene
		 * @return
		 */
		protected internal virtual ScenePerf getScenePerf(ConversationAttribute scene)
		{
			// Tiene que ser escena.
			try {
				return (ScenePerf)performances.get(scene);
			} catch (InvalidCastException e) {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Unexpected performance.", e);
				}
			}
			
			return null;
		}

		/// <summary>
		/// Remueve playing nodes suponiendo que todos estan contenidos en la misma PS.
		/// </summary>
		/// <param name="performance"></param>
		/// <param name="parent"></param>
		private void removePlayingNodes(Task performance, ConversationAttribute parent)
		{
			// Matching nodes are collected first and removed in one removeAll call afterwards,
			// because removing while iterating playingNodes would break the iterator.
			var list = new ArrayList();
			
			Iterator it = performance.playingNodes.iterator();
			while (it.hasNext())
			{
				ConversationAttribute attr = (ConversationAttribute)it.next();
				if (attr.isInPerformativeStructure(parent))
				{
					list.add(attr);
				}
			}
			
			performance.playingNodes.removeAll(list);
		}

		/**
		 * Añade un performance al controller.
		 * @param performance
		 * @param conversation
		 * @return
		 */
		public virtual bool add(Task task, Performance performance, ConversationAttribute conversation)
		{
			if (performance == null || conversation == null) {
				return false;
			}
			
			// The entry for this conversation is overwritten if there is one, so the latest
			// performance added becomes its owner.
			performances.put(conversation, performance);
			
			if (performance is Task) {
				((Task)performance).playingNodes.add(conversation);
			}
			
			bool added = false;
			if (performance is ScenePerf) {
				((ScenePerf)performance).setController(sceneController);
				added = true;
			} else if (performance is TransitionPerf) {
				((TransitionPerf)performance).setController(transitionController);
				added = true;
			} else if (performance is Task) {
				((Task)performance).setController(taskController);
				added = true;
			}
			
			// The monitor is only told about performances of a known kind. For any other kind, the
			// map entry has already been made but the method returns false.
			if (added && isMonitoring()) {
				getMonitor().informAddedPerformance(task, performance, this);
			}

			return added;
		}
		
		/**
		 * Añade un performance al controller.
		 * @param performance
		 * @param conversation
		 * @return
		 */
		public virtual bool add(Task task, Task subTask, ConversationAttribute subPSInstance, ConversationAttribute initialInstance)
		{
			if (subTask == null || subPSInstance == null || initialInstance == null) {
				return false;
			}
			
			// The sub task owns both keys of the sub structure. The same keys are taken out of the
			// calling task's playing nodes, so no conversation is listed under two tasks at once.
			performances.put(subPSInstance, subTask);
			performances.put(initialInstance, subTask);
			
			// playing nodes
			subTask.playingNodes.add(subPSInstance);
			subTask.playingNodes.add(initialInstance);
			
			task.playingNodes.remove(subPSInstance);
			task.playingNodes.remove(initialInstance);
			
			subTask.setController(taskController);
			
			if (isMonitoring()) {
				getMonitor().informAddedPerformance(task, subTask, this);
			}
			
			return true;
		}

		/**
		 * Indica que se han obtenido las posibles escenas hacia las que se puede ir
		 * en este momento.
		 * @param from
		 * @param scenes
		 */
		public virtual void currentAccessScenes(ConversationAttribute from, WayAttribute[] ways)
		{
			TransitionPerf perf = getTransitionPerf(from);
			if (perf != null) {
				perf.currentAccessScenes(ways);
			} else {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the access scenes to a transition performance.");
				}
			}
		}
		
		/**
		 * Indica que se han obtenido el conjunto de transiciones simultáneas hacia las que se puede ir
		 * en este momento.
		 * @param from
		 * @param trans
		 */
		public virtual void currentAccessTransitions(ConversationAttribute from, ConversationAttribute[] transitions)
		{
			Task task = getTask(from);
			if (task != null) {
				task.currentAccessTransitions(from, transitions);
			} else {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the access transition to a task performance.");
				}
			}
		}

		/**
		 * Indica que se ha salido de la plataforma.
		 */
		public virtual void exitedEInstitution()
		{
			try {
				// informar de que se ha salido.
				if (isMonitoring()) {
					// When the helper is an EInstitutionHelper the monitor goes inactive;
					// otherwise it stays active.
					getMonitor().model.setActive(!(agentController.helper is EInstitutionHelper));
					getMonitor().addEvent(new ExitedAgentEInstitutionEvent(java.lang.System.currentTimeMillis(), platform,
					                                                federation, eInstitutionName, agentController.agent.getName()));
					getMonitor().informChanged();
				}
				
				// depende de si es un plataforma, desde donde se ha salido.
				if (agentController is PlatformController) {
					agentController.agent.exitedEInstitution(federation, eInstitutionName);
				}
				else if (agentController is FederationController) {
					agentController.agent.exitedEInstitution(eInstitutionName);
				}
				else if (agentController is EIAgentController) {
					agentController.agent.exitedEInstitution();
				}
				
				// Any performance still mapped at this point is reported but not cleared.
				if (!performances.isEmpty() && logger.isEnabledFor(Level.WARN)) {
					logger.warn("Existing alive 'performances' before exited of the eInstitution." + performances);
				}
			} catch (Exception e) {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform that the agent has left the eInstitution", e);
				}
			}
		}
		
		/**
		 * Indica la salida de una transición.
		 * @param from La conversación actual.
		 */
		public virtual void exitedTransition(ConversationAttribute from)
		{
			// A transition performance is finished here and its key is removed. After that, the
			// notice falls through to the transition's parent task, so the task is also told the
			// transition was left.
			object performance = performances.get(from);
			if (performance is TransitionPerf) {
				TransitionPerf transition = (TransitionPerf)performance;
				
				if (isMonitoring()) {
					PerformanceModel m = getMonitor().informNewEvent(
						new ExitedTransitionEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                          agentController.agent.getName(), from),
				        transition, this);
				
					transition.exited();
				
					getMonitor().informConsumed(m);
				
					// no se va al siguiente porque ya está conocido y se away.
					performances.remove(from);
					// inform planificador
					getMonitor().informFinished(transition, this);
				} else {
					transition.exited();
					
					performances.remove(from);
				}
							
				// mirar si es de una transición a transición en l-law.
				performance = transition.getParent();
			}
			
			if (performance is Task) {
				Task task = (Task)performance;
				
				task.playingNodes.remove(from);
				
				// notificación.
				if (isMonitoring()) {				
					PerformanceModel m = getMonitor().informNewEvent(
						new ExitedTransitionEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                          agentController.agent.getName(), from),
				        task, this);
					
					// informar a las task performance.
					task.exitedTransition(from);
					
					getMonitor().informConsumed(m);
				} else {					
					// informar a las task performance.
					task.exitedTransition(from);
				}
				
			} else {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the access scenes to a transition performance.");
				}
			}
		}
		
		/**
		 * Indica que se intenta mover el agente a una transition.
		 * @param from La conversación actual.
		 * @param to La transición hacia donde se quiere ir.
		 * @param agents Los agentes acompañantes.
		 */
		public virtual void movedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents)
		{
			Task task = getTask(from);
			if (task != null) {
				// performance
				performances.remove(from);
				performances.put(to, task);
				
				task.playingNodes.remove(from);
				task.playingNodes.add(to);
				
				// notificación.
				if (isMonitoring()) {
					PerformanceModel m = getMonitor().informNewEvent(
							new EnteredTransitionEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                                   agentController.agent.getName(), from, to, agents),
							task, this);
						
					task.enteredTransition(from, to, agents);
					
					getMonitor().informConsumed(m);
				} else {			
					task.enteredTransition(from, to, agents);
				}
				
			} else {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the move to transition to a task performance.");
				}
			}
		}
		
		/**
		 * Indica que ha fallado el intento de ir a una nueva transition.
		 * @param from La conversación actual.
		 * @param to La transición hacia donde se quiere ir.
		 * @param agents Los agentes acompañantes.
		 * @param reason El motivo del fallo.
		 */
		public virtual void moveToTransitionFailed(ConversationAttribute from, string to, AgentAttribute[] agents, Reason reason)
		{
			Task task = getTask(from);
			if (task != null) {
				if (isMonitoring()) {
					PerformanceModel m = getMonitor().informNewEvent(
						new MoveToTransitionFailedEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                                agentController.agent.getName(), from, new ConversationAttribute(0, to, null), agents, reason),
				        task, this);
				
					task.goTransitionFailed(from, to, agents, reason);
					
					getMonitor().informConsumed(m);
				} else {				
					task.goTransitionFailed(from, to, agents, reason);
				}
				
			} else {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the move to transition failed to a task performance.");
				}
			}
		}
		
		/**
		 * Indica que se han unido dos agentes más.
		 * @param from La conversación actual.
		 * @param to La transición hacia donde se quiere ir.
		 * @param agents Los agentes que se han unido, con incluido este agente.
		 */
		public virtual void joinedToTransition(ConversationAttribute from, ConversationAttribute to, AgentAttribute[] agents)
		{
			Task task = getTask(from);
			// This is read before the task is notified, so a transition performance registered for
			// 'to' is told about the join after the task.
			object performance = performances.get(to);
			if (task != null) {
				// new instance
				task.playingNodes.remove(from);
				
				// PM
				if (isMonitoring()) {
					EnteredTransitionEvent evn = new EnteredTransitionEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName,
					                          getPerformativeStructureOf(from),
					                          agentController.agent.getName(), from, to, agents);
					
					PerformanceModel m = getMonitor().informNewEvent(evn, task, this);
					
					task.joinedTransition(from, to, agents);
					
					getMonitor().informConsumed(m);
					
					// The same event is reported twice: first for the task, then for the
					// transition.
					if (performance is TransitionPerf) {
						TransitionPerf transition = (TransitionPerf)performance;
					
						m = getMonitor().informNewEvent(evn, transition, this);

						transition.joined(from, agents);
						
						getMonitor().informConsumed(m);
					}
				} else {					
					// modelo
					task.joinedTransition(from, to, agents);
			
					if (performance is TransitionPerf) {
						TransitionPerf transition = (TransitionPerf)performance;
						
						transition.joined(from, agents);
					}
				}
				
			} else {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the join to the task and transition performance.");
				}
			}
		}
		
		/**
		 * Indica que no se ha podido hacer un join en la transition.
		 * @param from La conversación actual.
		 * @param to La transición hacia donde se quiere ir.
		 * @param agents Los agentes involucrados.
		 * @param reason El motivo del fallo.
		 */
		public virtual void joinToTransitionFailed(ConversationAttribute from,
		                                   ConversationAttribute to, AgentAttribute[] agents, Reason reason)
		{
			Task task = getTask(from);
			if (task != null) {			
				// PM
				if (isMonitoring()) {					
					PerformanceModel m = getMonitor().informNewEvent(
						new MoveToTransitionFailedEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                                agentController.agent.getName(), from, to, agents, reason),
				        task, this);
					
					// modelo
					task.goTransitionFailed(from, to, agents, reason);
					
					getMonitor().informConsumed(m);
				} else {					
					// modelo
					task.goTransitionFailed(from, to, agents, reason);
				}
			} else {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the join failed to the task performance.");
				}
			}
		}

		/**
		 * Indica que se ha movido a otra escena.
		 * @param from La conversación actual.
		 * @param to La escena a la que ha cambiado.
		 * @param role El rol.
		 * @param state El estado.
		 * @param players Los otros jugadores.
		 */
		public virtual void movedToScene(ConversationAttribute from, ConversationAttribute to,
		                         string role, string state, AgentAttribute[] players)
		{
			object performance = performances.get(from);
			
			Task task = null;
			
			EnteredSceneEvent entered = null;
			// The event is built once and reported for both the transition and the task, so both
			// carry the same timestamp.
			if (isMonitoring()) {
				entered = new EnteredSceneEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                      agentController.agent.getName(), from, to, role);
			}
			
			if (performance is TransitionPerf) {
				// model.
				TransitionPerf transition = (TransitionPerf)performance;
				
				// monitor
				if (entered != null) {
					PerformanceModel m = getMonitor().informNewEvent(entered, transition, this);
				
					transition.enteredScene(to, role);
				
					getMonitor().informConsumed(m);
				} else {
					transition.enteredScene(to, role);
				}
				
				// TASK
				task = transition.getParent();
				
			} else if (performance is Task) {
				task = (Task)performance;
			}
			
			if (task != null) {
				// The new scene is keyed to the task and not to a scene performance. A scene
				// performance has to be registered separately through add before scene-level
				// notices reach it.
				performances.put(to, task);
				task.playingNodes.add(to);
				
				// scenedata
				AgentAttribute agent = new AgentAttribute(agentController.agent.getName(), role);
				SceneData data = new SceneData(agent, state, players);
				
				// model/view
				if (entered != null) {
					PerformanceModel m = getMonitor().informNewEvent(entered, task, this);
					
					task.enteredScene(from, to, data);
					
					getMonitor().informConsumed(m);
				}  else {					
					task.enteredScene(from, to, data);
				}
				
			} else {			
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the entered scenes to the task performance.");
				}
			}
		}
		
		/**
		 * Indica que ha fallado el intento de ir a una nueva escena.
		 * @param from La conversación actual.
		 * @param to La escena hacia donde se quiere ir.
		 * @param reason El motivo del fallo.
		 */
		public virtual void moveToScenesFailed(ConversationAttribute from, WayAttribute[] to, Reason reason)
		{
			object performance = performances.get(from);
			
			if (performance is TransitionPerf) {
				TransitionPerf transition = (TransitionPerf)performance;
				
				if (isMonitoring()) {					
					PerformanceModel m = getMonitor().informNewEvent(
						new MoveToScenesFailedEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                            agentController.agent.getName(), from, to, reason),
				        transition, this);
					
					transition.goScenesFailed(to, reason);
					
					getMonitor().informConsumed(m);
				} else {					
					transition.goScenesFailed(to, reason);
				}				
			} else if (performance is Task) {
				Task task = (Task)performance;
				
				if (isMonitoring()) {					
					PerformanceModel m = getMonitor().informNewEvent(
						new MoveToScenesFailedEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                            agentController.agent.getName(), from, to, reason),
				        task, this);
					
					task.goScenesFailed(from, to, reason);
					
					getMonitor().informConsumed(m);
				} else {					
					task.goScenesFailed(from, to, reason);
				}				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the go scenes failed to a performance.");
				}
			}
		}
		
		/**
		 * Indica que se ha alcanzado un estado que es vivible.
		 * @param from La conversación actual.
		 * @param state El estado.
		 */
		public virtual void currentSceneState(ConversationAttribute from, string state)
		{
			ScenePerf perf = getScenePerf(from);
			
			if (perf != null) {
				// The state is stored before the scene is notified, so readyToSay sees the new
				// state.
				perf.getStatus().setState(state);
				
				// model y view
				if (isMonitoring()) {				
					PerformanceModel m = getMonitor().informNewEvent(
						new SceneStateChangedEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName,
				                        from, state),
				        perf, this);
					
					perf.readyToSay();
					
					getMonitor().informConsumed(m);
				} else {					
					perf.readyToSay();
				}
				
			} else {			
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the ready to say to the scene performance.");
				}
			}
		}
		
		/**
		 * Indica que no se ha podido abandonar la escena por el motivo expresado en
		 * <code>reason</code>.
		 * @param reason El motivo del fallo.
		 */
		public virtual void exitSceneFailed(ConversationAttribute from, Reason reason)
		{
			ScenePerf perf = getScenePerf(from);
			if (perf != null) {				
				if (isMonitoring()) {				
					PerformanceModel m = getMonitor().informNewEvent(
						new ExitSceneFailedEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                         agentController.agent.getName(), from, reason),
				        perf, this);
					
					// informar de que no se ha podido.
					perf.exitFailed(reason);
					
					getMonitor().informConsumed(m);
				} else {					
					perf.exitFailed(reason);
				}
				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the exit failed to the scene performance.");
				}
			}
		}
		
		/**
		 * Indica que se ha salido de la escena.
		 */
		public virtual void exitedScene(ConversationAttribute from)
		{
			// The event carries no performative structure, unlike the other scene notices. It is
			// built before the lookup so the scene and its parent task share one timestamp.
			ExitedSceneEvent exited = null;
			if (isMonitoring()) {
				exited = new ExitedSceneEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, null,
				                      agentController.agent.getName(), from);

			}
			
			object performance = performances.get(from);
			if (performance is ScenePerf) {
				ScenePerf perf = (ScenePerf)performance;
				
				if (exited != null) {
					PerformanceModel m = getMonitor().informNewEvent(exited, perf, this);
				
					perf.exited();
					
					getMonitor().informConsumed(m);
					
					getMonitor().informFinished(perf, this);			
				} else {				
					perf.exited();
				}

				// Task performance.
				Task task = perf.getParent();
				if (task != null) {
					
					// The conversation key is handed back from the scene to its parent task. This
					// is what lets later notices for this conversation (transitions, timeouts)
					// find the task through getTask.
					performances.put(from, task);
					task.playingNodes.add(from);
					
					if (exited != null) {
						PerformanceModel m = getMonitor().informNewEvent(exited, task, this);

						task.exitedScene(from, perf);
						
						getMonitor().informConsumed(m);
					} else {						
						task.exitedScene(from, perf);
					}
					
				} else {					
					if (logger.isEnabledFor(Level.WARN)) {
						logger.warn("Can't inform of the exited scene to the task performance.");
					}
				}
				
			} else if (performance is Task) {
				Task task = (Task)performance;
				
				// A notice about a task-owned conversation removes it from playingNodes, but its
				// map entry is left in place.
				task.playingNodes.remove(from);
				
				if (exited != null) {
					PerformanceModel m = getMonitor().informNewEvent(exited, task, this);
				
					task.exitedScene(from, null);
					
					getMonitor().informConsumed(m);
				} else {					
					task.exitedScene(from, null);
				}
				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the exited of the final scene to the task.");
				}
			}
		}
		
		/**
		 * Indica que otro agente ha entrado en la escena.
		 * @param from La conversación actual.
		 * @param agent El otro agente.
		 */
		public virtual void enteredAgent(ConversationAttribute from, AgentAttribute agent)
		{
			ScenePerf perf = getScenePerf(from);
			
			if (perf != null) {
				perf.getStatus().add(agent);
				
				if (isMonitoring()) {
					PerformanceModel m = getMonitor().informNewEvent(
						new EnteredSceneEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                      agent.getName(), null, from, agent.getRole()),
				        perf, this);
				
					perf.entered(agent);
					
					getMonitor().informConsumed(m);
				} else {					
					perf.entered(agent);
				}
				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the enter agent to the scene performance.");
				}
			}
		}
		
		/**
		 * Indica que otro agente ha salido de la escena.
		 * @param from La conversación actual.
		 * @param agent El otro agente.
		 */
		public virtual void exitedAgent(ConversationAttribute from, AgentAttribute agent)
		{
			ScenePerf perf = getScenePerf(from);
			
			if (perf != null) {
				perf.getStatus().remove(agent);
				
				if (isMonitoring()) {
					PerformanceModel m = getMonitor().informNewEvent(
						new ExitedSceneEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                     agent.getName(), from),
				        perf, this);
				
					perf.exited(agent);
					
					getMonitor().informConsumed(m);
				} else {				
					perf.exited(agent);
				}
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the exit agent to the scene performance.");
				}
			}
		}

		/**
		 * Indica que otro participante ha dicho un mensaje.
		 * @param from La conversacion actual.
		 * @param msg El mensaje.
		 * @param source El estado fuente si os necesario del mensaje.
		 * @param target El estado destino si es necesario del mensaje.
		 */
		public virtual void receivedSceneMessage(ConversationAttribute from, SceneMessage msg, string source, string target)
		{
			ScenePerf perf = getScenePerf(from);
			
			if (perf != null) {
				// The scene status moves to the target state before the performance handles the
				// message. receivedSceneMessage, saidSceneMessage and sceneTimeout all do the
				// same.
				perf.getStatus().setState(target);
				
				if (isMonitoring()) {
					PerformanceModel m = getMonitor().informNewEvent(
						new SaidMessageEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                     from, target, msg),
				        perf, this);
				
					perf.received(msg);
					
					getMonitor().informConsumed(m);
				} else {					
					perf.received(msg);
				}
				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the received to the scene performance.");
				}
			}
		}
		
		/**
		 * Indica que se ha podido decir el mensaje deseado y el estado al que se avanza.
		 * @param from La conversación actual.
		 * @param msg El mensaje.
		 * @param source El estado fuente si os necesario del mensaje.
		 * @param target El estado destino si es necesario del mensaje.
		 */
		public virtual void saidSceneMessage(ConversationAttribute from, SceneMessage msg, string source, string target)
		{
			ScenePerf perf = getScenePerf(from);
			
			if (perf != null) {
				perf.getStatus().setState(target);
				
				if (isMonitoring()) {
					PerformanceModel m = getMonitor().informNewEvent(
						new SaidMessageEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                     from, target, msg),
				        perf, this);
				
					perf.said(msg);
					
					getMonitor().informConsumed(m);
				} else {					
					perf.said(msg);
				}
				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the said to the scene performance.");
				}
			}
		}
		
		/**
		 * Indica que no se ha podido decir el mensaje indicado.
		 * @param msg El mensaje que se quiso decir.
		 * @param reason El motivo que ha provocado el fallo al decir el mensaje.
		 */
		public virtual void saySceneMessageFailed(ConversationAttribute from, SceneMessage msg, Reason reason)
		{
			ScenePerf perf = getScenePerf(from);
			
			if (perf != null) {
				if (isMonitoring()) {
					// The state stays null when the scene has no status data yet.
					string state = null;
					
					SceneData d = perf.getStatus();
					if (d != null) {
						state = d.getState();
					}
					
					PerformanceModel m = getMonitor().informNewEvent(
						new SayMessageFailedEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                          from, state, msg, reason),
				        perf, this);
					
					perf.sayFailed(msg, reason);
					
					getMonitor().informConsumed(m);
				} else {					
					perf.sayFailed(msg, reason);
				}
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the say failed to the scene performance.");
				}
			}
		}

		/**
		 * Indica que la escena ha marcado un timeout al vivir 0 segundos 'desde-hasta'.
		 * @from La escena.
		 * @param state El estado actual.
		 */
		public virtual void sceneTimeout(ConversationAttribute from, string source, string target)
		{
			ScenePerf perf = getScenePerf(from);
			
			if (perf != null) {
				perf.getStatus().setState(target);
				
				if (isMonitoring()) {
					PerformanceModel m = getMonitor().informNewEvent(
						new SceneTimeoutEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                      from, target),
				        perf, this);
					
					perf.timeout();
					
					getMonitor().informConsumed(m);
				} else {					
					perf.timeout();
				}
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the timeout to the scene performance.");
				}
			}
		}

		/**
		 * Indica que ha fallado el go and stay.
		 * @param from La conversación actual.
		 * @param reason El motivo.
		 */
		public virtual void stayAndGoSceneFailed(ConversationAttribute from, Reason reason)
		{
			ScenePerf perf = getScenePerf(from);
			
			if (perf != null) {				
				if (isMonitoring()) {					
					PerformanceModel m = getMonitor().informNewEvent(
						new StayAndGoFailedEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                         agentController.agent.getName(), from, reason),
				        perf, this);
					
					perf.stayAndGoFailed(reason);
					
					getMonitor().informConsumed(m);
				} else {					
					perf.stayAndGoFailed(reason);
				}
				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the stay and go failed to the scene performance.");
				}
			}
		}
		
		/**
		 * Indica que se ha quedado en la escena participando, pero estaba previsto.
		 * @param from La conversación actual.
		 * @param goneScene La escena a la que se va a ir.
		 */
		public virtual void stayedAndGoneScene(ConversationAttribute from, ConversationAttribute goneScene)
		{
			ScenePerf perf = getScenePerf(from);
			
			if (perf != null) {
				StayedAndGoneEvent e = null;
				if (isMonitoring()) {
					e = new StayedAndGoneEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName, getPerformativeStructureOf(from),
				                               agentController.agent.getName(), from, goneScene);

					PerformanceModel m = getMonitor().informNewEvent(e, perf, this);
					
					perf.stayedAndGone();
					
					getMonitor().informConsumed(m);
				} else {
					perf.stayedAndGone();
				}
				
				Task parent = perf.getParent();
				
				if (parent != null) {					
					// The parent task becomes the owner of the scene the agent went on to. The key
					// 'from' still maps to the scene performance, because the agent stays there.
					performances.put(goneScene, parent);
					parent.playingNodes.add(goneScene);
					
					if (e != null) {
						PerformanceModel m = getMonitor().informNewEvent(e, parent, this);
						
						parent.exitedScene(goneScene, perf);
						
						getMonitor().informConsumed(m);
					} else {						
						parent.exitedScene(goneScene, perf);
					}
					
				} else {					
					if (logger.isEnabledFor(Level.WARN)) {
						logger.warn("Can't inform of the stayed and gone to the task performance.");
					}
				}
				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the stayed and gone to the scene performance.");
				}
			}
		}
		
		/**
		 * Indica que se ha calculado los posibles mensajes a decir.
		 * @param messages Los mensajes que se pueden decir.
		 */
		public virtual void currentPossibleMessages(ConversationAttribute from, SceneMessage[] messages)
		{
			ScenePerf perf = getScenePerf(from);
			
			if (perf != null) {
				perf.currentPossibleMessages(messages);
			} else {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the possible messages to say.");
				}
			}
		}
		
		/**
		 * Indica que se ha ido a una sub performativa estructura, donde su estado inicial se
		 * pasa en <code>initialNodeInstance</code>. Además tambien se indica el rol que se desempeña en
		 * la sub performativa estructura y los agentes que hay.
		 * @param from La conversación actual.
		 * @param to La nueva PS.
		 * @param initialNodeInstance El nodo inicial de la nueva PS.
		 * @param role El rol que se desempeña en la nueva PS.
		 * @param players Los otros jugadores.
		 */
		public virtual void movedToSubPerformativeStructure(
		        ConversationAttribute from, ConversationAttribute to,
		        ConversationAttribute initialNodeInstance,
		        string role, AgentAttribute[] players)
		{
			TransitionPerf perf = getTransitionPerf(from);
			
			if (perf != null) {
				EnteredAgentPerformativeStructureEvent e = null;
				if (isMonitoring()) {
					e = new EnteredAgentPerformativeStructureEvent(java.lang.System.currentTimeMillis(), platform,
					                                 federation, eInstitutionName, getPerformativeStructureOf(initialNodeInstance),
					                                 agentController.agent.getName());
					
					PerformanceModel m = getMonitor().informNewEvent(e, perf, this);
					
					perf.enteredSubPerformativeStructure(to, role);
					
					getMonitor().informConsumed(m);
				} else {					
					perf.enteredSubPerformativeStructure(to, role);
				}
				
				Task parent = perf.getParent();
				
				if (parent != null) {
					// Both the new structure and its initial node are mapped to the parent task.
					// Later notices can arrive keyed by either one, and both are also recorded as
					// playing nodes.
					performances.put(to, parent);
					performances.put(initialNodeInstance, parent);
					parent.playingNodes.add(to);
					parent.playingNodes.add(initialNodeInstance);
					
					AgentAttribute player = new AgentAttribute(agentController.agent.getName(), role);
					SceneData d = new SceneData(player, null, players);
					
					if (e != null) {
						PerformanceModel m = getMonitor().informNewEvent(e, parent, this);
						
						parent.enteredSubPerformativeStructure(from, to, initialNodeInstance, d);
						
						getMonitor().informConsumed(m);
					} else {						
						parent.enteredSubPerformativeStructure(from, to, initialNodeInstance, d);
					}
				} else {					
					if (logger.isEnabledFor(Level.WARN)) {
						logger.warn("Can't inform of the entered scenes to the task performance.");
					}
				}
				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the entered scenes to the transition performance.");
				}
			}
		}
		
		/**
		 * Indica que se ha salido de una sub performativa estructura hacia <code>to</code>.
		 * Además tambien se indica el rol que se desempeña y los agentes que hay.
		 * @param from La conversación actual.
		 * @param to La conversación a la que se sale.
		 * @param role El rol que se desempeña.
		 * @param players Los otros jugadores.
		 */
		public virtual void exitedSubPerformativeStructure(
		        ConversationAttribute from, ConversationAttribute to,
		        string role, AgentAttribute[] players)
		{
			TransitionPerf perf = getTransitionPerf(from);
			
			if (perf != null) {
				ExitedAgentPerformativeStructureEvent e = null;
				if (isMonitoring()) {
					e = new ExitedAgentPerformativeStructureEvent(java.lang.System.currentTimeMillis(), platform,
					                                federation, eInstitutionName, getPerformativeStructureOf(from),
					                                agentController.agent.getName());
					
					PerformanceModel m = getMonitor().informNewEvent(e, perf, this);

					perf.exitedSubPerformativeStructure(to, role);
					
					getMonitor().informConsumed(m);
				} else {					
					perf.exitedSubPerformativeStructure(to, role);
				}

				Task parent = perf.getParent();
				
				if (parent != null) {
					// On leaving a sub structure, the parent task takes over the enclosing
					// structure of 'to' rather than 'to' itself. 'to' is then taken out of its
					// playing nodes, while the map entry for 'to' stays.
					performances.put(to.getPerformativeStructure(), parent);
					parent.playingNodes.add(to.getPerformativeStructure());
					parent.playingNodes.remove(to);
					
					AgentAttribute player = new AgentAttribute(agentController.agent.getName(), role);
					SceneData d = new SceneData(player, null, players);
					
					if (e != null) {
						PerformanceModel m = getMonitor().informNewEvent(e, parent, this);
						
						parent.exitedSubPerformativeStructure(from, to, d);
						
						getMonitor().informConsumed(m);
					} else {						
						parent.exitedSubPerformativeStructure(from, to, d);
					}
				} else {					
					if (logger.isEnabledFor(Level.WARN)) {
						logger.warn("Can't inform of the exited of a sub PS to the task performance.");
					}
				}
				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the exited of a sub PS to the transition performance.");
				}
			}
		}

		/**
		 * Indica que la escena [Escena] ha marcado un timeout al vivir
		 * 			   'desdeO-hastaO' segundos. Esta condición comporta establecer la
		 * 				transición que suceda a los 'XXX' segundos apropiada.
		 * Utilización: nodo terminal con id [Escena] que ha vivido su tiempo.
		 * @param from La escena.
		 */
		public virtual void sceneNodeTimeout(ConversationAttribute from)
		{
			SceneNodeTimeoutEvent exited = null;
			if (isMonitoring()) {
				// This reads from.getPerformativeStructure() directly, so 'from' must not be null
				// here, even when monitoring is off.
				exited = new SceneNodeTimeoutEvent(java.lang.System.currentTimeMillis(), platform, federation, eInstitutionName,
				                           from.getPerformativeStructure(),
				                           agentController.agent.getName(), from);
			}
			
			object performance = performances.get(from);
			if (performance is ScenePerf) {
				ScenePerf perf = (ScenePerf)performance;
				
				if (exited != null) {
					PerformanceModel m = getMonitor().informNewEvent(exited, perf, this);
                                
					// The scene is closed through exitedByTimeout whether or not monitoring
					// is on.
					perf.exitedByTimeout();
					
					getMonitor().informConsumed(m);
					
					getMonitor().informFinished(perf, this);			
				} else {				
					perf.exitedByTimeout();
				}

				// Task performance.
				Task task = perf.getParent();
				if (task != null) {
					// As in exitedScene, the scene's key passes back to the parent task so that
					// later notices about this conversation reach it.
					performances.put(from, task);
					task.playingNodes.add(from);
					
					if (exited != null) {
						PerformanceModel m = getMonitor().informNewEvent(exited, task, this);
						
						task.exitedScene(from, perf);
						
						getMonitor().informConsumed(m);
					} else {						
						task.exitedScene(from, perf);
					}
					
				} else {					
					if (logger.isEnabledFor(Level.WARN)) {
						logger.warn("Can't inform of the exited scene to the task performance.");
					}
				}
				
			} else if (performance is Task) {
				Task task = (Task)performance;
				
				task.playingNodes.remove(from);
				
				if (exited != null) {
					PerformanceModel m = getMonitor().informNewEvent(exited, task, this);
					
					task.exitedScene(from, null);
					
					getMonitor().informConsumed(m);
				} else {					
					task.exitedScene(from, null);
				}
				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the exited of the final scene to the task.");
				}
			}
		}

		/**
		 * Indica que el sub pse [SubPSE] marcado con el 'id' su tiempo ha muerto.
		 * @param from El sub pse.
		 * @param role El rol que desempeñaba el agente se la sub PS.
		 */
		public virtual void subPerformativeStructureNodeTimeout(ConversationAttribute from, string role)
		{
			SubPerformativeStructureNodeTimeoutEvent e = null;
			if (isMonitoring()) {
				// The event is built once and reused for every performance that gets finished, so
				// all of them share one timestamp.
				e = new SubPerformativeStructureNodeTimeoutEvent(java.lang.System.currentTimeMillis(), platform,
				                                 federation, eInstitutionName, from.getPerformativeStructure(),
				                                 agentController.agent.getName(), from, role);

			}
			
			// Si estos son timeout, quiere decir que hay que finalizar la ejecuccion de ella y continuar
			// como una excepcion en lo planificadores devolviendo el control.
			lock (performances)
			{
				// Every conversation inside the timed-out structure is dropped from the map here.
				// The removal goes through the iterator so the loop can continue over the same key
				// set. The lock is on the table itself, so other code that locks the same object
				// cannot change it during the sweep.
				var it = performances.keySet().iterator();
				while (it.hasNext()) {
					ConversationAttribute conv = (ConversationAttribute)it.next();
					
					if (conv.isInPerformativeStructure(from)) {
						// Lo quita, pues es invalida.
						Performance perf = (Performance)performances.get(conv);
						it.remove();
						
						if (perf is Task) {
							Task playing = (Task)perf;
							// A task can still list nodes of the dead structure in playingNodes
							// even after its map key is gone. This strips those nodes so the task
							// does not keep playing conversations that no longer exist.
							removePlayingNodes(playing, from);
						}

						// Modifica su estado
						if (e != null) {
							PerformanceModel m = getMonitor().informNewEvent(e, perf, this);
							
							perf.finishedByTimeout(from, role);
							
							getMonitor().informConsumed(m);
						} else {							
							perf.finishedByTimeout(from, role);
						}
						
					}
				}
				
			}
			
			// This lookup runs after the sweep, so it only finds a task when the structure's own
			// conversation lies outside it. That key is left in place because
			// isInPerformativeStructure returned false for it.
			Task task = getTask(from);
			if (task != null) {
				// Quitar las conversacioens.
				removePlayingNodes(task, from);
				
				if (e != null) {
					PerformanceModel m = getMonitor().informNewEvent(e, task, this);
				
					task.timeoutSubPerformativeStructure(from, role);
					
					getMonitor().informConsumed(m);
				} else {					
					task.timeoutSubPerformativeStructure(from, role);
				}
				
			} else {				
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform of the timeout in the performative structure '" + from + "' to the task.");
				}
			}
		}
		
		/**
		 * Indica que se ha añadido una nueva posición normativa al câmbio.
		 * @param position
		 */
		public virtual void normativePositionAdded(NormativePosition position)
		{
			try {
				if (isMonitoring()) {
					getMonitor().addEvent(new NormativePositionAddedEvent(position));
					getMonitor().informChanged();
				}
				
				// The agent is told even when monitoring is off. A failure in either step is only
				// logged.
				agentController.agent.normativePositionAdded(position);
			} catch (Exception e) {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform that a normative position has been added.", e);
				}
			}
		}
		
		/**
		 * Indica que se ha eliminado una posición normativa.
		 * @param position
		 */
		public virtual void normativePositionRemoved(NormativePosition position)
		{
			try {
				if (isMonitoring()) {
					getMonitor().addEvent(new NormativePositionRemovedEvent(position));
					getMonitor().informChanged();
				}
				
				// As with additions, a failure while notifying the monitor or the agent is only
				// logged.
				agentController.agent.normativePositionRemoved(position);
			} catch (Exception e) {
				if (logger.isEnabledFor(Level.WARN)) {
					logger.warn("Can't inform that a normative position has been removed.", e);
				}
			}
		}

    }
}
