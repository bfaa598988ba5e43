/*
 * Shows a platform's federations in a list model and applies add, remove and rename to both the
 * platform and the list. Adding and removing go through undoable edits applied with doEdit and
 * recorded with addEdit. Renaming sets the name directly and fires a "name" change with no undo
 * entry. setModel fills the list, and each action then updates the list itself to stay in step
 * with the platform.
 */
using System;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.abuilder.undo;
using es.quatavan.welvinia.renvilor.properties;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	/// <summary>
	/// List of the federations of a platform, with buttons to add, remove and rename one. Adding
	/// and removing are undoable edits of the platform.
	/// </summary>
	[Serializable]
	public class PlatformFederationsEditor : AbstractABuilderListModelPanelEditor
	{
		protected internal PlatformProperties platform;

		public PlatformFederationsEditor(AgentBuilder agentBuilder) : base(agentBuilder)
		{
		}

		public override void setModel(object model)
		{
			platform = (PlatformProperties)model;
			base.setModel(model);
			DefaultListModel listModel = getListModel();
			listModel.clear();
			if (platform != null)
			{
				FederationProperties[] federations = platform.getFederations();
				for (int i = 0; i < federations.Length; i++)
				{
					listModel.addElement(federations[i]);
				}
			}
			setEnabled(platform != null);
		}

		public override void setEnabled(bool enabled)
		{
			base.setEnabled(enabled);
			getListComponent().setEnabled(enabled);
			getComponent(ADD_BUTTON).setEnabled(enabled);
			// Remove and modify need an enabled panel and a selection. Add needs only an enabled
			// panel.
			bool selected = enabled && !getListComponent().isSelectionEmpty();
			getComponent(REMOVE_BUTTON).setEnabled(selected);
			getComponent(MODIFY_BUTTON).setEnabled(selected);
		}

		/// <summary>
		/// Returns null both for a cancelled dialog and for blank input, and callers treat that as
		/// no action. For example, " F1 " gives "F1".
		/// </summary>
		protected internal virtual string askName(string initialName)
		{
			DoubleResourceBundle l10n = getLocalization();
			object answer = JOptionPane.showInputDialog(this, l10n.getValue("FEDERATION_NAME_MESSAGE"), l10n.getValue("FEDERATION_NAME_TITLE"), JOptionPane.QUESTION_MESSAGE, null, null, initialName);
			if (answer == null)
			{
				return null;
			}
			string name = answer.ToString().Trim();
			return name.Length == 0 ? null : name;
		}

		protected internal override void doAddAction()
		{
			if (platform == null)
			{
				return;
			}
			// A blank or cancelled name adds nothing, so a new federation always has a name.
			string name = askName("");
			if (name == null)
			{
				return;
			}
			FederationProperties federation = new FederationProperties();
			federation.setName(name);
			InsertFederationUndoableEdit edit = new InsertFederationUndoableEdit(platform, federation);
			edit.doEdit();
			addEdit(edit);
			getListModel().addElement(federation);
		}

		protected internal override void doRemoveAction()
		{
			object selected = getListComponent().getSelectedValue();
			// Needs a platform and a selected FederationProperties; anything else is ignored.
			if (platform == null || !(selected is FederationProperties))
			{
				return;
			}
			RemoveFederationUndoableEdit edit = new RemoveFederationUndoableEdit(platform, (FederationProperties)selected);
			edit.doEdit();
			addEdit(edit);
			getListModel().removeElement(selected);
		}

		protected internal override void doModifyAction()
		{
			object selected = getListComponent().getSelectedValue();
			if (!(selected is FederationProperties))
			{
				return;
			}
			FederationProperties federation = (FederationProperties)selected;
			string name = askName(federation.getName());
			// A cancelled dialog or an unchanged name leaves the federation as it was and fires no
			// event.
			if (name == null || name.Equals(federation.getName()))
			{
				return;
			}
			string oldName = federation.getName();
			federation.setName(name);
			fireModelChanged("name", oldName, name);
			// The list holds the same object, so only a repaint is needed to show its new name.
			getListComponent().repaint();
		}

		public override bool stopEditing()
		{
			// Nothing is pending here, because every action is applied at once.
			return platform != null;
		}

		protected PlatformFederationsEditor(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
