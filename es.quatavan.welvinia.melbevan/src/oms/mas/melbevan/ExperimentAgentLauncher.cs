/*
 * Launching runs in three steps. configure optionally replaces the experiment from a project file,
 * setUp stores the institution profile, and start walks the experiment's generators. For each
 * generator whose agent type belongs to the profile's institution, it draws a population, makes
 * each agent name unique across the launch and launches every agent with a helper built from the
 * profile. reset and stop only clear the profile, so a later start needs a new setUp. The log
 * helpers turn message keys into localized text and send it to the experiment logger when one was
 * given, or otherwise to log4j.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.abuilder;
using es.quatavan.welvinia.melbevan.abuilder.formatter;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;
using org.apache.log4j;
using org.jdom;
using org.jdom.input;

namespace es.quatavan.welvinia.melbevan.oms.mas.melbevan
{
	/// <summary>
	/// Service that reads a project file, picks an experiment and launches the agent populations of
	/// the generators that target the current institution.
	/// </summary>
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.ameli.EInstitutionService",
		"es.quatavan.welvinia.melbevan.ameli.configuration.Configurable"
	})]
	public class ExperimentAgentLauncher : global::java.lang.Object, EInstitutionService, Service, Configurable
	{
		// Set by the constructor and replaced by configure when arguments are given; start does
		// nothing but log an error while it is null.
		protected internal ABuilderExperiment experiment;

		// Supplies the institution full name that generators are matched against, and a fresh
		// helper for each agent launched.
		protected internal EInstitutionProfile profile;

		// When non-null, every log helper writes here and log4j is never consulted; the
		// one-argument constructor leaves it null.
		protected internal ABuilderExperimentLauncherLogger launcherLogger;

		// Passed to each localization bundle; the one-argument constructor leaves it null.
		protected internal global::java.util.Locale locale;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			95,
			136,
			103,
			103,
			103,
			135
		})]
		public ExperimentAgentLauncher(ABuilderExperiment experiment, ABuilderExperimentLauncherLogger logger, global::java.util.Locale locale)
		{
			this.experiment = experiment;
			this.launcherLogger = logger;
			this.locale = locale;
			this.profile = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			175,
			108,
			139,
			208,
			102,
			108,
			103,
			139,
			111,
			105,
			132,
			208,
			105,
			137,
			153,
			137,
			105,
			148,
			140,
			112,
			201,
			109,
			141,
			209,
			255,
			4,
			72,
			226,
			59,
			130,
			241,
			45,
			235,
			90,
			141,
			130,
			237,
			14,
			235,
			121
		})]
		protected internal virtual void launchAgentPopulations()
		{
			// Generators are processed in list order, so agents launch grouped by generator in
			// that order.
			global::java.util.List generators = experiment.getGenerators();
			if (generators == null || generators.isEmpty())
			{
				warningLog("EXPERIMENT_WITHOUT_GENERATORS");
			}
			else
			{
				// One name set is shared by all generators, so agent names are unique across the
				// whole launch and not just within a population.
				global::java.util.Set set = new global::java.util.HashSet();
				// setUp() must have supplied a profile before this runs. reset() and stop() clear
				// it again.
				string fullName = profile.getEInstitutionFullName();
				// The generator count is read once before the loop.
				int size = generators.size();
				int i = 0;
				while (i < size)
				{
					AgentPopulationGenerator agentPopulationGenerator = (AgentPopulationGenerator)generators.get(i);
					ABuilderAgentType agentType = agentPopulationGenerator.getAgentType();
					if (agentType == null)
					{
						errorLog("GENERATOR_WITHOUT_AGENT_TYPE");
					}
					else
					{
						// The type name serves only as an argument in log messages.
						string name = agentType.getName();
						EInstitutionProperties eInstitutionProperties = agentType.getEInstitutionProperties();
						// Generators whose agent type belongs to another institution, or to none,
						// are skipped with a warning.
						if (eInstitutionProperties != null && global::java.lang.String.instancehelper_equals(fullName, eInstitutionProperties.getFullName()))
						{
							// The population is drawn once per matching generator per launch, and
							// its size is what NUM_AGENTS reports.
							global::java.util.List list = agentPopulationGenerator.nextAgentPopulation();
							int size2 = list.size();
							infoLog("NUM_AGENTS", name, new global::java.lang.Integer(size2));
							int j = 0;
							while (j < size2)
							{
								AgentInstanceConfiguration agentInstanceConfiguration = (AgentInstanceConfiguration)list.get(j);
								// Renaming happens before the launch attempt, so an agent that
								// then fails still reserves its name, and later duplicates get the
								// next suffix.
								setUniqueAgentName(set, agentInstanceConfiguration);
								// A failure while launching one agent is logged and the loop moves
								// on to the remaining agents.
								try
								{
									// Each agent gets its own helper from the profile.
									EInstitutionHelper eInstitutionHelper = profile.buildHelper();
									// A false return and a thrown exception are logged under
									// different keys, and neither stops the loop.
									if (agentType.launchAgentInstance(agentInstanceConfiguration, eInstitutionHelper))
									{
										infoLog("LAUNCHED_AGENT", name, agentInstanceConfiguration);
									}
									else
									{
										errorLog("NOT_LAUNCH_AGENT", name, agentInstanceConfiguration);
									}
								}
								catch (global::System.Exception t)
								{
									global::System.Exception ex = ByteCodeHelper.MapException<global::System.Exception>(t, ByteCodeHelper.MapFlags.None);
									errorLog("LAUNCH_AGENT_ERROR", name, agentInstanceConfiguration, ex);
								}
								j++;
							}
							// Logged after the inner loop whether or not every agent in it
							// launched.
							infoLog("AGENTS_LAUNCHED", name);
						}
						else
						{
							// No population is drawn for a skipped generator, so it consumes
							// nothing from its generator.
							warningLog("DIFFERENT_EINSTITUTION", name);
						}
					}
					i++;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			208,
			136,
			103,
			146,
			130,
			108,
			141,
			103,
			205
		})]
		protected internal virtual void errorLog(string key)
		{
			// Messages go to the experiment logger when one was given. Otherwise they go to the
			// log4j logger for this class, and the localized text is only built if that level is
			// enabled.
			if (this.launcherLogger != null)
			{
				ABuilderExperimentLauncherLogger experimentLogger = this.launcherLogger;
				// A new bundle is built for every message rather than cached.
				DoubleResourceBundle localization = this.getLocalization();
				experimentLogger.error(localization.getValue(key));
			}
			else
			{
				// The log4j logger is looked up by runtime class, so a subclass logs under its own
				// class name.
				Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.ERROR))
				{
					DoubleResourceBundle localization2 = this.getLocalization();
					logger.error(localization2.getValue(key));
				}
			}
		}

		// One-argument form: the argument is passed to the bundle along with the key.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			236,
			136,
			103,
			147,
			130,
			108,
			141,
			103,
			206
		})]
		protected internal virtual void errorLog(string key, object arg)
		{
			if (this.launcherLogger != null)
			{
				ABuilderExperimentLauncherLogger experimentLogger = this.launcherLogger;
				DoubleResourceBundle localization = this.getLocalization();
				experimentLogger.error(localization.getValue(key, arg));
			}
			else
			{
				Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.ERROR))
				{
					DoubleResourceBundle localization2 = this.getLocalization();
					logger.error(localization2.getValue(key, arg));
				}
			}
		}

		// The bundle is looked up through the runtime class, so a subclass uses the bundle tied to
		// its own class.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			190,
			159,
			6,
			129
		})]
		protected internal virtual DoubleResourceBundle getLocalization()
		{
			// Falls back to the default bundle when none exists for the requested locale.
			try
			{
				// Uses the stored locale, which may be null when the one-argument constructor was
				// used.
				return new DoubleResourceBundle(global::java.lang.Object.instancehelper_getClass(this), this.locale);
			}
			catch (global::java.util.MissingResourceException)
			{
				// Reached only when the locale-specific lookup throws MissingResourceException;
				// any other exception propagates.
				return new DoubleResourceBundle(global::java.lang.Object.instancehelper_getClass(this));
			}
		}

		// Same routing as errorLog, except that the log4j branch checks and logs at WARN level.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			67,
			136,
			103,
			146,
			130,
			108,
			141,
			103,
			205
		})]
		protected internal virtual void warningLog(string key)
		{
			if (this.launcherLogger != null)
			{
				ABuilderExperimentLauncherLogger experimentLogger = this.launcherLogger;
				DoubleResourceBundle localization = this.getLocalization();
				experimentLogger.error(localization.getValue(key));
			}
			else
			{
				Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.WARN))
				{
					DoubleResourceBundle localization2 = this.getLocalization();
					logger.warn(localization2.getValue(key));
				}
			}
		}

		// Two-argument info message, used for per-agent launch results.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			153,
			136,
			103,
			148,
			130,
			108,
			141,
			103,
			207
		})]
		protected internal virtual void infoLog(string key, object arg1, object arg2)
		{
			if (this.launcherLogger != null)
			{
				ABuilderExperimentLauncherLogger experimentLogger = this.launcherLogger;
				DoubleResourceBundle localization = this.getLocalization();
				experimentLogger.info(localization.getValue(key, arg1, arg2));
			}
			else
			{
				Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.INFO))
				{
					DoubleResourceBundle localization2 = this.getLocalization();
					logger.info(localization2.getValue(key, arg1, arg2));
				}
			}
		}

		// Relies on the caller passing the same set for every agent of one launch; a fresh set per
		// call would make every name count as unique.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/Set<Ljava/lang/String;>;Les/quatavan/welvinia/melbevan/abuilder/AgentInstanceConfiguration;)V")]
		[LineNumberTable(new byte[]
		{
			161,
			255,
			103,
			137,
			98,
			194,
			127,
			2,
			132,
			137,
			173
		})]
		private void setUniqueAgentName(global::java.util.Set names, AgentInstanceConfiguration configuration)
		{
			// The first use of a name keeps it unchanged. Repeats get "_0", "_1" and so on, so
			// three agents named "a" become "a", "a_0" and "a_1". Suffixed names go into the set
			// too: a later agent that is itself named "a_0" becomes "a_0_0".
			string name = configuration.getAgentName();
			// Set.add returns false only when the name is already present, and that is the only
			// case that leads to a rename.
			if (!names.add(name))
			{
				int suffix = 0;
				string baseName = name;
				// The first candidate is built before the loop, so suffixes are tried in order
				// starting from 0 until add succeeds.
				name = new global::java.lang.StringBuilder().append(baseName).append("_").append(suffix).toString();
				suffix++;
				while (!names.add(name))
				{
					name = new global::java.lang.StringBuilder().append(baseName).append("_").append(suffix).toString();
					suffix++;
				}
				// The configuration is rewritten only when the name collided.
				configuration.put("AgentName", name);
			}
		}

		// Two-argument error form, used when an agent configuration cannot be launched.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			10,
			136,
			103,
			148,
			130,
			108,
			141,
			103,
			207
		})]
		protected internal virtual void errorLog(string key, object arg1, object arg2)
		{
			if (this.launcherLogger != null)
			{
				ABuilderExperimentLauncherLogger experimentLogger = this.launcherLogger;
				DoubleResourceBundle localization = this.getLocalization();
				experimentLogger.error(localization.getValue(key, arg1, arg2));
			}
			else
			{
				Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.ERROR))
				{
					DoubleResourceBundle localization2 = this.getLocalization();
					logger.error(localization2.getValue(key, arg1, arg2));
				}
			}
		}

		// Three-argument error form, which carries the exception raised while launching an agent.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			42,
			136,
			103,
			150,
			130,
			108,
			141,
			103,
			209
		})]
		protected internal virtual void errorLog(string key, object arg1, object arg2, object arg3)
		{
			if (this.launcherLogger != null)
			{
				ABuilderExperimentLauncherLogger experimentLogger = this.launcherLogger;
				DoubleResourceBundle localization = this.getLocalization();
				experimentLogger.error(localization.getValue(key, arg1, arg2, arg3));
			}
			else
			{
				Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.ERROR))
				{
					DoubleResourceBundle localization2 = this.getLocalization();
					logger.error(localization2.getValue(key, arg1, arg2, arg3));
				}
			}
		}

		// One-argument info form, used when a generator's population has finished launching.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			123,
			136,
			103,
			147,
			130,
			108,
			141,
			103,
			206
		})]
		protected internal virtual void infoLog(string key, object arg1)
		{
			if (this.launcherLogger != null)
			{
				ABuilderExperimentLauncherLogger experimentLogger = this.launcherLogger;
				DoubleResourceBundle localization = this.getLocalization();
				experimentLogger.info(localization.getValue(key, arg1));
			}
			else
			{
				Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.INFO))
				{
					DoubleResourceBundle localization2 = this.getLocalization();
					logger.info(localization2.getValue(key, arg1));
				}
			}
		}

		// One-argument warning form, used for generators aimed at another institution.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			161,
			95,
			136,
			103,
			147,
			130,
			108,
			141,
			103,
			206
		})]
		protected internal virtual void warningLog(string key, object arg1)
		{
			if (this.launcherLogger != null)
			{
				ABuilderExperimentLauncherLogger experimentLogger = this.launcherLogger;
				DoubleResourceBundle localization = this.getLocalization();
				experimentLogger.error(localization.getValue(key, arg1));
			}
			else
			{
				Logger logger = Logger.getLogger(global::java.lang.Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.WARN))
				{
					DoubleResourceBundle localization2 = this.getLocalization();
					logger.warn(localization2.getValue(key, arg1));
				}
			}
		}

		// With no logger and no locale, messages go to log4j and use the bundle picked for a null
		// locale.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			80,
			137
		})]
		public ExperimentAgentLauncher(ABuilderExperiment experiment) : this(experiment, null, null)
		{
		}

		// Start launches synchronously: every population is launched before this returns.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			120,
			136,
			200,
			171
		})]
		public virtual ServiceProfile start()
		{
			// Null when the constructor got null and configure was not given arguments, or when
			// configure named an unknown experiment.
			if (experiment != null)
			{
				launchAgentPopulations();
			}
			else
			{
				errorLog("NO_EXPERIMENT_DEFINED");
			}
			// Always returns null, whether or not an experiment was launched.
			return null;
		}

		// Replaces any earlier profile; nothing checks it for null here.
		public virtual void setUp(EInstitutionProfile profile)
		{
			this.profile = profile;
		}

		// Only the profile is cleared; the experiment stays for the next start.
		public virtual void reset()
		{
			profile = null;
		}

		// Same effect as reset: agents already launched are not touched.
		public virtual void stop()
		{
			profile = null;
		}

		// Expects args[0] to be a project file path and an optional args[1] to be an experiment
		// name; any further arguments are ignored.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			121,
			206,
			102,
			110,
			108,
			104,
			134,
			135,
			142,
			213,
			133,
			112,
			136,
			110,
			223,
			8,
			255,
			0,
			69,
			105,
			141,
			115,
			223,
			1,
			110,
			220,
			130,
			109,
			226,
			70
		})]
		public virtual bool configure(string[] args)
		{
			bool result;
			// With no arguments, nothing is read, the experiment passed to the constructor is
			// kept, and the call succeeds.
			if (args != null && args.Length > 0)
			{
				try
				{
					// External entities and external DTDs are switched off, so parsing reads only
					// the given file.
					SAXBuilder sAXBuilder = new SAXBuilder();
					sAXBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
					sAXBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
					sAXBuilder.setFeature("http://apache.org/xml/features/nonvalidating/load-external-dtd", false);
					// args[0] is the project file. Its parent directory is handed to the formatter
					// along with the root element.
					global::java.io.File file = new global::java.io.File(args[0]);
					global::java.io.BufferedInputStream bufferedReader = new global::java.io.BufferedInputStream(new global::java.io.FileInputStream(file));
					// The whole document is parsed into memory before the stream is closed.
					Document document = sAXBuilder.build(bufferedReader);
					bufferedReader.close();
					XMLABuilderProjectFormatter xMLABuilderProjectFormatter = new XMLABuilderProjectFormatter();
					xMLABuilderProjectFormatter.setAgentBuilder(new AgentBuilder(false, false));
					// The parent directory lets the formatter resolve other files named in the
					// project relative to it.
					ABuilderProject aBuilderProject = xMLABuilderProjectFormatter.toABuilderProject(document.getRootElement(), file.getParentFile());
					// args[1], if present, names the experiment. If it names no experiment,
					// configuration fails. Without it, the project's first experiment is used.
					if (args.Length > 1)
					{
						// On a miss the field is left null, so a later start logs
						// NO_EXPERIMENT_DEFINED instead of launching.
						this.experiment = aBuilderProject.getExperiment(args[1]);
						if (this.experiment == null)
						{
							this.errorLog("UNDEFINED_EXPERIMENT_IN_PROJECT", args[1]);
							return false;
						}
						return true;
					}
					else
					{
						global::java.util.List experiments = aBuilderProject.getExperiments();
						if (experiments != null && !experiments.isEmpty())
						{
							// The first experiment in the project's list is taken, so the order of
							// experiments in the file decides the default.
							this.experiment = (ABuilderExperiment)experiments.get(0);
							return true;
						}
						// A project with no experiments fails configuration.
						this.errorLog("NO_EXPERIMENTS_IN_PROJECT", args[0]);
						return false;
					}
				}
				catch (global::System.Exception t)
				{
					// Any read, parse or conversion error is logged and configuration fails.
					global::System.Exception ex = ByteCodeHelper.MapException<global::System.Exception>(t, ByteCodeHelper.MapFlags.None);
					this.errorLog("CONFIGURE_ERROR", ex);
					result = false;
				}
				return result;
			}
			// Reached only when args is null or empty.
			result = true;
			return result;
		}
	}
}
