/*
 * Offers three actions at indexes 0, 1 and 2, which call the controller's enterFederation,
 * exitFederation and askEInstitutions. Button and popup state follow a FederationStatus model and
 * its platform. While the platform is not playing, nothing is offered. While it is playing, enter
 * is offered only when the federation is not playing, and exit and ask only when it is.
 */
using es.quatavan.welvinia.melbevan.ameli.dummy.controllers;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	public class FederationActionsView : ActionsView
	{
		public FederationActionsView(DummyAgentController controller)
			: base(controller)
		{
		}
		
		protected internal override int getActions()
		{
			// Must equal ACTIONS and the three index constants below, and the loop bound in
			// updateToolBarThreadSave.
			return 3;
		}
		
		protected internal override void updateProperties()
		{
			this.menu.setText(this.properties.getValue("FEDERATION_ACTIONS"));
			this.menu.setToolTipText(this.properties.getValue("FEDERATION_ACTIONS_HELP"));
			this.toolBar.setToolTipText(this.properties.getValue("FEDERATION_ACTIONS_HELP"));
			this.updateComponentAt(0, "ENTER_FEDERATION");
			this.updateComponentAt(1, "EXIT_FEDERATION");
			this.updateComponentAt(2, "ASK_EINSTITUTIONS");
		}
		
		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			// The checks run in index order, and only the first match calls the controller.
			if (this.isSourceOf(0, @event))
			{
				this.controller.enterFederation();
			}
			else if (this.isSourceOf(1, @event))
			{
				this.controller.exitFederation();
			}
			else if (this.isSourceOf(2, @event))
			{
				this.controller.askEInstitutions();
			}
		}
		
		protected internal override void updateToolBarThreadSave(object model)
		{
			if (model is FederationStatus)
			{
				if (((FederationStatus)model).getPlatform().isPlaying())
				{
					javax.swing.JButton dummy;
					dummy = (javax.swing.JButton)this.toolBar.getComponentAtIndex(0);
					// Example: platform playing, federation not playing enables button 0 and
					// disables 1 and 2; when the federation is playing this is reversed.
					dummy.setEnabled(!((FederationStatus)model).isPlaying());
					dummy = (javax.swing.JButton)this.toolBar.getComponentAtIndex(1);
					dummy.setEnabled(((FederationStatus)model).isPlaying());
					dummy = (javax.swing.JButton)this.toolBar.getComponentAtIndex(2);
					dummy.setEnabled(((FederationStatus)model).isPlaying());
				}
				else
				{
					// With the platform not playing, all three buttons are disabled whatever the
					// federation's own state.
					for (int index = 0; index < 3; index++)
					{
						this.toolBar.getComponentAtIndex(index).setEnabled(false);
					}
				}
			}
		}
		
		public override void addMenuTo(javax.swing.JPopupMenu popUpMenu, object model)
		{
			if (model is FederationStatus)
			{
				if (((FederationStatus)model).getPlatform().isPlaying())
				{
					// The separator is added only when at least one copied item follows.
					popUpMenu.addSeparator();
					if (((FederationStatus)model).isPlaying())
					{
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
		
		protected internal const int ENTER_FEDERATION_INDEX = 0;
		
		protected internal const int EXIT_FEDERATION_INDEX = 1;
		
		protected internal const int ASK_EINSTITUTIONS_INDEX = 2;
	}
}
