using System;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.common.gui;
using es.quatavan.welvinia.renvilor.properties;
using java.awt;
using java.awt.@event;
using java.beans;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.abuilder.action
{
/// <summary>
/// <p>
/// Abstract action that holds a reference to the
/// <CODE>PlatformProperties</CODE> on which the action must be applied. The
/// logic is as follows:
/// </p>
/// 
/// <ol>
/// <li>When the current <CODE>ABuilderProject</CODE> changes, the button
/// managed by this action is enabled only if there is a current project.</li>
/// <li>When the action is performed from a menu, the current context must be
/// recovered. Thus:</li>
/// <ol>
/// <li>If the <CODE>ABuilderProject</CODE> has <CODE>PlatformProperties</CODE>,
/// a dialog is shown to select one of them.</li>
/// <li>Otherwise, a message is shown saying that there are none.</li>
/// </ol>
/// <li>Once the <CODE>PlatformProperties</CODE> has been stated, the
/// particular task is done.</li>
/// </ol>
/// 
/// @since 0.0.0.1
/// @version 0.0.0.1
/// </summary>
// @:e-institutions-extension
[Serializable]
public abstract class AbstractPlatformPropertiesAction: AbstractABuilderAction, PropertyChangeListener
{
    /// <summary>
    /// Reference to the <CODE>PlatformProperties</CODE> on which the action
    /// is applied
    /// </summary>
    // @:e-institutions-extension
    protected internal PlatformProperties platform = null;

    public AbstractPlatformPropertiesAction(AgentBuilder agentBuilder): base(agentBuilder)
    {
        // Set the initial state of the button managed by this action
        this.setEnabled(false);

        // Register this action as listener to be changed its state
        // accorded to the ABuilderProject in the ABuilderProperties
        ABuilderProperties properties = this.agentBuilder.getProperties();
        // The listener is keyed on the "aBuilder.project" property only, so the enabled state
        // follows the current project and nothing else.
        properties.addPropertyChangeListener("aBuilder.project", this);

        // Reset the PlatformProperties
        this.setPlatformProperties(null);
    }

    /**
     * Sets the PlatformProperties.
     * 
     * @param the
     *            new PlatformProperties
     */
    public virtual void setPlatformProperties(PlatformProperties platform)
    {
        this.platform = platform;
    }

    /// <summary>
    /// The event value is ignored; enablement is recomputed from the current project, so the button
    /// is enabled exactly while a project is open.
    /// </summary>
    public virtual void propertyChange(PropertyChangeEvent @event)
    {
        ABuilderProject currentProject = agentBuilder.getCurrentProject();
        this.setEnabled(currentProject != null);
    }

    public override void actionPerformed(ActionEvent @event)
    {

        Object source = @event.getSource();
        if (source is JMenuItem)
        {
            JMenuItem menuItem = (JMenuItem) source;

            // A platform is asked for only when the item sits in a popup whose invoker is a JMenu,
            // which is the case for an item under a menu bar menu. From any other source the field
            // is expected to have been set beforehand through setPlatformProperties.
            if (menuItem.getParent() is JPopupMenu)
            {
                JPopupMenu popupMenu = (JPopupMenu) menuItem.getParent();

                if (popupMenu.getInvoker() is JMenu)
                {
                    // A null or empty list is treated the same way: a message is shown and no
                    // platform is chosen.
                    java.util.List platforms = this.agentBuilder.getCurrentProject().getPlatforms();
                    if (platforms != null && !platforms.isEmpty())
                    {
                        this.showSelectPlatformDialog(menuItem, platforms);
                    }
                    else
                    {
                        // Show a message dialog saying that current project
                        // does not have any platform specification defined

                        DoubleResourceBundle localizedResources = this.getLocalizedResources();

                        JOptionPane.showMessageDialog(popupMenu, localizedResources.getValue("PROJECT_WITHOUT_PLATFORMS_DIALOG_MESSAGE"), localizedResources.getValue("PROJECT_WITHOUT_PLATFORMS_DIALOG_TITLE"), JOptionPane.PLAIN_MESSAGE);

                        // Reset the PlatformProperties
                        this.setPlatformProperties(null);
                    }
                }
            }
        }

        // The field is cleared once doPlatformAction returns, so a later invocation never reuses a
        // stale platform. If doPlatformAction throws, the field is not cleared.
        if (this.platform != null)
        {
            this.doPlatformAction();
            this.setPlatformProperties(null);
        }
    }

    /// <summary>
    /// Automatic code generator must override this method to define the action
    /// 
    /// The obtained PlatformProperties is automatically set to null.
    /// </summary>

    protected internal abstract void doPlatformAction();

    /// <summary>
    /// Returns true only when OK is pressed; the selected item becomes the platform. Cancel or
    /// closing the dialog clears the field and returns false.
    /// </summary>
    protected internal virtual bool showSelectPlatformDialog(JMenuItem parent, java.util.List platforms)
    {
        JPanel panel = new JPanel(new GridBagLayout());
        GridBagConstraints gridBagConstraints = new GridBagConstraints();
        gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
        gridBagConstraints.fill = GridBagConstraints.HORIZONTAL;
        gridBagConstraints.anchor = GridBagConstraints.WEST;
        gridBagConstraints.gridy = 0;
        gridBagConstraints.gridx = 0;
        gridBagConstraints.weightx = 1.0;
        gridBagConstraints.weighty = 1.0;

        DoubleResourceBundle localizedResources = this.getLocalizedResources();

        JLabel label = new JLabel();
        label.setText(localizedResources.getValue("SELECT_PLATFORM_DIALOG_MESSAGE"));
        panel.add(label, gridBagConstraints);

        // Items are the platform objects themselves, drawn by NamedListCellRenderer, so the cast
        // of getSelectedItem on OK holds.
        JComboBox combo = new JComboBox();
        combo.setRenderer(new NamedListCellRenderer());
        int platformsSize = platforms.size();
        for (int i = 0; i < platformsSize; i++)
        {
            combo.addItem(platforms.get(i));
        }
        // The combo is placed in the next grid row, directly below the label, with the same insets
        // and fill.
        gridBagConstraints.gridy++;
        panel.add(combo, gridBagConstraints);

        int result = JOptionPane.showConfirmDialog(parent, panel, localizedResources.getValue("SELECT_PLATFORM_DIALOG_TITLE"), JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE);

        if (result == JOptionPane.OK_OPTION)
        {
            // Recover the selected platform properties
            PlatformProperties platform = (PlatformProperties) combo.getSelectedItem();
            this.setPlatformProperties(platform);
            return true;
        } // User pressed cancel, reset the platform properties
        else
        {
            this.setPlatformProperties(null);
            return false;
        }
    }

    [IKVM.Attributes.HideFromJava]
    protected AbstractPlatformPropertiesAction(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
    {
    }
}
}
