/*
 * Adds a federation choice on top of a platform choice. showSelectPlatformDialog is overridden to
 * follow a successful platform pick with a dialog listing that platform's federations.
 * doPlatformAction is overridden so it calls doFederationAction only when a federation is set. The
 * federation field holds the choice between the dialog and the action. A subclass can extend the
 * chain further by overriding showSelectFederationDialog.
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
	using global::java.util;
	using global::javax.swing;

	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;

	using NamedListCellRenderer = es.quatavan.welvinia.melbevan.common.gui.NamedListCellRenderer;

	using FederationProperties = es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties;

	[Serializable]
	public abstract class AbstractFederationPropertiesAction : AbstractPlatformPropertiesAction
	{
		// Instance fields
		protected internal FederationProperties federation;

		// Instance Methods
		protected internal abstract void doFederationAction();

		/// <summary>
		/// This builds a two-row panel with a label and a combo box of federations, shows it
		/// modally, and stores the shown item when the user presses OK.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 93, 144, 102, 111, 103, 104, 103, 103, 108, 140, 103, 102, 113, 168, 
			103, 108, 100, 137, 11, 232, 70, 110, 137, 247, 73, 132, 142, 104, 194, 
			103
		})]
		protected internal virtual bool showSelectFederationDialog(JMenuItem parent, FederationProperties[] federations)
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
			jLabel.setText(localizedResources.getValue("SELECT_FEDERATION_DIALOG_MESSAGE"));
			jPanel.add(jLabel, gridBagConstraints);
			JComboBox jComboBox = new JComboBox();
			jComboBox.setRenderer(new NamedListCellRenderer());
			// The array is added in order, so the first federation is preselected.
			int count = federations.Length;
			int index = 0;
			while (index < count)
			{
				jComboBox.addItem(federations[index]);
				index++;
			}
			gridBagConstraints.gridy++;
			jPanel.add(jComboBox, gridBagConstraints);
			int option = JOptionPane.showConfirmDialog(parent, jPanel, localizedResources.getValue("SELECT_FEDERATION_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE, null);
			if (option == JOptionPane.OK_OPTION)
			{
				FederationProperties federation = (FederationProperties)jComboBox.getSelectedItem();
				// This is read by doPlatformAction and by subclasses through the federation field.
				setFederationProperties(federation);
				return true;
			}
			// Cancel or closing the window clears the field, so doFederationAction is skipped.
			setFederationProperties(null);
			return false;
		}

		/// <summary>
		/// Subclasses call this with null to undo a partial selection when a later step fails.
		/// </summary>
		public virtual void setFederationProperties(FederationProperties federation)
		{
			this.federation = federation;
		}

		// Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			65, 135
		})]
		public AbstractFederationPropertiesAction(AgentBuilder agentBuilder)
			: base(agentBuilder)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			102, 138, 108, 136, 138, 194, 103, 226, 69, 103, 254, 72, 103, 
			103, 226, 69, 103
		})]
		protected internal override bool showSelectPlatformDialog(JMenuItem parent, List platforms)
		{
			// The base dialog handles the platform choice and reports whether one was made.
			if (base.showSelectPlatformDialog(parent, platforms))
			{
				// The platform field is read only after the base call returns true, and it
				// supplies the federation array.
				FederationProperties[] federations = this.platform.getFederations();
				if (federations != null && federations.Length > 0)
				{
					// This is a virtual call, so a subclass override can add further dialogs after
					// the federation choice.
					if (showSelectFederationDialog(parent, federations))
					{
						return true;
					}
					// Declining the federation also drops the platform, so no half-made selection
					// remains.
					setPlatformProperties(null);
					return false;
				}
				// A platform without federations cannot go further, so the user gets a message and
				// both choices are cleared.
				DoubleResourceBundle localizedResources = getLocalizedResources();
				JOptionPane.showMessageDialog(parent, localizedResources.getValue("PLATFORM_WITHOUT_FEDERATIONS_DIALOG_MESSAGE"), localizedResources.getValue("PLATFORM_WITHOUT_FEDERATIONS_DIALOG_TITLE"), JOptionPane.PLAIN_MESSAGE, null);
				setFederationProperties(null);
				setPlatformProperties(null);
				return false;
			}
			// The platform step failed. Clearing federation keeps an old choice from reaching
			// doFederationAction.
			setFederationProperties(null);
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {
			160, 154, 136, 166
		})]
		protected internal override void doPlatformAction()
		{
			// With no federation chosen, the platform action does nothing.
			if (federation != null)
			{
				doFederationAction();
			}
		}

		[HideFromJava]
		protected AbstractFederationPropertiesAction(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

	}
}
