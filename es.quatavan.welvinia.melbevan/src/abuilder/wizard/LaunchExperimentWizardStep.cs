/*
 * Offers a wizard step that chooses how an experiment is launched, through OMS or AMELI. The
 * constructor stores the experiment, builds a panel with a label at child 0 and two grouped radio
 * buttons at children 1 and 2, and localizes their texts. When the wizard asks for the next step,
 * the selected button picks a launcher. That launcher is built from the stored experiment and the
 * wizard dialog's locale, then wrapped in an editor inside a new launcher step. Finish is always
 * hidden here, so the user moves on with Next.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
    using AMELIABuilderExperimentLauncher = es.quatavan.welvinia.melbevan.abuilder.AMELIABuilderExperimentLauncher;
    using ABuilderExperiment = es.quatavan.welvinia.melbevan.abuilder.ABuilderExperiment;
    using OMSABuilderExperimentLauncher = es.quatavan.welvinia.melbevan.abuilder.OMSABuilderExperimentLauncher;
    using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
    using Wizard = es.quatavan.welvinia.renvilor.wizard.Wizard;
    using WizardStep = es.quatavan.welvinia.renvilor.wizard.WizardStep;
    using JLabel = javax.swing.JLabel;
    using JPanel = javax.swing.JPanel;
    using JRadioButton = javax.swing.JRadioButton;
    using GridBagConstraints = java.awt.GridBagConstraints;
    using GridBagLayout = java.awt.GridBagLayout;
    using Insets = java.awt.Insets;

    public class LaunchExperimentWizardStep : DefaultABuilderWizardStep
    {
	/// <summary>
	/// Panel that relocalizes its owning step whenever its locale changes, so the label and button
	/// texts follow the new locale.
	/// </summary>
	[Serializable]
	internal sealed class EditorPanel : JPanel
	{
	    internal LaunchExperimentWizardStep step;

	    internal EditorPanel(LaunchExperimentWizardStep step, java.awt.LayoutManager layout) : base(layout)
	    {
		this.step = step;
	    }

	    public override void setLocale(java.util.Locale locale)
	    {
		base.setLocale(locale);
		step.localize();
	    }
	}

	/// <summary>
	/// Child indices of the editor panel, in the order buildEditorComponent adds them: the label,
	/// then the OMS and AMELI buttons.
	/// </summary>
	protected internal const int EDITOR_LABEL = 0;
	protected internal const int OMS = 1;
	protected internal const int AMELI = 2;
	protected internal javax.swing.JPanel editorComponent;
	/// <summary>
	/// Experiment handed to whichever launcher getNextStep builds; set in the constructor before
	/// the panel exists.
	/// </summary>
	protected internal ABuilderExperiment experiment;

	public LaunchExperimentWizardStep(AgentBuilder agentBuilder, ABuilderExperiment experiment) : base(agentBuilder)
	{
	    setABuilderExperiment(experiment);
	    // The panel is stored before localize runs, because localize reads its children by index.
	    setEditorComponent(buildEditorComponent());
	    localize();
	}

	protected internal virtual void localize()
	{
	    DoubleResourceBundle doubleresourcebundle = getLocalization();
	    JLabel jlabel = (JLabel)editorComponent.getComponent(0);
	    jlabel.setText(doubleresourcebundle.getValue("EDITOR_LABEL_TEXT"));
	    jlabel.setToolTipText(doubleresourcebundle.getValue("EDITOR_LABEL_TOOL_TIP_TEXT"));
	    JRadioButton jradiobutton = getRadioButton(1);
	    jradiobutton.setText(doubleresourcebundle.getValue("OMS_TEXT"));
	    jradiobutton.setToolTipText(doubleresourcebundle.getValue("OMS_TOOL_TIP_TEXT"));
	    jradiobutton = getRadioButton(2);
	    jradiobutton.setText(doubleresourcebundle.getValue("AMELI_TEXT"));
	    jradiobutton.setToolTipText(doubleresourcebundle.getValue("AMELI_TOOL_TIP_TEXT"));
	}

	public virtual void setABuilderExperiment(ABuilderExperiment experiment)
	{
	    this.experiment = experiment;
	}

	protected internal virtual JPanel buildEditorComponent()
	{
	    EditorPanel panel = new EditorPanel(this, new GridBagLayout());
	    javax.swing.ButtonGroup buttonGroup = new javax.swing.ButtonGroup();
	    GridBagConstraints gridBagConstraints = new GridBagConstraints();
	    gridBagConstraints.insets = new Insets(5, 5, 5, 5);
	    gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
	    gridBagConstraints.anchor = GridBagConstraints.WEST;
	    gridBagConstraints.gridy = 0;
	    gridBagConstraints.gridx = 0;
	    gridBagConstraints.weightx = 0.0f;
	    gridBagConstraints.weighty = 0.0f;
	    panel.add(new JLabel(), gridBagConstraints, 0);
	    gridBagConstraints.gridy++;
	    JRadioButton jradiobutton = new JRadioButton();
	    // Grouping makes the two choices exclusive, and OMS starts selected.
	    buttonGroup.add(jradiobutton);
	    jradiobutton.setSelected(true);
	    panel.add(jradiobutton, gridBagConstraints, 1);
	    gridBagConstraints.gridy++;
	    jradiobutton = new JRadioButton();
	    buttonGroup.add(jradiobutton);
	    panel.add(jradiobutton, gridBagConstraints, 2);
	    return panel;
	}

	public override void setEditorComponent(java.awt.Component component)
	{
	    editorComponent = (JPanel)component;
	    // Passes the same panel just stored, so the base class and editorComponent refer to one
	    // object.
	    base.setEditorComponent(editorComponent);
	}

	protected internal virtual JRadioButton getRadioButton(int index)
	{
	    return (JRadioButton)editorComponent.getComponent(index);
	}

	public override java.awt.Component getWizardStepEditor(Wizard wizard)
	{
	    base.getWizardStepEditor(wizard);
	    // Finish stays hidden on this step, so the user has to go on to a launcher step with Next.
	    invisibleFinish();
	    visibleNext();
	    return editorComponent;
	}

	/// <summary>
	/// Each call creates a fresh launcher, editor and step for the selected choice; with neither
	/// button selected it returns nextStep.
	/// </summary>
	public override WizardStep getNextStep()
	{
	    if (getRadioButton(1).isSelected())
	    {
		// The launcher gets the stored experiment and the locale of the wizard's dialog.
		OMSABuilderExperimentLauncher experiment = new OMSABuilderExperimentLauncher(this.experiment, wizard.getWizardDialog().getLocale());
		AgentBuilder agentBuilder = this.agentBuilder;
		return new AbstractABuilderExperimentLauncherWizardStep(agentBuilder, new es.quatavan.welvinia.melbevan.abuilder.editor.OMSABuilderExperimentLauncherEditor(agentBuilder, experiment));
	    }
	    if (getRadioButton(2).isSelected())
	    {
		AMELIABuilderExperimentLauncher experiment2 = new AMELIABuilderExperimentLauncher(this.experiment, wizard.getWizardDialog().getLocale());
		AgentBuilder agentBuilder2 = this.agentBuilder;
		return new AbstractABuilderExperimentLauncherWizardStep(agentBuilder2, new es.quatavan.welvinia.melbevan.abuilder.editor.AMELIABuilderExperimentLauncherEditor(agentBuilder2, experiment2));
	    }
	    return nextStep;
	}
    }
}
