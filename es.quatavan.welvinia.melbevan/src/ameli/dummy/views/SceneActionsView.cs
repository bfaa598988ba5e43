using es.quatavan.welvinia.melbevan.ameli.dummy.controllers;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	/// <summary>
	/// Menu and toolbar for the actions of an agent in a scene or performative structure: asking
	/// for and moving or joining to its access transitions, and, in a scene, asking for the
	/// possible messages, saying a message, exiting and stay and go.
	/// </summary>
	public class SceneActionsView : ActionsView
	{
		public SceneActionsView(DummyAgentController controller)
			: base(controller)
		{
		}

		protected internal override int getActions()
		{
			// Must match ACTIONS and the slots used in updateProperties and actionPerformed.
			return 7;
		}

		protected internal override void updateProperties()
		{
			this.menu.setText(this.properties.getValue("SCENE_ACTIONS"));
			this.menu.setToolTipText(this.properties.getValue("SCENE_ACTIONS_HELP"));
			this.toolBar.setToolTipText(this.properties.getValue("SCENE_ACTIONS_HELP"));
			this.updateComponentAt(ASK_ACCESS_TRANSITIONS_INDEX, "ASK_ACCESS_TRANSITIONS");
			this.updateComponentAt(MOVE_TO_TRANSITION_INDEX, "MOVE_TO_TRANSITION");
			this.updateComponentAt(JOIN_TO_TRANSITION_INDEX, "JOIN_TO_TRANSITION");
			this.updateComponentAt(POSSIBLE_MESSAGES_INDEX, "POSSIBLE_MESSAGES");
			this.updateComponentAt(SAY_MESSAGE_INDEX, "SAY_MESSAGE");
			this.updateComponentAt(EXIT_SCENE_INDEX, "EXIT_SCENE");
			this.updateComponentAt(STAY_AND_GO_INDEX, "STAY_AND_GO");
		}

		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			if (this.isSourceOf(ASK_ACCESS_TRANSITIONS_INDEX, @event))
			{
				this.controller.askAccessTransitions();
			}
			else if (this.isSourceOf(MOVE_TO_TRANSITION_INDEX, @event))
			{
				this.controller.moveToTransition();
			}
			else if (this.isSourceOf(JOIN_TO_TRANSITION_INDEX, @event))
			{
				this.controller.joinToTransition();
			}
			else if (this.isSourceOf(POSSIBLE_MESSAGES_INDEX, @event))
			{
				this.controller.possibleMessages();
			}
			else if (this.isSourceOf(SAY_MESSAGE_INDEX, @event))
			{
				this.controller.sayMessage();
			}
			else if (this.isSourceOf(EXIT_SCENE_INDEX, @event))
			{
				this.controller.exitScene();
			}
			else if (this.isSourceOf(STAY_AND_GO_INDEX, @event))
			{
				this.controller.stayAndGo();
			}
		}

		/// <summary>
		/// The transition actions are enabled while the agent plays the protocol; the scene
		/// actions only while it plays a scene.
		/// </summary>
		protected internal override void updateToolBarThreadSave(object model)
		{
			if (model is ProtocolStatus)
			{
				bool playing = ((ProtocolStatus)model).isPlaying();
				bool scene = playing && model is SceneStatus;
				this.toolBar.getComponentAtIndex(ASK_ACCESS_TRANSITIONS_INDEX).setEnabled(playing);
				this.toolBar.getComponentAtIndex(MOVE_TO_TRANSITION_INDEX).setEnabled(playing);
				this.toolBar.getComponentAtIndex(JOIN_TO_TRANSITION_INDEX).setEnabled(playing);
				this.toolBar.getComponentAtIndex(POSSIBLE_MESSAGES_INDEX).setEnabled(scene);
				this.toolBar.getComponentAtIndex(SAY_MESSAGE_INDEX).setEnabled(scene);
				this.toolBar.getComponentAtIndex(EXIT_SCENE_INDEX).setEnabled(scene);
				this.toolBar.getComponentAtIndex(STAY_AND_GO_INDEX).setEnabled(scene);
			}
		}

		public override void addMenuTo(javax.swing.JPopupMenu popUpMenu, object model)
		{
			// The popup offers the same actions the toolbar enables for the model.
			if (model is ProtocolStatus && ((ProtocolStatus)model).isPlaying())
			{
				popUpMenu.addSeparator();
				popUpMenu.add(this.buildCopy(this.menu.getItem(ASK_ACCESS_TRANSITIONS_INDEX)));
				popUpMenu.add(this.buildCopy(this.menu.getItem(MOVE_TO_TRANSITION_INDEX)));
				popUpMenu.add(this.buildCopy(this.menu.getItem(JOIN_TO_TRANSITION_INDEX)));
				if (model is SceneStatus)
				{
					popUpMenu.add(this.buildCopy(this.menu.getItem(POSSIBLE_MESSAGES_INDEX)));
					popUpMenu.add(this.buildCopy(this.menu.getItem(SAY_MESSAGE_INDEX)));
					popUpMenu.add(this.buildCopy(this.menu.getItem(EXIT_SCENE_INDEX)));
					popUpMenu.add(this.buildCopy(this.menu.getItem(STAY_AND_GO_INDEX)));
				}
			}
		}

		protected internal const int ACTIONS = 7;

		protected internal const int ASK_ACCESS_TRANSITIONS_INDEX = 0;

		protected internal const int MOVE_TO_TRANSITION_INDEX = 1;

		protected internal const int JOIN_TO_TRANSITION_INDEX = 2;

		protected internal const int POSSIBLE_MESSAGES_INDEX = 3;

		protected internal const int SAY_MESSAGE_INDEX = 4;

		protected internal const int EXIT_SCENE_INDEX = 5;

		protected internal const int STAY_AND_GO_INDEX = 6;
	}
}
