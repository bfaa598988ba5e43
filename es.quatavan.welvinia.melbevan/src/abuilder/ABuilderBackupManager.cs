/*
 * Every five minutes, on a daemon timer, the backup task asks the manager to write the open
 * project as pretty-printed ISO-8859-1 XML. The task supplies both the backup folder and the next
 * file name. The manager writes nothing when no project is open or the project has no unsaved
 * changes. Failures are logged in the task rather than thrown. stop ends the schedule.
 */
using java.io;

namespace es.quatavan.welvinia.melbevan.abuilder
{
	/// <summary>
	/// Every few minutes writes a copy of the open project, when it has unsaved changes, into
	/// the backup folder (.aBuilder/backup in the user's home), keeping the last copies only.
	/// </summary>
	public class ABuilderBackupManager : java.lang.Object
	{
		/// <summary>
		/// 5 × 60 × 1000 = 300,000 milliseconds, used as both the first delay and the period, so
		/// the first backup comes five minutes after construction.
		/// </summary>
		public const long BACKUP_PERIOD = 5L * 60L * 1000L;

		protected internal AgentBuilder agentBuilder;

		protected internal ProjectBackupTask task;

		protected internal java.util.Timer timer;

		public ABuilderBackupManager(AgentBuilder agentBuilder)
		{
			this.agentBuilder = agentBuilder;
			File directory = new File(new File(java.lang.System.getProperty("user.home"), ".aBuilder"), "backup");
			task = new ProjectBackupTask(this, directory);
			// A daemon timer thread (true) does not keep the JVM running when the application
			// exits.
			timer = new java.util.Timer(true);
			timer.schedule(task, BACKUP_PERIOD, BACKUP_PERIOD);
		}

		public virtual es.quatavan.welvinia.renvilor.app.BackupTask getBackupTask()
		{
			return task;
		}

		/// <summary>
		/// Writes the open project into a new backup file; false when there is nothing to keep.
		/// </summary>
		public virtual bool backup()
		{
			ABuilderProperties properties = agentBuilder.getProperties();
			ABuilderProject project = properties == null ? null : properties.getProject();
			// When properties is null, project is set to null too, so this first test also guards
			// the call on properties.
			if (project == null || !properties.isProjectModified())
			{
				return false;
			}
			File directory = task.getBackupDirectory();
			// Creates the folder on the first backup; it may not exist yet.
			directory.mkdirs();
			File projectFile = properties.getProjectFile();
			File backupFile = task.nextBackupFileFor(projectFile);
			es.quatavan.welvinia.melbevan.abuilder.formatter.XMLABuilderProjectFormatter formatter = new es.quatavan.welvinia.melbevan.abuilder.formatter.XMLABuilderProjectFormatter(new es.quatavan.welvinia.melbevan.abuilder.formatter.XMLABuilderExperimentFormatter(), agentBuilder);
			org.jdom.Document document = new org.jdom.Document(formatter.toElement(project));
			org.jdom.output.XMLOutputter outputter = new org.jdom.output.XMLOutputter();
			org.jdom.output.Format format = org.jdom.output.Format.getPrettyFormat();
			format.setEncoding("ISO-8859-1");
			outputter.setFormat(format);
			PrintWriter writer = new PrintWriter(new BufferedWriter(new OutputStreamWriter(new FileOutputStream(backupFile), "ISO-8859-1")));
			try
			{
				outputter.output(document, writer);
			}
			finally
			{
				// Closing flushes the buffered writer; without it the file could stay incomplete.
				// It runs even when output throws, and the exception then reaches run.
				writer.close();
			}
			return true;
		}

		public virtual void stop()
		{
			timer.cancel();
		}

		protected internal sealed class ProjectBackupTask : es.quatavan.welvinia.renvilor.app.BackupTask
		{
			private readonly ABuilderBackupManager manager;

			internal ProjectBackupTask(ABuilderBackupManager manager, File directory) : base(directory)
			{
				this.manager = manager;
			}

			public override void run()
			{
				try
				{
					manager.backup();
				}
				catch (System.Exception e)
				{
					// java.util.Timer ends its thread when a task throws, so catching here keeps
					// later backups scheduled after one fails.
					org.apache.log4j.Logger.getLogger(typeof(ABuilderBackupManager)).warn("Could not back up the project.", e);
				}
			}
		}
	}
}
