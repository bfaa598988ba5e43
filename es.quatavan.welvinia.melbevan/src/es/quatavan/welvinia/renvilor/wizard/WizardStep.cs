namespace es.quatavan.welvinia.renvilor.wizard
{
	/// <summary>
	/// A step of a wizard: its title, its editor and the steps around it.
	/// </summary>
	public interface WizardStep
	{
		WizardStep getNextStep();

		WizardStep getPreviousStep();

		string getStepTitle();

		java.awt.Component getWizardStepEditor(Wizard wizard);
	}
}
