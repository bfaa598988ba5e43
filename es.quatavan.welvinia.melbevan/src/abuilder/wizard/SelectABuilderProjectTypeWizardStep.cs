/*
 * Shows a wizard step where the user picks one of two project types from a pair of grouped radio
 * buttons, then hands control to the step for that type. The constructor builds the panel,
 * registers it through setEditorComponent and then localizes it. That order matters because
 * localize and the other methods read the panel's children by index from editorComponent. Each
 * next step is created once on demand and then reused.
 */
using javax.swing;
using java.awt;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.renvilor.wizard;


namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	/// <summary>
	/// The step where you pick what project type you want.
	/// </summary>
	public partial class SelectABuilderProjectTypeWizardStep : DefaultABuilderWizardStep
	{
		/// <summary>
		/// Both next steps stay null until getNextStep first takes their branch.
		/// </summary>
		protected internal DefineABuilderProjectWizardStep aBuilderStep;
		protected internal PerformanceProjectGeneratorWizardStep performanceStep;

		public SelectABuilderProjectTypeWizardStep (AgentBuilder agentBuilder) : base (agentBuilder)
		{
			this.setEditorComponent (this.buildEditorComponent ());
			this.localize ();
		}

		public virtual bool isPerformanceProjectSelected () {
			JRadioButton performanceRadioButton = (JRadioButton) this.editorComponent.getComponent (PERFORMANCE_PROJECT_BUTTON);
			return performanceRadioButton.isSelected ();
		}

		/// <summary>
		/// Returns null until the performance branch has been taken once. After that it keeps
		/// delegating, even if the other type is selected later.
		/// </summary>
		public virtual java.io.File getABuilderProjectFile () {
			if (this.performanceStep == null)
				return null;
			return this.performanceStep.getABuilderProjectFile ();
		}

		protected internal virtual void localize () {
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle localization = this.getLocalization ();
			JLabel editorLabel = (JLabel) this.editorComponent.getComponent (EDITOR_LABEL);
			editorLabel.setText (localization.getValue ("EDITOR_LABEL_TEXT"));

			JRadioButton abuilderProjectRadioButton = (JRadioButton) this.editorComponent.getComponent (ABUILDER_PROJECT_BUTTON);
			abuilderProjectRadioButton.setText (localization.getValue ("ABUILDER_PROJECT_TYPE_TEXT"));
			abuilderProjectRadioButton.setToolTipText (localization.getValue ("ABUILDER_PROJECT_TYPE_TOOL_TIP_TEXT"));

			JRadioButton performanceExperimentRadioButton = (JRadioButton) this.editorComponent.getComponent (PERFORMANCE_PROJECT_BUTTON);
			performanceExperimentRadioButton.setText (localization.getValue ("PERFORMANCE_PROJECT_TYPE_TEXT"));
			performanceExperimentRadioButton.setToolTipText (localization.getValue ("PERFORMANCE_PROJECT_TYPE_TOOL_TIP_TEXT"));
		}

		/// <summary>
		/// These must match the indices passed to add in buildEditorComponent, because
		/// getComponent(int) returns the child at that position. For example, the button added at
		/// index 1 is read back with getComponent(1).
		/// </summary>
		protected internal const int EDITOR_LABEL = 0;
		protected internal const int ABUILDER_PROJECT_BUTTON = 1;
		protected internal const int PERFORMANCE_PROJECT_BUTTON = 2;

		protected internal JPanel editorComponent;

		protected internal virtual JPanel buildEditorComponent () {
			JPanel editorComponent = new JPanel (new java.awt.GridBagLayout ());
			java.awt.GridBagConstraints editorConstraints = new java.awt.GridBagConstraints ();
			editorConstraints.insets = new java.awt.Insets (5, 5, 5, 5);
			editorConstraints.fill = java.awt.GridBagConstraints.HORIZONTAL;
			editorConstraints.anchor = java.awt.GridBagConstraints.WEST;
			// Rows grow down from 0: the label is at row 0, the first button at row 1 and the
			// second at row 2.
			editorConstraints.gridy = 0;
			editorConstraints.gridx = 0;
			editorConstraints.weightx = 0;
			editorConstraints.weighty = 0;

			editorComponent.add (new JLabel (), editorConstraints, EDITOR_LABEL);

			// The ButtonGroup keeps at most one of the two buttons selected at a time.
			ButtonGroup buttons = new ButtonGroup ();

			JRadioButton abuilderProjectRadioButton = new JRadioButton ();
			buttons.add (abuilderProjectRadioButton);
			// With this default, isPerformanceProjectSelected starts false and getNextStep takes
			// the first branch unless the user switches.
			abuilderProjectRadioButton.setSelected (true);
			editorConstraints.gridy = editorConstraints.gridy + 1;
			editorComponent.add (abuilderProjectRadioButton, editorConstraints, ABUILDER_PROJECT_BUTTON);

			JRadioButton performanceExperimentRadioButton = new JRadioButton ();
			buttons.add (performanceExperimentRadioButton);
			editorConstraints.gridy = editorConstraints.gridy + 1;
			editorComponent.add (performanceExperimentRadioButton, editorConstraints, PERFORMANCE_PROJECT_BUTTON);

			return editorComponent;
		}

		// @Override
		public override void setEditorComponent (Component component) {
			// The cast fails for any component that is not a JPanel. Storing the panel here keeps
			// the index lookups and the base step on the same panel.
			this.editorComponent = (JPanel) component;
			base.setEditorComponent (this.editorComponent);
		}

		// @Override
		public override Component getWizardStepEditor (es.quatavan.welvinia.renvilor.wizard.Wizard wizard) {
			base.getWizardStepEditor (wizard);
			// Finish is hidden, so the user can only leave this step through Next or Cancel.
			this.invisibleFinish ();
			this.visibleCancel ();
			this.visibleNext ();
			return this.editorComponent;
		}

		// @Override
		public override WizardStep getNextStep () {
			JRadioButton abuilderProjectRadioButton = (JRadioButton) this.editorComponent.getComponent (ABUILDER_PROJECT_BUTTON);
			if (abuilderProjectRadioButton.isSelected ()) {
				if (this.aBuilderStep == null)
					this.aBuilderStep = new DefineABuilderProjectWizardStep (this.agentBuilder);
				// This is set again on every call so that a reused step still leads back to this
				// one.
				this.aBuilderStep.setPreviousStep (this);
				return this.aBuilderStep;
			}

			// Reached only when the second button is selected.
			if (this.performanceStep == null)
				this.performanceStep = new PerformanceProjectGeneratorWizardStep (new PerformanceProjectGeneratorProperties ());
			this.performanceStep.setPreviousStep (this);
			return this.performanceStep;
		}
	}
}
