/*
 * Manages this application's user preferences as keyed values that are loaded from and saved to a
 * preferences file in the user's home directory. load layers bundled defaults under the user's
 * saved file, migrates a legacy islander.rc file if one is found, and then pushes the values into
 * the view. store does the reverse: it first pulls the current view state into the preferences,
 * then writes the file. The reopen history is kept as numbered keys, most recent first, and is
 * rebuilt from those keys on every read.
 */
using java.io;

namespace es.quatavan.welvinia.melbevan.islander
{


	[System.Serializable]
	public class IslanderUserPreferences : es.quatavan.welvinia.renvilor.app.UserPreferences
	{

		public const string WORK_DIR = "islander.work.dir";
		public const string BACKUP_PERIOD = "islander.backup.period";
		/// <summary>
		/// Returned by getBackupPeriod when the preferences hold no BACKUP_PERIOD value.
		/// </summary>
		public const long DEFAULT_BACKUP_PERIOD = 300000L;
		public const string BACKUP_MAX_FILES = "islander.backup.maxFiles";
		public const string REOPEN_FILES_MAX_HISTORY = "islander.opened.max.files.history";
		/// <summary>
		/// Prefix for numbered history keys, so entry 0 is "islander.opened.file.0" and holds the
		/// most recently opened project.
		/// </summary>
		public const string REOPEN_FILES_HEADER = "islander.opened.file.";

		public IslanderUserPreferences(Islander islander)
		{
			this.islander = islander;
		}

		public virtual bool load()
		{
			// Stays 1 only if both the defaults and the user file load without error, so the
			// result is true only when both steps succeed.
			int code = 1;
			try
			{
				load(this.islander.properties.getResource("DEFAULT_PREFERENCES"));
			}
			catch (System.Exception e)
			{
				java.lang.System.err.println(this.islander.properties.getValue("CAN_NOT_GET_DEFAULT_PREFERENCES", new object[] { e }));
				code = 0;
			}

			try
			{
				File userPrefDir = new File(java.lang.System.getProperty("user.home"), ".melbevan/islander");
				File userprefFile = new File(userPrefDir, "islander.preferences");
				if (userprefFile.exists())
				{
					load(userprefFile);
				}
				else
				{
					// With no saved user file yet, storing right away creates it from the defaults
					// just loaded.
					store();
				}
			}
			catch (System.Exception e)
			{
				java.lang.System.err.println(this.islander.properties.getValue("CAN_NOT_GET_PREFERENCES", new object[] { e }));
				code = 0;
			}

			// A migrated legacy file is saved at once so its values land in the new preferences
			// file.
			if (this.loadOldPreferences())
			{
				store();
			}
			if (this.islander.getInspectPane() != null)
			{
				this.islander.upDateViewWithPreferences();
			}

			return code == 1;
		}

		public virtual File getWorkDirectory()
		{
			return getFile(WORK_DIR, new File(java.lang.System.getProperty("user.home")));
		}

		public virtual void addOpenedProjectFile(File projectFile)
		{
			if (projectFile != null)
			{
				java.util.List files = this.getOpenedProjectFiles();
				// Removing before inserting keeps each file in the history only once. For example,
				// adding b to [a, b, c] gives [b, a, c].
				files.remove(projectFile);
				files.add(0, projectFile);

				int maxHist = getInt(REOPEN_FILES_MAX_HISTORY, 10);
				// Only the first min(size, max history) entries are written, with a default cap of
				// 10.
				int k = java.lang.Math.min(files.size(), maxHist);
				for (int i = 0; i < k; i++)
				{
					put(REOPEN_FILES_HEADER + i, files.get(i));
				}

			}

		}

		public virtual bool setWorkDirectory(File file)
		{
			if (file == null)
			{
				return false;
			}
			try
			{
				// Only existing directories are accepted. A path that is a file, does not exist or
				// fails the check leaves WORK_DIR unchanged and returns false.
				if (file.isDirectory())
				{
					put(WORK_DIR, file);
					return true;
				}
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		public virtual long getBackupPeriod()
		{
			return getLong(BACKUP_PERIOD, DEFAULT_BACKUP_PERIOD);
		}

		public virtual bool store()
		{
			// The view's current state is copied into the preferences first, so the file reflects
			// what the user sees.
			if (this.islander.getInspectPane() != null)
			{
				this.islander.upDatePreferencesWithView();
			}

			try
			{
				File userPrefDir = new File(new File(java.lang.System.getProperty("user.home")), ".melbevan/islander");
				// Creates the directory on first save so that store(File) has a place to write.
				userPrefDir.mkdirs();
				File userprefFile = new File(userPrefDir, "islander.preferences");
				store(userprefFile);
				return true;
			}
			catch (System.Exception e)
			{
				java.lang.System.err.println(this.islander.properties.getValue("CAN_NOT_STORE_PREFERENCES", new object[] { e }));
				return false;
			}
		}

		public virtual bool loadOldPreferences()
		{
			try
			{
				// Looks for the legacy file first by a relative path, then in the user.dir
				// directory.
				File olderPreferences = new File("islander.rc");
				if (!olderPreferences.canRead())
				{
					File localDir = new File(new File(java.lang.System.getProperty("user.dir")), "islander.rc");
					if (localDir.canRead())
					{
						olderPreferences = localDir;

					}

				}

				if (olderPreferences.canRead())
				{
					java.util.Properties oldPref = new java.util.Properties();
					FileInputStream input = new FileInputStream(olderPreferences);
					try
					{
						oldPref.load(input);
					}
					finally
					{
						input.close();
					}
					// The legacy file is deleted once read, so the migration runs only once.
					olderPreferences.delete();
					string workDirStr = oldPref.getProperty("editor;workdirectory");
					if (workDirStr != null)
					{
						put(WORK_DIR, workDirStr);

					}

					string reopenStr = oldPref.getProperty("browser;reopen.0");
					int i = 0;
					while (reopenStr != null)
					{
						reopenStr = java.lang.String.instancehelper_trim(reopenStr);
						// Each history entry is trimmed and its spaces are escaped with a
						// backslash before the path is built. Unreadable entries are skipped.
						reopenStr = java.lang.String.instancehelper_replaceAll(reopenStr, " ", "\\ ");
						try
						{
							File projectFile = new File(reopenStr);
							if (projectFile.canRead())
							{
								this.addOpenedProjectFile(projectFile);

							}

						}
						catch (System.Exception)
						{
						}

						reopenStr = oldPref.getProperty("browser;reopen." + i++);
					}

					return true;
				}
				else
				{
					return false;

				}
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		public virtual java.util.List getOpenedProjectFiles()
		{
			java.util.ArrayList files = new java.util.ArrayList();
			// Empty keys and unreadable files are left out, so the list can be shorter than the
			// history limit.
			int maxfiles = getInt(REOPEN_FILES_MAX_HISTORY, 10);
			for (int i = 0; i < maxfiles; i++)
			{
				string key = REOPEN_FILES_HEADER + i;
				File file = getFile(key);

				try
				{
					if (file != null && file.canRead())
					{
						files.add(file);
					}
				}
				catch (System.Exception e)
				{
					org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(this.getClass());

					if (logger.isEnabledFor(org.apache.log4j.Level.WARN))
					{
						logger.warn("The file '" + file + "' could not be check if it can read, because:" + e.Message, e);

					}

				}
			}

			return files;
		}

		protected internal override void printHeader(PrintWriter writer)
		{
			string header = this.islander.properties.getResourceValue("PREFERENCES_HEADER_FILE");
			// Adds "#" after each newline so a multi-line header stays as comment lines in the
			// saved file.
			header = java.lang.String.instancehelper_replaceAll(header, "\n", "\n#");
			writer.println(header);
		}

		/// <summary>
		/// Locally available object. Most of the objects of the package have a reference
		/// to islander, it allows to retrive any avialable information.
		/// </summary>
		protected internal Islander islander;

		///<summary>
		///Serialize support
		///</summary>
		[IKVM.Attributes.HideFromJava]
		protected IslanderUserPreferences(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

	}

}
