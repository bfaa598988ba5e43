namespace es.quatavan.welvinia.renvilor.wizard
{
	/// <summary>
	/// Told when a wizard dialog is closing.
	/// </summary>
	public interface WizardDialogListener : java.util.EventListener
	{
		void wizardClosing(WizardDialog dialog);
	}
}
