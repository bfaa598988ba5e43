/*
 * Adds a third choice, an electronic institution, to the chain of platform and federation choices.
 * showSelectFederationDialog is virtual, so when AbstractFederationPropertiesAction calls it, this
 * override runs. The user first picks a federation, and this override then asks for an institution
 * from that federation's list. doFederationAction is overridden to call doEInstitutionAction only
 * when an institution was chosen. Declining or finding an empty list clears every choice made so
 * far.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.action
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using IKVM.Attributes;
	using global::java.awt.@event;
	using global::java.lang;
	using global::javax.swing;

	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

	using NamedListCellRenderer = es.quatavan.welvinia.melbevan.common.gui.NamedListCellRenderer;

	using EInstitutionProperties = es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties;

	using FederationProperties = es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties;

	/// <summary>
	/// Subclasses implement only doEInstitutionAction and read the platform, federation and
	/// eInstitution fields.
	/// </summary>
	[Serializable]
	public abstract class AbstractEInstitutionPropertiesAction : AbstractFederationPropertiesAction
	{
		// Instance fields
		protected internal EInstitutionProperties eInstitution;

		// Instance Methods
		protected internal abstract void doEInstitutionAction();

		/// <summary>
		/// The dialog is built the same way as the federation dialog but takes an array. The first
		/// institution is preselected, and OK stores the shown item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 96, 144, 102, 111, 103, 104, 103, 103, 108, 140, 103, 102, 113, 168, 
			103, 108, 100, 137, 11, 232, 70, 110, 137, 247, 73, 132, 142, 104, 194, 
			103
		})]
		protected internal virtual bool showSelectEInstitutionDialog(JMenuItem parent, EInstitutionProperties[] eInstitutions)
		{
			JPanel jPanel = new JPanel(new global::java.awt.GridBagLayout());
			global::java.awt.GridBagConstraints gridBagConstraints = new global::java.awt.GridBagConstraints();
			gridBagConstraints.insets = new global::java.awt.Insets(5, 5, 5, 5);
			gridBagConstraints.fill = global::java.awt.GridBagConstraints.HORIZONTAL;
			gridBagConstraints.anchor = global::java.awt.GridBagConstraints.WEST;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weightx = 1.0;
			gridBagConstraints.weighty = 1.0;
			DoubleResourceBundle localizedResources = getLocalizedResources();
			JLabel jLabel = new JLabel();
			jLabel.setText(localizedResources.getValue("SELECT_EINSTITUTION_DIALOG_MESSAGE"));
			jPanel.add(jLabel, gridBagConstraints);
			JComboBox jComboBox = new JComboBox();
			jComboBox.setRenderer(new NamedListCellRenderer());
			// An empty array would leave the combo box empty, and OK would then store null; the
			// caller passes only non-empty arrays.
			int count = eInstitutions.Length;
			int index = 0;
			while (index < count)
			{
				jComboBox.addItem(eInstitutions[index]);
				index++;
			}
			gridBagConstraints.gridy++;
			jPanel.add(jComboBox, gridBagConstraints);
			int option = JOptionPane.showConfirmDialog(parent, jPanel, localizedResources.getValue("SELECT_EINSTITUTION_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (option == JOptionPane.OK_OPTION)
			{
				EInstitutionProperties eInstitution = (EInstitutionProperties)jComboBox.getSelectedItem();
				// The choice is stored for doEInstitutionAction to read later.
				setEInstitutionProperties(eInstitution);
				return true;
			}
			setEInstitutionProperties(null);
			return false;
		}

		public virtual void setEInstitutionProperties(EInstitutionProperties eInstitution)
		{
			this.eInstitution = eInstitution;
		}

		// Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			66, 135
		})]
		public AbstractEInstitutionPropertiesAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			102, 141, 140, 136, 138, 194, 103, 103, 226, 69, 103, 254, 72, 
			103, 103, 103, 226, 69, 103
		})]
		protected internal override bool showSelectFederationDialog(JMenuItem parent, FederationProperties[] federations)
		{
			// The base call shows the federation dialog and, on OK, sets the federation field that
			// is read just below.
			if (base.showSelectFederationDialog(parent, federations))
			{
				// The institutions come from the federation just chosen, so the list depends on
				// that choice.
				EInstitutionProperties[] eInstitutions = this.federation.getEInstitutions();
				if (eInstitutions != null && eInstitutions.Length > 0)
				{
					// Returns true only when all three levels have been chosen.
					if (showSelectEInstitutionDialog(parent, eInstitutions))
					{
						return true;
					}
					// The institution dialog has already cleared eInstitution, and clearing
					// federation and platform here makes the whole selection void.
					setFederationProperties(null);
					setPlatformProperties(null);
					return false;
				}
				// A federation with no institutions cannot finish the chain, so the user is told
				// why and all three choices are cleared.
				DoubleResourceBundle localizedResources = getLocalizedResources();
				JOptionPane.showMessageDialog(parent, localizedResources.getValue("FEDERATION_WITHOUT_EINSTITUTIONS_DIALOG_MESSAGE"), localizedResources.getValue("FEDERATION_WITHOUT_EINSTITUTIONS_DIALOG_TITLE"), JOptionPane.PLAIN_MESSAGE, null);
				setEInstitutionProperties(null);
				setFederationProperties(null);
				setPlatformProperties(null);
				return false;
			}
			// The user declined the federation. The institution field is cleared so that a value
			// from an earlier run is not reused.
			setEInstitutionProperties(null);
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 158, 136, 166
		})]
		protected internal override void doFederationAction()
		{
			// A null institution means the chain was not completed, and then nothing runs.
			if (eInstitution != null)
			{
				doEInstitutionAction();
			}
		}

		[HideFromJava]
		protected AbstractEInstitutionPropertiesAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

	}
}
