/*
 * Wraps an editor for a platform holding one federation with one electronic institution, and
 * enables Next or Finish only when that setup is complete. Besides the platform, the step listens,
 * through the editor, to federation 0 and its institution 0. setEditorComponent and setPlatform
 * follow the same pattern: detach from the old platform, federation 0 and institution 0, swap,
 * then attach to the new ones. Every model change recomputes the buttons, as does showing the
 * step.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.abuilder.editor;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.wizard;
using global::java.awt;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	public class DefineOneEInstitutionPlatformWizardStep : DefaultABuilderWizardStep, ModelChangedListener
	{
		protected internal OneEInstitutionPlatformEditor editorComponent;

		//
		// Public Instance Constructors
		//

		public DefineOneEInstitutionPlatformWizardStep(AgentBuilder agentBuilder) : this(agentBuilder, null  )
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DefineOneEInstitutionPlatformWizardStep(AgentBuilder agentBuilder, PlatformProperties platform) : base(agentBuilder)
		{
			this.setEditorComponent(new OneEInstitutionPlatformEditor(agentBuilder, platform));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setEditorComponent(Component component)
		{
			PlatformProperties platformProperties;
			FederationProperties federation;
			EInstitutionProperties eInstitution;

			// Only index 0 of the federations and institutions was ever attached, so only those
			// are detached.
			if (this.editorComponent!=null)
			{
				this.editorComponent.removeModelChangedListener(this);
				platformProperties=(PlatformProperties)this.editorComponent.getModel();
				if (platformProperties!=null && platformProperties.hasFederations())
				{
					federation=platformProperties.getFederation(0);
					this.editorComponent.removeModelChangedListener(federation, this);
					if (federation.hasEInstitutions())
					{
						eInstitution=federation.getEInstitution(0);
						this.editorComponent.removeModelChangedListener(eInstitution, this);
					}
				}
			}
			// The component must be a OneEInstitutionPlatformEditor or null. Listeners attach to
			// the federation and institution present now; one added later is not watched until the
			// editor or platform is set again.
			this.editorComponent=(OneEInstitutionPlatformEditor)component;
			base.setEditorComponent(component);
			if (this.editorComponent!=null)
			{
				this.editorComponent.addModelChangedListener(this);
				platformProperties=(PlatformProperties)this.editorComponent.getModel();
				if (platformProperties!=null && platformProperties.hasFederations())
				{
					federation=platformProperties.getFederation(0);
					this.editorComponent.addModelChangedListener(federation, this);
					if (federation.hasEInstitutions())
					{
						eInstitution=federation.getEInstitution(0);
						this.editorComponent.addModelChangedListener(eInstitution, this);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setPlatform(PlatformProperties platform)
		{
			FederationProperties federation;
			EInstitutionProperties eInstitution;

			if (this.editorComponent!=null)
			{
				this.editorComponent.removeModelChangedListener(this);
				PlatformProperties platformProperties=(PlatformProperties)this.editorComponent.getModel();
				if (platformProperties!=null && platformProperties.hasFederations())
				{
					federation=platformProperties.getFederation(0);
					this.editorComponent.removeModelChangedListener(federation, this);
					if (federation.hasEInstitutions())
					{
						eInstitution=federation.getEInstitution(0);
						this.editorComponent.removeModelChangedListener(eInstitution, this);
					}
				}
				// The new model is set between detaching from the old tree and attaching to the
				// new one.
				this.editorComponent.setModel(platform);
				this.editorComponent.addModelChangedListener(this);
				// For a null platform, or one without federations, only the platform-level
				// listener is attached.
				if (platform!=null && platform.hasFederations())
				{
					federation=platform.getFederation(0);
					this.editorComponent.addModelChangedListener(federation, this);
					if (federation.hasEInstitutions())
					{
						eInstitution=federation.getEInstitution(0);
						this.editorComponent.addModelChangedListener(eInstitution, this);
					}
				}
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
			int complete;
			PlatformProperties platformProperties;
			FederationProperties federation;
			EInstitutionProperties eInstitution;

			// complete stays 0 unless every required name and the specification are present; a platform
			// without federations, or a federation without institutions, counts as incomplete.
			complete=0;
			// The model must be non-null here, or getName throws.
			platformProperties=(PlatformProperties)this.editorComponent.getModel();
			if (platformProperties.getName()!=null && platformProperties.hasFederations())
			{
				federation=platformProperties.getFederation(0);
				if (federation.getName()!=null && federation.hasEInstitutions())
				{
					eInstitution=federation.getEInstitution(0);
					// Example: platform "P", federation "F", institution "I" with no specification
					// gives 0, so Next stays disabled.
					complete = ((eInstitution.getName()==null || eInstitution.getSpecification()==null) ? 0 : 1);
				}
			}
			// Same button rules as the multiple-federations step, with completeness in place of
			// the platform name.
			if (complete==0)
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
			// Fires for the platform, federation 0 or institution 0, whichever the editor reports.
			this.synchronizeWizardButtonsWithEditorStatus();
		}
	}
}
