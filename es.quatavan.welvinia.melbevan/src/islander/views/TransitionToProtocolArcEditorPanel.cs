using System;
using es.quatavan.welvinia.renvilor.gui;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	/// <summary>
	/// Table panel of a transition-to-protocol arc, with a combo box of its destination mode
	/// (the modes of TransitionToProtocolArc in their numeric order).
	/// </summary>
	[Serializable]
	public class TransitionToProtocolArcEditorPanel : ButtonedTablePanel
	{
		protected internal TransitionToProtocolArcEditorPanelModel arcModel;
		protected internal JComboBox destinationModeEditor;

		public TransitionToProtocolArcEditorPanel(TransitionToProtocolArcEditorPanelModel model) : base(model)
		{
			this.arcModel = model;
			destinationModeEditor = new JComboBox(new object[] { "new", "one", "some", "all" });
			destinationModeEditor.setSelectedIndex(java.lang.Math.max(0, java.lang.Math.min(3, model.getDestinationMode() - 1)));
			destinationModeEditor.addActionListener(this);
			add(destinationModeEditor);
		}

		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			if (@event.getSource() == destinationModeEditor)
			{
				arcModel.setDestinationMode(destinationModeEditor.getSelectedIndex() + 1);
			}
			else
			{
				base.actionPerformed(@event);
			}
		}
	}
}
