/*
 * Builds and shows the aBuilder wizards, each one starting from a specific first step, and returns
 * the wizard's result code. Every entry point goes through showWizardWith. For aBuilder steps, any
 * result other than 1 undoes all edits the first step recorded, so only a result of 1 keeps
 * changes. Entry points that need an experiment return 2 without showing anything when given null.
 * The factory also listens for changes to the user's language preference and updates the dialog
 * locale to match.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.awt;
using es.quatavan.welvinia.melbevan.abuilder.action;
using es.quatavan.welvinia.melbevan.abuilder.wizard;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.wizard;


namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	[Implements(new string[] {"es.quatavan.welvinia.renvilor.app.UserPreferenceChangedListener"})]
	[SourceFile("ABuilderWizardFactory.java")]
	[Modifiers(Modifiers.Public | Modifiers.Super)]
	public class ABuilderWizardFactory : Wizard, UserPreferenceChangedListener
	{


		[Modifiers(Modifiers.Protected | Modifiers.Internal)]
		protected internal AgentBuilder agentBuilder;

		[LineNumberTable(new byte[]
		{
			66, 110, 167, 140, 205, 
			145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ABuilderWizardFactory(AgentBuilder agentBuilder) : base(agentBuilder.getView())
		{
			this.agentBuilder = agentBuilder;
			ABuilderUserPreferences userPreferences = this.agentBuilder.getUserPreferences();
			// Only changes under the "aBuilder.user.language" key reach userPreferenceChanged; the
			// next line sets the initial locale so it matches before any change arrives.
			userPreferences.addUserPreferenceChangedListener("aBuilder.user.language", this);
			this.dialog.setLocale(userPreferences.getUserLocale());
		}

		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[]
		{
			160, 82, 136, 207, 107, 
			109
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int showWizardWith(WizardStep firstStep)
		{
			// The runtime type picks the overload: an aBuilder step goes through the protected
			// version, which undoes edits when the result is not 1. Any other step is shown
			// without that rollback.
			if (firstStep is DefaultABuilderWizardStep)
			{
				return this.showWizardWith((DefaultABuilderWizardStep)firstStep);
			}
			this.steps.clear();
			this.steps.add(firstStep);
			return this.showWizard();
		}

		[LineNumberTable(new byte[]
		{
			160, 195, 131, 245, 70
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int showWizardForAddAgentPopulationGenerators(ABuilderExperiment experiment)
		{
			int result;
			if (experiment != null)
			{
				result = this.showWizardWith(new DefineExperimentWizardStep(this.agentBuilder, experiment));
			}
			else
			{
				// A null experiment skips the wizard and yields 2, the same code the project
				// wizard uses when opening fails.
				result = 2;
			}
			return result;
		}

		[LineNumberTable(269)]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int showWizardForAddAgentType()
		{
			DefineABuilderAgentTypeWizardStep first = new DefineABuilderAgentTypeWizardStep(this.agentBuilder);
			return this.showWizardWith(first);
		}

		[LineNumberTable(287)]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int showWizardForAddExperiment()
		{
			return this.showWizardWith(new DefineExperimentWizardStep(this.agentBuilder));
		}

		[LineNumberTable(251)]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int showWizardForAddPlatform()
		{
			return this.showWizardWith(new DefinePlatformWizardStep(this.agentBuilder));
		}

		[LineNumberTable(new byte[]
		{
			160, 222, 131, 245, 70
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int showWizardForLaunchExperiment(ABuilderExperiment experiment)
		{
			int result;
			if (experiment != null)
			{
				result = this.showWizardWith(new LaunchExperimentWizardStep(this.agentBuilder, experiment));
			}
			else
			{
				result = 2;
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			160, 106, 140, 104, 140, 
			214, 142, 194
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int showWizardForProject()
		{
			SelectABuilderProjectTypeWizardStep projectTypeStep = new SelectABuilderProjectTypeWizardStep(this.agentBuilder);
			int result = this.showWizardWith(projectTypeStep);
			// Only a result of 1 with a performance project selected leads to opening a file. If
			// openProject returns false, the result becomes 2, so a successful wizard can still
			// report 2 to the caller.
			if (result == 1 && projectTypeStep.isPerformanceProjectSelected())
			{
				// The open action is looked up by its class from the agent builder, so it must be
				// registered there or the cast and call fail.
				OpenABuilderProjectAction openABuilderProjectAction = (OpenABuilderProjectAction)this.agentBuilder.getABuilderAction((ikvm.@internal.ClassLiteral<OpenABuilderProjectAction>.Value));
				if (!openABuilderProjectAction.openProject(projectTypeStep.getABuilderProjectFile()))
				{
					result = 2;
				}
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			121, 107, 109, 103, 132, 
			166
		})]
		[Modifiers(Modifiers.Protected | Modifiers.Internal)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual int showWizardWith(DefaultABuilderWizardStep firstStep)
		{
			// The step list is cleared, so each wizard starts fresh from the given step; later
			// steps come from each step's getNextStep.
			this.steps.clear();
			this.steps.add(firstStep);
			int result = this.showWizard();
			if (result != 1)
			{
				// Rolls back edits recorded by the first step, for example when the wizard returns
				// 2.
				firstStep.undoAllEdits();
			}
			return result;
		}

		[Modifiers(Modifiers.Public)]
		[LineNumberTable(new byte[]
		{
			98, 136, 140, 177
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void userPreferenceChanged(UserPreferenceChangedEvent @event)
		{
			// No locale update is made before the dialog exists; the event source is assumed to be
			// ABuilderUserPreferences, and another source type would make the cast throw.
			if (this.dialog != null)
			{
				ABuilderUserPreferences aBuilderUserPreferences = (ABuilderUserPreferences)@event.getSource();
				this.dialog.setLocale(aBuilderUserPreferences.getUserLocale());
			}
		}
	}
}
