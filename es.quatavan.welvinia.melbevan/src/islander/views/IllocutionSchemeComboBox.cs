/*
 * A combo box lists the illocution schemes of the electronic institution held by an
 * EInstitutionController, sorted, and can look up or create schemes by name through that
 * controller. Setting the controller clears and refills the items. With no controller the box
 * stays empty and both name methods return null.
 */
namespace es.quatavan.welvinia.melbevan.islander.views
{

	using AbstractNamedComboBox = es.quatavan.welvinia.melbevan.common.gui.AbstractNamedComboBox;
	using EInstitutionController = es.quatavan.welvinia.melbevan.islander.controllers.EInstitutionController;
	using ElectronicInstitution = es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution;
	using IllocutionScheme = es.quatavan.welvinia.melbevan.common.model.IllocutionScheme;
	using Named = es.quatavan.welvinia.melbevan.common.model.Named;
	using List = java.util.List;
	using Collections = java.util.Collections;

	[System.Serializable]
	public class IllocutionSchemeComboBox : es.quatavan.welvinia.melbevan.common.gui.AbstractNamedComboBox
	{
		/// <summary>
		/// Source of the institution whose schemes are listed; null leaves the box empty and makes
		/// both name methods return null.
		/// </summary>
		protected internal es.quatavan.welvinia.melbevan.islander.controllers.EInstitutionController controller;

		public virtual void setEInstitutionController(es.quatavan.welvinia.melbevan.islander.controllers.EInstitutionController controller)
		{
			this.controller = controller;
			// Clearing first stops items from a previous controller from staying beside the new
			// ones.
			removeAllItems();
			populate();
		}

		public virtual void populate()
		{
			if (controller != null)
			{
				es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution @in = controller.getEInstitution();
				List illocutionSchemes = @in.getIllocutionSchemes();
				if (illocutionSchemes != null && !illocutionSchemes.isEmpty())
				{
					// Sorts the list returned by the institution in place by natural order, so
					// each element must be comparable with the others, and the box shows that
					// sorted order.
					Collections.sort(illocutionSchemes);
					int size = illocutionSchemes.size();
					for (int i = 0; i < size; i++)
					{
						es.quatavan.welvinia.melbevan.common.model.IllocutionScheme illocutionScheme = (es.quatavan.welvinia.melbevan.common.model.IllocutionScheme)illocutionSchemes.get(i);
						addItem(illocutionScheme);
					}
				}
			}
		}

		public IllocutionSchemeComboBox(es.quatavan.welvinia.melbevan.islander.controllers.EInstitutionController controller)
		{
			setEInstitutionController(controller);
		}

		public virtual es.quatavan.welvinia.melbevan.common.model.IllocutionScheme getSelectedIllocutionScheme()
		{
			return (es.quatavan.welvinia.melbevan.common.model.IllocutionScheme)getSelectedItem();
		}

		public override es.quatavan.welvinia.melbevan.common.model.Named getDefinedNamed(string name)
		{
			if (controller != null)
			{
				es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution @in = controller.getEInstitution();
				// The lookup goes to the institution, not to the box items, so a scheme not yet
				// listed can still be found.
				return @in.getIllocutionScheme(name);
			}
			return null;
		}

		public override es.quatavan.welvinia.melbevan.common.model.Named addNewNamedAndItem(string name)
		{
			if (controller != null)
			{
				es.quatavan.welvinia.melbevan.common.model.IllocutionScheme illocutionScheme = controller.addNewIllocutionScheme(name);
				// The new scheme is appended at the end rather than in sorted position, and then
				// selected.
				addItem(illocutionScheme);
				setSelectedItem(illocutionScheme);
				return illocutionScheme;
			}
			return null;
		}
	}
}
