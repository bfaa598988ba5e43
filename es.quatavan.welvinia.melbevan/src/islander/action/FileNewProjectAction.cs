/*
 * Replaces the current project with a new one chosen in a wizard. Any open project is first closed
 * through FileCloseAction, and if the user keeps it nothing else happens. Otherwise the inspect
 * pane is hidden while a one-step Wizard with SelectProjectTypeWizardStep runs. The pane is shown
 * again afterwards whatever the outcome.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.wizard;

namespace es.quatavan.welvinia.melbevan.islander.action
{
    [Serializable()]
    public class FileNewProjectAction : AbstractIslanderAction
    {
        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileNewProjectAction(Islander islander)
            : base(islander)
        {
        }
        #endregion

        #region Delegations
        #region ActionListener Members
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void actionPerformed(java.awt.@event.ActionEvent @event)
        {
            if (this.islander.getIslanderProject() != null)
            {
                FileCloseAction fileCloseAction = (FileCloseAction)this.islander.getIslanderAction(global::ikvm.@internal.ClassLiteral<FileCloseAction>.Value);
                fileCloseAction.actionPerformed(@event);
            }
            if (this.islander.getIslanderProject() == null)
            {
                this.islander.showInspectPane(false);
                // The current project, file and project type are captured before the wizard so
                // they can be put back if it does not complete.
                IslanderProject oldIslanderProject = this.islander.getIslanderProject();
                java.io.File oldFile = this.islander.getCurrentProjectFile();
                bool oldIsEIProject = this.islander.isEInstitutionProjectType();
                Wizard wizard = new es.quatavan.welvinia.renvilor.wizard.Wizard(this.islander);
                es.quatavan.welvinia.melbevan.islander.wizard.SelectProjectTypeWizardStep step = new es.quatavan.welvinia.melbevan.islander.wizard.SelectProjectTypeWizardStep(this.islander);
                wizard.appendNextStep(step);
                // A result of 1 commits the step's edits through stopEditing before its selected
                // project is installed; any other result restores the captured state.
                if (wizard.showWizard() == 1)
                {
                    step.stopEditing();
                    this.islander.setIslanderProject(step.getSelectedProject());
                }
                else
                {
                    this.islander.setIslanderProject(oldIslanderProject);
                    this.islander.setCurrentProjectFile(oldFile);
                    this.islander.setEInstitutionProjectType(oldIsEIProject);
                }
                this.islander.showInspectPane(true);
            }
        }
        #endregion
        #endregion
        #region Serialization Support
		[HideFromJava]
		protected FileNewProjectAction(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}
		#endregion
    }
}
