/*
 * Loads a project through PrometheusFileChooser, converts it into an electronic institution and
 * installs the result as a fresh IslanderProject on the islander. Unlike the other actions, the
 * constructor does not disable itself and listens only to the project type. Enablement then
 * depends on that property, requiring a loaded project and the electronic-institution type. The
 * conversion either updates the current institution in place or creates a new one. In both cases a
 * new IslanderProject wraps the result.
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
	public class PDTImportAction : AbstractIslanderAction, PropertyChangeListener, EventListener
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			66,
			137,
			209
		})]
		public PDTImportAction(Islander islander) : base(islander)
		{
			// There is no setEnabled(false) call, so the initial state is whatever the base
			// constructor leaves until the first type event arrives.
			this.islander.addPropertyChangeListener("eInstitutionProjectType", this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			88,
			146,
			218,
			201,
			233,
			69,
			167
		})]
		public override void propertyChange(PropertyChangeEvent @event)
		{
			object propertyName = @event.getPropertyName();
			// Only type events are handled here; project changes go to the base class.
			if (!"eInstitutionProjectType".Equals(propertyName))
			{
				base.propertyChange(@event);
			}
			else if (this.islander.getIslanderProject() != null && this.islander.isEInstitutionProjectType())
			{
				this.setEnabled(true);
			}
			else
			{
				this.setEnabled(false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			117,
			140,
			103,
			131,
			byte.MaxValue,
			9,
			70,
			131,
			225,
			69,
			182,
			179,
			132,
			210,
			131,
			208,
			202,
			109,
			104,
			205
		})]
		public override void actionPerformed(ActionEvent action)
		{
			ElectronicInstitution currentEInstitution = this.islander.getCurrentEInstitution();
			DoubleResourceBundle localization = this.getLocalization();
			// Existing work is overwritten, so a current institution requires a confirmed Yes;
			// any other answer aborts.
			if (currentEInstitution != null && JOptionPane.showConfirmDialog((Component)action.getSource(), localization.getValue("OVERWRITE_EINSTITUTION_CONFIRM_MESSAGE"), localization.getValue("OVERWRITE_EINSTITUTION_CONFIRM_TITLE"), JOptionPane.YES_NO_OPTION) != JOptionPane.YES_OPTION)
			{
				return;
			}
			PrometheusFileChooser prometheusFileChooser = new PrometheusFileChooser((this.islander).getLocale());
			// A null result ends the action, leaving the current project and institution
			// untouched.
			object project = prometheusFileChooser.showLoadPrometheusProject((Component)action.getSource());
			if (project != null)
			{
				// The converter receives the islander's model factories.
				PrometheusProjectToElectronicInstitution prometheusProjectToElectronicInstitution = new PrometheusProjectToElectronicInstitution(this.islander.getMELBEVANModelFactories());
				// Once overwriting is confirmed, transform writes the loaded project into the
				// existing institution object itself. When there is no current institution,
				// toEInstitution builds one from the project instead.
				if (currentEInstitution != null)
				{
					prometheusProjectToElectronicInstitution.transform(project, currentEInstitution);
				}
				else
				{
					currentEInstitution = prometheusProjectToElectronicInstitution.toEInstitution(project);
				}
				// A new IslanderProject is created and set on the islander even when the
				// institution was updated in place, so both branches end with the islander holding
				// a new project object.
				IslanderProject updatedIslanderProject = new IslanderProject(this.islander);
				updatedIslanderProject.setEInstitution(currentEInstitution);
				this.islander.setIslanderProject(updatedIslanderProject);
			}
		}

		[HideFromJava]
		protected PDTImportAction(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
