/*
 * First wizard step for an automate agent type. It shows an AutomateAgentTypeEditor and listens
 * for its model changes, keeping Next enabled only while the agent type has both a name and an
 * institution. When the wizard asks for the next step, it adds a new EIAgentGenerator to the agent
 * type's project and records that addition as an undoable edit. It then inserts a
 * DefineAutomateEIAgentWizardStep ahead of the step that would otherwise follow. Finish is hidden
 * on every synchronization.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.abuilder.architecture.automate.editor;
using es.quatavan.welvinia.melbevan.abuilder.wizard;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.wizard;
using java.awt;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.wizard
{
	public class DefineAutomateAgentTypeWizardStep : DefaultABuilderWizardStep, ModelChangedListener
	{
		protected internal AutomateAgentTypeEditor editorComponent;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefineAutomateAgentTypeWizardStep(AgentBuilder agentBuilder, AutomateAgentType agentType) : base(agentBuilder)
		{
			this.setEditorComponent(new AutomateAgentTypeEditor(agentBuilder, agentType));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void synchronizeWizardButtonsWithEditorStatus()
		{
			if (this.editorComponent != null)
			{
				this.visibleNext();
				AutomateAgentType automateAgentType = (AutomateAgentType)this.editorComponent.getModel();
				// Example: an agent type with a name but no institution shows Next disabled until
				// a later model change supplies the institution.
				if (automateAgentType.getName() != null && automateAgentType.getEInstitution() != null)
				{
					this.enabledNext();
				}
				else
				{
					this.disabledNext();
				}
			}
			else if (this.nextStep != null)
			{
				this.disabledNext();
			}
			this.invisibleFinish();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setEditorComponent(Component component)
		{
			// The listener moves from the old editor to the new one, so a replaced editor no
			// longer drives this step's buttons.
			if (this.editorComponent != null)
			{
				this.editorComponent.removeModelChangedListener(this);
			}
			this.editorComponent = (AutomateAgentTypeEditor)component;
			base.setEditorComponent(component);
			if (this.editorComponent != null)
			{
				this.editorComponent.addModelChangedListener(this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getWizardStepEditor(Wizard wizard)
		{
			// The button state is set after the base setup and before the editor is returned, so
			// it reflects the model as the step is shown.
			base.getWizardStepEditor(wizard);
			this.synchronizeWizardButtonsWithEditorStatus();
			return this.editorComponent;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void modelChanged(ModelChangedEvent @event)
		{
			this.synchronizeWizardButtonsWithEditorStatus();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override WizardStep getNextStep()
		{
			if (this.editorComponent != null)
			{
				AutomateAgentType automateAgentType = (AutomateAgentType)this.editorComponent.getModel();
				ProjectGenerator projectGenerator = automateAgentType.getProjectGenerator();
				// Each call adds a fresh generator to the project. The edit is applied at once and
				// also passed to addEdit.
				EIAgentGenerator eIAgentGenerator = new EIAgentGenerator();
				eIAgentGenerator.setProject(projectGenerator);
				DefineAutomateEIAgentWizardStep defineAutomateEIAgentWizardStep = new DefineAutomateEIAgentWizardStep(this.agentBuilder, eIAgentGenerator);
				AddEIAgentGeneratorUndoableEdit addEIAgentGeneratorUndoableEdit = new AddEIAgentGeneratorUndoableEdit(projectGenerator, eIAgentGenerator);
				addEIAgentGeneratorUndoableEdit.doEdit();
				this.addEdit(addEIAgentGeneratorUndoableEdit);
				// The new step inherits this step's successor, so the order becomes this step, the
				// agent step, and then the original next step.
				defineAutomateEIAgentWizardStep.setNextStep(base.getNextStep());
				return defineAutomateEIAgentWizardStep;
			}
			return base.getNextStep();
		}
	}
}
