using System;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
	/// <summary>
	/// Editor panel of the define-experiment step: a locale change localizes the step's texts
	/// again.
	/// </summary>
	[Serializable]
	internal sealed class DefineExperimentEditorPanel : javax.swing.JPanel
	{
		internal DefineExperimentWizardStep step;

		internal DefineExperimentEditorPanel(DefineExperimentWizardStep step, java.awt.LayoutManager layout) : base(layout)
		{
			this.step = step;
		}

		public override void setLocale(java.util.Locale locale)
		{
			base.setLocale(locale);
			step.localize();
		}
	}
}
