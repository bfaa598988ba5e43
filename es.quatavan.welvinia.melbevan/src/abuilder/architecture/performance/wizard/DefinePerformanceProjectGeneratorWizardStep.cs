using java.awt;
using es.quatavan.welvinia.melbevan.abuilder.architecture.performance.editor;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance;
using es.quatavan.welvinia.melbevan.abuilder.wizard;
using es.quatavan.welvinia.renvilor.wizard;

namespace es.quatavan.welvinia.melbevan.abuilder.architecture.performance.wizard
{
	/// <summary>
	/// Code generation of a performance agent type: this step edits the generator settings
	/// (project name, package, base folder, licence files); the next one generates the project
	/// and shows the generator's messages.
	/// </summary>
	public class DefinePerformanceProjectGeneratorWizardStep : DefaultABuilderWizardStep
	{
		protected internal PerformanceAgentType agentType;

		public DefinePerformanceProjectGeneratorWizardStep(AgentBuilder agentBuilder, PerformanceAgentType agentType) : base(agentBuilder)
		{
			this.agentType = agentType;
			setEditorComponent(new PerformanceProjectGeneratorEditor(agentBuilder, agentType));
		}

		public override Component getWizardStepEditor(Wizard wizard)
		{
			Component editor = base.getWizardStepEditor(wizard);
			visibleNext();
			if (agentType != null && agentType.getProjectGenerator() != null)
			{
				enabledNext();
			}
			else
			{
				disabledNext();
			}
			invisibleFinish();
			return editor;
		}

		/// <summary>
		/// Keeps the settings and goes on to the generation.
		/// </summary>
		public override WizardStep getNextStep()
		{
			if (editorComponent is es.quatavan.welvinia.renvilor.app.Editor)
			{
				((es.quatavan.welvinia.renvilor.app.Editor)editorComponent).stopEditing();
			}
			GenerationWizardStep step = new GenerationWizardStep(agentBuilder, agentType);
			step.setPreviousStep(this);
			return step;
		}

		/// <summary>
		/// Generates the project of the agent type when shown, and lists the messages.
		/// </summary>
		internal sealed class GenerationWizardStep : DefaultABuilderWizardStep
		{
			private readonly PerformanceAgentType agentType;

			private es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.LogPane logPane;

			private bool generated;

			internal GenerationWizardStep(AgentBuilder agentBuilder, PerformanceAgentType agentType) : base(agentBuilder)
			{
				this.agentType = agentType;
			}

			public override string getStepTitle()
			{
				return getLocalization().getValue("GENERATION_STEP_TITLE");
			}

			public override Component getWizardStepEditor(Wizard wizard)
			{
				if (logPane == null)
				{
					logPane = new es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.LogPane(new es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences.UserPreferences());
					setEditorComponent(logPane);
				}
				base.getWizardStepEditor(wizard);
				invisibleNext();
				visibleFinish();
				if (!generated && agentType != null && agentType.getProjectGenerator() != null)
				{
					generated = true;
					agentType.getProjectGenerator().generate(logPane);
				}
				enabledFinish();
				return logPane;
			}

			public override WizardStep getNextStep()
			{
				return null;
			}
		}
	}
}
