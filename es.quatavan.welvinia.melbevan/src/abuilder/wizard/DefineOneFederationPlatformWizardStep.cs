/*
 * Keeps a platform wizard step's Next and Finish buttons matched to what the user has typed into a
 * platform editor. The step listens both to the editor's platform model and to that platform's
 * first federation, so a change at either level reruns synchronizeWizardButtonsWithEditorStatus.
 * The buttons are also recomputed each time the wizard asks for the step's editor.
 * setEditorComponent and setPlatform both detach the listeners from the old model before attaching
 * them to the new one. That way an editor or model that has been replaced no longer drives this
 * step's buttons.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.abuilder.editor;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.wizard;
using global::java.awt;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	/// <summary>
	/// Platform step whose buttons require a platform name and a name on its first federation.
	/// </summary>
	public class DefineOneFederationPlatformWizardStep : DefaultABuilderWizardStep, ModelChangedListener
	{
		/// <summary>
		/// Mirrors the component held by the base step; setEditorComponent casts to this type, so
		/// it accepts only this editor type or null.
		/// </summary>
		protected internal OneFederationPlatformEditor editorComponent;

		//
		// Public Instance Constructors
		//

		public DefineOneFederationPlatformWizardStep(AgentBuilder agentBuilder) : this(agentBuilder, null  )
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefineOneFederationPlatformWizardStep(AgentBuilder agentBuilder, PlatformProperties platform) : base(agentBuilder)
		{
			// Going through setEditorComponent here means the listeners are attached from
			// construction on, not only after a later setPlatform.
			this.setEditorComponent(new OneFederationPlatformEditor(agentBuilder, platform));
		}

		public virtual void setPlatform(PlatformProperties platform)
		{
			FederationProperties federation;

			// Without an editor the call does nothing, so the platform is not kept anywhere.
			if (this.editorComponent!=null)
			{
				this.editorComponent.removeModelChangedListener(this);
				// The federation listener must be removed through the old model before setModel
				// replaces it.
				PlatformProperties platformProperties=(PlatformProperties)this.editorComponent.getModel();
				if (platformProperties!=null && platformProperties.hasFederations())
				{
					federation=platformProperties.getFederation(0);
					this.editorComponent.removeModelChangedListener(federation, this);
				}
				this.editorComponent.setModel(platform);
				this.editorComponent.addModelChangedListener(this);
				// Only federation 0 is watched, because only its name is checked.
				if (platform!=null && platform.hasFederations())
				{
					federation=platform.getFederation(0);
					this.editorComponent.addModelChangedListener(federation, this);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setEditorComponent(Component component)
		{
			PlatformProperties platformProperties;
			FederationProperties federation;

			if (this.editorComponent!=null)
			{
				this.editorComponent.removeModelChangedListener(this);
				platformProperties=(PlatformProperties)this.editorComponent.getModel();
				if (platformProperties!=null && platformProperties.hasFederations())
				{
					federation=platformProperties.getFederation(0);
					this.editorComponent.removeModelChangedListener(federation, this);
				}
			}
			this.editorComponent=(OneFederationPlatformEditor)component;
			// The base step gets the new component before the listeners are attached, so the base
			// already shows it when the first model event can arrive.
			base.setEditorComponent(component);
			if (this.editorComponent!=null)
			{
				this.editorComponent.addModelChangedListener(this);
				platformProperties=(PlatformProperties)this.editorComponent.getModel();
				if (platformProperties!=null && platformProperties.hasFederations())
				{
					federation=platformProperties.getFederation(0);
					this.editorComponent.addModelChangedListener(federation, this);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override Component getWizardStepEditor(Wizard wizard)
		{
			base.getWizardStepEditor(wizard);
			// Recomputing here matters because nextStep may have been set or cleared since the
			// last model event.
			this.synchronizeWizardButtonsWithEditorStatus();
			return this.editorComponent;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void synchronizeWizardButtonsWithEditorStatus()
		{
			int complete;
			PlatformProperties platformProperties;
			FederationProperties federation;

			complete=0;
			platformProperties=(PlatformProperties)this.editorComponent.getModel();
			if (platformProperties.getName()!=null && platformProperties.hasFederations())
			{
				// Only federation 0 is examined; later federations may be unnamed without
				// affecting the buttons.
				federation=platformProperties.getFederation(0);
				// A platform with no federations leaves complete at 0, so it counts as incomplete.
				complete = ((federation.getName()==null) ? 0 : 1);
			}
			// With a following step, Finish is hidden and Next used; otherwise Finish is enabled
			// only when complete.
			if (complete==0)
			{
				// Example: the platform is named but federation 0 is not, and a next step is set;
				// complete is 0, so Finish is hidden and Next is disabled.
				if (this.nextStep!=null)
				{
					this.invisibleFinish();
				}
				else
				{
					this.disabledFinish();
				}
				this.disabledNext();
			}
			else if (this.nextStep!=null)
			{
				this.invisibleFinish();
				this.enabledNext();
			}
			else
			{
				this.enabledFinish();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void modelChanged(ModelChangedEvent @event)
		{
			// Events from the platform and from federation 0 both land here, and every one
			// triggers a full recheck.
			this.synchronizeWizardButtonsWithEditorStatus();
		}
	}
}
