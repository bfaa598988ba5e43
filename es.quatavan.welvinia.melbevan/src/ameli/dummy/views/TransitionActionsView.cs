using es.quatavan.welvinia.melbevan.ameli.dummy.controllers;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	/// <summary>
	/// Menu and toolbar for the actions of an agent in a transition: asking for the scenes it
	/// gives access to and moving to some of them.
	/// </summary>
	public class TransitionActionsView : ActionsView
	{
		public TransitionActionsView(DummyAgentController controller)
			: base(controller)
		{
		}

		protected internal override int getActions()
		{
			// Must match ACTIONS and the two slots used in updateProperties and actionPerformed.
			return 2;
		}

		protected internal override void updateProperties()
		{
			this.menu.setText(this.properties.getValue("TRANSITION_ACTIONS"));
			this.menu.setToolTipText(this.properties.getValue("TRANSITION_ACTIONS_HELP"));
			this.toolBar.setToolTipText(this.properties.getValue("TRANSITION_ACTIONS_HELP"));
			this.updateComponentAt(ASK_ACCESS_SCENES_INDEX, "ASK_ACCESS_SCENES");
			this.updateComponentAt(MOVE_TO_SCENES_INDEX, "MOVE_TO_SCENES");
		}

		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			if (this.isSourceOf(ASK_ACCESS_SCENES_INDEX, @event))
			{
				this.controller.askAccessScenes();
			}
			else if (this.isSourceOf(MOVE_TO_SCENES_INDEX, @event))
			{
				this.controller.moveToScenes();
			}
		}

		/// <summary>
		/// Both actions are enabled only while the agent is in the transition.
		/// </summary>
		protected internal override void updateToolBarThreadSave(object model)
		{
			if (model is TransitionStatus)
			{
				bool playing = ((TransitionStatus)model).isPlaying();
				this.toolBar.getComponentAtIndex(ASK_ACCESS_SCENES_INDEX).setEnabled(playing);
				this.toolBar.getComponentAtIndex(MOVE_TO_SCENES_INDEX).setEnabled(playing);
			}
		}

		public override void addMenuTo(javax.swing.JPopupMenu popUpMenu, object model)
		{
			if (model is TransitionStatus && ((TransitionStatus)model).isPlaying())
			{
				popUpMenu.addSeparator();
				popUpMenu.add(this.buildCopy(this.menu.getItem(ASK_ACCESS_SCENES_INDEX)));
				popUpMenu.add(this.buildCopy(this.menu.getItem(MOVE_TO_SCENES_INDEX)));
			}
		}

		protected internal const int ACTIONS = 2;

		protected internal const int ASK_ACCESS_SCENES_INDEX = 0;

		protected internal const int MOVE_TO_SCENES_INDEX = 1;
	}
}
