/*
 * Loads a specification into a new IslanderProject and makes it the islander's current project.
 * The two openIslanderProject overloads read from a URL or from a file with
 * XMLIslanderEInstitutionFormatter, copy the formatter's project type onto the islander and
 * install the project. They then record the source file and call openedCurrentFile. They return
 * false when the formatter yields null or throws, and only a thrown exception writes a message to
 * the cleared log pane. actionPerformed closes any open project through FileCloseAction first and
 * opens a chosen file only when that close went through.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.islander.formatters;
using es.quatavan.welvinia.melbevan.common.model;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.gui;
using java.io;
using ikvm.extensions;

namespace es.quatavan.welvinia.melbevan.islander.action
{
    [Serializable()]
    public class FileOpenAction : AbstractIslanderAction
    {
        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileOpenAction(Islander islander)
            : base(islander)
        {
        }
        #endregion

		#region Other Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool openIslanderProject(java.net.URL url)
		{
            try
            {
                XMLIslanderEInstitutionFormatter formatter = new XMLIslanderEInstitutionFormatter(this.islander);
                ElectronicInstitution electronicInstitution = formatter.load(url);
                // A null result returns false without touching the islander or the log.
                if (electronicInstitution == null)
                {
                    return false;
                }
                else
                {
                    IslanderProject electronicInstitutionInspectedProject = new es.quatavan.welvinia.melbevan.islander.IslanderProject(this.islander);
                    electronicInstitutionInspectedProject.setEInstitution(electronicInstitution);
                    // The project type is set before the project itself is installed, so it is
                    // already in place when setIslanderProject runs.
                    this.islander.setEInstitutionProjectType(formatter.isEInstitutionProject());
                    this.islander.setIslanderProject(electronicInstitutionInspectedProject);
                    // A URL gives no project file, so FileCloseAction's save path will use Save As
                    // for this project.
                    this.islander.setCurrentProjectFile(null);
                    this.islander.openedCurrentFile();
                    return true;
                }
            }
            catch (System.Exception error)
            {
                // On any exception the log is cleared, the message is shown and the method returns
                // false.
                this.islander.clearLogPane();
                this.islander.appendLogMessage(error.getMessage());
                return false;
            }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool openIslanderProject(java.io.File file)
		{
			try
			{
				XMLIslanderEInstitutionFormatter formatter = new XMLIslanderEInstitutionFormatter(this.islander);
				ElectronicInstitution electronicInstitution = formatter.load(file);
				if (electronicInstitution == null)
				{
					return false;
				}
				else
				{
					IslanderProject electronicInstitutionInspectedProject = new es.quatavan.welvinia.melbevan.islander.IslanderProject(this.islander);
					electronicInstitutionInspectedProject.setEInstitution(electronicInstitution);
					this.islander.setEInstitutionProjectType(formatter.isEInstitutionProject());
					this.islander.setIslanderProject(electronicInstitutionInspectedProject);
					// Recording the file lets FileCloseAction save back to it through
					// FileSaveAction instead of Save As.
					this.islander.setCurrentProjectFile(file);
					this.islander.openedCurrentFile();
					return true;
				}
			}
			catch (System.Exception throwable)
			{
				this.islander.clearLogPane();
				this.islander.appendLogMessage(throwable.getMessage());
				return false;
			}
		}
		#endregion
		#region Delegationss
		#region ActionListener Members
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void actionPerformed(java.awt.@event.ActionEvent @event)
		{
			if (this.islander.getIslanderProject() != null)
			{
				FileCloseAction fileCloseAction = (FileCloseAction)this.islander.getIslanderAction(global::ikvm.@internal.ClassLiteral<FileCloseAction>.Value);
				fileCloseAction.actionPerformed(@event);
			}
			// Checked again because the user may have cancelled the close; in that case no file is
			// chosen.
			if (this.islander.getIslanderProject() == null)
			{
				java.io.File file = this.islander.chooseOpenFile();
				if (file != null)
				{
					// The boolean result is not used; failures show only through the log pane, and
					// only when an exception was thrown.
					this.openIslanderProject(file);
				}
			}
		}
		#endregion
		#endregion
		#region Serialization Support
		[HideFromJava]
		protected FileOpenAction(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}
		#endregion
    }
}
