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
/// Undoes the last change made to the current document.
/// </p>
/// 
/// <p>
/// Implements the listeners in order this action to be registered in the
/// <CODE>ABuilderUndoManager</CODE> as a listener of the actions redone and
/// added, and the changes in an <CODE>ABuilderProject</CODE>.
/// </p>
/// 
/// @since 0.0.0.1
/// @version 0.0.0.1
/// </summary>
[Serializable]
public class EditUndoAction: AbstractABuilderAction, PropertyChangeListener, RedoActionListener, EditAddedListener
{
    // ----------------------------------------------------------------------
    // Constructors
    // ----------------------------------------------------------------------
    public EditUndoAction(AgentBuilder agentBuilder): base(agentBuilder)
    {
        // Set the initial state of the button managed by this action
        this.setEnabled(false);

        // Register this action as listener to be changed its state
        // accorded to the ABuilderProject in the ABuilderProperties
        ABuilderProperties properties = this.agentBuilder.getProperties();
        properties.addPropertyChangeListener("aBuilder.project", this);

        // This action is a RedoActionListener and an
        // EditAddedListener of the ABuilderUndoManager
        ABuilderUndoManager undoManager = this.agentBuilder.getUndoManager();
        // Undo listens for redos, while redo listens for undos: each operation can re-enable the
        // opposite action.
        undoManager.addRedoActionListener(this);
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
        // A new or closed project starts with nothing to undo, so the state is reset without
        // asking the manager.
        this.setEnabled(false);
    }

    public virtual void redoActionDone(ApplicationUndoManagerEvent @event)
    {
        ABuilderUndoManager abuilderUndoManager = (ABuilderUndoManager) @event.getSource();
        this.setEnabled(abuilderUndoManager.canUndo());
    }

    public virtual void editAdded(ApplicationUndoManagerEvent @event)
    {
        ABuilderUndoManager abuilderUndoManager = (ABuilderUndoManager) @event.getSource();
        this.setEnabled(abuilderUndoManager.canUndo());
    }

    /// <summary>
    /// canUndo is checked again because the button state can be stale. A failed undo is logged and
    /// leaves the enabled state unchanged.
    /// </summary>
    public override void actionPerformed(ActionEvent @event)
    {
        ABuilderUndoManager abuilderUndoManager = agentBuilder.getUndoManager();

        if (!abuilderUndoManager.canUndo())
        {
            this.setEnabled(false);
        }
        else
        {
            try
            {
                abuilderUndoManager.undo();
                this.setEnabled(abuilderUndoManager.canUndo());
            }
            catch (Exception exception)
            {
                Logger logger = Logger.getLogger(ikvm.runtime.Util.getClassFromObject(this));
                if (logger.isEnabledFor(Level.ERROR))
                {
                    logger.error("Could not do the undo, because '" + exception.Message + "'.", exception);
                }
            }
        }
    }
}
}
