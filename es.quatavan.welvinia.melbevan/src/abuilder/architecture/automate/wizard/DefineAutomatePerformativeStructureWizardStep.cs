/*
 * Wizard step that shows an AutomateTaskEditor for a task generator, optionally passing a
 * performative structure to the editor. Unlike the earlier automate steps, it does not listen for
 * model changes or adjust Next. It only hides Finish when another step follows.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.abuilder.architecture.automate.editor;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.wizard;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.wizard;
using java.awt;
namespace es.quatavan.welvinia.melbevan.abuilder.architecture.automate.wizard
{
	public class DefineAutomatePerformativeStructureWizardStep : DefaultABuilderWizardStep
	{
		protected internal AutomateTaskEditor editorComponent;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefineAutomatePerformativeStructureWizardStep(AgentBuilder agentBuilder, TaskGenerator task) : base(agentBuilder)
		{
			this.setEditorComponent(new AutomateTaskEditor(agentBuilder, task));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefineAutomatePerformativeStructureWizardStep(AgentBuilder agentBuilder, TaskGenerator task, PerformativeStructure performativeStructure) : base(agentBuilder)
		{
			this.setEditorComponent(new AutomateTaskEditor(agentBuilder, task, performativeStructure));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getWizardStepEditor(Wizard wizard)
		{
			base.getWizardStepEditor(wizard);
			// When this is the last step, Finish keeps whatever state the base step left it in.
			if (this.nextStep != null)
			{
				this.invisibleFinish();
			}
			return this.editorComponent;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setEditorComponent(Component component)
		{
			// No listener is moved here, so replacing the editor only swaps the field and the base
			// component.
			this.editorComponent = (AutomateTaskEditor)component;
			base.setEditorComponent(component);
		}
	}
}
