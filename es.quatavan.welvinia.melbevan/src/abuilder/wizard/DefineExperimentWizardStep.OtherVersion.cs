/*
 * Wizard step showing a label and two grouped radio buttons, in-process and separate-process, in a
 * grid-bag panel with the first button selected. The constructor builds the panel and passes it
 * through setEditorComponent so the base step also holds it. It then fills texts and tooltips from
 * the step's resource bundle, and the panel re-runs localize whenever its locale is set.
 * Components are found by add order through the EDITOR_ constants, so buildEditorComponent must
 * add them in that order. When no next step is linked, showing the editor hides the
 * separate-process button, and getNextStep returns the linked next step unchanged.
 */
using IKVM.Runtime;
using java.awt;
using javax.swing;
using javax.swing.border;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.wizard;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	/// <summary> A graphic user interface wizard step for Agent Builder.</summary>

	public class DefineExperimentWizardStep:DefaultABuilderWizardStep
	{

		/// <summary> Constructor.</summary>
		/// <param name="agentBuilder">the parent AgentBuilder.
		/// </param>

		public DefineExperimentWizardStep(AgentBuilder agentBuilder) : base(agentBuilder)
		{
			// localize reads children of editorComponent, so the panel must be stored first;
			// reversing these calls would cast into a null field.
			setEditorComponent(buildEditorComponent());
			localize();
		}

		protected internal virtual void  localize()
		{
			// Because of this method is called from the constructor method,
			// and derived classes don't still exist.
			
			DoubleResourceBundle doubleBundle = getLocalization();
				
			// Localize label.
			JLabel label = (JLabel) ((Container) editorComponent).getComponent(EDITOR_LABEL);
			label.setText(doubleBundle.getValue("PLATFORM_EDITOR_LABEL_TEXT"));
			label.setToolTipText(doubleBundle.getValue("PLATFORM_EDITOR_LABEL_TOOL_TIP_TEXT"));
				
			// Localize buttons.
			JRadioButton buttonInProcess = (JRadioButton) ((Container) editorComponent).getComponent(EDITOR_BUTTON_IN_PROCESS);
			buttonInProcess.setText(doubleBundle.getValue("PLATFORM_OPTION_IN_PROCESS_TEXT"));
			// Each tooltip is IDEConstants.HTML_SIZE_START, then "220", then HTML_SIZE_END,
			// followed by the localized text.
			buttonInProcess.setToolTipText(IDEConstants.HTML_SIZE_START + "220" + IDEConstants.HTML_SIZE_END + doubleBundle.getValue("PLATFORM_OPTION_IN_PROCESS_TOOL_TIP_TEXT"));

			JRadioButton buttonSeparateProcess = (JRadioButton) ((Container) editorComponent).getComponent(EDITOR_BUTTON_SEPARATE_PROCESS);
			buttonSeparateProcess.setText(doubleBundle.getValue("PLATFORM_OPTION_SEPARATE_PROCESS_TEXT"));
			buttonSeparateProcess.setToolTipText(IDEConstants.HTML_SIZE_START + "220" + IDEConstants.HTML_SIZE_END + doubleBundle.getValue("PLATFORM_OPTION_SEPARATE_PROCESS_TOOL_TIP_TEXT"));
		}

		// Build the editor component, a JRadioButton to choose leting the
		// user choose the platform.
		protected internal virtual JPanel buildEditorComponent()
		{
			// The panel keeps this step so that a later setLocale call re-localizes every text.
			JPanel returnValue = new AnonymousClassJPanel2(this, new GridBagLayout());

			// Create the button group ...
			ButtonGroup buttonGroup = new ButtonGroup();
			// ... and the buttons.
			GridBagConstraints gbConstraints = new GridBagConstraints();
			gbConstraints.insets = new Insets(5, 5, 5, 5);
			gbConstraints.fill = GridBagConstraints.HORIZONTAL;
			gbConstraints.anchor = GridBagConstraints.NORTH;
			gbConstraints.gridy = 0;
			gbConstraints.gridx = 0;
			gbConstraints.weightx = (float) 0.0;
			gbConstraints.weighty = (float) 0.0;
				
			// Build the label.
			JLabel label = new JLabel();
				
			// Inserted at index EDITOR_LABEL (0), so getComponent(0) in localize finds this label.
			returnValue.add(label, gbConstraints, EDITOR_LABEL);
				
			// Build and add a radio button for each architecture ...
				
			// ... an "in-process" radio button ...
			JRadioButton button = new JRadioButton();
			buttonGroup.add(button);
			// Both buttons share one ButtonGroup, so selecting one clears the other; in-process
			// starts selected.
			button.setSelected(true);
			// Each button gets its own row: the label is in row 0, in-process in row 1 and
			// separate-process in row 2. The rows match the add indices 1 and 2 that the constants
			// rely on.
			gbConstraints.gridy++;
			gbConstraints.gridx = 0;
			returnValue.add(button, gbConstraints);

			// ... and a "separate-process" radio button.
			button = new JRadioButton();
			buttonGroup.add(button);
			gbConstraints.gridy++;
			gbConstraints.gridx = 0;
			returnValue.add(button, gbConstraints);
				
			return returnValue;
		}

		public override void  setEditorComponent(Component component)
		{
			editorComponent = (JPanel) component;
				
			base.setEditorComponent(editorComponent);
		}

		public override Component getWizardStepEditor(es.quatavan.welvinia.renvilor.wizard.Wizard wizard)
		{
			base.getWizardStepEditor(wizard);
				
			// Index 2 is the separate-process button, the third component added.
			JRadioButton button = (JRadioButton) ((JComponent) editorComponent).getComponent(EDITOR_BUTTON_SEPARATE_PROCESS);
				
			// A linked next step keeps both options; otherwise the second option is hidden and the
			// finish and next buttons are made visible.
			if (nextStep != null)
			{
				((JComponent) button).setVisible(true);
			}
			else
			{
				((JComponent) button).setVisible(false);
				((Component) finishButton).setVisible(true);
				((Component) nextButton).setVisible(true);
			}
				
			return editorComponent;
		}

		public override WizardStep getNextStep()
		{
			// Return the default next step.
			return nextStep;
		}
		public const int EDITOR_LABEL = 0;
		protected internal JPanel editorComponent;
		public const int EDITOR_BUTTON_IN_PROCESS = 1;
		/// <summary>
		/// The constants must stay equal to the add order in buildEditorComponent, or the casts in
		/// localize and getWizardStepEditor fail.
		/// </summary>
		public const int EDITOR_BUTTON_SEPARATE_PROCESS = 2;
		
		private class AnonymousClassJPanel2:JPanel
		{
			private void  InitBlock(DefineExperimentWizardStep enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private DefineExperimentWizardStep enclosingInstance;
			public DefineExperimentWizardStep Enclosing_Instance
			{
				get
				{
					return enclosingInstance;
				}
				
			}
			public AnonymousClassJPanel2(DefineExperimentWizardStep enclosingInstance, LayoutManager Param1) : base(Param1)
			{
				InitBlock(enclosingInstance);
			}

			public override void  setLocale(java.util.Locale l)
			{
				// Every locale change reloads the label and both button texts from the step's
				// bundle.
				Enclosing_Instance.localize();
			}
		}
	}
}
