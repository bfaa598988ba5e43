namespace es.quatavan.welvinia.renvilor.wizard
{
	/// <summary>
	/// Told when a button of a wizard panel is pressed.
	/// </summary>
	public interface WizardPanelListener : java.util.EventListener
	{
		void previousPerformed(WizardPanel panel);

		void nextPerformed(WizardPanel panel);

		void finishPerformed(WizardPanel panel);

		void cancelPerformed(WizardPanel panel);
	}
}
