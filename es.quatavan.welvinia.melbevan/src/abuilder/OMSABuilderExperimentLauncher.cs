/*
 * Prepares and starts an OMS-based experiment environment. When a command line is built,
 * appendMainClassNameAndArguments adds this class name, the path of the stored experiment and a
 * configuration path; if no configuration file is set, buildOMSConfiguration writes one, plus an
 * optional platform file, as temporary XML. main creates an instance and passes argv on, and
 * upDateArguments reads the arguments back in the same order. buildAndLaunchExperimentEnvironment
 * loads the OMS system from OMSConfiguration, checks it down to its Ameli platform, puts one
 * ExperimentAgentLauncher into each institution and creates the player. OMSConfiguration is the
 * state these steps share.
 */
namespace es.quatavan.welvinia.melbevan.abuilder
{
	using System;
	using System.Runtime.CompilerServices;

	using global::java.io;
	using global::java.util;

	using global::ikvm.@internal;

	using global::IKVM.Attributes;

	/// <summary>
	/// Launches an experiment in a separate process: it writes its configuration, hands the files
	/// over as arguments, then adds launchers and starts the player.
	/// </summary>
	public class OMSABuilderExperimentLauncher : es.quatavan.welvinia.melbevan.abuilder.AbstractABuilderExperimentLauncher
	{
		/// <summary>
		/// Set to a default by the constructor, replaced by the second argument in upDateArguments,
		/// and read both when the command is built and when the OMS system is loaded.
		/// </summary>
		protected internal global::java.io.File OMSConfiguration;

		[LineNumberTable(new byte[]{69, 138, 134}), MethodImpl(MethodImplOptions.NoInlining)]
		public OMSABuilderExperimentLauncher(es.quatavan.welvinia.melbevan.abuilder.ABuilderExperiment experiment, global::java.util.Locale locale)
			: base(experiment, locale)
		{
			// Runs the file search at once, so getOMSConfiguration returns a path before any
			// argument is read.
			setDefaultOMSConfigurationFile();
			GC.KeepAlive(this);
		}

		[LineNumberTable(new byte[]{116, 122, 136, 124, 193, 122, 136, 124, 225, 71, 226, 61, 225, 69, 144}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void setDefaultOMSConfigurationFile()
		{
			global::java.io.File file;
			// Any exception raised while probing the two locations is swallowed, and control falls
			// through to the relative default below.
			try
			{
				// The working directory is checked first, and the first readable OMSExperiment.xml
				// found is used.
				file = new global::java.io.File(global::java.lang.System.getProperty("user.dir"), "OMSExperiment.xml");
				if (file.canRead())
				{
					setOMSConfiguration(file);
					return;
				}
				// Home directory fallback, used only when the working-directory file cannot be
				// read.
				file = new global::java.io.File(global::java.lang.System.getProperty("user.home"), "OMSExperiment.xml");
				if (file.canRead())
				{
					setOMSConfiguration(file);
					return;
				}
			}
			catch (global::System.Exception)
			{
			}
			// This path is always set, so OMSConfiguration is never null after construction.
			setOMSConfiguration(new global::java.io.File("OMSExperiment.xml"));
		}

		/// <summary>
		/// Accepts null. A null file makes appendMainClassNameAndArguments build a temporary
		/// configuration and makes buildAndLaunchExperimentEnvironment fail with
		/// NO_OMS_CONFIGURATION.
		/// </summary>
		public virtual void setOMSConfiguration(global::java.io.File OMSConfiguration)
		{
			this.OMSConfiguration = OMSConfiguration;
		}

		/// <summary>
		/// Used by main. The experiment starts as null, upDateArguments can load it from the first
		/// argument, and the locale is the JVM default.
		/// </summary>
		[LineNumberTable(new byte[]{52, 140}), MethodImpl(MethodImplOptions.NoInlining)]
		public OMSABuilderExperimentLauncher()
			: this(null, global::java.util.Locale.getDefault())
		{
			GC.KeepAlive(this);
		}

		[LineNumberTable(new byte[]
		{
			160, 151, 171, 107, 104, 107, 104, 172, 177, 103,
			134, 211, 108, 137, 108, 138, 108, 106, 207
		}), MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.lang.Throwable" })]
		protected internal virtual global::java.io.File buildOMSConfiguration()
		{
			// Builds OMSExperiment with timer/stepLength and an empty propertiesMapper and, when
			// platform properties exist, a mas/ameliMAS/configuration chain that points to a
			// second temporary file.
			global::org.jdom.Element root;
			root = new global::org.jdom.Element("OMSExperiment");
			global::org.jdom.Element timer;
			timer = new global::org.jdom.Element("timer");
			root.addContent(timer);
			global::org.jdom.Element stepLength;
			stepLength = new global::org.jdom.Element("stepLength");
			timer.addContent(stepLength);
			// Step length is fixed at 60000, given as text.
			stepLength.addContent("60000");
			// Written in every case, whether or not platform properties exist.
			root.addContent(new global::org.jdom.Element("propertiesMapper"));
			global::es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties platformProperties;
			platformProperties = getPlatformProperties();
			// Without platform properties the written file has no mas section at all.
			if (platformProperties != null)
			{
				global::java.io.File file;
				// The platform properties are serialized first, into their own temporary file.
				file = writeInTemporalXMLFile(platformProperties.toElement(), "AMELIConfiguration");
				global::org.jdom.Element mas;
				mas = new global::org.jdom.Element("mas");
				root.addContent(mas);
				global::org.jdom.Element ameliMAS;
				ameliMAS = new global::org.jdom.Element("ameliMAS");
				mas.addContent(ameliMAS);
				global::org.jdom.Element configuration;
				configuration = new global::org.jdom.Element("configuration");
				ameliMAS.addContent(configuration);
				// Holds the path of the temporary file with the platform configuration, so that
				// file has to be written before this one.
				configuration.addContent(file.toString());
			}
			// Returns the temporary file holding the OMS document; its path becomes the
			// configuration argument.
			return writeInTemporalXMLFile(root, "OMSConfiguration");
		}

		[LineNumberTable(new byte[]
		{
			160, 201, 114, 134, 108, 103, 102, 104, 134
		}), MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.lang.Throwable" })]
		protected internal virtual global::java.io.File writeInTemporalXMLFile(global::org.jdom.Element root, string suffix)
		{
			// Serializes the element as the root of a new JDOM document into a fresh temporary
			// file. suffix is really createTempFile's name prefix, so Java requires it to be at
			// least three characters, as both callers' strings are.
			global::java.io.File file;
			// Temporary files go into workDir and are removed when the JVM exits.
			file = global::java.io.File.createTempFile(suffix, ".xml", workDir);
			file.deleteOnExit();
			global::java.io.PrintWriter printWriter;
			// FileWriter encodes with the platform default charset.
			printWriter = new global::java.io.PrintWriter(new global::java.io.FileWriter(file));
			global::org.jdom.Document document;
			document = new global::org.jdom.Document(root);
			global::org.jdom.output.XMLOutputter outputter;
			outputter = new global::org.jdom.output.XMLOutputter();
			outputter.output(document, printWriter);
			// The writer is closed only on success; if output throws, the file handle stays open.
			printWriter.close();
			return file;
		}

		[LineNumberTable(new byte[]
		{
			87, 167, byte.MaxValue, 7, 72, 226, 59, 129, 245, 69
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle getLocalization()
		{
			global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle localization;
			localization = base.getLocalization();
			try
			{
				// Adds the base launcher bundle as a fallback for the locale; if the resource is
				// missing, it falls back to the default bundle.
				localization.setGrandParent(new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ClassLiteral<AbstractABuilderExperimentLauncher>.Value, localization.getLocale()));
			}
			catch (global::java.util.MissingResourceException)
			{
				localization.setGrandParent(new global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(ClassLiteral<AbstractABuilderExperimentLauncher>.Value));
			}
			// Each call attaches a newly built grandparent bundle to the bundle returned by the
			// base class.
			return localization;
		}

		[LineNumberTable(new byte[]
		{
			161, 70, 103, 103, 99, 137, 106, 106, 101, 172,
			108, 132, 101, 137, 140, 245, 60, 232, 76, 180,
			142, byte.MaxValue, 1, 69, byte.MaxValue, 19, 73, 226,
			58, 130, byte.MaxValue, 19, 30, 235, 59, 233, 113
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void addExperimentLauncher(global::es.quatavan.welvinia.melbevan.ameli.Platform platform, es.quatavan.welvinia.melbevan.abuilder.ABuilderExperimentLauncherLogger logger, global::es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle l10n)
		{
			// Walks platform, then federations, then institutions. In each institution it removes
			// any existing ExperimentAgentLauncher services and then adds one new launcher for
			// this experiment, logging the success, refusal or exception for that institution.
			string platformName = platform.getName();
			// Requires non-null federation and institution arrays; only the services array is
			// checked for null.
			global::es.quatavan.welvinia.melbevan.ameli.Federation[] federations = platform.getFederations();
			for (int federationIndex = 0; federationIndex < federations.Length; federationIndex++)
			{
				string federationName = federations[federationIndex].getName();
				global::es.quatavan.welvinia.melbevan.ameli.EInstitution[] eInstitutions = federations[federationIndex].getEInstitutions();
				for (int institutionIndex = 0; institutionIndex < eInstitutions.Length; institutionIndex++)
				{
					global::es.quatavan.welvinia.melbevan.ameli.EInstitution eInstitution = eInstitutions[institutionIndex];
					global::es.quatavan.welvinia.melbevan.ameli.Service[] services = eInstitution.getServices();
					// A null services array skips the removal, but a launcher is still added.
					if (services != null)
					{
						for (int serviceIndex = 0; serviceIndex < services.Length; serviceIndex++)
						{
							// Removal happens on the array taken before the loop, so iteration is
							// unaffected even though the institution changes.
							if (services[serviceIndex] is global::es.quatavan.welvinia.melbevan.oms.mas.melbevan.ExperimentAgentLauncher)
							{
								// Casts through object to EInstitutionService, the type remove
								// accepts.
								eInstitution.remove((global::es.quatavan.welvinia.melbevan.ameli.EInstitutionService)(object)services[serviceIndex]);
							}
						}
					}
					try
					{
						// Each institution gets its own launcher instance, built with this
						// experiment, the logger and the bundle's locale.
						global::es.quatavan.welvinia.melbevan.oms.mas.melbevan.ExperimentAgentLauncher launcher = new global::es.quatavan.welvinia.melbevan.oms.mas.melbevan.ExperimentAgentLauncher(experiment, logger, l10n.getLocale());
						// A refused add is only logged, and so is the exception below, so one
						// failing institution does not stop the remaining ones.
						if (eInstitution.add(launcher))
						{
							logger.info(l10n.getValue("ADDED_EXPERIMENT_LAUNCHER", new object[3] { platformName, federationName, eInstitution.getName() }));
						}
						else
						{
							logger.info(l10n.getValue("COULD_NOT_ADD_EXPERIMENT_LAUNCHER", new object[3] { platformName, federationName, eInstitution.getName() }));
						}
					}
					catch (global::System.Exception exception)
					{
						// The caught exception itself is passed as the fourth message argument.
						logger.info(l10n.getValue("ADD_EXPERIMENT_LAUNCHER_ERROR", new object[4]
						{
							platformName,
							federationName,
							eInstitution.getName(),
							exception
						}));
					}
				}
			}
		}

		public virtual global::java.io.File getOMSConfiguration()
		{
			return OMSConfiguration;
		}

		[LineNumberTable(new byte[]{160, 111, 134, 135}), MethodImpl(MethodImplOptions.NoInlining)]
		public static void main(string[] argv)
		{
			es.quatavan.welvinia.melbevan.abuilder.OMSABuilderExperimentLauncher launcher;
			// The parameterless constructor runs the default configuration search before argv is
			// applied.
			launcher = new es.quatavan.welvinia.melbevan.abuilder.OMSABuilderExperimentLauncher();
			launcher.launchExperimentInProcess(argv);
		}

		[LineNumberTable(new byte[]
		{
			160, 131, 145, 146, 136, 212, 178
		}), MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
		[Throws(new string[] { "java.lang.Throwable" })]
		protected internal override void appendMainClassNameAndArguments(global::java.util.List command)
		{
			// Order matters: upDateArguments reads the experiment file as argv[0] and the
			// configuration as argv[1].
			command.add(ClassLiteral<OMSABuilderExperimentLauncher>.Value.getName());
			// Writes the current experiment to a file on every call and passes that file's path as
			// the first argument.
			command.add(storeExperimentIntoFile().toString());
			if (OMSConfiguration != null)
			{
				// The constructor always sets OMSConfiguration, so buildOMSConfiguration runs only
				// after it is set to null explicitly.
				command.add(OMSConfiguration.toString());
			}
			else
			{
				// Writes both temporary XML files and passes the OMS one, whose path is not stored
				// in OMSConfiguration.
				command.add(buildOMSConfiguration().toString());
			}
		}

		[LineNumberTable(new byte[]{160, 227, 147, 133, 179}), MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.lang.Throwable" })]
		protected internal override void upDateArguments(string[] argv)
		{
			// argv must have at least one element; an empty array throws here.
			loadExperimentFromFile(new global::java.io.File(argv[0]));
			// The second argument is optional; without it the default chosen at construction is
			// kept.
			if (argv.Length > 1)
			{
				setOMSConfiguration(new global::java.io.File(argv[1]));
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 248, 103, 136, 113, 226, 70, 140, 131, 113,
			222, 104, 132, 113, 223, 4, 105, 137, 115, 223,
			4, 105, 105, 132, 113, 223, 1, 106, 110, 115,
			252, 70, 130, 115
		}), MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override bool buildAndLaunchExperimentEnvironment(es.quatavan.welvinia.melbevan.abuilder.ABuilderExperimentLauncherLogger logger)
		{
			es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle localization;
			localization = getLocalization();
			// Returns true only when every step succeeds. Each failed check logs one localized key
			// and returns false, in this order: configuration, OMS system, MAS controller, Ameli
			// interface, platform.
			if (OMSConfiguration == null)
			{
				logger.error(localization.getValue("NO_OMS_CONFIGURATION"));
				return false;
			}
			try
			{
				// Loads the whole OMS system from the configuration file; a null result is
				// reported as COULD_NOT_CREATE_OMS.
				global::es.quatavan.welvinia.melbevan.oms.OMSSystem omsSystem = global::es.quatavan.welvinia.melbevan.oms.OMSExperimentLoader.getOMSSystem(OMSConfiguration);
				if (omsSystem == null)
				{
					logger.error(localization.getValue("COULD_NOT_CREATE_OMS"));
					return false;
				}
				global::es.quatavan.welvinia.melbevan.oms.MASController masController = omsSystem.getMASController();
				if (masController == null)
				{
					logger.error(localization.getValue("NO_MAS_ERROR"));
					return false;
				}
				global::es.quatavan.welvinia.melbevan.oms.OMSInterface masInterface = masController.getMASInterface();
				// A null interface fails this type test too, and the offending interface is passed
				// into the message.
				if (!(masInterface is global::es.quatavan.welvinia.melbevan.oms.mas.melbevan.AmeliMASInterface))
				{
					logger.error(localization.getValue("UNEXPECTED_MAS_ERROR", masInterface));
					return false;
				}
				global::es.quatavan.welvinia.melbevan.oms.mas.melbevan.AmeliMASInterface ameliMASInterface = (global::es.quatavan.welvinia.melbevan.oms.mas.melbevan.AmeliMASInterface)masInterface;
				global::es.quatavan.welvinia.melbevan.ameli.Platform platform = ameliMASInterface.getPlatform();
				if (platform == null)
				{
					logger.error(localization.getValue("AMELI_WITHOUT_PLATFORM_ERROR"));
					return false;
				}
				// Launchers must be added before the player is created, so they are present when
				// the simulation runs.
				addExperimentLauncher(platform, logger, localization);
				// The player gets both the system and the configuration file, and its string form
				// goes into the STARTED_OMS message.
				global::es.quatavan.welvinia.melbevan.oms.OMSPlayer player = new global::es.quatavan.welvinia.melbevan.oms.OMSPlayer(omsSystem, OMSConfiguration);
				logger.info(localization.getValue("STARTED_OMS", player));
				return true;
			}
			catch (global::System.Exception exception)
			{
				// Any exception from loading, adding launchers or creating the player ends up
				// here: it is logged and the method returns false.
				logger.error(localization.getValue("OMS_CREATION_ERROR", exception));
				return false;
			}
		}
	}
}
