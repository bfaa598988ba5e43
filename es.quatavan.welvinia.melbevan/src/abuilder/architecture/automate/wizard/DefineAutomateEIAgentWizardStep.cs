/*
 * Second automate wizard step. It edits the EIAgentGenerator created by the previous step in an
 * EIAgentGeneratorPane with the class package and main tasks hidden. Next is enabled only once the
 * generator has both a class name and an initial role. Moving on builds a task generator named
 * MainTask in the same project and makes it the agent's main task. It then hands that task,
 * together with the institution's main performative structure, to a
 * DefineAutomatePerformativeStructureWizardStep. Each model change made on the way is applied
 * immediately and passed to addEdit.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo;
using es.quatavan.welvinia.melbevan.abuilder.wizard;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.app;
using UserPreferences = es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences;
using es.quatavan.welvinia.renvilor.wizard;
using java.awt;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.wizard
{
	public class DefineAutomateEIAgentWizardStep : DefaultABuilderWizardStep, ModelChangedListener
	{
		protected internal EIAgentGeneratorPane editorComponent;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefineAutomateEIAgentWizardStep(AgentBuilder agentBuilder, EIAgentGenerator generator) : base(agentBuilder)
		{
			// The pane's change listener is cleared and the builder's undo manager is attached
			// before updatePane loads the generator into it.
			this.setEditorComponent(new EIAgentGeneratorPane(generator, null));
			this.editorComponent.setChangeListener(null);
			this.editorComponent.setUndoManager(this.agentBuilder.getUndoManager());
			this.editorComponent.updatePane(generator);
			this.editorComponent.setClassPackageVisible(false);
			this.editorComponent.setMainTasksVisible(false);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void synchronizeWizardButtonsWithEditorStatus()
		{
			if (this.editorComponent != null)
			{
				this.visibleNext();
				EIAgentGenerator eIAgentGenerator = (EIAgentGenerator)this.editorComponent.getEditElement();
				// Both values are required. For example, a generator with a class name but no
				// initial role leaves Next disabled.
				if (eIAgentGenerator.getClassName() != null && eIAgentGenerator.getInitRole() != null)
				{
					this.enabledNext();
				}
				else
				{
					this.disabledNext();
				}
			}
			// Finish is hidden even without an editor. Unlike the agent type step, Next is left
			// untouched in that case.
			this.invisibleFinish();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setEditorComponent(Component component)
		{
			if (this.editorComponent != null)
			{
				this.editorComponent.removeModelChangedListener(this);
			}
			this.editorComponent = (EIAgentGeneratorPane)component;
			base.setEditorComponent(component);
			if (this.editorComponent != null)
			{
				this.editorComponent.addModelChangedListener(this);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getWizardStepEditor(Wizard wizard)
		{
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
				EIAgentGenerator eIAgentGenerator = (EIAgentGenerator)this.editorComponent.getEditElement();
				// Stays null when the generator has no project or the project has no institution.
				// The next step's editor then receives no performative structure.
				PerformativeStructure performativeStructure = null;
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.ProjectGenerator projectGenerator = eIAgentGenerator.getProject();
				if (projectGenerator != null)
				{
					ElectronicInstitution eInstitution = projectGenerator.getEInstitution();
					if (eInstitution != null)
					{
						performativeStructure = eInstitution.getMainPerformativeStructure();
					}
				}
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator taskGenerator = new es.quatavan.welvinia.melbevan.abuilder.generators.performance.TaskGenerator();
				// The task joins the agent generator's project, which may itself be null.
				taskGenerator.setProject(projectGenerator);
				taskGenerator.setClassName("MainTask");
				DefineAutomatePerformativeStructureWizardStep defineAutomatePerformativeStructureWizardStep = new DefineAutomatePerformativeStructureWizardStep(this.agentBuilder, taskGenerator, performativeStructure);
				es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddTaskGeneratorUndoableEdit addTaskGeneratorUndoableEdit = new es.quatavan.welvinia.melbevan.abuilder.generators.performance.undo.AddTaskGeneratorUndoableEdit(projectGenerator, taskGenerator);
				addTaskGeneratorUndoableEdit.doEdit();
				this.addEdit(addTaskGeneratorUndoableEdit);
				// The task is added to the project before it becomes the agent's main task. The
				// pane is refreshed afterwards so it shows the new main task.
				ChangeEIAgentMainTaskUndoableEdit changeEIAgentMainTaskUndoableEdit = new ChangeEIAgentMainTaskUndoableEdit(eIAgentGenerator, taskGenerator);
				changeEIAgentMainTaskUndoableEdit.doEdit();
				this.addEdit(changeEIAgentMainTaskUndoableEdit);
				this.editorComponent.updatePane(eIAgentGenerator);
				// Applied after the task is named and added to the project, and passed to addEdit
				// like the two edits before it.
				ChangeClassNameUndoableEdit changeClassNameUndoableEdit = new ChangeClassNameUndoableEdit(null, taskGenerator);
				changeClassNameUndoableEdit.doEdit();
				this.addEdit(changeClassNameUndoableEdit);
				// The performative structure step inherits this step's successor, placing it
				// between this step and the step that originally followed.
				defineAutomatePerformativeStructureWizardStep.setNextStep(base.getNextStep());
				return defineAutomatePerformativeStructureWizardStep;
			}
			return base.getNextStep();
		}
	}
}
