/*
 * Offers two radio buttons in one group, with the e-institution choice preselected so that exactly
 * one is selected. When asked, it builds a project of the chosen kind, using texts from this
 * class's localization bundle.
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.renvilor.wizard;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander.wizard
{
	/// <summary>
	/// Wizard step of File/New: choose an electronic institution project or a project of a
	/// single scene, and build the chosen project.
	/// </summary>
	public class SelectProjectTypeWizardStep : DefaultWizardStep
	{
		protected internal Islander islander;
		protected internal JRadioButton eInstitutionButton;
		protected internal JRadioButton sceneButton;
		protected internal DoubleResourceBundle localization;

		public SelectProjectTypeWizardStep(Islander islander)
		{
			this.islander = islander;
			localization = new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
			setStepTitle(localization.getValue("STEP_TITLE"));
			eInstitutionButton = new JRadioButton(localization.getValue("EINSTITUTION_PROJECT_TEXT"), true);
			sceneButton = new JRadioButton(localization.getValue("SCENE_PROJECT_TEXT"), false);
			// The shared group keeps the two choices exclusive.
			ButtonGroup group = new ButtonGroup();
			group.add(eInstitutionButton);
			group.add(sceneButton);
			JPanel panel = new JPanel();
			panel.setLayout(new BoxLayout(panel, BoxLayout.Y_AXIS));
			panel.add(eInstitutionButton);
			panel.add(sceneButton);
			setEditorComponent(panel);
		}

		public virtual bool isEInstitutionProjectSelected()
		{
			return eInstitutionButton.isSelected();
		}

		/// <summary>Builds the project of the chosen type and makes its type current.</summary>
		public virtual IslanderProject getSelectedProject()
		{
			// Each call builds a new project. The islander's project type is set and its current
			// file cleared before the new project is filled in.
			IslanderProject project = new IslanderProject(islander);
			bool eInstitutionProject = isEInstitutionProjectSelected();
			islander.setEInstitutionProjectType(eInstitutionProject);
			islander.setCurrentProjectFile(null);
			if (eInstitutionProject)
			{
				// An institution project starts from an institution named by the localized
				// EINSTITUTION_NAME text; a scene project builds its own content instead.
				project.setEInstitution(islander.getMELBEVANModelFactories().buildElectronicInstitution(localization.getValue("EINSTITUTION_NAME")));
			}
			else
			{
				project.buildAndSetNewLCCProject();
			}
			return project;
		}

		/// <summary>
		/// There is nothing to commit here, because the selection is read only when the project is
		/// requested.
		/// </summary>
		public virtual void stopEditing()
		{
		}
	}
}
