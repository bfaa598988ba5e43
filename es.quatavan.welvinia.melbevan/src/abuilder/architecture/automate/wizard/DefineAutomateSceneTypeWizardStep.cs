/*
 * Wizard step that edits a scene generator in an AutomateSceneEditor. It registers no model
 * listener and never touches Next, and it hides Finish only when a further step is set.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.abuilder.architecture.automate.editor;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.wizard;
using es.quatavan.welvinia.renvilor.wizard;
using java.awt;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.wizard
{
	public class DefineAutomateSceneTypeWizardStep : DefaultABuilderWizardStep
	{
		protected internal AutomateSceneEditor editorComponent;

		/// <summary>
		/// Constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefineAutomateSceneTypeWizardStep(AgentBuilder agentBuilder, SceneGenerator scene) : base(agentBuilder)
		{
			this.setEditorComponent(new AutomateSceneEditor(agentBuilder, scene));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getWizardStepEditor(Wizard wizard)
		{
			base.getWizardStepEditor(wizard);

			// Only a following step hides Finish. As the final step, it keeps the Finish state the
			// base step left.
			if (this.nextStep != null)
			{
				this.invisibleFinish();
			}

			return this.editorComponent;
		}

		/// <summary>
		/// Changes the editor component for this step
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setEditorComponent(Component component)
		{
			// The cast accepts an AutomateSceneEditor or null. Any other component throws before
			// the base editor is changed.
			this.editorComponent = (AutomateSceneEditor)component;
			base.setEditorComponent(component);
		}
	}
}
