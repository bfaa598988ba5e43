/*
 * Defines the editor panel of SelectABuilderProjectTypeWizardStep, which keeps a reference to its
 * step and calls the step's localize after each locale change so that its texts follow the new
 * locale.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
    using JPanel = javax.swing.JPanel;

    public partial class SelectABuilderProjectTypeWizardStep : DefaultABuilderWizardStep
    {
	[Serializable]
	internal sealed class EditorPanel : JPanel
	{
	    internal SelectABuilderProjectTypeWizardStep step;

	    internal EditorPanel(SelectABuilderProjectTypeWizardStep step, java.awt.LayoutManager layout) : base(layout)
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
}
