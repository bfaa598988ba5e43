using es.quatavan.welvinia.melbevan.islander.verification;
using DefaultLocalable = es.quatavan.welvinia.renvilor.i18n.DefaultLocalable;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// Text of a verification message for the log pane: its level, then the text its code has in
	/// the bundle (key CODE_n), where {0} is the element name, {1} the component and {2} the role,
	/// state, framework or type the message names.
	/// </summary>
	public class VMFormatter : DefaultLocalable
	{
		public VMFormatter()
		{
		}

		public virtual string format(VerificationMessage message)
		{
			if (message == null)
			{
				return "";
			}
			string level = properties.getValue("LEVEL_" + message.getLevel());
			string text = properties.getValue("CODE_" + message.getCode(), new object[]{message.getName(), message.getComponent(), detailOf(message)});
			if (text.Length == 0)
			{
				text = properties.getValue("UNKNOWN_CODE", new object[]{message.getName(), message.getComponent(), new java.lang.Integer(message.getCode())});
			}
			return level.Length == 0 ? text : level + ": " + text;
		}

		protected internal virtual string detailOf(VerificationMessage message)
		{
			string detail = null;
			if (message is SceneVM)
			{
				SceneVM vm = (SceneVM) message;
				detail = first(vm.getRole(), vm.getIllocution(), vm.getState(), vm.getLabel(), vm.getDF());
				if (detail == null && vm.getSource() != null)
				{
					detail = vm.getSource() + " -> " + vm.getTarget();
				}
			}
			else if (message is DialogicalFrameworkVM)
			{
				detail = first(((DialogicalFrameworkVM) message).getRole(), ((DialogicalFrameworkVM) message).getOntology(), null, null, null);
			}
			else if (message is EInstitutionVM)
			{
				detail = first(((EInstitutionVM) message).getDF(), ((EInstitutionVM) message).getPS(), null, null, null);
			}
			else if (message is OntologyVM)
			{
				OntologyVM vm = (OntologyVM) message;
				detail = first(vm.getAttribute(), vm.getDataType(), vm.getFunction(), null, null);
			}
			return detail == null ? "" : detail;
		}

		private static string first(string a, string b, string c, string d, string e)
		{
			return a ?? b ?? c ?? d ?? e;
		}
	}
}
