/*
 * Wraps a multiple-federations platform editor in a wizard step and keeps the Next and Finish
 * buttons in line with it. The step listens for the editor's model changes. Swapping the editor or
 * the platform detaches the listener first and attaches it again afterwards. Button states are
 * recomputed when the step is shown and on each model change, and depend only on whether the
 * platform has a name.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.abuilder.editor;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.wizard;
using global::java.awt;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	public class DefineMultipleFederationsPlatformWizardStep : DefaultABuilderWizardStep, ModelChangedListener
	{
		protected internal MultipleFederationsPlatformEditor editorComponent;

		//
		// Public Instance Constructors
		//

		public DefineMultipleFederationsPlatformWizardStep(AgentBuilder agentBuilder) : this(agentBuilder, null  )
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefineMultipleFederationsPlatformWizardStep(AgentBuilder agentBuilder, PlatformProperties platform) : base(agentBuilder)
		{
			this.setEditorComponent(new MultipleFederationsPlatformEditor(agentBuilder, platform));
		}

		public virtual void setPlatform(PlatformProperties platform)
		{
			if (this.editorComponent!=null)
			{
				// Detaching around setModel and adding back afterwards keeps this step registered
				// once. Nothing happens while there is no editor.
				this.editorComponent.removeModelChangedListener(this);
				this.editorComponent.setModel(platform);
				this.editorComponent.addModelChangedListener(this);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setEditorComponent(Component component)
		{
			if (this.editorComponent!=null)
			{
				this.editorComponent.removeModelChangedListener(this);
			}
			// The component must be a MultipleFederationsPlatformEditor or null; any other type
			// makes the cast throw.
			this.editorComponent=(MultipleFederationsPlatformEditor)component;
			base.setEditorComponent(component);
			if (this.editorComponent!=null)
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
		public virtual void synchronizeWizardButtonsWithEditorStatus()
		{
			PlatformProperties platformProperties;

			platformProperties=(PlatformProperties)this.editorComponent.getModel();
			// An unnamed platform disables Next. Finish is hidden when a fixed next step exists,
			// and disabled otherwise.
			if (platformProperties.getName()==null)
			{
				if (this.nextStep!=null)
				{
					this.invisibleFinish();
				}
				else
				{
					this.disabledFinish();
				}
				this.disabledNext();
				return;
			}
			// Named with a following step: Finish is hidden and Next enabled. Named without one:
			// only Finish is enabled, and Next is left as it was.
			if (this.nextStep!=null)
			{
				this.invisibleFinish();
				this.enabledNext();
				return;
			}
			this.enabledFinish();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void modelChanged(ModelChangedEvent @event)
		{
			this.synchronizeWizardButtonsWithEditorStatus();
		}
	}
}
