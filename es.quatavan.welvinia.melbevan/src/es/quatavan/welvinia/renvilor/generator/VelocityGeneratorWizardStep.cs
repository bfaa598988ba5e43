namespace es.quatavan.welvinia.renvilor.generator
{
	/// <summary>
	/// Last step of a generator wizard: when it is shown it runs the generator and shows whether
	/// the generation succeeded.
	/// </summary>
	public class VelocityGeneratorWizardStep : es.quatavan.welvinia.renvilor.wizard.DefaultWizardStep
	{
		protected internal AbstractVelocityGenerator generator;

		public VelocityGeneratorWizardStep(es.quatavan.welvinia.renvilor.wizard.WizardStep previousStep, string title, AbstractVelocityGenerator generator) : base(previousStep, title)
		{
			this.generator = generator;
		}

		public override java.awt.Component getWizardStepEditor(es.quatavan.welvinia.renvilor.wizard.Wizard wizard)
		{
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n = generator.getLocalization();
			bool generated = generator.generate();
			javax.swing.JTextArea result = new javax.swing.JTextArea(l10n.getValue(generated ? "GENERATION_SUCCEEDED_MESSAGE" : "GENERATION_FAILED_MESSAGE"));
			result.setEditable(false);
			setEditorComponent(result);
			return base.getWizardStepEditor(wizard);
		}
	}
}
