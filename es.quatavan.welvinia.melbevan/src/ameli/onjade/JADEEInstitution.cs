namespace es.quatavan.welvinia.melbevan.ameli.onjade
{
	using AgentInterface = es.quatavan.welvinia.melbevan.ameli.kernel.AgentInterface;
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using AgentConjunction = es.quatavan.welvinia.melbevan.common.model.AgentConjunction;
	using AgentTypeImpl = es.quatavan.welvinia.melbevan.common.model.impl.AgentTypeImpl;
	using AgentVariable = es.quatavan.welvinia.melbevan.common.model.AgentVariable;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using EInstitutionInterface = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface;
	using InitialNode = es.quatavan.welvinia.melbevan.common.model.InitialNode;
	using FinalNode = es.quatavan.welvinia.melbevan.common.model.FinalNode;
	using MonitorManager = es.quatavan.welvinia.melbevan.ameli.kernel.MonitorManager;
	using EInstitutionManager = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionManager;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using PerformativeStructure = es.quatavan.welvinia.melbevan.common.model.PerformativeStructure;
	using PerformativeStructureArc = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureArc;
	using PerformativeStructureEnvironment = es.quatavan.welvinia.melbevan.ameli.kernel.PerformativeStructureEnvironment;
	using PerformativeStructureNode = es.quatavan.welvinia.melbevan.common.model.PerformativeStructureNode;
	using RoleTypeImpl = es.quatavan.welvinia.melbevan.common.model.impl.RoleTypeImpl;

	/// <summary>
	/// Specific local implementation of the JADE service, which uses local agents to provide and EInstitution service
	/// to the JADEE Platform.
	/// </summary>
	public class JADEEInstitution : DefaultJADEEInstitution
	{
		/// <summary>
		/// Built by startManagers and cleared by stopManagers; every reader of this field treats
		/// null as "no players, no nodes, no entry".
		/// </summary>
		protected internal EInstitutionManager manager;
		/// <summary>
		/// Created only by startManagers when at least one monitor is registered, and cleared again
		/// by stopManagers.
		/// </summary>
		protected internal MonitorManager monitorManager;

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public JADEEInstitution() : base()
		{
		}

		/*
		 * JADEES RELATIVE METHODS
		 */

		/// <summary>
		/// Stops the eInstitution managers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		virtual protected internal void stopManagers()
		{
			// Each manager is stopped, shut down and nulled in that order, so a second call finds
			// nulls and does nothing.
			if (manager != null)
			{
				manager.stop();
				manager.shutDown();
				manager = null;
			}
			if (monitorManager != null)
			{
				monitorManager.clear();
				monitorManager.shutDown();
				monitorManager = null;
			}
		}

		/// <summary>
		/// Starts the eInstitution managers, if any. Return if the managers have been started.
		/// </summary>
		/// <returns> If the managers have been started. </returns>
		virtual protected internal bool startManagers()
		{
			// Without a model there is nothing to run, so the start fails before any manager or
			// monitor is created.
			if (model == null)
			{
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
				{
					logger.warn("Can't start the managers without an eInstitution specification.");
				}
				return false;
			}
			// The result is ignored here; start already holds the service and checks it for null.
			getService();
			// No monitor manager is built when there are no monitors; add and remove then only
			// update the base list.
			if (!monitors.isEmpty())
			{
				monitorManager = new es.quatavan.welvinia.melbevan.ameli.onevents.MonitorManager(events);
				monitorManager.startInformer();
			}
			manager = new es.quatavan.welvinia.melbevan.ameli.onevents.EInstitutionManager(this, events);
			buildAndSetNormEngine(manager);
			if (!manager.start())
			{
				if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
				{
					logger.warn("Can't start the eInstitution manager.");
				}
				return false;
			}
			// The monitors are told of the start once the manager knows the initial and final
			// scenes.
			if (monitorManager != null)
			{
				startMonitors();
			}
			return true;
		}

		/// <summary>
		/// Starts local agents. Return if agents have been started.
		/// </summary>
		/// <returns> If agents have been started. </returns>
		public override bool start()
		{
			DefaultSynchronizer synchronizer1 = getSynchronizer();
			JADEService service = getService();
			// The managers start before synchronisation, so they are ready by the time the service
			// is announced.
			if (!running && service != null && synchronizer1 != null && startManagers())
			{
				// A false result from synchronize means success here; only then is the institution
				// marked running.
				if (synchronizer1.synchronize(service.getAID(), service.getURI()) == false)
				{
					running = true;
					if (monitorManager != null)
					{
						monitorManager.activeMonitorManager();
					}
					return true;
				}
				// Synchronisation failed, so the managers just started are torn down and the
				// institution stays stopped.
				stopManagers();
			}
			return false;
		}

		/// <summary>
		/// Starts monitors.
		/// </summary>
		override protected internal void startMonitors()
		{
			if (monitorManager != null)
			{
				// The monitor list is locked for the whole copy so that it cannot change while it
				// is indexed.
				lock (monitors)
				{
					int size1 = this.monitors.size();
					for (int i = 0; i < size1; i++)
					{
						object element1 = this.monitors.get(i);
						// Only EInstitutionMonitor entries are handed to the monitor manager;
						// other entries are skipped.
						if (element1 is EInstitutionMonitor)
						{
							monitorManager.add((EInstitutionMonitor) element1);
						}
					}
				}
			}
			base.startMonitors();
		}

		/// <summary>
		/// Ends local agents. Return if the agent have been ended.
		/// </summary>
		/// <returns> If agents have been ended. </returns>
		public override bool stop()
		{
			if (base.stop())
			{
				DefaultSynchronizer synchronizer1 = getSynchronizer();
				// The URI is null here, while start passes the service URI; this is the stop
				// counterpart of start.
				if (synchronizer1.synchronize(service.getAID(), null) == false)
				{
					running = false;
					// Managers are stopped on another thread, which waits until isRunning reports
					// false before tearing them down.
					new ManagerStopper(this).start();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Resets the service interface state, ending the current conversation and returning to the initial state.
		/// Any scene state loaded is also reset, and any existing player profiles are removed.
		/// </summary>
		public override void reset()
		{
			base.reset();
			// Runs after the base reset, so any manager state is discarded once the base state has
			// been cleared.
			stopManagers();
		}


		/// <summary>
		/// Retrieves the list of currently active agent player profiles. </summary>
		/// <returns> The set of existing player profile names returned. </returns>
		public override string[] getPlayers()
		{
			if (manager == null)
			{
				// Without a manager this returns an empty array, never null.
				return new string[0];
			}
			return manager.getPlayers();
		}

		/// <summary>
		/// Tests if there exists an agent profile with the specified name. </summary>
		/// <param name="name"> The profile name to search for. </param>
		/// <returns> True if the agent profile exists, false otherwise.  </returns>
		public override bool isPlaying(string name)
		{
			if (manager == null)
			{
				return false;
			}
			return manager.isPlayer(name);
		}


		/// <summary>
		/// Called to create an AgentServices instance. </summary>
		/// <param name="agent"> The agent. </param>
		/// <param name="profile"> The agent profile. </param>
		/// <returns> The created AgentServices instance. </returns>
		public override EInstitutionInterface enter(AgentInterface agent, AgentAttribute profile)
		{
			if (running && manager != null)
			{
				return manager.enter(agent, profile);
			}
			return null;
		}

		/// <summary>
		/// Retrieves a node representing the initial node in the structure. </summary>
		/// <returns> A node representing the initial node in the structure. </returns>
		public override ConversationAttribute getInitialNode()
		{
			if (manager == null || manager.getInitial() == null)
			{
				return null;
			}
			// A clone is returned so callers cannot change the manager's own node.
			return (ConversationAttribute) manager.getInitial().clone();
		}

		/// <summary>
		/// Retrieves a node that represents the output node in the structure. </summary>
		/// <returns> A node representing the output node in the structure. </returns>
		public override ConversationAttribute getFinalNode()
		{
			if (manager == null || manager.getOutput() == null)
			{
				return null;
			}
			return (ConversationAttribute) manager.getOutput().clone();
		}

		/// <summary>
		/// Adds the specified monitor for this eInstitution. Return if the monitor has been added.
		/// </summary>
		/// <param name="monitor"> The monitor to add. </param>
		/// <returns> If the monitor has been added. </returns>
		public override bool add(EInstitutionMonitor monitor)
		{
			// The monitor manager is updated only when the base list really changed, so duplicates
			// are not added twice.
			if (!base.add(monitor))
			{
				return false;
			}
			if (monitorManager != null)
			{
				monitorManager.add(monitor);
			}
			return true;
		}

		/// <summary>
		/// Removes the specified monitor of this eInstitution. Return if the monitor has been removed.
		/// </summary>
		/// <param name="monitor"> The monitor to remove. </param>
		/// <returns> If the monitor has been removed. </returns>
		public override bool remove(EInstitutionMonitor monitor)
		{
			if (!base.remove(monitor))
			{
				return false;
			}
			if (monitorManager != null)
			{
				monitorManager.remove(monitor);
			}
			return true;
		}

		/*
		* INHERIT FROM JADEE INSTITUTION
		*/

		/// <summary>
		/// Tests if the institution is stopping.
		/// </summary>
		public override bool isClosing()
		{
			// Closing means no longer running while agents are still playing; once the last player
			// leaves, this becomes false.
			return isRunning() == false && manager != null && manager.hasPlayers();
		}
	}

}
