/*
 * Makes backups of the open project and offers to restore one when it is newer than the saved
 * file. run checks that a project is loaded and has unsaved changes, then calls
 * doBackupOfCurrentProject, which writes the project as XML to the file that nextBackupFileFor
 * returns. restoreBackup compares getLastBackupOf with the project file. If the user confirms, it
 * loads the backup but keeps the original path as the save target. The maximum number of backup
 * files comes from user preferences at construction.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.islander.formatters;
using es.quatavan.welvinia.renvilor.app;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using java.util.logging;
using javax.swing;
using Object = java.lang.Object;
using Thread = java.lang.Thread;
using Throwable = java.lang.Throwable;

namespace es.quatavan.welvinia.melbevan.islander
{
    public class IslanderBackupsManager : BackupTask
    {
        protected internal Islander islander;

        protected internal java.util.Timer timer;

        public IslanderBackupsManager(Islander islander, java.io.File backupDirectory) : base(backupDirectory)
        {
            this.islander = islander;
            // A stored preference wins. When none is stored, the max-files value the base class
            // already holds is kept as the default.
            setMaxFiles(islander.preferences.getInt(IslanderUserPreferences.BACKUP_MAX_FILES, getMaxFiles()));
        }

        [LineNumberTable(new byte[]
            {
                160, 76, 108, 134, 104, 223, 6, 113, 255, 25, 71, 131, 114, 146, 108, 115, 
                108, 235, 69
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void restoreBackup()
        {
            var file = this.islander.getCurrentProjectFile();
            if (file != null)
            {
                var file2 = getLastBackupOf(file);
                // lastModified is in milliseconds, so the backup must be more than one second
                // newer. With the project at 50,000, a backup at 51,000 is not offered, while one
                // at 51,001 is.
                if (file2 != null && file2 != file && file2.lastModified() > file.lastModified() + 1000L)
                {
                    var value = this.islander.properties.getValue("CONFIRM_OPEN_BACKUP",
                        new Date(file2.lastModified()));
                    var answer = JOptionPane.showConfirmDialog(this.islander, value,
                        this.islander.properties.getValue("CONFIRM_OPEN_BACKUP_TITLE"), JOptionPane.YES_NO_OPTION);
                    if (answer == JOptionPane.YES_OPTION)
                    {
                        // The work directory is read before opening and written back afterwards,
                        // so loading a backup leaves the stored preference as it was.
                        var workDirectory = this.islander.preferences.getWorkDirectory();
                        this.islander.openIslanderProject(file2.ToString());
                        // Pointing the current file back at the original project makes a later
                        // save overwrite the project rather than the backup. modified then marks
                        // the loaded content as unsaved, and the title is refreshed to match.
                        this.islander.currentProjectFile = file;
                        this.islander.preferences.setWorkDirectory(workDirectory);
                        this.islander.modified();
                        this.islander.upDateTitle();
                    }
                }
            }
        }

        [LineNumberTable(new byte[] { 114, 108, 108, 215, 140, 144, 250, 71, 226, 60, 130, 210 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void doBackupOfCurrentProject()
        {
            try
            {
                var currentProjectFile = this.islander.currentProjectFile;
                var islanderProject = this.islander.getIslanderProject();
                // The backup is encoded as ISO-8859-1 text through a buffered writer on a new file
                // stream.
                PrintWriter printWriter =
                    new PrintWriter(new BufferedWriter(new OutputStreamWriter(new FileOutputStream(nextBackupFileFor(currentProjectFile)), "ISO-8859-1")));
                var xmlislanderEInstitutionFormatter = new XMLIslanderEInstitutionFormatter(this.islander);
                if (xmlislanderEInstitutionFormatter.save(printWriter, islanderProject.getEInstitution(), true))
                {
                    printWriter.close();
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, including one from opening the backup file, is logged under the
                // NOT_BACKUPS key and not rethrown, so a failed backup does not stop the caller.
                this.islander.appendLogMessage("NOT_BACKUPS", ex);
            }
        }

        [LineNumberTable(new byte[] { 97, 108, 144, 198 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void run()
        {
            var islanderProject = this.islander.getIslanderProject();
            // Backups are written only for a loaded project with unsaved changes, so a run with
            // nothing changed writes no file.
            if (islanderProject != null && this.islander.isModified())
            {
                this.doBackupOfCurrentProject();
            }
        }
    }
}
