using System.Runtime.CompilerServices;
using IKVM.Attributes;

using ikvm.@internal;
using java.awt;
using es.quatavan.welvinia.melbevan.abuilder.wizard;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.wizard;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	/// <summary>
	/// Basic wizard steps to add, edit and launch an Agapp Experiment in aBuilder.
	/// </summary>
	[SourceFile("AbstractABuilderExperimentLauncherWizardStep.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	public class AbstractABuilderExperimentLauncherWizardStep : DefaultABuilderWizardStep
	{
		/// <summary>	
		/// This method sets the component of the wizard step. 
		/// </summary>
		/// <param name="component">
		/// the component to set. 
		/// @throws ClassCastException when component does not implement
		/// {@link es.quatavan.welvinia.renvilor.app.ModelEditor}.
		/// </param>
		[LineNumberTable(new byte[]
		{
			78, 131, 103, 204, 135
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setEditorComponent(Component component)
		{
			if (component != null)
			{
				// The casts run for their exception only: a component that is not a ModelEditor,
				// or whose model is not a launcher, fails here before it is set.
				ModelEditor modelEditor = (ModelEditor)component;
				AbstractABuilderExperimentLauncher abstractABuilderExperimentLauncher = (AbstractABuilderExperimentLauncher)modelEditor.getModel();
			}
			base.setEditorComponent(component);
		}

		[LineNumberTable(new byte[]
		{
			53, 137, 140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AbstractABuilderExperimentLauncherWizardStep(AgentBuilder agentBuilder, ModelEditor editor) : base(agentBuilder)
		{
			this.setEditorComponent((Component)editor);
		}

		/// <summary>	
		/// This method returns the graphic component of the wizard step 
		/// that is being edited. 
		/// </summary>
		/// <returns>
		/// the graphic component of the step that is being edited. 
		/// </returns>
		[LineNumberTable(new byte[]
		{
			99, 136, 102, 134
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getWizardStepEditor(Wizard wizard)
		{
			Component wizardStepEditor = base.getWizardStepEditor(wizard);
			// Finish is hidden and Next shown, since launching happens in the following logger
			// step.
			this.invisibleFinish();
			this.visibleNext();
			return wizardStepEditor;
		}

		/// <summary>
		/// This method is called by the wizard to get the next wizard step
		/// to visit. 
		/// </summary>
		/// <returns>
		/// the next step to visit. 
		/// </returns>
		[LineNumberTable(new byte[]
		{
			117, 108, 135
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override WizardStep getNextStep()
		{
			ModelEditor modelEditor = (ModelEditor)this.editorComponent;
			// Editing is stopped before the model is read, so values still in the editor are
			// committed into the launcher passed to the next step.
			modelEditor.stopEditing();
			return new ABuilderExperimentLauncherLoggerWizardStep(this.agentBuilder, (AbstractABuilderExperimentLauncher)modelEditor.getModel());
		}
	}
}
