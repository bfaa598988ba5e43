using java.io;
using java.lang;
using java.util;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder
{
	/// <summary>
	/// The agent builder's user preferences (language, working directories, recently opened
	/// projects, extension classes, exit confirmation), kept in the user's home folder, and the
	/// registry of the builder's actions (one instance per action class).
	/// </summary>
	[System.Serializable]
	public class ABuilderUserPreferences : es.quatavan.welvinia.renvilor.app.UserPreferences
	{
		public const string USER_LANGUAGE = "aBuilder.user.language";

		public const string WORKING_DIRECTORY = "aBuilder.working.directory";

		public const string OPENED_PROJECT_FILES = "aBuilder.opened.project.files";

		public const string EXTENSION_CLASSES = "aBuilder.extension.classes";

		public const string CONFIRM_EXIT = "aBuilder.confirm.exit";

		public const int MAX_OPENED_PROJECT_FILES = 10;

		protected internal const string DEFAULT_LANGUAGE = "en";

		[System.NonSerialized]
		protected internal Map actions;

		[System.NonSerialized]
		protected internal AgentBuilder agentBuilder;

		protected internal bool exitJVM;

		/// <summary>
		/// The defaults, then whatever the user's preferences file holds.
		/// </summary>
		public ABuilderUserPreferences()
		{
			actions = new HashMap();
			ArrayList extensions = new ArrayList();
			extensions.add("es.quatavan.welvinia.melbevan.abuilder.architecture.automate.AutomateExtension");
			extensions.add("es.quatavan.welvinia.melbevan.abuilder.architecture.performance.PerformanceExtension");
			put(EXTENSION_CLASSES, extensions);
			put(CONFIRM_EXIT, true);
			put(USER_LANGUAGE, DEFAULT_LANGUAGE);
			put(WORKING_DIRECTORY, new File(java.lang.System.getProperty("user.dir")).getAbsolutePath());
			File file = getPreferencesFile();
			if (file.isFile())
			{
				try
				{
					load(file);
				}
				catch (System.Exception e)
				{
					org.apache.log4j.Logger.getLogger(typeof(ABuilderUserPreferences)).warn("Could not load the user preferences from '" + file + "'.", e);
				}
			}
		}

		/// <summary>
		/// Where the preferences are kept: .aBuilder/preferences.properties in the user's home.
		/// </summary>
		public virtual File getPreferencesFile()
		{
			return new File(new File(java.lang.System.getProperty("user.home"), ".aBuilder"), "preferences.properties");
		}

		public virtual void store()
		{
			File file = getPreferencesFile();
			file.getParentFile().mkdirs();
			store(file);
		}

		public virtual Locale getUserLocale()
		{
			return new Locale(getString(USER_LANGUAGE, DEFAULT_LANGUAGE));
		}

		/// <summary>
		/// The texts of a class in the user's language; the root texts when the language has
		/// none.
		/// </summary>
		public virtual DoubleResourceBundle getLocalizationFor(Class clazz)
		{
			string language = getUserLocale().getLanguage();
			if (!DEFAULT_LANGUAGE.Equals(language))
			{
				try
				{
					return new DoubleResourceBundle(clazz, new Locale(language));
				}
				catch (MissingResourceException)
				{
				}
			}
			return new DoubleResourceBundle(clazz);
		}

		public virtual File getWorkingDirectory()
		{
			return getFile(WORKING_DIRECTORY, new File(java.lang.System.getProperty("user.dir")));
		}

		public virtual void setWorkingDirectory(File directory)
		{
			if (directory != null)
			{
				put(WORKING_DIRECTORY, directory.getAbsolutePath());
			}
		}

		/// <summary>
		/// The working directory kept under a key of its own (platform files, institution
		/// specifications, ...), else the general one.
		/// </summary>
		public virtual File getWorkingDirectoryOf(string key)
		{
			return getFile(key, getWorkingDirectory());
		}

		/// <summary>
		/// The recently opened project files, the last opened first.
		/// </summary>
		public virtual List getOpenedProjectFiles()
		{
			ArrayList files = new ArrayList();
			List paths = getList(OPENED_PROJECT_FILES, new ArrayList());
			for (int i = 0; i < paths.size(); i++)
			{
				object path = paths.get(i);
				files.add(path is File ? path : new File(java.lang.Object.instancehelper_toString(path)));
			}
			return files;
		}

		public virtual void addOpenedProjectFile(File file)
		{
			if (file == null)
			{
				return;
			}
			string path = file.getAbsolutePath();
			ArrayList paths = new ArrayList();
			paths.add(path);
			List files = getOpenedProjectFiles();
			for (int i = 0; i < files.size() && paths.size() < MAX_OPENED_PROJECT_FILES; i++)
			{
				string other = ((File)files.get(i)).getAbsolutePath();
				if (!other.Equals(path))
				{
					paths.add(other);
				}
			}
			put(OPENED_PROJECT_FILES, paths);
		}

		/// <summary>
		/// Gives the registry the builder its actions are made for.
		/// </summary>
		public virtual void setAgentBuilder(AgentBuilder agentBuilder, bool exitJVM)
		{
			this.agentBuilder = agentBuilder;
			this.exitJVM = exitJVM;
		}

		/// <summary>
		/// The one action of a class, made on first request for the registered builder.
		/// </summary>
		public virtual es.quatavan.welvinia.melbevan.abuilder.action.AbstractABuilderAction getABuilderAction(Class clazz)
		{
			if (clazz == null)
			{
				return null;
			}
			lock (actions)
			{
				es.quatavan.welvinia.melbevan.abuilder.action.AbstractABuilderAction action = (es.quatavan.welvinia.melbevan.abuilder.action.AbstractABuilderAction)actions.get(clazz);
				if (action == null)
				{
					try
					{
						if (ikvm.@internal.ClassLiteral<es.quatavan.welvinia.melbevan.abuilder.action.ExitABuilderAction>.Value.isAssignableFrom(clazz))
						{
							action = (es.quatavan.welvinia.melbevan.abuilder.action.AbstractABuilderAction)clazz.getConstructor(ikvm.@internal.ClassLiteral<AgentBuilder>.Value, (Class)typeof(bool)).newInstance(agentBuilder, exitJVM);
						}
						else
						{
							action = (es.quatavan.welvinia.melbevan.abuilder.action.AbstractABuilderAction)clazz.getConstructor(ikvm.@internal.ClassLiteral<AgentBuilder>.Value).newInstance(agentBuilder);
						}
					}
					catch (System.Exception e)
					{
						org.apache.log4j.Logger.getLogger(typeof(ABuilderUserPreferences)).error("Could not create the action '" + clazz.getName() + "'.", e);
						return null;
					}
					actions.put(clazz, action);
					if (action is java.beans.PropertyChangeListener && agentBuilder.getCurrentProject() != null)
					{
						((java.beans.PropertyChangeListener)action).propertyChange(new java.beans.PropertyChangeEvent(agentBuilder.getProperties(), ABuilderProperties.PROJECT, null, agentBuilder.getCurrentProject()));
					}
				}
				return action;
			}
		}

		protected ABuilderUserPreferences(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
