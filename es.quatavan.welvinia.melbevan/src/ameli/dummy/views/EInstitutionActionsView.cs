/*
 * Offers a single action, at index 0, that calls the controller's enterEInstitution when its menu
 * item or toolbar button fires. Its labels and tooltips are read from property keys in
 * updateProperties. The toolbar button and the popup entry respond only to an EInstitutionStatus
 * model, and both are offered only while that status's federation is playing and the status itself
 * is not.
 */
using es.quatavan.welvinia.melbevan.ameli.dummy.controllers;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.views
{
	public class EInstitutionActionsView : ActionsView
	{
		public EInstitutionActionsView(DummyAgentController controller)
			: base(controller)
		{
		}
		
		protected internal override int getActions()
		{
			// The count must match ACTIONS and the indexes used in updateProperties and
			// actionPerformed, where 0 is the only one.
			return 1;
		}
		
		protected internal override void updateProperties()
		{
			this.menu.setText(this.properties.getValue("EINSTITUTION_ACTIONS"));
			this.menu.setToolTipText(this.properties.getValue("EINSTITUTION_ACTIONS_HELP"));
			this.toolBar.setToolTipText(this.properties.getValue("EINSTITUTION_ACTIONS_HELP"));
			this.updateComponentAt(0, "ENTER_EINSTITUTION");
		}
		
		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			if (this.isSourceOf(0, @event))
			{
				this.controller.enterEInstitution();
			}
		}
		
		protected internal override void updateToolBarThreadSave(object model)
		{
			if (model is EInstitutionStatus)
			{
				javax.swing.JButton dummy = (javax.swing.JButton)this.toolBar.getComponentAtIndex(0);
				// Example: federation playing and this status not playing enables the button; once
				// the status is playing, it is disabled so entering is not offered twice. Any
				// other model type leaves the button unchanged.
				bool federationPlaying = ((EInstitutionStatus)model).getFederation().isPlaying();
				bool playing = ((EInstitutionStatus)model).isPlaying();
				dummy.setEnabled(federationPlaying && !playing);
			}
		}
		
		public override void addMenuTo(javax.swing.JPopupMenu popUpMenu, object model)
		{
			if (model is EInstitutionStatus)
			{
				bool federationPlaying = ((EInstitutionStatus)model).getFederation().isPlaying();
				bool showEnter;
				if (federationPlaying)
				{
					showEnter = true;
				}
				else
				{
					showEnter = false;
				}
				if (showEnter)
				{
					if (!((EInstitutionStatus)model).isPlaying())
					{
						popUpMenu.addSeparator();
						// A copy built from menu item 0 is added, so the original item stays in
						// the menu because a Swing component has only one parent.
						popUpMenu.add(this.buildCopy(this.menu.getItem(0)));
					}
				}
			}
		}
		
		protected internal const int ACTIONS = 1;
		
		protected internal const int ENTER_EINSTITUTION_INDEX = 0;
	}
}
