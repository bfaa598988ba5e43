using System;
using es.quatavan.welvinia.renvilor.properties;
using java.awt;
using java.awt.@event;
using java.beans;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.abuilder.action
{
/// <summary>
/// <p>
/// Closes the current <CODE>ABuilderProject</CODE>.
/// 
/// The user is asked if he wants to save the modifications if the current 
/// project has changed. If the user do not want to save the modifications, 
/// the project will be closed and the modifications will not be saved.
/// </p>
/// 
/// @since 0.0.0.1
/// @version 0.0.0.1
/// </summary>
[Serializable]
public class CloseABuilderProjectAction: AbstractABuilderAction, PropertyChangeListener
{
    // ----------------------------------------------------------------------
    // Constructors
    // ----------------------------------------------------------------------
    public CloseABuilderProjectAction(AgentBuilder agentBuilder): base(agentBuilder)
    {
        // Set the initial state of the button managed by this action
        this.setEnabled(false);

        // Register this action as listener to be changed its state
        // accorded to the ABuilderProject in the ABuilderProperties
        ABuilderProperties properties = this.agentBuilder.getProperties();
        properties.addPropertyChangeListener("aBuilder.project", this);
    }

    // ----------------------------------------------------------------------
    // Instance Members
    // ----------------------------------------------------------------------
    // Public instance members
    // ----------------------------------------------------------------------
    // Action methods

    public virtual void propertyChange(PropertyChangeEvent @event)
    {
        // Here the new value of the event is used directly, unlike the platform action, which asks
        // the builder for the current project.
        ABuilderProject project = (ABuilderProject) @event.getNewValue();
        this.setEnabled(project != null);
    }

    /// <summary>
    /// Save the current project if there is a current project and has changed.
    /// Then, the project currently selected is deselected.
    /// </summary>

    public override void actionPerformed(ActionEvent @event)
    {
        // The prompt appears only for an open, modified project. Otherwise the project is closed
        // with no question asked.
        ABuilderProperties properties = agentBuilder.getProperties();
        ABuilderProject project = properties.getProject();
        
        // Check whether the platform specification has changed
        if (project != null && properties.isProjectModified())
        {
            // Ask the user if he wishes to save the project modifications
            ABuilderUserPreferences userPreferences = agentBuilder.getUserPreferences();
            DoubleResourceBundle localization = userPreferences.getLocalizationFor(ikvm.runtime.Util.getClassFromObject(this));
            int dialogResult = JOptionPane.showConfirmDialog((Component) @event.getSource(), localization.getValue("SAVE_PROJECT_BEFORE_CLOSE_MESSAGE"), localization.getValue("SAVE_PROJECT_BEFORE_CLOSE_TITLE"), JOptionPane.YES_NO_OPTION, JOptionPane.PLAIN_MESSAGE);
            // Yes saves through the shared SaveABuilderProjectAction and then closes. No closes
            // and discards the changes. Any other result, such as closing the dialog, returns with
            // the project still open. ExitABuilderAction relies on that to detect a cancelled
            // close.
            if (dialogResult == JOptionPane.YES_OPTION)
            {
               // Do save
               SaveABuilderProjectAction saveAction = (SaveABuilderProjectAction) agentBuilder.getABuilderAction(ikvm.runtime.Util.getClassFromTypeHandle(typeof(SaveABuilderProjectAction).TypeHandle)); 
               // The same event is passed on, so the save action uses the same source component.
               saveAction.actionPerformed(@event);
            } else if (dialogResult == JOptionPane.NO_OPTION) {
                // Do nothing
            } else { // The dialog was closed without an answer
                return;
            }
        }
                        
        // Close the project
        properties.setProject(null, null);
    }
}
}
