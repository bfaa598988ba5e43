using java.lang;
using System;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.controllers
{
	using es.quatavan.welvinia.melbevan.ameli.content;
	using es.quatavan.welvinia.melbevan.ameli.dummy.events;
	using es.quatavan.welvinia.melbevan.ameli.dummy.formatters;
	using es.quatavan.welvinia.melbevan.ameli.dummy.views;
	using es.quatavan.welvinia.melbevan.ameli.monitors.events;
	using es.quatavan.welvinia.melbevan.common.events;
	using org.jdom;
	using org.jdom.output;
	using java.io;
    using java.net;
    using java.util;
	
	/// <summary>Controller for an 'DummyAgent' MVC architecture.
	/// </summary>
    public class DummyAgentController : DefaultEventController
	{
		/// <summary>The 'DummyAgentView' object, that defines view in MVC architecture. </summary>
		protected internal DummyAgentView view;
		
		/// <summary>A different set of dialogs carried out by the 'DummyAgentController'. </summary>
		protected internal DialogFactory dialogs;
		
		/// <summary>A list of 'MELBEVANEvent' objects executed by the 'DummyAgent'. </summary>
		protected internal List events;

		/// <summary>Obtain a 'FederationStatus' from a 'JTree' model object or from a dialog.
		/// 
		/// </summary>
		/// <returns>  a 'FederationStatus'.
		/// </returns>
		protected internal virtual FederationStatus obtainFederation()
		{
			// The selected node is tried first, then the selected model, then a selection dialog;
			// a null result means the user cancelled, and every caller does nothing in that case.
			object model = view.getTreeView().getSelectedNode();
			if (model is FederationStatus)
			{
				return (FederationStatus) model;
			}
			model = view.getTreeView().getSelectedModel();
			if (model is FederationStatus)
			{
				return (FederationStatus) model;
			}
			return dialogs.showFederationSelection();
		}
		
		/// <summary>Obtain a 'EInstitutionStatus' from a 'JTree' model object or from a dialog.
		/// 
		/// </summary>
		/// <returns>  a 'EInstitutionStatus'.
		/// </returns>
		protected internal virtual EInstitutionStatus obtainEInstitution()
		{
			object model = view.getTreeView().getSelectedNode();
			if (model is EInstitutionStatus)
			{
				return (EInstitutionStatus) model;
			}
			model = view.getTreeView().getSelectedModel();
			if (model is EInstitutionStatus)
			{
				return (EInstitutionStatus) model;
			}
			return dialogs.showEInstitutionSelection();
		}
		
		/// <summary>Obtain a 'ProtocolStatus' from a 'JTree' model object or from a dialog.
		/// 
		/// </summary>
		/// <returns>  a 'ProtocolStatus'.
		/// </returns>
		protected internal virtual ProtocolStatus obtainProtocol()
		{
			object model = view.getTreeView().getSelectedNode();
			// A ProtocolStatus with no performative structure is skipped, because the actions that
			// use it read getPerformativeStructure().getConversation() and would otherwise fail.
			if (model is ProtocolStatus && ((ProtocolStatus) model).getPerformativeStructure() != null)
			{
				return (ProtocolStatus) model;
			}
			model = view.getTreeView().getSelectedModel();
			if (model is ProtocolStatus && ((ProtocolStatus) model).getPerformativeStructure() != null)
			{
				return (ProtocolStatus) model;
			}
			return dialogs.showProtocolSelection();
		}
		
		/// <summary>Obtain a 'TransitionStatus' from a 'JTree' model object or from a dialog.
		/// 
		/// </summary>
		/// <returns>  a 'TransitionStatus'.
		/// </returns>
		protected internal virtual TransitionStatus obtainTransition()
		{
			object model = view.getTreeView().getSelectedNode();
			if (model is TransitionStatus)
			{
				return (TransitionStatus) model;
			}
			model = view.getTreeView().getSelectedModel();
			if (model is TransitionStatus)
			{
				return (TransitionStatus) model;
			}
			return dialogs.showTransitionSelection();
		}
		
		/// <summary>Obtain a 'SceneStatus' from a 'JTree' model object or from a dialog.
		/// 
		/// </summary>
		/// <returns>  a 'SceneStatus'.
		/// </returns>
		protected internal virtual SceneStatus obtainScene()
		{
			object model = view.getTreeView().getSelectedNode();
			if (model is SceneStatus)
			{
				return (SceneStatus) model;
			}
			model = view.getTreeView().getSelectedModel();
			if (model is SceneStatus)
			{
				return (SceneStatus) model;
			}
			return dialogs.showSceneSelection();
		}
		
		/// <summary>Construct an 'DummyAgentMVC' object by 'DummyAgent' object.
		/// 
		/// </summary>
		/// <param name="dummy">the 'DummyAgent'.
		/// </param>
		public DummyAgentController(DummyAgent dummy):base(dummy)
		{
			view = new DummyAgentView(this);
			dialogs = new DialogFactory(this);
			// A synchronized list, because inform may add events from the agent's threads while
			// the GUI thread adds actions or saves.
			this.events = Collections.synchronizedList(new ArrayList(0));
		}
		
		/// <summary>The list of 'MELBEVANEvent' objects.
		/// 
		/// </summary>
		/// <returns>  the list of 'MELBEVANEvent' objects.
		/// </returns>
		public virtual List getEvents()
		{
			return this.events;
		}
		
		/// <summary>The 'DummyAgentView' object.
		/// 
		/// </summary>
		/// <returns>  the 'DummyAgentView' object.
		/// </returns>
		public virtual DummyAgentView getView()
		{
			return view;
		}

		/// <summary>The 'DialogFactory' object.
		/// 
		/// </summary>
		/// <returns>  the 'DialogFactory' object.
		/// </returns>
		public virtual DialogFactory getDialogs()
		{
			return dialogs;
		}

		/// <summary>Inform an MELBEVAN event to trigger actions regarding an 'DummyAgentController' object.
		/// 
		/// </summary>
		/// <param name="event">the 'MELBEVANEvent' which mensage is sent.
		/// </param>
		public override void  inform(MELBEVANEvent @event)
		{
			// The base class handles the event first; it is then logged and shown in the event
			// table, the same as actions sent from this controller.
			base.inform(@event);
			this.events.add(@event);
			view.getEventView().updateTable(@event);

            if (@event is CurrentPossibleMessagesEvent)
            {
                CurrentPossibleMessagesEvent evt = ((CurrentPossibleMessagesEvent)@event);
                SceneMessage[] messages = evt.getMessages();
                // A null or empty message array leaves the dialogs' message lists as they are.
                if (messages != null && messages.Length > 0)
                {
                    for (int i = 0; i < messages.Length; i++)
                    {
                        dialogs.updateMessages(messages[i]);
                    }
                }

            }
		}
		
		/// <summary>Records an adjusted action event in the list of events.
		/// 
		/// </summary>
		/// <param name="action">the 'MELBEVANActionEvent' to record.
		/// </param>
		public override void  informAdjusted(MELBEVANActionEvent action)
		{
			// Adjusted actions are only recorded, not shown in the event table; they still reach
			// the saved XML and the clone replay list.
			this.events.add(action);
		}
		
		/// <summary>To perform operators on a model object.
		/// 
		/// </summary>
		/// <param name="model">the model object.
		/// </param>
		protected internal override void  informModify(object model)
		{
			if (model is DummyAgent)
			{
				view.updateProperties();
			}
			object select = view.getTreeView().getSelectedModel();
			// The toolbar is refreshed when the changed object is the selection itself or the
			// direct parent of the selection, so that enabled actions follow state changes higher
			// in the tree.
			if (select == model || (select is FederationStatus && ((FederationStatus) select).getPlatform() == model) || (select is EInstitutionStatus && ((EInstitutionStatus) select).getFederation() == model) || (select is ConversationStatus && ((ConversationStatus) select).getPerformativeStructure() == model))
			{
				ActionsView actions = view.getActionsView(select);
				actions.updateToolBar(select);
			}
			// The tree is updated for every modified model, whether or not it matches the
			// selection.
			view.getTreeView().updateTree(model);
		}
		
		
		/// <summary>To perform the 'exit' action.
		/// 
		/// </summary>
		public virtual void  exit()
		{
			if (dialogs.showConfirmExit())
			{
				// This ends the whole JVM process, including any cloned agents running in it.
				java.lang.System.exit(0);
			}
		}
		
		/// <summary>To perform the 'open' action.
		/// 
		/// </summary>
		public virtual void  open()
		{
			File file = dialogs.showOpenFile();
			if (file != null)
			{
				// Loading runs on a FileLoader thread, so parsing a large file does not block the
				// GUI.
				FileLoader loader = new FileLoader(this, file);
				loader.start();
			}
		}
		
		/// <summary>To perform the 'save' action.
		/// 
		/// </summary>
		public virtual void  save()
		{
			File file = dialogs.showSaveFile();
			if (file != null)
			{
				try
				{
					XMLActionFormatter formatter = new XMLActionFormatter();
					// The whole event list is handed to the formatter, which decides which entries
					// become XML.
					Document document = formatter.toDocument(this.events);
					XMLOutputter outputter = new XMLOutputter(Format.getPrettyFormat());
					// The writer is closed only on success; an exception from formatting or output
					// goes to the error dialog instead.
					PrintWriter writer = new PrintWriter(new BufferedWriter(new FileWriter(file)), true);
					outputter.output(document, writer);
					writer.close();
				}
				catch (System.Exception e)
				{
					dialogs.showErrorWhenSave(file, e);
				}
			}
		}
		
		/// <summary>To perform the 'new' action. This creates a new dummy agent
		/// on the platform.
		/// </summary>
		public virtual void  newDummy()
		{
			string name = dialogs.showAskDummyName();
			if (name == null)
			{
				return;
			}
			DummyAgent dummyClon = new DummyAgent(this.dummy);
			dummyClon.setName(name);
			// Clearing the initial actions makes the new agent start empty instead of replaying
			// what it inherited from this agent.
			dummyClon.setInitialActions(null);
			dummyClon.start();
		}

		/// <summary>To perform the 'clone' action. This creates a clone
		/// of selected dummy agent on the platform.
		/// </summary>
		public virtual void  cloneDummy()
		{
			// Unlike newDummy, the clone keeps whatever initial actions the copy constructor
			// carries over from this agent.
			string name = dialogs.showAskDummyName();
			if (name == null)
			{
				return;
			}
			DummyAgent dummyClon = new DummyAgent(this.dummy);
			dummyClon.setName(name);
			// The clone is started before its actions are collected and replayed, so it is already
			// running when the replay thread hands it the recorded list.
			dummyClon.start();
			
			// collect all action events
			ArrayList list = new ArrayList();
			// The local shares the field's list object, so locking it takes the monitor that
			// Collections.synchronizedList uses; holding it for the whole size/get loop keeps
			// events added by inform on other threads from shifting indexes mid-scan.
			List events = this.events;
			lock (events)
			{
				int n = this.events.size();
				for (int i = 0; i < n; i++)
				{
					object @event = this.events.get(i);
					// Only action events are replayed; received events such as
					// CurrentPossibleMessagesEvent would make no sense sent again by the clone.
					if (@event is MELBEVANActionEvent)
					{
						list.add(@event);
					}
				}
			}
			
			// run in other thread to not block the GUI
			Thread thread = new CloneActionsThread(this, dummyClon, list);
			thread.start();
		}		
		
		/// <summary>To perform the 'enter platform' action.
		/// 
		/// </summary>
		public virtual void  enterPlatform()
		{
			EnterAgentPlatformEvent @event = new EnterAgentPlatformEvent();
			@event.setAgent(dialogs.showAskDummyName());
			
			// A null name means the name dialog was cancelled, and nothing is sent.
			if (@event.getAgent() != null)
			{
				// The platform name comes from the agent's platform status, not from the tree
				// selection.
				@event.setPlatform(this.dummy.getPlatformStatus().getName());
				
				this.events.add(@event);
				view.getEventView().updateTable(@event);
				this.dummy.getActionController().execute(@event);
			}
		}
		
		/// <summary>To perform the 'exit platform' action.
		/// 
		/// </summary>
		public virtual void  exitPlatform()
		{
			ExitAgentPlatformEvent @event = new ExitAgentPlatformEvent();
			@event.setAgent(this.dummy.getName());
			@event.setPlatform(this.dummy.getPlatformStatus().getName());
			
			this.events.add(@event);
			view.getEventView().updateTable(@event);
			this.dummy.getActionController().execute(@event);
		}
		
		/// <summary>To perform the 'ask federations' action.
		/// 
		/// </summary>
		public virtual void  askFederations()
		{
			AccessFederationsEvent @event = new AccessFederationsEvent();
			@event.setPlatform(this.dummy.getPlatformStatus().getName());
			
			this.events.add(@event);
			view.getEventView().updateTable(@event);
			this.dummy.getActionController().execute(@event);
		}
		
		/// <summary>To perform the 'enter federation' action.
		/// 
		/// </summary>
		public virtual void  enterFederation()
		{
			FederationStatus federation = obtainFederation();
			if (federation != null)
			{
				EnterAgentFederationEvent @event = new EnterAgentFederationEvent();
				@event.setPlatform(federation.getPlatform().getName());
				@event.setFederation(federation.getName());
				@event.setAgent(this.dummy.getName());
				
				this.events.add(@event);
				view.getEventView().updateTable(@event);
				this.dummy.getActionController().execute(@event);
			}
		}
		
		/// <summary>To perform the 'exit federation' action.
		/// 
		/// </summary>
		public virtual void  exitFederation()
		{
			FederationStatus federation = obtainFederation();
			if (federation != null)
			{
				ExitAgentFederationEvent @event = new ExitAgentFederationEvent();
				@event.setPlatform(federation.getPlatform().getName());
				@event.setFederation(federation.getName());
				@event.setAgent(this.dummy.getName());
				
				this.events.add(@event);
				view.getEventView().updateTable(@event);
				this.dummy.getActionController().execute(@event);
			}
		}
		
		/// <summary>To perform the 'ask e-institutions' action.
		/// 
		/// </summary>
		public virtual void  askEInstitutions()
		{
			FederationStatus federation = obtainFederation();
			if (federation != null)
			{
				AccessEInstitutionsEvent @event = new AccessEInstitutionsEvent();
				@event.setPlatform(federation.getPlatform().getName());
				@event.setFederation(federation.getName());
				
				this.events.add(@event);
				view.getEventView().updateTable(@event);
				this.dummy.getActionController().execute(@event);
			}
		}
		
		/// <summary>To perform the 'enter e-institution' action.
		/// 
		/// </summary>
		public virtual void  enterEInstitution()
		{
			EInstitutionStatus eInstitution = obtainEInstitution();
			if (eInstitution != null)
			{
				// A null role means the role dialog was cancelled; no entry event is built.
				string role = dialogs.showAskDummyRole(eInstitution);
				
				if (role != null)
				{
					EnterAgentEInstitutionEvent @event = new EnterAgentEInstitutionEvent();
					@event.setPlatform(eInstitution.getFederation().getPlatform().getName());
					@event.setFederation(eInstitution.getFederation().getName());
					@event.setEInstitution(eInstitution.getName());
					@event.setAgent(this.dummy.getName());
					@event.setRole(role);
					
					this.events.add(@event);
					view.getEventView().updateTable(@event);
					this.dummy.getActionController().execute(@event);
				}
			}
		}
		
		/// <summary>To perform the 'ask access transitions' action.
		/// 
		/// </summary>
		public virtual void  askAccessTransitions()
		{
			ProtocolStatus protocol = obtainProtocol();
			if (protocol != null)
			{
                AccessTransitionsEvent @event = new AccessTransitionsEvent(protocol.getPlatformName(), protocol.getFederationName(), protocol.getEInstitutionName(), protocol.getPerformativeStructure().getConversation(), protocol.getConversation());

				this.events.add(@event);
				view.getEventView().updateTable(@event);
				this.dummy.getActionController().execute(@event);
			}
		}
		
		/// <summary>To perform the 'ask access scenes' action.
		/// 
		/// </summary>
		public virtual void  askAccessScenes()
		{
			TransitionStatus transition = obtainTransition();
			if (transition != null)
			{
                AccessScenesEvent @event = new AccessScenesEvent(transition.getPlatformName(), transition.getFederationName(), transition.getEInstitutionName(), transition.getPerformativeStructure().getConversation(), transition.getConversation());

				this.events.add(@event);
				view.getEventView().updateTable(@event);
				this.dummy.getActionController().execute(@event);
			}
		}
		
		/// <summary>To perform the 'move to transition' action.
		/// 
		/// </summary>
		public virtual void  moveToTransition()
		{
			ProtocolStatus protocol = obtainProtocol();
			if (protocol != null)
			{
				ConversationAttribute transition = dialogs.showAccessTransitionSelection(protocol);
				if (transition != null)
				{
					// Passing null opens the agent editor with no agents already filled in; a null
					// result means it was cancelled.
					AgentAttribute[] agents = dialogs.showEditAgents(null);
					if (agents != null)
					{
						MoveToTransitionEvent @event = new MoveToTransitionEvent(protocol.getPlatformName(), protocol.getFederationName(), protocol.getEInstitutionName(), protocol.getPerformativeStructure().getConversation(), this.dummy.getName(), protocol.getConversation(), transition, agents);
						
						this.events.add(@event);
						view.getEventView().updateTable(@event);
						this.dummy.getActionController().execute(@event);
					}
				}
			}
		}

		/// <summary>To perform the 'join to transition' action.
		/// 
		/// </summary>
		public virtual void  joinToTransition()
		{
			ProtocolStatus protocol = obtainProtocol();
			if (protocol != null)
			{
				ConversationAttribute transition = dialogs.showAccessTransitionSelection(protocol);
				if (transition != null)
				{
					AgentAttribute[] agents = dialogs.showEditAgents(null);
					if (agents != null)
					{
						JoinToTransitionEvent @event = new JoinToTransitionEvent(protocol.getPlatformName(), protocol.getFederationName(), protocol.getEInstitutionName(), protocol.getPerformativeStructure().getConversation(), this.dummy.getName(), protocol.getConversation(), transition, agents);
						
						this.events.add(@event);
						view.getEventView().updateTable(@event);
						this.dummy.getActionController().execute(@event);
					}
				}
			}
		}

		/// <summary>To perform the 'exit scene' action.
		/// 
		/// </summary>
		public virtual void  exitScene()
		{
			SceneStatus scene = obtainScene();
			if (scene != null)
			{
                ExitSceneEvent @event = new ExitSceneEvent(scene.getPlatformName(), scene.getFederationName(), scene.getEInstitutionName(), scene.getPerformativeStructure().getConversation(), this.dummy.getName(), scene.getConversation());

				this.events.add(@event);
				view.getEventView().updateTable(@event);
				this.dummy.getActionController().execute(@event);
			}
		}
		
		/// <summary>To perform the 'stay & go' action.
		/// 
		/// </summary>
		public virtual void  stayAndGo()
		{
			SceneStatus scene = obtainScene();
			if (scene != null)
			{
                StayAndGoEvent @event = new StayAndGoEvent(scene.getPlatformName(), scene.getFederationName(), scene.getEInstitutionName(), scene.getPerformativeStructure().getConversation(), this.dummy.getName(), scene.getConversation());

				this.events.add(@event);
				view.getEventView().updateTable(@event);
				this.dummy.getActionController().execute(@event);
			}
		}
		
		/// <summary>To perform the 'illocute' action.
		/// 
		/// </summary>
		public virtual void  sayMessage()
		{
			SceneStatus scene = obtainScene();
			if (scene != null)
			{
				SceneMessage message = dialogs.showSceneMessageInput(scene);
				if (message != null)
				{
					// The scene's current state is sent with the message, so the message belongs
					// to the state the scene is in when it is sent.
					SayMessageEvent @event = new SayMessageEvent(scene.getPlatformName(), scene.getFederationName(), scene.getEInstitutionName(), scene.getPerformativeStructure().getConversation(), scene.getConversation(), scene.getState(), message);
					
					this.events.add(@event);
					view.getEventView().updateTable(@event);
					this.dummy.getActionController().execute(@event);
				}
			}
		}
		
		/// <summary>To perform the 'move to scenes' action.
		/// 
		/// </summary>
		public virtual void  moveToScenes()
		{
			TransitionStatus transition = obtainTransition();
			if (transition != null)
			{
				WayAttribute[] ways = dialogs.showAccessScenesSelection(transition);
				if (ways != null)
				{
					MoveToScenesEvent @event = new MoveToScenesEvent(transition.getPlatformName(), transition.getFederationName(), transition.getEInstitutionName(), transition.getPerformativeStructure().getConversation(), this.dummy.getName(), transition.getConversation(), ways);
					
					this.events.add(@event);
					view.getEventView().updateTable(@event);
					this.dummy.getActionController().execute(@event);
				}
			}
		}
		
		/// <summary>To perform the 'open connection' action.
		/// 
		/// </summary>
		public virtual void  openConnection()
		{
			bool toDo = false;
			if (this.dummy.isActive() && dialogs.showConfirmOpenConnection())
			{
				this.dummy.closeConnection();
				toDo = true;
			}
			else if (!this.dummy.isActive())
			{
				toDo = true;
			}
			
			if (toDo)
			{
				// A cancelled address dialog leaves the agent disconnected if the old connection
				// was already closed above.
				InetSocketAddress address = dialogs.showAskConnectionAddress();
				
				if (address != null)
				{
					this.dummy.setRemoteAddress(address);
					this.dummy.openConnection();
					view.updateProperties();
					view.getTreeView().updateTree(this.dummy);
				}
			}
		}
		
		/// <summary>To perform the 'close connection' action.
		/// 
		/// </summary>
		public virtual void  closeConnection()
		{
			if (this.dummy.isActive() && dialogs.showConfirmCloseConnection())
			{
				this.dummy.closeConnection();
				view.updateProperties();
				view.getTreeView().updateTree(this.dummy);
			}
		}
		
		/// <summary>To perform the 'restart' action.
		/// 
		/// </summary>
		public virtual void  restart()
		{
			if (dialogs.showConfirmRestart())
			{
				// The history is cleared before the agent restarts, so events raised during the
				// restart are not lost, and later saves and clones only hold actions from the new
				// session.
				this.events.clear();
				this.dummy.restart();
				view.updateProperties();
				view.getTreeView().setSelectedModel(this.dummy);
				view.getTreeView().updateTree(this.dummy);
				// The event view is rebuilt from the restarted agent, so rows from the old session
				// are dropped.
				view.getEventView().updateModel(this.dummy);
			}
		}


        /// <summary>To perform the 'possible messages' action.
        /// 
        /// </summary>
        public virtual void possibleMessages()
        {
            SceneStatus scene = this.obtainScene();
            if (scene != null)
            {
                PossibleMessagesEvent @event = new PossibleMessagesEvent(scene.getPlatformName(),
                    scene.getFederationName(), scene.getEInstitutionName(), scene.getPerformativeStructure().getConversation(),
                    scene.getConversation());

                this.events.add(@event);
                view.getEventView().updateTable(@event);
                this.dummy.getActionController().execute(@event);
            }
        }

		internal sealed class CloneActionsThread:Thread
		{
			internal CloneActionsThread(DummyAgentController enclosing, DummyAgent dummyClon, List list)
			{
				this.enclosing = enclosing;
				this.dummyClon = dummyClon;
				this.list = list;
			}

			internal DummyAgent dummyClon;
			internal List list;
			internal DummyAgentController enclosing;
			
			/// <summary>Executes the collected actions on the cloned agent. </summary>
			override public void  run()
			{
				this.dummyClon.getActionController().executeActions(list);
			}
		}
	}
}
