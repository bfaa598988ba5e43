/*
 * Lists the roles of the controller's dialogical framework in sorted order. It also supplies the
 * lookup of a typed role name and the creation of a new role for the base named combo box.
 */
namespace es.quatavan.welvinia.melbevan.islander.views
{
	using DialogicalFrameworkController = es.quatavan.welvinia.melbevan.islander.controllers.DialogicalFrameworkController;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using Role = es.quatavan.welvinia.melbevan.common.model.Role;
	using List = java.util.List;

	/// <summary>Combo box of the roles of a dialogical framework; a typed new name adds a role.</summary>
	[System.Serializable]
	public class RoleComboBox : es.quatavan.welvinia.melbevan.common.gui.AbstractNamedComboBox
	{
		protected internal DialogicalFrameworkController controller;

		public RoleComboBox(DialogicalFrameworkController controller)
		{
			setDialogicalFrameworkController(controller);
		}

		/// <summary>
		/// Setting a controller drops every item and refills the box. With no controller, or a
		/// controller without a framework, the box stays empty.
		/// </summary>
		public virtual void setDialogicalFrameworkController(DialogicalFrameworkController controller)
		{
			this.controller = controller;
			removeAllItems();
			if (controller != null && controller.getDialogicalFramework() != null)
			{
				// Sorts a copy, so the framework's own order of roles is left untouched.
				List roles = new java.util.ArrayList(controller.getDialogicalFramework().getRoles());
				java.util.Collections.sort(roles);
				for (int i = 0; i < roles.size(); i++)
				{
					addItem(roles.get(i));
				}
			}
		}

		public virtual Role getSelectedRole()
		{
			return getSelectedItem() as Role;
		}

		public override Named getDefinedNamed(string name)
		{
			// Returns null when there is no controller; otherwise it returns the framework's role
			// of that name.
			return controller != null ? controller.getDialogicalFramework().getRole(name) : null;
		}

		public override Named addNewNamedAndItem(string name)
		{
			if (controller == null)
			{
				return null;
			}
			// The controller receives the name when it creates the role. The role is appended at
			// the end of the box, not in sorted place, and selected.
			Role role = controller.addNewRole(name);
			addItem(role);
			setSelectedItem(role);
			return role;
		}
	}
}
