/*
 * Offers three actions at indexes 0, 1 and 2, which call the controller's enterPlatform,
 * exitPlatform and askFederations. For a PlatformStatus model, toolbar buttons depend on whether
 * the controller's dummy has a profile, while the popup depends on whether the dummy is active.
 * Within either, enter is offered while the platform is not playing, and exit and ask while it is.
 */
using es.quatavan.welvinia.melbevan.ameli.dummy.controllers;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	public class PlatformActionsView : ActionsView
	{
		public PlatformActionsView(DummyAgentController controller)
			: base(controller)
		{
		}
		
		protected internal override int getActions()
		{
			// Must equal ACTIONS, the index constants below and the loop bound in
			// updateToolBarThreadSave.
			return 3;
		}
		
		protected internal override void updateProperties()
		{
			this.menu.setText(this.properties.getValue("PLATFORM_ACTIONS"));
			this.menu.setToolTipText(this.properties.getValue("PLATFORM_ACTIONS_HELP"));
			this.toolBar.setToolTipText(this.properties.getValue("PLATFORM_ACTIONS_HELP"));
			this.updateComponentAt(0, "ENTER_PLATFORM");
			this.updateComponentAt(1, "EXIT_PLATFORM");
			this.updateComponentAt(2, "ASK_FEDERATIONS");
		}
		
		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			if (this.isSourceOf(0, @event))
			{
				this.controller.enterPlatform();
			}
			else if (this.isSourceOf(1, @event))
			{
				this.controller.exitPlatform();
			}
			else if (this.isSourceOf(2, @event))
			{
				this.controller.askFederations();
			}
		}
		
		protected internal override void updateToolBarThreadSave(object model)
		{
			if (model is PlatformStatus)
			{
				var dummy = this.controller.getDummy();
				// Without a profile all three buttons are disabled whatever the platform status.
				if (dummy.getProfile() != null)
				{
					javax.swing.JButton currentButton;
					currentButton = (javax.swing.JButton)this.toolBar.getComponentAtIndex(0);
					// Example: a status that is not playing enables only button 0, and a playing
					// status enables buttons 1 and 2.
					currentButton.setEnabled(!((PlatformStatus)model).isPlaying());
					currentButton = (javax.swing.JButton)this.toolBar.getComponentAtIndex(1);
					currentButton.setEnabled(((PlatformStatus)model).isPlaying());
					currentButton = (javax.swing.JButton)this.toolBar.getComponentAtIndex(2);
					currentButton.setEnabled(((PlatformStatus)model).isPlaying());
				}
				else
				{
					for (int index = 0; index < 3; index++)
					{
						this.toolBar.getComponentAtIndex(index).setEnabled(false);
					}
				}
			}
		}
		
		public override void addMenuTo(javax.swing.JPopupMenu popUpMenu, object model)
		{
			if (model is PlatformStatus)
			{
				var dummy = this.controller.getDummy();
				// The popup is gated on isActive rather than on the profile check used for the
				// toolbar, so the two conditions are independent.
				if (dummy.isActive())
				{
					popUpMenu.addSeparator();
					if (((PlatformStatus)model).isPlaying())
					{
						// Copies of the menu items are added so the originals remain in the menu.
						popUpMenu.add(this.buildCopy(this.menu.getItem(1)));
						popUpMenu.add(this.buildCopy(this.menu.getItem(2)));
					}
					else
					{
						popUpMenu.add(this.buildCopy(this.menu.getItem(0)));
					}
				}
			}
		}
		
		protected internal const int ACTIONS = 3;
		
		protected internal const int ENTER_PLATFORM_INDEX = 0;
		
		protected internal const int EXIT_PLATFORM_INDEX = 1;
		
		protected internal const int ASK_FEDERATIONS_INDEX = 2;
	}
}
