using model = es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.verification
{
	/// <summary>
	/// Base of the specification checks. verify(List) appends the findings of one element to
	/// the list; this base reports a missing or badly formed name of the element (codes x00 and
	/// x01 of its kind) before the checks of the subclasses.
	/// </summary>
	public abstract class Verification : java.lang.Object, IslanderElementVerification
	{
		/// <summary>
		/// Names of institutions, components, roles and states are identifiers.
		/// </summary>
		public const string CORRECT_NAME_REGEXP = "[a-zA-Z_][a-zA-Z0-9_]*";

		protected internal object element;

		protected internal Verification()
		{
		}

		protected internal Verification(object element)
		{
			setElement(element);
		}

		public virtual void setElement(object element)
		{
			this.element = element;
		}

		public virtual object getElement()
		{
			return element;
		}

		/// <summary>
		/// Returns a new list with the findings.
		/// </summary>
		public virtual java.util.List verify()
		{
			java.util.List messages = new java.util.ArrayList();
			verify(messages);
			return messages;
		}

		public virtual void verify(java.util.List messages)
		{
			int withoutName;
			if (element is model.ElectronicInstitution)
				withoutName = VerificationMessage.EI_WITHOUT_NAME;
			else if (element is model.DialogicalFramework)
				withoutName = VerificationMessage.DF_WITHOUT_NAME;
			else if (element is model.PerformativeStructure)
				withoutName = VerificationMessage.PS_WITHOUT_NAME;
			else if (element is model.SceneType)
				withoutName = VerificationMessage.SCENE_WITHOUT_NAME;
			else if (element is model.Ontology)
				withoutName = VerificationMessage.ONTOLOGY_WITHOUT_NAME;
			else
				return;
			string name = ((model.Named) element).getName();
			if (name == null)
			{
				VerificationMessage msg = new VerificationMessage(null, VerificationMessage.ERROR, withoutName);
				msg.setComponentRef(element);
				messages.add(msg);
			}
			else if (!java.lang.String.instancehelper_matches(name, CORRECT_NAME_REGEXP))
			{
				// The x01 code (incorrect name) follows the x00 code (no name) of each kind.
				VerificationMessage msg = new VerificationMessage(name, VerificationMessage.ERROR, withoutName + 1);
				msg.setComponent(name);
				msg.setComponentRef(element);
				messages.add(msg);
			}
		}
	}
}
