using System;
using org.apache.log4j;
using es.quatavan.welvinia.renvilor.app;
using es.quatavan.welvinia.renvilor.properties;
using java.awt.@event;
using java.beans;
using Level = org.apache.log4j.Level;

namespace es.quatavan.welvinia.melbevan.abuilder.action
{
/// <summary>
/// <p>
/// Redoes the last change made to the current document.
/// </p>
/// 
/// <p>
/// Implements the listeners in order this action to be registered in the
/// <CODE>ABuilderUndoManager</CODE> as a listener of the actions undone and
/// added, and the changes in an <CODE>ABuilderProject</CODE>.
/// </p>
/// 
/// @since 0.0.0.1
/// @version 0.0.0.1
/// </summary>
[Serializable]
public class EditRedoAction: AbstractABuilderAction, PropertyChangeListener, UndoActionListener, EditAddedListener
{
    // ----------------------------------------------------------------------
    // Constructors
    // ----------------------------------------------------------------------
    public EditRedoAction(AgentBuilder agentBuilder): base(agentBuilder)
    {
        // Set the initial state of the button managed by this action
        this.setEnabled(false);

        // Register this action as listener to be changed its state
        // accorded to the ABuilderProject in the ABuilderProperties
        ABuilderProperties properties = this.agentBuilder.getProperties();
        properties.addPropertyChangeListener("aBuilder.project", this);

        // This action is an UndoActionListener and an
        // EditAddedListener of the ABuilderUndoManager
        ABuilderUndoManager undoManager = this.agentBuilder.getUndoManager();
        undoManager.addUndoActionListener(this);
        undoManager.addEditAddedListener(this);
    }

    // ----------------------------------------------------------------------
    // Instance Members
    // ----------------------------------------------------------------------
    // Public instance members
    // ----------------------------------------------------------------------
    // Action methods

    /// <summary>
    /// When a project changes, the enabled property must be set to false,
    /// because there is not any edit done to the new project (despite of
    /// loaded)
    /// </summary>
    /// <param name="event"></param>
    public virtual void propertyChange(PropertyChangeEvent @event)
    {
        // A project change, whether opened or closed, leaves nothing to redo, so the action is
        // disabled without asking the undo manager.
        this.setEnabled(false);
    }
    
    /// <summary>
    /// When an edit is added, the enabled property is set according to
    /// whether there is an edit that can be redone.
    /// </summary>
    /// <param name="event"></param>
    public virtual void editAdded(ApplicationUndoManagerEvent @event)
    {
        // Adding an edit normally clears the redo history; the state is read back from the manager
        // rather than assumed.
        ABuilderUndoManager abuilderUndoManager = (ABuilderUndoManager) @event.getSource();
        this.setEnabled(abuilderUndoManager.canRedo());
    }

    public virtual void undoActionDone(ApplicationUndoManagerEvent @event)
    {
        ABuilderUndoManager abuilderUndoManager = (ABuilderUndoManager) @event.getSource();
        this.setEnabled(abuilderUndoManager.canRedo());
    }

    /// <summary>
    /// canRedo is checked again because the enabled state can lag behind the manager.
    /// </summary>
    public override void actionPerformed(ActionEvent @event)
    {
        ABuilderUndoManager abuilderUndoManager = agentBuilder.getUndoManager();

        if (!abuilderUndoManager.canRedo())
        {
            this.setEnabled(false);
        }
        else
        {
            // A failing redo is only logged, and the enabled state is left unchanged in that case.
            try
            {
                abuilderUndoManager.redo();
                this.setEnabled(abuilderUndoManager.canRedo());
            }
            catch (Exception exception)
            {
                // The logger is named after the runtime class, so subclasses log under their own
                // name.
                Logger logger = Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
                if (logger.isEnabledFor(Level.ERROR))
                {
                    logger.error("Could not do the redo, because '" + exception.Message + "'.", exception);
                }
            }
        }
    }
}
}
