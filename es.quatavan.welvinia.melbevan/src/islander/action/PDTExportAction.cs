/*
 * Exports the current electronic institution into a project file picked through
 * PrometheusFileChooser. Enablement follows the same two-part rule as the insert actions: a loaded
 * project and the electronic-institution project type. When triggered, the action first requires a
 * current institution and shows an error dialog if there is none. Otherwise it shows a store
 * dialog in the islander's locale. If the chooser holds an already selected project, the
 * institution is written into it; if not, a new project is built from the institution. The result
 * is saved through the chooser, and an error dialog appears if saving fails.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.melbevan.extras.pdt;
using es.quatavan.welvinia.renvilor.properties;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.awt;
using java.awt.@event;
using java.beans;
using java.io;
using java.lang;
using java.util;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander.action
{
	[Serializable]
	[Implements(new string[]
	{
		"java.beans.PropertyChangeListener"
	})]
	public class PDTExportAction : AbstractIslanderAction, PropertyChangeListener, EventListener
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			69,
			137,
			135,
			113,
			209
		})]
		public PDTExportAction(Islander islander) : base(islander)
		{
			this.setEnabled(false);
			this.islander.addPropertyChangeListener("islanderProject", this);
			// Listens to the project type too, because export needs both a project and the
			// electronic-institution type.
			this.islander.addPropertyChangeListener("eInstitutionProjectType", this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			95,
			103,
			141,
			213,
			201,
			169,
			141,
			218,
			201,
			233,
			69,
			167
		})]
		public override void propertyChange(PropertyChangeEvent @event)
		{
			object propertyName = @event.getPropertyName();
			if ("islanderProject".Equals(propertyName))
			{
				// For a project event, the new value gives the project and the type is re-queried.
				// Both must hold for the action to be enabled.
				if (@event.getNewValue() != null && this.islander.isEInstitutionProjectType())
				{
					this.setEnabled(true);
				}
				else
				{
					this.setEnabled(false);
				}
			}
			else if ("eInstitutionProjectType".Equals(propertyName))
			{
				// For a type event, the project comes from the islander, so a type change with no
				// project loaded leaves the action disabled.
				if (this.islander.getIslanderProject() != null && this.islander.isEInstitutionProjectType())
				{
					this.setEnabled(true);
				}
				else
				{
					this.setEnabled(false);
				}
			}
			else
			{
				base.propertyChange(@event);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			74,
			140,
			103,
			131,
			byte.MaxValue,
			13,
			73,
			182,
			114,
			134,
			168,
			135,
			132,
			204,
			202,
			138,
			byte.MaxValue,
			9,
			76
		})]
		public override void actionPerformed(ActionEvent action)
		{
			// The current institution can be null even while the action is enabled, so it is
			// checked before any dialog is shown.
			ElectronicInstitution currentEInstitution = this.islander.getCurrentEInstitution();
			DoubleResourceBundle localization = this.getLocalization();
			if (currentEInstitution == null)
			{
				// Each dialog is parented to the event source, which is cast to Component. A
				// source that is not a Component makes the cast throw.
				JOptionPane.showMessageDialog((Component)action.getSource(), localization.getValue("NOT_DEFINED_EINSTITUTION_TO_EXPORT_ERROR_MESSAGE"), localization.getValue("NOT_DEFINED_EINSTITUTION_TO_EXPORT_ERROR_TITLE"), JOptionPane.ERROR_MESSAGE);
			}
			else
			{
				PrometheusFileChooser prometheusFileChooser = new PrometheusFileChooser(this.islander.getLocale());
				// A null file means no destination was chosen, so nothing is converted or saved.
				File file = prometheusFileChooser.showStoreDialog((Component)action.getSource());
				if (file != null)
				{
					// Chooses how the project is produced. Given a selected project, transform
					// writes the institution into that same object. Given null, toProject creates
					// a new project, which then replaces the local variable.
					object project = prometheusFileChooser.getSelectedPrometheusProject();
					ElectronicInstitutionToPrometheusProject electronicInstitutionToPrometheusProject = new ElectronicInstitutionToPrometheusProject();
					if (project != null)
					{
						electronicInstitutionToPrometheusProject.transform(currentEInstitution, project);
					}
					else
					{
						project = electronicInstitutionToPrometheusProject.toProject(currentEInstitution);
					}
					// saveToSelected reports failure as false. The failure message is built with
					// the chosen file as a formatting argument.
					if (!prometheusFileChooser.saveToSelected(project))
					{
						JOptionPane.showMessageDialog((Component)action.getSource(), localization.getValue("COULD_NOT_SAVE_PROJECT_MESSAGE", file), localization.getValue("COULD_NOT_SAVE_PROJECT_TITLE"), JOptionPane.ERROR_MESSAGE);
					}
				}
			}
		}

		[HideFromJava]
		protected PDTExportAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
