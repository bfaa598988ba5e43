namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	using System;

	using java.awt;
	using java.awt.@event;
	using java.io;
	using java.net;
	using java.util;

	using javax.swing;

	using es.quatavan.welvinia.melbevan.ameli.dummy.controllers;


	/// <summary>
	/// Window listener that asks the controller to exit when the frame is closing </summary>
	internal sealed class CloseFrameWindowAdapter : java.awt.@event.WindowAdapter
	{
		internal DummyAgentView view;

		internal CloseFrameWindowAdapter(DummyAgentView view)
		{
			this.view = view;
		}

		/// <summary>
		/// Closing the frame is handed to the controller's exit, which decides what happens next.
		/// </summary>
		public override void windowClosing(WindowEvent _)
		{
			view.controller.exit();
		}
	}


	public class DialogFactory : DefaultView
	{
		protected internal WayAttributeTableView waysTable;

		protected internal SceneMessageInputDialog sceneMessageDialog;

		/// <summary>
		/// Shows an error when an interaction file is unable to be opened </summary>
		/// <param name="file"> The file that should be opened </param>
		/// <param name="throwable"> The Exception that has produced the problem </param>
		public virtual void showErrorWhenOpen(File file, Exception throwable)
		{
			JOptionPane.showMessageDialog(controller.getView().getFrame(), properties.getValue("OPEN_ERROR", new object[]{file, throwable}), properties.getValue("OPEN_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
		}

		/// <summary>
		/// Shows an error when an interaction file is unable to be loaded and parsed </summary>
		/// <param name="file"> The file that is being loaded and parsed </param>
		/// <param name="throwable"> The Exception that has produced the problem </param>
		public virtual void showErrorWhenExecuting(File file, Exception throwable)
		{
			JOptionPane.showMessageDialog(controller.getView().getFrame(), properties.getValue("EXECUTING_ERROR", new object[]{file, throwable}), properties.getValue("EXECUTING_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
		}

		public DialogFactory(DummyAgentController controller) : base(controller)
		{
			DialogFactory _ = this;
			waysTable = null;
			sceneMessageDialog = null;
		}



		/// <summary>
		/// Updates the internal table </summary>
		public virtual void updateMessages(content.SceneMessage message)
		{
			// Unlike showSceneMessageInput, this path also calls buildComponents, because a table
			// update needs the components to exist.
			if (sceneMessageDialog == null)
			{
				sceneMessageDialog = new SceneMessageInputDialog();
				sceneMessageDialog.buildComponents();
			}
			sceneMessageDialog.updateTable(message);
		}

		/// <summary>
		/// Shows a dialog asking for exit confirmation </summary>
		/// <returns> A boolean value, true if exit has been confirmed, false if not </returns>
		public virtual bool showConfirmExit()
		{
			int res = JOptionPane.showConfirmDialog(controller.getView().getFrame(), properties.getValue("CONFIRM_EXIT"), properties.getValue("CONFIRM_EXIT_TITLE"), JOptionPane.YES_NO_OPTION);
			return res == JOptionPane.YES_OPTION;
		}

		/// <summary>
		/// Shows a dialog asking for an input file to be opened </summary>
		/// <returns> The selected file or null if the operation has been cancelled </returns>
		public virtual File showOpenFile()
		{
			JFileChooser fileChooser = new JFileChooser();
			int openOption;
			File file;
			// Loops until the chosen file both exists and is readable; each failure shows its own
			// message and reopens the chooser. Only cancelling leaves with null.
			do
			{
				openOption = fileChooser.showOpenDialog(controller.getView().getFrame());
				if (openOption == JFileChooser.APPROVE_OPTION)
				{
					file = fileChooser.getSelectedFile();
					if (!file.exists())
					{
						JOptionPane.showMessageDialog(controller.getView().getFrame(), properties.getValue("FILE_NOT_EXIST", new object[]{file}), properties.getValue("FILE_NOT_EXIST_TITLE"), JOptionPane.ERROR_MESSAGE);
					}
					else if (!file.canRead())
					{
						JOptionPane.showMessageDialog(controller.getView().getFrame(), properties.getValue("FILE_NOT_READABLE", new object[]{file}), properties.getValue("FILE_NOT_READABLE_TITLE"), JOptionPane.ERROR_MESSAGE);
					}
				}
				else
				{
					return null;
				}
			} while (!file.exists() || !file.canRead());
				return file;
		}

		/// <summary>
		/// Shows a dialog asking for an output file to be saved </summary>
		/// <returns> The selected file or null if the operation has been cancelled </returns>
		public virtual File showSaveFile()
		{
			JFileChooser fileChooser = new JFileChooser();
			int openOption;
			File file;
			bool retry;
			do
			{
				retry = false;
				openOption = fileChooser.showSaveDialog(controller.getView().getFrame());
				if (openOption == JFileChooser.APPROVE_OPTION)
				{
					file = fileChooser.getSelectedFile();
					// A new file is accepted only if its parent directory is writable; an existing
					// one only if the file itself is writable. Either failure reports and loops
					// back to the chooser.
					if ((!file.exists() && !file.getParentFile().canWrite()) || (file.exists() && !file.canWrite()))
					{
						JOptionPane.showMessageDialog(controller.getView().getFrame(), properties.getValue("FILE_NOT_WRITABLE", new object[]{file}), properties.getValue("FILE_NOT_WRITABLE_TITLE"), JOptionPane.ERROR_MESSAGE);
						retry = true;
					}
					else if (file.exists())
					{
						// Overwriting an existing file needs an explicit yes; any other answer,
						// including closing the dialog, reopens the chooser instead of returning.
						openOption = JOptionPane.showConfirmDialog(controller.getView().getFrame(), properties.getValue("FILE_EXIST", new object[]{file}), properties.getValue("FILE_EXIST_TITLE"), JOptionPane.YES_NO_OPTION, JOptionPane.WARNING_MESSAGE);
						retry = openOption != JOptionPane.YES_OPTION;
					}
				}
				else
				{
					return null;
				}
			} while (retry);
				return file;
		}

		/// <summary>
		/// Shows an error when an interaction file is unable to be recorded </summary>
		/// <param name="file"> The file that is being recorded </param>
		/// <param name="throwable"> The Exception that has produced the problem </param>
		public virtual void showErrorWhenSave(File file, Exception throwable)
		{
			JOptionPane.showMessageDialog(controller.getView().getFrame(), properties.getValue("SAVE_ERROR", new object[]{file, throwable}), properties.getValue("SAVE_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
		}

		/// <summary>
		/// Shows a dialog asking for changing the dummy name which is being modified </summary>
		/// <returns> A <seealso cref="String"/>
		/// with the new dummy name or null if the operation has been cancelled </returns>
		public virtual string showAskDummyName()
		{
			return JOptionPane.showInputDialog(controller.getView().getFrame(), properties.getValue("DUMMY_NAME_QUESTION"), controller.getDummy().getName());
		}


		/// <summary>
		/// Shows a dialog asking for selecting a federation of the platform </summary>
		/// <returns> A <seealso cref="FederationStatus"/>
		/// with the new selected federation or null if the operation has been cancelled
		/// or the user has not selected any federation </returns>
		public virtual FederationStatus showFederationSelection()
		{
			PlatformStatus platform = controller.getDummy().getPlatformStatus();
			// The list offers the platform's federation names; the chosen name is then looked up
			// again on the same platform status.
			string federationName = (string) JOptionPane.showInputDialog(controller.getView().getFrame(), properties.getValue("FEDERATION_NAME_QUESTION"), properties.getValue("FEDERATION_NAME_QUESTION_TITLE"), JOptionPane.PLAIN_MESSAGE, null, platform.getFederationNames(), "");
			if (federationName != null)
			{
				return platform.getFederation(federationName);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Shows a dialog asking for changing the dummy institution and role
		/// to a specific institution where he belongs </summary>
		/// <returns> A <seealso cref="EInstitutionStatus"/>
		/// with the new selected institution or null if the operation has been cancelled
		/// or the user has not selected any institution </returns>
		public virtual EInstitutionStatus showEInstitutionSelection()
		{
				// Each selection step depends on the one before it. A null at any step, whether
				// from cancel or no choice, ends the whole chain with null.
				FederationStatus federation = showFederationSelection();
				if (federation != null)
				{
				string eInstitutionName = (string) JOptionPane.showInputDialog(controller.getView().getFrame(), properties.getValue("EINSTITUTION_NAME_QUESTION"), properties.getValue("EINSTITUTION_NAME_QUESTION_TITLE"), JOptionPane.PLAIN_MESSAGE, null, federation.getEInstitutionNames(), "");
				if (eInstitutionName != null)
				{
					return federation.getEInstitution(eInstitutionName);
				}
				else
				{
					return null;
				}
				}
				else
				{
					return null;
				}
		}

		/// <summary>
		/// Shows a dialog asking for changing the dummy role
		/// in a specific institution </summary>
		/// <param name="status"> The institution where the dummy belongs to </param>
		/// <returns> A <seealso cref="String"/>
		/// with the new dummy role or null if the operation has been cancelled </returns>
		public virtual string showAskDummyRole(EInstitutionStatus status)
		{
				return JOptionPane.showInputDialog(controller.getView().getFrame(), properties.getValue("DUMMY_ROLE_QUESTION"), status.getRole());
		}

		/// <summary>
		/// Shows a dialog asking for changing the dummy protocol
		/// to a specific protocol in an institution where the dummy role exists </summary>
		/// <returns> A <seealso cref="ProtocolStatus"/>
		/// with the new selected protocol or null if the operation has been cancelled
		/// or the user has not selected any protocol </returns>
		public virtual ProtocolStatus showProtocolSelection()
		{
				EInstitutionStatus eInstitutionStatus = showEInstitutionSelection();
				if (eInstitutionStatus != null)
				{
				return (ProtocolStatus) JOptionPane.showInputDialog(controller.getView().getFrame(), properties.getValue("PROTOCOL_QUESTION"), properties.getValue("PROTOCOL_QUESTION_TITLE"), JOptionPane.PLAIN_MESSAGE, null, eInstitutionStatus.getAllProtocolStatus().toArray(), "");
				}
				else
				{
					return null;
				}
		}

		/// <summary>
		/// Shows a dialog asking for changing the dummy scene
		/// to a specific scene in an institution where the dummy role exists </summary>
		/// <returns> A <seealso cref="SceneStatus"/>
		/// with the new selected scene or null if the operation has been cancelled
		/// or the user has not selected any scene </returns>
		public virtual SceneStatus showSceneSelection()
		{
				EInstitutionStatus eInstitutionStatus = showEInstitutionSelection();
				if (eInstitutionStatus != null)
				{
				return (SceneStatus) JOptionPane.showInputDialog(controller.getView().getFrame(), properties.getValue("SCENE_QUESTION"), properties.getValue("SCENE_QUESTION_TITLE"), JOptionPane.PLAIN_MESSAGE, null, eInstitutionStatus.getAllSceneStatus().toArray(), "");
				}
				else
				{
					return null;
				}
		}

		/// <summary>
		/// Shows a dialog asking for which transition to select in a
		/// specific institution where the dummy role exists </summary>
		/// <returns> A <seealso cref="TransitionStatus"/>
		/// with the new selected transition or null if the operation has been cancelled
		/// or the user has not selected any transition </returns>
		public virtual TransitionStatus showTransitionSelection()
		{
				EInstitutionStatus eInstitutionStatus = showEInstitutionSelection();
				if (eInstitutionStatus != null)
				{
				return (TransitionStatus) JOptionPane.showInputDialog(controller.getView().getFrame(), properties.getValue("TRANSITION_QUESTION"), properties.getValue("TRANSITION_QUESTION_TITLE"), JOptionPane.PLAIN_MESSAGE, null, eInstitutionStatus.getAllTransitionStatus().toArray(), "");
				}
				else
				{
					return null;
				}
		}

		/// <summary>
		/// Shows a dialog asking for selecting the access transition
		/// in a specific protocol </summary>
		/// <param name="protocol"> The protocol where the dummy access the protocol which belongs </param>
		/// <returns> A <seealso cref="ConversationAttribute"/>
		/// with the new selected transition or null if the operation has been cancelled
		/// or the user has not selected any transition </returns>
		public virtual content.ConversationAttribute showAccessTransitionSelection(ProtocolStatus protocol)
		{
			// A null protocol makes the user pick one first through the federation, institution
			// and protocol chain; cancelling any step returns null.
			if (protocol == null)
			{
				protocol = showProtocolSelection();
				if (protocol == null)
				{
					return null;
				}
			}

			// Known access transitions are offered as a choice list; when the protocol has none, a
			// free-text name is asked for and wrapped in a new attribute.
			content.ConversationAttribute[] accessTransitions = protocol.getAccessTransitions();

			if (accessTransitions != null && accessTransitions.Length > 0)
			{
					return (content.ConversationAttribute) JOptionPane.showInputDialog(controller.getView().getFrame(), properties.getValue("ACCESS_TRANSITION_QUESTION"), properties.getValue("ACCESS_TRANSITION_QUESTION_TITLE"), JOptionPane.PLAIN_MESSAGE, null, accessTransitions, "");
			}
			string access_transition = JOptionPane.showInputDialog(controller.getView().getFrame(), properties.getValue("ACCESS_TRANSITION_QUESTION"), properties.getValue("ACCESS_TRANSITION_QUESTION_TITLE"), JOptionPane.PLAIN_MESSAGE);

			if (access_transition != null)
			{
				content.ConversationAttribute conversationAttribute = new content.ConversationAttribute();
				conversationAttribute.setName(access_transition);
				return conversationAttribute;
			}
			return null;
		}


		/// <summary>
		/// Shows a dialog for editing a list of agent names with respective roles </summary>
		/// <param name="agents"> The actual list of agents </param>
		/// <returns> The changed list if the dialog has been accepted or the given list if it has been cancelled </returns>
		public virtual content.AgentAttribute[] showEditAgents(content.AgentAttribute[] agents)
		{
			// The agents are copied one by one so edits in the panel do not touch the caller's
			// array when the dialog is cancelled.
			java.util.List agentList = new ArrayList();
			if (agents != null)
			{
				foreach (content.AgentAttribute agent in agents)
				{
					agentList.add(new content.AgentAttribute(agent));
				}
			}


			AgentAttributeListEditorPanelModel model = new AgentAttributeListEditorPanelModel(agentList);
			es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel panel = new es.quatavan.welvinia.renvilor.gui.ButtonedTablePanel(model);
			Locale locale = getLocale();
			if (locale == null)
			{
				locale = Locale.getDefault();
			}
			panel.setLocale(locale);
			panel.setPreferredSize(new Dimension(properties.getIntValue("ASK_AGENTS_EDITOR_PREFERRED_X"), properties.getIntValue("ASK_AGENTS_EDITOR_PREFERRED_Y")));

			int result = JOptionPane.showConfirmDialog(controller.getView().getFrame(), panel, properties.getValue("ASK_AGENTS_EDITOR_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE);
			// Stops any cell edit still in progress so its value reaches the model before the
			// result is read.
			panel.stopEditing();
			if (JOptionPane.OK_OPTION == result)
			{
				return model.getAgentsArray();
			}
			else
			{
				// On cancel the original array is returned unchanged, which may be null.
				return agents;
			}
		}

		/// <summary>
		/// Shows a dialog asking for a scene message input </summary>
		/// <returns> A <seealso cref="SceneMessage"/>
		/// with the scene input message or null if the user has cancelled the dialog </returns>
		public virtual content.SceneMessage showSceneMessageInput(SceneStatus scene)
		{
				if (scene == null)
				{
					scene = showSceneSelection();
					if (scene == null)
					{
						return null;
					}
				}
				// The dialog is created lazily and kept, so later messages and tables update the
				// same instance.
				if (sceneMessageDialog == null)
				{
					sceneMessageDialog = new SceneMessageInputDialog();
				}
				return sceneMessageDialog.showDialog(controller.getView().getFrame(), scene);
		}

		/// <summary>
		/// Shows a dialog for editing a set of ways of a specific transition </summary>
		/// <param name="transition"> The transition with none, one or more ways or null
		/// to ask for the transition where the dummy role is playing in first place </param>
		/// <returns> The set of ways of the transition or null if the user has cancelled the operation</returns>
		public virtual content.WayAttribute[] showAccessScenesSelection(TransitionStatus transition)
		{
			if (transition == null)
			{
				transition = showTransitionSelection();
				if (transition == null)
				{
					return null;
				}
			}
			// The ways table is built once and reused; later calls only reload it with the new
			// transition.
			if (waysTable == null)
			{
				waysTable = new WayAttributeTableView(transition, this);
			}
			else
			{
				waysTable.update(transition);
			}
			JScrollPane scrollPane = new JScrollPane(waysTable.getTable());
			JOptionPane optionPane = new JOptionPane(scrollPane, JOptionPane.PLAIN_MESSAGE, JOptionPane.OK_CANCEL_OPTION, null);
			JDialog dialog = optionPane.createDialog(controller.getView().getFrame(), properties.getValue("ACCESS_SCENES_QUESTION_TITLE"));
			dialog.setResizable(true);
			dialog.pack();
			dialog.setVisible(true);
			// The value is null when the dialog is closed without pressing a button, which counts
			// as cancel.
			if (optionPane.getValue() == null)
			{
				return null;
			}
			int result = ((java.lang.Integer) optionPane.getValue()).intValue();
			if (JOptionPane.OK_OPTION == result)
			{
				return waysTable.getValues();
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Shows a dialog asking to confirm to open a new connection
		/// between the controller and the dummy agent </summary>
		/// <returns> A boolean value, true if the opening has been confirmed, false if not </returns>
		public virtual bool showConfirmOpenConnection()
		{
			int res = JOptionPane.showConfirmDialog(controller.getView().getFrame(), properties.getValue("CONFIRM_OPEN_CONNECTION"), properties.getValue("CONFIRM_OPEN_CONNECTION_TITLE"), JOptionPane.YES_NO_OPTION);
			return res == JOptionPane.YES_OPTION;
		}

		/// <summary>
		/// Shows a dialog asking for the address where the dummy agent
		/// should connect with AMELI platform </summary>
		/// <returns> A <seealso cref="InetSocketAddress"/>
		/// with the new address where the dummy agent will
		/// connect with AMELI platform or null if the user has
		/// cancelled the dialog </returns>
		public virtual InetSocketAddress showAskConnectionAddress()
		{
			InetSocketAddress activeAddress = controller.getDummy().getRemoteAddress();
			string host = "localhost";
			if (activeAddress != null)
			{
				host = activeAddress.getHostName();
			}
			int port = 4343;
			if (activeAddress != null)
			{
				port = activeAddress.getPort();
			}
			// Cleared so that a cancelled dialog returns null rather than the address currently in
			// use.
			activeAddress = null;
			string host2;
			int splitPosition;
			bool retry;
			do
			{
				retry = false;
				// The field is prefilled as host:port from the current remote address, or
				// localhost:4343 when none is set, for example "localhost:4343".
				host2 = JOptionPane.showInputDialog(controller.getView().getFrame(), properties.getValue("CONNECTION_ADDRESS_QUESTION"), host + ":" + port);
				// Cancelling returns null because activeAddress was cleared before the loop.
				if (host2 != null)
				{
					try
					{
						// Only the first colon splits host from port, so "example:80" gives host
						// "example" and port 80. Input without a colon keeps the previous port.
						splitPosition = host2.IndexOf(":");
						if (splitPosition != -1)
						{
							string snr = host2.Substring(splitPosition + 1).Trim();
							// A port that is not a number throws here, as does an out-of-range
							// port in the InetSocketAddress constructor below; both land in the
							// catch and reopen the dialog.
							port = java.lang.Integer.parseInt(snr);
							host2 = host2.Substring(0, splitPosition);
						}
						// An empty host part, as in ":5000", falls back to localhost.
						if (host2.Equals(""))
						{
							host = "localhost";
						}
						else
						{
							host = host2;
						}
						activeAddress = new InetSocketAddress(host, port);
					} catch (Exception e) {
						JOptionPane.showMessageDialog(controller.getView().getFrame(), properties.getValue("NOT_VALID_CONNECTION_ADDRESS", new object[]{host2, e}), properties.getValue("NOT_VALID_CONNECTION_ADDRESS_TITLE"), JOptionPane.ERROR_MESSAGE);
						retry = true;
					}
				}
			} while (retry);
			return activeAddress;
		}



		/// <summary>
		/// Shows a dialog asking to confirm to close the current connection
		/// between the controller and the dummy agent </summary>
		/// <returns> A boolean value, true if the closing has been confirmed, false if not </returns>
		public virtual bool showConfirmCloseConnection()
		{
			int res = JOptionPane.showConfirmDialog(controller.getView().getFrame(), properties.getValue("CONFIRM_CLOSE_CONNECTION"), properties.getValue("CONFIRM_CLOSE_CONNECTION_TITLE"), JOptionPane.YES_NO_OPTION);
			return res == JOptionPane.YES_OPTION;
		}

		/// <summary>
		/// Shows a dialog asking to confirm to restart the connected dummy to AMELI </summary>
		/// <returns> A boolean value, true if the restart has been confirmed, false if not </returns>
		public virtual bool showConfirmRestart()
		{
			int res = JOptionPane.showConfirmDialog(controller.getView().getFrame(), properties.getValue("CONFIRM_RESTART"), properties.getValue("CONFIRM_RESTART_TITLE"), JOptionPane.YES_NO_OPTION);
			return res == JOptionPane.YES_OPTION;
		}

		/// <summary>
		/// This factory has no text of its own to refresh, so the override does nothing.
		/// </summary>
		protected internal override void updateProperties()
		{
			return;
		}

		/// <summary>
		/// Shows an error when there is a exception to connect to the remote address </summary>
		/// <param name="address"> The remote address </param>
		/// <param name="throwable"> The error </param>
		public virtual void showErrorWhenConnect(InetSocketAddress address, Exception throwable)
		{
			JOptionPane.showMessageDialog(controller.getView().getFrame(), properties.getValue("CONNECT_ERROR", new object[]{address, throwable}), properties.getValue("CONNECT_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
		}

		/// <summary>
		/// Shows an error when there is a exception to disconnect a connection </summary>
		/// <param name="throwable"> The error </param>
		public virtual void showErrorWhenDisconnect(Exception throwable)
		{
			JOptionPane.showMessageDialog(controller.getView().getFrame(), properties.getValue("DISCONNECT_ERROR", new object[]{throwable}), properties.getValue("DISCONNECT_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
		}
	}


	public class DummyActionsView : ActionsView
	{
		/// <summary>
		/// Two actions, new and clone, match the indexes below and the count returned by
		/// getActions.
		/// </summary>
		protected internal const int ACTIONS = 0x2;

		protected internal const int NEW_DUMMY_INDEX = 0x0;

		protected internal const int CLONE_DUMMY_INDEX = 0x1;

		public DummyActionsView(DummyAgentController controller) : base(controller)
		{
		}

		protected internal override int getActions()
		{
			return 0x2;
		}

		/// <summary>
		/// Update the properties and actions </summary>
		protected internal override void updateProperties()
		{
			menu.setText(properties.getValue("DUMMY_ACTIONS"));
			menu.setToolTipText(properties.getValue("DUMMY_ACTIONS_HELP"));
			toolBar.setToolTipText(properties.getValue("DUMMY_ACTIONS_HELP"));

			updateComponentAt(NEW_DUMMY_INDEX, "NEW_DUMMY");
			updateComponentAt(CLONE_DUMMY_INDEX, "CLONE_DUMMY");
		}

		public override void actionPerformed(ActionEvent @event)
		{
			if (isSourceOf(NEW_DUMMY_INDEX, @event))
			{
				controller.newDummy();
			}
			else if (isSourceOf(CLONE_DUMMY_INDEX, @event))
			{
				controller.cloneDummy();
			}
		}

		/// <summary>
		/// Updates the toolbar actions of a changed model
		/// to be enabled or not. </summary>
		protected internal override void updateToolBarThreadSave(object model)
		{
			// Both actions stay enabled only while the agent has a profile; models that are not
			// agents leave the toolbar as it is.
			if (model is DummyAgent)
			{
				DummyAgent dummyAgent = (DummyAgent) model;
				bool value = dummyAgent.getProfile() != null;
				toolBar.getComponentAtIndex(NEW_DUMMY_INDEX).setEnabled(value);
				toolBar.getComponentAtIndex(CLONE_DUMMY_INDEX).setEnabled(value);
			}
		}

		public override void addMenuTo(JPopupMenu popUpMenu, object model)
		{
			// The popup copies the first two menu items, which must keep the order of
			// NEW_DUMMY_INDEX and CLONE_DUMMY_INDEX.
			if (model is DummyAgent && ((DummyAgent)model).getProfile() != null)
			{
				popUpMenu.addSeparator();

				popUpMenu.add(buildCopy(menu.getItem(0)));
				popUpMenu.add(buildCopy(menu.getItem(1)));
			}
		}
	}
}
