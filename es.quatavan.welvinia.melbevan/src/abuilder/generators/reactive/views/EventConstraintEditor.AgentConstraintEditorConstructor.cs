namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views
{
	public partial class EventConstraintEditor
	{
		public partial class AgentConstraintEditor
		{
			/// <summary>
			/// Name field and role chooser of an agent event constraint, filled with its values:
			/// child 0 name label, 1 name field, 2 role label, 3 role chooser.
			/// </summary>
			public AgentConstraintEditor(EventConstraintEditor owner, global::es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart.AgentConstraint constraint) : base(new global::java.awt.GridLayout(2, 2, 5, 5))
			{
				this.owner = owner;
				global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties = owner.controller.getView().getProperties();
				add(new global::javax.swing.JLabel(properties.getValue("AGENT_NAME_LABEL")));
				add(new global::javax.swing.JTextField(constraint == null || constraint.getName() == null ? "" : constraint.getName()));
				add(new global::javax.swing.JLabel(properties.getValue("AGENT_ROLE_LABEL")));
				global::javax.swing.JComboBox roles = buildRoleCombo(owner.controller.getSceneType());
				if (constraint != null && constraint.getRole() != null)
				{
					roles.setSelectedItem(constraint.getRole());
				}
				add(roles);
			}
		}
	}
}
