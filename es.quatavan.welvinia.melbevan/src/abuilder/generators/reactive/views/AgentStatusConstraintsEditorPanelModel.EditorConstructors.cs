using javax.swing;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views
{
	public partial class AgentStatusConstraintsEditorPanelModel
	{
		public partial class PropertyConstraintEditor
		{
			/// <summary>
			/// Text area with the expression of a property constraint.
			/// </summary>
			public PropertyConstraintEditor(AgentStatusConstraintsEditorPanelModel model, PropertyConstraint constraint) : base(new JTextArea(constraint == null || constraint.getExpression() == null ? "" : constraint.getExpression(), 4, 30))
			{
				this.model = model;
			}
		}

		public partial class StateConstraintEditor
		{
			/// <summary>
			/// Choosers of the previous and the current scene state of a state constraint:
			/// child 0 previous label, 1 previous chooser, 2 current label, 3 current chooser.
			/// </summary>
			public StateConstraintEditor(AgentStatusConstraintsEditorPanelModel model, StateConstraint constraint) : base(new java.awt.GridLayout(2, 2, 5, 5))
			{
				this.model = model;
				add(new JLabel(model.properties.getValue("PREVIOUS_STATE_LABEL")));
				JComboBox previous = buildStateCombo(model.sceneType);
				if (constraint != null && constraint.getPreviousState() != null)
				{
					previous.setSelectedItem(constraint.getPreviousState());
				}
				add(previous);
				add(new JLabel(model.properties.getValue("CURRENT_STATE_LABEL")));
				JComboBox current = buildStateCombo(model.sceneType);
				if (constraint != null && constraint.getCurrentState() != null)
				{
					current.setSelectedItem(constraint.getCurrentState());
				}
				add(current);
			}
		}
	}
}
