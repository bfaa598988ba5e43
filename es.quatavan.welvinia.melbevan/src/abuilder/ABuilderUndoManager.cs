/*
 * Undo history for an AgentBuilder that is cleared whenever the properties' project entry changes.
 * Each accepted edit marks the project as modified. Extra operations remove one given edit, or
 * undo back to a given edit and drop every undone edit. The builder's properties must already
 * exist when this is built, because the constructor registers on them.
 */
using System;
using java.beans;
using es.quatavan.welvinia.renvilor.app;

namespace es.quatavan.welvinia.melbevan.abuilder
{
    [global::System.Serializable]
    public class ABuilderUndoManager : ApplicationUndoManager, PropertyChangeListener
    {
        private const long serialVersionUID = 1L;

        protected internal AgentBuilder agentBuilder;

        public ABuilderUndoManager(AgentBuilder agentBuilder)
        {
            this.agentBuilder = agentBuilder;
            ABuilderProperties properties = this.agentBuilder.getProperties();
            // Registers only for the project key, so changes to the file or the modified flag keep
            // the history, while replacing the project discards it.
            properties.addPropertyChangeListener("aBuilder.project", this);
        }

        public virtual AgentBuilder getAgentbuilder()
        {
            return this.agentBuilder;
        }

        public virtual void propertyChange(PropertyChangeEvent @event)
        {
            this.discardAllEdits();
        }

        /// <summary>
        /// The flag is written only when the base manager accepts the edit and the project is not
        /// already marked. A rejected edit leaves the flag as it was.
        /// </summary>
        public override bool addEdit(javax.swing.undo.UndoableEdit edit)
        {
            if (base.addEdit(edit))
            {
                ABuilderProperties properties = this.agentBuilder.getProperties();
                if (!properties.isProjectModified())
                {
                    properties.projectModified();
                }
                return true;
            }
            return false;

        }

        public override bool removeEdit(javax.swing.undo.UndoableEdit edit)
        {
            if (edit == null)
            {
                return false;
            }
            // Scans from the newest edit backwards and compares by reference, removing the first
            // match. Unlike undoAndRemoveTo, it does not call die on the removed edit.
            for (int i = this.edits.size() - 1; i >= 0; i += -1)
            {
                javax.swing.undo.UndoableEdit undoableEdit = (javax.swing.undo.UndoableEdit)this.edits.get(i);

                if (undoableEdit == edit)
                {
                    base.edits.remove(i);
                    return true;

                }
                
            }
            return false;
           
        }

        public override javax.swing.undo.UndoableEdit getCurrentUndoEdit()
        {
            return this.editToBeUndone();
        }

        /// <summary>
        /// Undoes, kills and removes edits one at a time until the next edit to undo is the given
        /// one, which stays in the list. Example: with edits [e1,e2,e3] and target e1, it removes
        /// e3 at index 2, then e2 at index 1, and stops at e1. A null target or an empty history
        /// does nothing.
        /// </summary>
        public override void undoAndRemoveTo(javax.swing.undo.UndoableEdit edit)
        {
            javax.swing.undo.UndoableEdit undoableEdit = this.editToBeUndone();
            int lastIndex = this.edits.lastIndexOf(undoableEdit);
            while (edit != null && undoableEdit != null && undoableEdit != edit)
            {
                this.undo();
                undoableEdit.die();
                this.edits.remove(lastIndex);
                lastIndex += -1;
                undoableEdit = this.editToBeUndone();
            }
        }

        /// <summary>
        /// Deserialization constructor hidden from Java; it sets no agentBuilder and registers no
        /// listener.
        /// </summary>
        [IKVM.Attributes.HideFromJava]
        protected ABuilderUndoManager(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

}
