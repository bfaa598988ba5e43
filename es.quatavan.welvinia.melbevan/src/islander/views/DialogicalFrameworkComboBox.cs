/*
 * Lists the dialogical frameworks of the controller's institution in sorted order. It also
 * supplies the name lookup and the creation of a new framework that the base named combo box uses
 * for typed names.
 */
namespace es.quatavan.welvinia.melbevan.islander.views
{
	using EInstitutionController = es.quatavan.welvinia.melbevan.islander.controllers.EInstitutionController;
	using DialogicalFramework = es.quatavan.welvinia.melbevan.common.model.DialogicalFramework;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using List = java.util.List;

	/// <summary>Combo box of the dialogical frameworks of the institution; a typed new name adds one.</summary>
	[System.Serializable]
	public class DialogicalFrameworkComboBox : es.quatavan.welvinia.melbevan.common.gui.AbstractNamedComboBox
	{
		protected internal EInstitutionController controller;

		public DialogicalFrameworkComboBox(EInstitutionController controller)
		{
			setEInstitutionController(controller);
		}

		/// <summary>
		/// Setting a controller drops every item and refills the box. With no controller, or a
		/// controller without an institution, the box stays empty.
		/// </summary>
		public virtual void setEInstitutionController(EInstitutionController controller)
		{
			this.controller = controller;
			removeAllItems();
			if (controller != null && controller.getEInstitution() != null)
			{
				// Sorts a copy, so the institution's own order of frameworks is left unchanged;
				// the frameworks need a natural order for Collections.sort.
				List frameworks = new java.util.ArrayList(controller.getEInstitution().getDialogicalFrameworks());
				java.util.Collections.sort(frameworks);
				for (int i = 0; i < frameworks.size(); i++)
				{
					addItem(frameworks.get(i));
				}
			}
		}

		public virtual DialogicalFramework getSelectedDialogicalFramework()
		{
			return getSelectedItem() as DialogicalFramework;
		}

		public override Named getDefinedNamed(string name)
		{
			// Returns null when there is no controller; otherwise it returns the institution's
			// framework of that name.
			return controller != null ? controller.getEInstitution().getDialogicalFramework(name) : null;
		}

		public override Named addNewNamedAndItem(string name)
		{
			if (controller == null)
			{
				return null;
			}
			// The controller creates the framework and the name is set afterward. The new item
			// goes at the end of the box, not in sorted place, and becomes the selection.
			DialogicalFramework framework = controller.addNewDialogicalFramework();
			framework.setName(name);
			addItem(framework);
			setSelectedItem(framework);
			return framework;
		}
	}
}
