/*
 * Offers a wizard step where the user picks the shape of a new platform: one EInstitution, one
 * federation, several federations, or none. A panel holds a label at child 0 and four grouped
 * radio buttons at children 1 to 4, matching the index constants, and localize fills their texts
 * from the step's localization. When the wizard asks for the next step, the selected button
 * decides which follow-up step is built. Building one inserts a new platform, plus any federation
 * and EInstitution it needs, into the current project through undoable edits recorded with
 * addEdit. The no-platform choice is shown only when a next step exists, and it passes straight to
 * that step.
 */
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.wizard
{
    using ABuilderExperiment = es.quatavan.welvinia.melbevan.abuilder.ABuilderExperiment;
    using ABuilderProject = es.quatavan.welvinia.melbevan.abuilder.ABuilderProject;
    using EInstitutionProperties = es.quatavan.welvinia.melbevan.ameli.configuration.EInstitutionProperties;
    using FederationProperties = es.quatavan.welvinia.melbevan.ameli.configuration.FederationProperties;
    using PlatformProperties = es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties;
    using InsertEInstitutionUndoableEdit = es.quatavan.welvinia.melbevan.abuilder.undo.InsertEInstitutionUndoableEdit;
    using InsertFederationUndoableEdit = es.quatavan.welvinia.melbevan.abuilder.undo.InsertFederationUndoableEdit;
    using InsertPlatformUndoableEdit = es.quatavan.welvinia.melbevan.abuilder.undo.InsertPlatformUndoableEdit;
    using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
    using Wizard = es.quatavan.welvinia.renvilor.wizard.Wizard;
    using WizardStep = es.quatavan.welvinia.renvilor.wizard.WizardStep;
    using JComponent = javax.swing.JComponent;
    using JLabel = javax.swing.JLabel;
    using JPanel = javax.swing.JPanel;
    using JRadioButton = javax.swing.JRadioButton;
    using GridBagConstraints = java.awt.GridBagConstraints;
    using GridBagLayout = java.awt.GridBagLayout;
    using Insets = java.awt.Insets;

    public class DefinePlatformWizardStep : DefaultABuilderWizardStep
    {
	/// <summary>
	/// Panel that relocalizes its owning step whenever its locale changes, so the label and button
	/// texts follow the new locale.
	/// </summary>
	[Serializable]
	internal sealed class EditorPanel : JPanel
	{
	    /// <summary>
	    /// Owning step, set once in the constructor and used by setLocale.
	    /// </summary>
	    internal DefinePlatformWizardStep step;

	    internal EditorPanel(DefinePlatformWizardStep step, java.awt.LayoutManager layout) : base(layout)
	    {
		this.step = step;
	    }

	    public override void setLocale(java.util.Locale locale)
	    {
		base.setLocale(locale);
		// localize reads the step's editorComponent, so this relies on the step having already
		// stored this panel.
		step.localize();
	    }
	}

	/// <summary>
	/// Child indices in the editor panel, in the order buildEditorComponent adds the children: the
	/// label is 0 and the radio buttons are 1 to 4. getRadioButton and localize use these positions
	/// as literal numbers.
	/// </summary>
	protected internal const int EDITOR_LABEL = 0;
	protected internal const int ONE_EINSTITUTION = 1;
	protected internal const int ONE_FEDERATION = 2;
	protected internal const int MULTIPLE_FEDERATIONS = 3;
	protected internal const int NO_PLATFORM = 4;
	/// <summary>
	/// Same panel that is handed to the base class, kept here typed as JPanel so its children can
	/// be fetched by index; assigned in setEditorComponent.
	/// </summary>
	protected internal javax.swing.JPanel editorComponent;

	public DefinePlatformWizardStep(AgentBuilder agentBuilder) : base(agentBuilder)
	{
	    // The panel must be stored before localize runs, since localize fetches its children;
	    // reversing these two calls would fail on an unset editorComponent.
	    setEditorComponent(buildEditorComponent());
	    localize();
	}

	/// <summary>
	/// Sets the text and tool tip of the label and of each of the four buttons from the
	/// localization keys; called from the constructor and again whenever the panel's locale
	/// changes.
	/// </summary>
	protected internal virtual void localize()
	{
	    DoubleResourceBundle doubleresourcebundle = getLocalization();
	    JLabel jlabel = (JLabel)editorComponent.getComponent(0);
	    jlabel.setText(doubleresourcebundle.getValue("EDITOR_LABEL_TEXT"));
	    jlabel.setToolTipText(doubleresourcebundle.getValue("EDITOR_LABEL_TOOL_TIP_TEXT"));
	    JRadioButton jradiobutton = getRadioButton(1);
	    jradiobutton.setText(doubleresourcebundle.getValue("ONE_EINSTITUTION_TEXT"));
	    jradiobutton.setToolTipText(doubleresourcebundle.getValue("ONE_EINSTITUTION_TOOL_TIP_TEXT"));
	    jradiobutton = getRadioButton(2);
	    jradiobutton.setText(doubleresourcebundle.getValue("ONE_FEDERATION_TEXT"));
	    jradiobutton.setToolTipText(doubleresourcebundle.getValue("ONE_FEDERATION_TOOL_TIP_TEXT"));
	    jradiobutton = getRadioButton(3);
	    jradiobutton.setText(doubleresourcebundle.getValue("MULTIPLE_FEDERATIONS_TEXT"));
	    jradiobutton.setToolTipText(doubleresourcebundle.getValue("MULTIPLE_FEDERATIONS_TOOL_TIP_TEXT"));
	    jradiobutton = getRadioButton(4);
	    jradiobutton.setText(doubleresourcebundle.getValue("NO_PLATFORM_TEXT"));
	    jradiobutton.setToolTipText(doubleresourcebundle.getValue("NO_PLATFORM_TOOL_TIP_TEXT"));
	}

	protected internal virtual JPanel buildEditorComponent()
	{
	    EditorPanel panel = new EditorPanel(this, new GridBagLayout());
	    // Groups the four buttons so that selecting one clears the others; button 1 starts
	    // selected, which makes the one-EInstitution choice the default.
	    javax.swing.ButtonGroup buttonGroup = new javax.swing.ButtonGroup();
	    GridBagConstraints gridBagConstraints = new GridBagConstraints();
	    gridBagConstraints.insets = new Insets(5, 5, 5, 5);
	    // Rows stretch across and sit on the left.
	    gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
	    gridBagConstraints.anchor = GridBagConstraints.WEST;
	    // The same constraints object is reused for every child; GridBagLayout keeps its own copy
	    // at each add, so only gridy needs to move, giving rows 0 to 4 in a single column.
	    gridBagConstraints.gridy = 0;
	    gridBagConstraints.gridx = 0;
	    gridBagConstraints.weightx = 0.0f;
	    gridBagConstraints.weighty = 0.0f;
	    // The third argument is the child index, which makes the label child 0 and the buttons
	    // children 1 to 4, as the index constants expect.
	    panel.add(new JLabel(), gridBagConstraints, 0);
	    gridBagConstraints.gridy++;
	    JRadioButton jradiobutton = new JRadioButton();
	    buttonGroup.add(jradiobutton);
	    jradiobutton.setSelected(true);
	    panel.add(jradiobutton, gridBagConstraints, 1);
	    gridBagConstraints.gridy++;
	    jradiobutton = new JRadioButton();
	    buttonGroup.add(jradiobutton);
	    panel.add(jradiobutton, gridBagConstraints, 2);
	    gridBagConstraints.gridy++;
	    jradiobutton = new JRadioButton();
	    buttonGroup.add(jradiobutton);
	    panel.add(jradiobutton, gridBagConstraints, 3);
	    gridBagConstraints.gridy++;
	    jradiobutton = new JRadioButton();
	    buttonGroup.add(jradiobutton);
	    panel.add(jradiobutton, gridBagConstraints, 4);
	    return panel;
	}

	/// <summary>
	/// Stores the panel in editorComponent before handing it to the base class; the cast throws if
	/// anything other than a JPanel is passed.
	/// </summary>
	public override void setEditorComponent(java.awt.Component component)
	{
	    editorComponent = (JPanel)component;
	    base.setEditorComponent(component);
	}

	/// <summary>
	/// Valid only for 1 to 4: index 0 is the label and fails the cast, and larger indices have no
	/// child.
	/// </summary>
	protected internal virtual JRadioButton getRadioButton(int index)
	{
	    return (JRadioButton)editorComponent.getComponent(index);
	}

	/// <summary>
	/// Creates the follow-up step for a platform with a single federation that holds a single
	/// EInstitution. Each call inserts new objects into the project, so calling it twice adds two
	/// platforms.
	/// </summary>
	protected internal virtual DefineOneEInstitutionPlatformWizardStep buildOneEInstitutionStep()
	{
	    DefineOneEInstitutionPlatformWizardStep defineoneeinstitutionplatformwizardstep = new DefineOneEInstitutionPlatformWizardStep(agentBuilder);
	    defineoneeinstitutionplatformwizardstep.setPreviousStep(this);
	    if (nextStep != null)
	    {
		defineoneeinstitutionplatformwizardstep.setNextStep(this);
	    }
	    else
	    {
		defineoneeinstitutionplatformwizardstep.setNextStep(nextStep);
	    }
	    // Builds the chain top-down: the platform goes into the current project, a federation into
	    // that platform, and an EInstitution into that federation, three edits in all. Each edit
	    // is applied with doEdit and then recorded with addEdit, and each must run after the edit
	    // that creates its container.
	    ABuilderProject aBuilderProject = agentBuilder.getCurrentProject();
	    PlatformProperties platformProperties = new PlatformProperties();
	    InsertPlatformUndoableEdit insertPlatformUndoableEdit = new InsertPlatformUndoableEdit(aBuilderProject, platformProperties);
	    insertPlatformUndoableEdit.doEdit();
	    addEdit(insertPlatformUndoableEdit);
	    FederationProperties federationProperties = new FederationProperties();
	    InsertFederationUndoableEdit insertFederationUndoableEdit = new InsertFederationUndoableEdit(platformProperties, federationProperties);
	    insertFederationUndoableEdit.doEdit();
	    addEdit(insertFederationUndoableEdit);
	    EInstitutionProperties eInstitutionProperties = new EInstitutionProperties();
	    InsertEInstitutionUndoableEdit insertEInstitutionUndoableEdit = new InsertEInstitutionUndoableEdit(federationProperties, eInstitutionProperties);
	    insertEInstitutionUndoableEdit.doEdit();
	    addEdit(insertEInstitutionUndoableEdit);
	    // The follow-up step is given the newly inserted platform.
	    defineoneeinstitutionplatformwizardstep.setPlatform(platformProperties);
	    return defineoneeinstitutionplatformwizardstep;
	}

	/// <summary>
	/// Works like buildOneEInstitutionStep but stops after the federation: two edits, the platform
	/// first and then the federation.
	/// </summary>
	protected internal virtual DefineOneFederationPlatformWizardStep buildOneFederationStep()
	{
	    DefineOneFederationPlatformWizardStep defineonefederationplatformwizardstep = new DefineOneFederationPlatformWizardStep(agentBuilder);
	    defineonefederationplatformwizardstep.setPreviousStep(this);
	    if (nextStep != null)
	    {
		defineonefederationplatformwizardstep.setNextStep(this);
	    }
	    else
	    {
		defineonefederationplatformwizardstep.setNextStep(nextStep);
	    }
	    ABuilderProject aBuilderProject = agentBuilder.getCurrentProject();
	    PlatformProperties platformProperties = new PlatformProperties();
	    InsertPlatformUndoableEdit insertPlatformUndoableEdit = new InsertPlatformUndoableEdit(aBuilderProject, platformProperties);
	    insertPlatformUndoableEdit.doEdit();
	    addEdit(insertPlatformUndoableEdit);
	    FederationProperties federationProperties = new FederationProperties();
	    InsertFederationUndoableEdit insertFederationUndoableEdit = new InsertFederationUndoableEdit(platformProperties, federationProperties);
	    insertFederationUndoableEdit.doEdit();
	    addEdit(insertFederationUndoableEdit);
	    defineonefederationplatformwizardstep.setPlatform(platformProperties);
	    return defineonefederationplatformwizardstep;
	}

	/// <summary>
	/// Only the platform is inserted here, one edit, and the follow-up step is given that newly
	/// created platform.
	/// </summary>
	protected internal virtual DefineMultipleFederationsPlatformWizardStep buildMultipleFederationsStep()
	{
	    DefineMultipleFederationsPlatformWizardStep definemultiplefederationsplatformwizardstep = new DefineMultipleFederationsPlatformWizardStep(agentBuilder);
	    definemultiplefederationsplatformwizardstep.setPreviousStep(this);
	    if (nextStep != null)
	    {
		definemultiplefederationsplatformwizardstep.setNextStep(this);
	    }
	    else
	    {
		definemultiplefederationsplatformwizardstep.setNextStep(nextStep);
	    }
	    ABuilderProject aBuilderProject = agentBuilder.getCurrentProject();
	    PlatformProperties platformProperties = new PlatformProperties();
	    InsertPlatformUndoableEdit insertPlatformUndoableEdit = new InsertPlatformUndoableEdit(aBuilderProject, platformProperties);
	    insertPlatformUndoableEdit.doEdit();
	    addEdit(insertPlatformUndoableEdit);
	    definemultiplefederationsplatformwizardstep.setPlatform(platformProperties);
	    return definemultiplefederationsplatformwizardstep;
	}

	/// <summary>
	/// Shows the no-platform button only when there is a step to fall through to. Without a next
	/// step, the button is hidden, Finish is hidden and Next is shown, so the user has to define a
	/// platform to continue.
	/// </summary>
	public override java.awt.Component getWizardStepEditor(Wizard wizard)
	{
	    base.getWizardStepEditor(wizard);
	    if (nextStep != null)
	    {
		JRadioButton jradiobutton = getRadioButton(4);
		jradiobutton.setVisible(true);
	    }
	    else
	    {
		JRadioButton jradiobutton2 = getRadioButton(4);
		jradiobutton2.setVisible(false);
		invisibleFinish();
		visibleNext();
	    }
	    return editorComponent;
	}

	/// <summary>
	/// Checks buttons 1 to 3 in order and builds the matching follow-up step. If none of them is
	/// selected, for example when button 4 is, it returns nextStep unchanged.
	/// </summary>
	public override WizardStep getNextStep()
	{
	    if (getRadioButton(1).isSelected())
	    {
		// Switching the selection to button 4 before building means a later call returns nextStep
		// instead of inserting another platform, unless the user picks one of the first three
		// again.
		getRadioButton(4).setSelected(true);
		return buildOneEInstitutionStep();
	    }
	    if (getRadioButton(2).isSelected())
	    {
		getRadioButton(4).setSelected(true);
		return buildOneFederationStep();
	    }
	    if (getRadioButton(3).isSelected())
	    {
		getRadioButton(4).setSelected(true);
		return buildMultipleFederationsStep();
	    }
	    return nextStep;
	}
    }
}
