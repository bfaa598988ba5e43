/*
 * Closes the current project and first asks whether to save it when it has unsaved changes. The
 * action listens for the islander's "islanderProject" property and is enabled only while a project
 * is set. Saving is handed to the islander's FileSaveAction or FileSaveAsAction. The project is
 * cleared only if the user chose not to save, or if the save left nothing modified. The exit, new
 * and open actions call actionPerformed here and then check whether the project became null to
 * learn whether the close went through.
 */
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.islander.action
{
    [Serializable()]
    public class FileCloseAction : AbstractIslanderAction
    {
        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
		public FileCloseAction(Islander islander) : 
			base(islander)
		{
			// Starts disabled because no project event has arrived yet; the listener below turns
			// it on when a project is set.
			this.setEnabled(false);
			((java.awt.Window)((Object)this.islander)).addPropertyChangeListener("islanderProject", this);
		}
		#endregion

		#region Delegationss
		#region PropertyChangeListener Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void propertyChange(java.beans.PropertyChangeEvent @event)
		{
			if ("islanderProject".Equals(@event.getPropertyName()))
			{
				// A non-null new project enables closing, and null disables it.
				bool enabled = @event.getNewValue() != null;
				this.setEnabled(enabled);
			}
			else
			{
				base.propertyChange(@event);
			}
		}
		#endregion

		#region ActionListener Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
            if (this.islander.isModified())
            {
                DoubleResourceBundle bundle = this.getLocalization();
                // Anything other than yes or no (cancel or dialog closed) aborts the close.
                int options = javax.swing.JOptionPane.showConfirmDialog(this.getComponentFrom(@event), bundle.getValue("CONFIRM_SAVE_BEFORE_CLOSE"), bundle.getValue("CONFIRM_SAVE_BEFORE_CLOSE_TITLE"), javax.swing.JOptionPane.YES_NO_CANCEL_OPTION);
                switch (options)
                {
                    case javax.swing.JOptionPane.YES_OPTION:
                        // A project with a known file is saved in place; one without a file goes
                        // through Save As.
                        if (this.islander.getCurrentProjectFile() != null)
                        {
                            FileSaveAction fileSaveAction = (FileSaveAction)this.islander.getIslanderAction(global::ikvm.@internal.ClassLiteral<FileSaveAction>.Value);
                            fileSaveAction.actionPerformed(@event);
                        }
                        else
                        {
                            FileSaveAsAction fileSaveAsAction = (FileSaveAsAction)this.islander.getIslanderAction(global::ikvm.@internal.ClassLiteral<FileSaveAsAction>.Value);
                            fileSaveAsAction.actionPerformed(@event);
                        }
                        // If the save was cancelled or failed, the project is still modified, so
                        // the close is dropped and the project is kept.
                        if (!this.islander.isModified())
                            break;
                        return;
                    case javax.swing.JOptionPane.NO_OPTION:
                        break;
                    default:
                        return;
                }
            }
            // Reached after a successful save, after a "no" answer, or when nothing was modified.
            this.islander.setIslanderProject(null);
		}
		#endregion
		#endregion
		#region Serialization Support
		[HideFromJava]
		protected FileCloseAction(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}
		#endregion
    }
}
