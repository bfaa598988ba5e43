using IKVM.Runtime;
using java.awt;
using javax.swing;
using javax.swing.border;
using javax.swing.undo;
using es.quatavan.welvinia.melbevan.abuilder.undo;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.wizard;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	/// <summary> A graphic user interface wizard step for Agent Builder that allows
	/// to choose an agent type for the current project.</summary>

	public class DefineABuilderAgentTypeWizardStep:DefaultABuilderWizardStep
	{
		/// <summary>
		/// Keeps this class's JPanel field in step with the inherited one; a component that is not
		/// a JPanel fails the cast.
		/// </summary>
		public override void  setEditorComponent(Component component)
		{
			editorComponent = (JPanel) component;
			base.setEditorComponent(editorComponent);
		}

		/// <summary>
		/// Needs a non-null builder: the extension count locates the 'no-agent-type' button at
		/// index count + 1.
		/// </summary>
		public override Component getWizardStepEditor(Wizard wizard)
		{
			base.getWizardStepEditor(wizard);

			// The 'no-agent-type' button is only shown if there is a next step.
			int count = agentBuilder.getExtensionsCount();
			// Layout: 0 is the label, 1..count the extension buttons, count + 1 the
			// 'no-agent-type' button. With 3 extensions, buttons sit at 1, 2 and 3 and
			// 'no-agent-type' at 4.
			JRadioButton noAgentTypeButton = (JRadioButton) editorComponent.getComponent(count + 1);

			if (nextStep != null)
			{
				noAgentTypeButton.setVisible(true);
			}
			else
			{
				noAgentTypeButton.setVisible(false);
				// With no next step, 'no-agent-type' is hidden, so an extension must be picked;
				// that always yields an agent type step, hence Next instead of Finish.
				invisibleFinish();
				visibleNext();
			}

			return editorComponent;
		}

		public override WizardStep getNextStep()
		{
			// Verify if the user choosed a specific agent type option.
			int count = agentBuilder.getExtensionsCount();
			for (int i = 0; i < count; i++)
			{
				// Find the button (the first component is a label) ...
				JRadioButton button = (JRadioButton) editorComponent.getComponent(i + 1);
				// The button group allows at most one selection, so the first selected button
				// decides.
				if (button.isSelected())
				{
					// ... and obtain the related agent type.
					ABuilderExtension extension = agentBuilder.getExtension(i);
					ABuilderAgentType agentType = extension.buildAgentType();
					// Obtain the step to define the agent type related to the selected option.
					DefineABuilderAgentTypeWizardStep returnValueStep = null;
						// If this is not the first step ...
					if (previousStep != null)
					{
						// ... the last one will be the return step of the one returned to edit the agent type properties...
						returnValueStep = this;
					}
					// ... or it will not be considered as a return step ...
					// ... and build the corresponding step.
					WizardStep returnValue = extension.getAgentTypeWizardStep(this, agentType, returnValueStep);
					// Add the new agent type to the current project as an undoable edit ...
					InsertABuilderAgentTypeUndoableEdit edit = new InsertABuilderAgentTypeUndoableEdit(agentBuilder.getCurrentProject(), agentType);
					// The insert is applied and then recorded, so undoAllEdits on going back
					// removes the new agent type again.
					edit.doEdit();
					addEdit(edit);
					// ... and restore the selected status to the 'no-agent-type' button.
					button = (JRadioButton) editorComponent.getComponent(count + 1);
					// Reselecting 'no-agent-type' makes a later Next from this step return
					// nextStep instead of inserting another agent type.
					button.setSelected(true);
					// Return the requested step to define the project's agent type.
					return returnValue;
				}
			}
			// Return the default next step.
			return nextStep;
		}

		/// <summary> Constructor.</summary>
		/// <param name="agentBuilder">the parent AgentBuilder.
		/// </param>
		public DefineABuilderAgentTypeWizardStep(AgentBuilder agentBuilder) : base(agentBuilder)
		{
			// The constructor also needs a non-null builder, because the panel's buttons are built
			// from its extension count.
			setEditorComponent(buildEditorComponent());
			// Runs after the panel is built, since localize reads components by index.
			localize();
		}

		protected internal virtual void  localize()
		{
			// Obtain the default locale.
			DoubleResourceBundle doubleBundle = getLocalization();
				
			// Localize label.
			JLabel label = (JLabel) editorComponent.getComponent(EDITOR_LABEL);
			label.setText(doubleBundle.getValue("EDITOR_LABEL_TEXT"));
			label.setToolTipText(doubleBundle.getValue("EDITOR_LABEL_TOOL_TIP_TEXT"));
				
			// Localize buttons.
			int count = agentBuilder.getExtensionsCount();
			for (int i = 0; i < count; i++)
			{
				JRadioButton button = (JRadioButton) editorComponent.getComponent(i + 1);
				ABuilderExtension extension = agentBuilder.getExtension(i);
				button.setText(extension.getAgentTypeArchitectureName());
				button.setToolTipText(extension.getAgentTypeArchitectureDescription());
			}
			// Always present, even with zero extensions, where it sits at index 1.
			JRadioButton noAgentTypeButton = (JRadioButton) editorComponent.getComponent(count + 1);
			noAgentTypeButton.setText(doubleBundle.getValue("NO_AGENT_TYPE_TEXT"));
			noAgentTypeButton.setToolTipText(doubleBundle.getValue("NO_AGENT_TYPE_TOOL_TIP_TEXT"));
		}

		// Build the editor component, a label followed by a radio button for
		// each agent type architecture and a 'no-agent-type' radio button.
		protected internal virtual JPanel buildEditorComponent()
		{
			JPanel returnValue = new LocalizedEditorPanel(this, new GridBagLayout());

			// Create the button group ...
			ButtonGroup buttonGroup = new ButtonGroup();
			// ... and the layout constraints.
			GridBagConstraints gbConstraints = new GridBagConstraints();
			gbConstraints.insets = new Insets(5, 5, 5, 5);
			gbConstraints.fill = GridBagConstraints.HORIZONTAL;
			gbConstraints.anchor = GridBagConstraints.WEST;
			gbConstraints.gridy = 0;
			gbConstraints.gridx = 0;
			gbConstraints.weightx = 0.0;
			gbConstraints.weighty = 0.0;

			// Build the label.
			returnValue.add(new JLabel(), gbConstraints, EDITOR_LABEL);

			// Build and add a radio button for each architecture ...
			int count = agentBuilder.getExtensionsCount();
			JRadioButton button;
			// With zero extensions no button starts selected.
			if (count > 0)
			{
				// ... the first one selected by default ...
				button = new JRadioButton();
				buttonGroup.add(button);
				button.setSelected(true);
				gbConstraints.gridy++;
				returnValue.add(button, gbConstraints);
				for (int i = 1; i < count; i++)
				{
					button = new JRadioButton();
					buttonGroup.add(button);
					gbConstraints.gridy++;
					returnValue.add(button, gbConstraints);
				}
			}

			// ... and the 'no-agent-type' radio button.
			gbConstraints.gridy++;
			button = new JRadioButton();
			buttonGroup.add(button);
			returnValue.add(button, gbConstraints);

			return returnValue;
		}

		private sealed class LocalizedEditorPanel : JPanel
		{
			internal LocalizedEditorPanel(DefineABuilderAgentTypeWizardStep enclosingStep, LayoutManager layout)
				: base(layout)
			{
				this.enclosingStep = enclosingStep;
			}

			public override void setLocale(java.util.Locale locale)
			{
				base.setLocale(locale);
				// Any locale change on the panel re-localizes its label and buttons through the
				// enclosing step.
				enclosingStep.localize();
			}

			private DefineABuilderAgentTypeWizardStep enclosingStep;
		}
		protected internal JPanel editorComponent;
		protected internal const int EDITOR_LABEL = 0;
	}
}
