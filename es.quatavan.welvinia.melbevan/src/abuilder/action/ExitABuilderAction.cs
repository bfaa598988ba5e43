using System;
using es.quatavan.welvinia.renvilor.properties;
using java.awt.@event;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.abuilder.action
{
/// <summary>
/// <p>
/// Close the <CODE>ABuilderProject</CODE> asking to save it if it changed, and
/// exit the <CODE>AgentBuilder</CODE>'s JVM, by default, or only hidding the
/// <CODE>ABuilderView</CODE>, optionally.
/// </p>
/// 
/// @since 0.0.0.1
/// @version 0.0.0.1
/// </summary>
[Serializable]
public class ExitABuilderAction: AbstractABuilderAction, WindowListener
{
    // ----------------------------------------------------------------------
    // Instance Attributes
    // ----------------------------------------------------------------------

    /// <summary>
    /// Whether the JVM is exited or the view is only hidden
    /// </summary>
    protected internal bool exitJVM;

    // ----------------------------------------------------------------------
    // Constructors
    // ----------------------------------------------------------------------
    public ExitABuilderAction(AgentBuilder agentBuilder, bool exitJVM): base(agentBuilder)
    {
        this.exitJVM = exitJVM;
    }

    // ----------------------------------------------------------------------
    // Instance Members
    // ----------------------------------------------------------------------
    // Public instance members
    // ----------------------------------------------------------------------
    // Action methods

    public override void actionPerformed(ActionEvent @event)
    {
        // Close the project if necessary, first
        CloseABuilderProjectAction closeAction = (CloseABuilderProjectAction) agentBuilder.getABuilderAction(ikvm.runtime.Util.getClassFromTypeHandle(typeof(CloseABuilderProjectAction).TypeHandle));
        // Closing comes first. If the project is still open afterwards, the user cancelled the
        // save prompt and the exit stops.
        closeAction.actionPerformed(@event);

        // Stop exiting if the user cancelled closing the project
        if (agentBuilder.getProperties().getProject() != null)
        {
            return;
        }

        // Recover the user preferences
        ABuilderUserPreferences userPreferences = agentBuilder.getUserPreferences();
        
        // The confirmation dialog is shown only when the "aBuilder.confirm.exit" preference is
        // true. A false value skips it.
        if (!userPreferences.getBoolean("aBuilder.confirm.exit") || this.showConfirmExit(userPreferences))
        {
            // Synchronize the user preferences with the current context
            ABuilderView view = agentBuilder.getView();
            // The view state is copied into the preferences before they are stored, so it is
            // persisted on both exit and hide.
            view.synchronizeUserPreferences();

            // Store the ABuilder user preferences
            userPreferences.store();
            
            // Close the Agent Builder
            if (exitJVM)
                java.lang.System.exit(0);
            else
            agentBuilder.getView().setVisible(false);
        }
    }

    protected internal virtual bool showConfirmExit(ABuilderUserPreferences preferences)
    {
        DoubleResourceBundle localization = preferences.getLocalizationFor(ikvm.runtime.Util.getClassFromObject(this));
        
        String confirmDialogMessage;
        String confirmDialogTitle;

        // The wording depends on whether the whole JVM ends or only the view is hidden.
        if (exitJVM)
        {
            confirmDialogMessage = localization.getValue("CONFIRM_EXIT_JVM_MESSAGE");
            confirmDialogTitle = localization.getValue("CONFIRM_EXIT_JVM_TITLE");
        }
        else
        {
            confirmDialogMessage = localization.getValue("CONFIRM_HIDE_FRAME_MESSAGE");
            confirmDialogTitle = localization.getValue("CONFIRM_HIDE_FRAME_TITLE");
        }
        
        int confirmation = JOptionPane.showConfirmDialog(agentBuilder.getView(), confirmDialogMessage, confirmDialogTitle, JOptionPane.OK_CANCEL_OPTION, JOptionPane.PLAIN_MESSAGE);
        // Only OK confirms; Cancel or closing the dialog keeps the application open.
        return confirmation == JOptionPane.OK_OPTION;
    }
    
    // --------------------------------------------------
    // WindowListener
    // --------------------------------------------------

    public virtual void windowActivated(WindowEvent @event)
    {
    }

    public virtual void windowClosed(WindowEvent @event)
    {
    }

    public virtual void windowDeactivated(WindowEvent @event)
    {
    }

    public virtual void windowDeiconified(WindowEvent @event)
    {
    }

    public virtual void windowIconified(WindowEvent @event)
    {
    }

    public virtual void windowOpened(WindowEvent @event)
    {
    }

    public virtual void windowClosing(WindowEvent @event)
    {
        // A window close runs the full exit path, including the save prompt and the confirmation.
        // The window event's source and ID are reused to build the action event.
        this.actionPerformed(new ActionEvent(@event.getSource(), @event.getID(), "windowClosing"));
    }
}
}
