/*
 * Imports selected components from another specification file into the open project. The file is
 * loaded into a separate, temporary IslanderProject so that ImportPane can show its contents. Each
 * component the user picks is passed to the current project's importToProject, and then the
 * islander is marked modified. Load failures and exceptions are reported in the islander's log
 * pane, which is cleared first. The action listens for "islanderProject" and is enabled only while
 * a project is set.
 */
using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.common.model;
using ikvm.extensions;

namespace es.quatavan.welvinia.melbevan.islander.action
{
    [Serializable()]
    public class FileImportElementsAction : AbstractIslanderAction
    {
        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FileImportElementsAction(Islander islander) : base(islander)
        {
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
			java.io.File file = this.islander.chooseOpenFile();
			if (file != null)
			{
				// Cleared here so the log holds only messages from this import.
				this.islander.clearLogPane();
				try
				{
					es.quatavan.welvinia.melbevan.islander.formatters.XMLIslanderEInstitutionFormatter instFormatter = new es.quatavan.welvinia.melbevan.islander.formatters.XMLIslanderEInstitutionFormatter();
					es.quatavan.welvinia.melbevan.common.model.ElectronicInstitution electronicInstitution = instFormatter.load(file);
					// A null result means the file could not be read as a specification; only a
					// log message is written.
					if (electronicInstitution == null)
					{
						this.islander.appendLogMessage("The file '" + file + "' doesn't contains a valid specification.");
					}
					else
					{
						// The loaded institution is wrapped in its own project, apart from the
						// open one, only to feed the import dialog.
						es.quatavan.welvinia.melbevan.islander.IslanderProject electronicInstitutionInspectedProject = new es.quatavan.welvinia.melbevan.islander.IslanderProject(this.islander);
						electronicInstitutionInspectedProject.setEInstitution(electronicInstitution);
						java.util.List selectedComponents = es.quatavan.welvinia.melbevan.islander.ImportPane.showImportDialog(this.islander, electronicInstitutionInspectedProject);
						// A null or empty selection imports nothing and leaves the modified state
						// untouched.
						if (selectedComponents != null && !selectedComponents.isEmpty())
						{
							IslanderProject islanderProject = this.islander.getIslanderProject();
							int n = selectedComponents.size();
							for (int i = 0; i < n; i++)
							{
								es.quatavan.welvinia.melbevan.common.model.EIComponent importComponent = (es.quatavan.welvinia.melbevan.common.model.EIComponent) selectedComponents.get(i);
								islanderProject.importToProject(importComponent);
							}
							// Called once after the loop, and only when at least one component was
							// imported.
							this.islander.modified();
						}
					}
				}
				catch
                    (System.Exception error)
				{
                    // Any exception, including one thrown partway through the import loop, is
                    // printed and its message logged; components imported before it stay in the
                    // project.
                    error.printStackTrace();
                    this.islander.appendLogMessage(error.getMessage());
				}
			}
		}
		#endregion
		#endregion
		#region Serialization Support
		[HideFromJava]
		protected FileImportElementsAction(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
		}
		#endregion
    }
}
