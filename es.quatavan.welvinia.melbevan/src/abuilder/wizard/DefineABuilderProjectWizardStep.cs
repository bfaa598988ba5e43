using java.awt;
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.editor;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.wizard;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	/// <summary> A graphic user interface wizard step for Agent Builder that allows
	/// to define the main properties of the agent builder project.</summary>

	public class DefineABuilderProjectWizardStep:DefaultABuilderWizardStep, ModelChangedListener
	{
		/// <summary>
		/// Listener registration moves with the editor, so only the current editor's model drives
		/// the buttons.
		/// </summary>
		public override void  setEditorComponent(Component component)
		{
			// Remove the editor component as a listener of model changes.
			if (editorComponent != null)
			{
				// Otherwise the old editor's model changes would still toggle this step's buttons.
				editorComponent.removeModelChangedListener(this);
			}
				
			// Set the new editor component.
			editorComponent = (ABuilderProjectEditor) component;
			base.setEditorComponent(component);
				
			// Add the editor component as a listener of model changes.
			if (editorComponent != null)
			{
				editorComponent.addModelChangedListener(this);
			}
		}

		/// <summary> Synchronize the wizard buttons with the editor status.</summary>
		public virtual void  synchronizeWizardButtonsWithEditorStatus()
		{
			if (editorComponent != null)
			{
				// Obtain the agent builder project ...
				ABuilderProject project = (ABuilderProject) editorComponent.getModel();
					
				// ... and validate its name.
				if (project.getName() != null)
				{
					// If the agent builder project is valid, the wizard can finish ...
					enabledFinish();
					// ... and continue ...
					if (nextStep != null)
					{
						// ... if there is a next step.
						enabledNext();
					}
				}
				else
				{
					// If the agent builder project is not valid, the wizard can not finish ...
					disabledFinish();
					// ... and can not continue.
					disabledNext();
				}
			}
		}

		/// <summary> Constructor.
		/// </summary>
		/// <param name="agentBuilder">the parent AgentBuilder.
		/// </param>
		/// <param name="project">the ABuilderProject to use as the model.
		/// </param>

		public DefineABuilderProjectWizardStep(AgentBuilder agentBuilder, ABuilderProject project) : base(agentBuilder)
		{
			// Create the editor component and properties wizard steps.
			setEditorComponent(new ABuilderProjectEditor(agentBuilder, project));
			// Chain: this step, then platform, then agent type, then experiment. Each link is set
			// in both directions so Back and Next agree.
			DefinePlatformWizardStep platformStep = new DefinePlatformWizardStep(this.agentBuilder);
			DefineABuilderAgentTypeWizardStep agentTypeStep = new DefineABuilderAgentTypeWizardStep(this.agentBuilder);
			// ... and the step to define the experiment characteristics.
			DefineExperimentWizardStep experimentStep = new DefineExperimentWizardStep(this.agentBuilder);
				
			// Link the project editor step with the next properties step.
			setNextStep(platformStep);
			platformStep.setPreviousStep(this);
				
			// Link the platform properties step with the agent type step.
			platformStep.setNextStep(agentTypeStep);
			agentTypeStep.setPreviousStep(platformStep);
				
			// Link the agent type properties step with the experiment step.
			agentTypeStep.setNextStep(experimentStep);
			experimentStep.setPreviousStep(agentTypeStep);
		}

		/// <summary> Constructor.
		/// </summary>
		/// <param name="agentBuilder">the parent AgentBuilder.
		/// </param>
		public DefineABuilderProjectWizardStep(AgentBuilder agentBuilder):this(agentBuilder, agentBuilder.getCurrentProject())
		{
		}

		public override java.awt.Component getWizardStepEditor(Wizard wizard)
		{
			base.getWizardStepEditor(wizard);
				
			// Resyncs each time the editor is shown, since the model may have changed while
			// another step was displayed.
			synchronizeWizardButtonsWithEditorStatus();
				
			return editorComponent;
		}

		/// <summary>
		/// Re-evaluated on every model change so the buttons follow edits to the project name.
		/// </summary>
		public virtual void  modelChanged(ModelChangedEvent @event)
		{
			synchronizeWizardButtonsWithEditorStatus();
		}
		protected internal ABuilderProjectEditor editorComponent;
	}
}
