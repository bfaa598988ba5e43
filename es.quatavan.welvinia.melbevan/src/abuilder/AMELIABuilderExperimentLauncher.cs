/*
 * Builds and starts an agent platform for an experiment, then launches each generator's agent
 * population into its matching electronic institution. The constructor picks defaults: a log4j
 * file found by searching, and the "event" communication layer. Either default can be replaced
 * through the setters or by upDateArguments, which reads back, position by position, the arguments
 * that appendMainClassNameAndArguments writes. buildAndLaunchExperimentEnvironment runs the steps
 * in order: log4j setup, configurator choice, platform build and start, agent launch. It logs a
 * localized message and returns false at the first step that fails.
 */
using java.util;
using java.io;
using java.lang;
using ikvm.@internal;
using java.net;
using org.apache.log4j;
using org.apache.log4j.xml;
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.onevents;
using es.quatavan.welvinia.melbevan.ameli.onjade;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder
{
    public class AMELIABuilderExperimentLauncher : AbstractABuilderExperimentLauncher
    {

        public const string EVENT_LAYER = "event";

        public const string JADE_LAYER = "jade";

        /// <summary>
        /// Read by configureLog4j; when null, buildAndLaunchExperimentEnvironment skips log4j setup
        /// and appendMainClassNameAndArguments leaves the argument out.
        /// </summary>
        protected internal File log4jConfiguration;

        /// <summary>
        /// Compared against EVENT_LAYER and JADE_LAYER; any other value, null included, makes
        /// getConfiguratorOfComunicationLayerType return null, and the launch then stops.
        /// </summary>
        protected internal string comunicationLayerType;

        public AMELIABuilderExperimentLauncher(ABuilderExperiment experiment, Locale locale) : base(experiment, locale)
        {
            setDefaultLog4jConfigurationFile();
            setComunicationLayerType(EVENT_LAYER);
        }

        /// <summary>
        /// Takes the first readable "log4j.properties", looking in the working directory and then
        /// in the home directory. If neither is readable, or a lookup throws, it falls back to a
        /// relative "log4j.properties" that may not exist; configureLog4j then reports the failure
        /// and uses basic configuration.
        /// </summary>
        protected internal virtual void setDefaultLog4jConfigurationFile()
        {
            try
            {
                File log4jConf = new File(java.lang.System.getProperty("user.dir"), "log4j.properties");
                if (log4jConf.canRead())
                {
                    setLog4jConfiguration(log4jConf);
                    return;
                }
                log4jConf = new File(java.lang.System.getProperty("user.home"), "log4j.properties");
                if (log4jConf.canRead())
                {
                    setLog4jConfiguration(log4jConf);
                    return;
                }
            }
            catch (System.Exception)
            {
            }
            setLog4jConfiguration(new File("log4j.properties"));
        }

        public virtual void setComunicationLayerType(string comunicationLayerType)
        {
            this.comunicationLayerType = comunicationLayerType;
        }

        public virtual void setLog4jConfiguration(File log4jConfiguration)
        {
            this.log4jConfiguration = log4jConfiguration;
        }

        /// <summary>
        /// Starts with a null experiment and the default locale, so an experiment has to be
        /// supplied, for example through upDateArguments, before a launch can use it.
        /// </summary>
        public AMELIABuilderExperimentLauncher() : this(null, Locale.getDefault())
        {
        }

        /// <summary>
        /// Attaches the base launcher's bundle as grandparent, in the same locale as this one; if
        /// that locale has no bundle, the bundle without a locale is used instead.
        /// </summary>
        protected internal override DoubleResourceBundle getLocalization()
        {
            DoubleResourceBundle localization = base.getLocalization();
            try
            {
                localization.setGrandParent(new DoubleResourceBundle(ClassLiteral<AbstractABuilderExperimentLauncher>.Value, localization.getLocale()));
            }
            catch (MissingResourceException)
            {
                localization.setGrandParent(new DoubleResourceBundle(ClassLiteral<AbstractABuilderExperimentLauncher>.Value));
            }
            return localization;
        }

        /// <summary>
        /// Resetting first clears any appenders left by an earlier configuration. A
        /// case-insensitive name ending in "xml" (for example "Log4j.XML") is read by
        /// DOMConfigurator; any other name is read as a properties file. Any exception, such as a
        /// missing file, falls back to BasicConfigurator console logging.
        /// </summary>
        protected internal virtual void configureLog4j(ABuilderExperimentLauncherLogger logger, DoubleResourceBundle l10n)
        {
            try
            {
                LogManager.getRootLogger().getLoggerRepository().resetConfiguration();
                string name = java.lang.String.instancehelper_toLowerCase(log4jConfiguration.getName());
                java.net.URL url = log4jConfiguration.toURI().toURL();
                if (java.lang.String.instancehelper_endsWith(name, "xml"))
                {
                    DOMConfigurator.configure(url);
                }
                else
                {
                    PropertyConfigurator.configure(url);
                }
                logger.info(l10n.getValue("LOG4j_CONFIGURED"));
            }
            catch (System.Exception ouch)
            {
                BasicConfigurator.configure();
                logger.error(l10n.getValue("COULD_NOT_CONFIGURE_LOG4J", ouch));
            }
        }

        /// <summary>
        /// Calling Equals on the constant keeps a null layer type from throwing, and each call
        /// returns a new configurator.
        /// </summary>
        protected internal virtual Configurator getConfiguratorOfComunicationLayerType()
        {
            if (EVENT_LAYER.Equals(comunicationLayerType))
            {
                return new EventConfigurator();
            }
            else if (JADE_LAYER.Equals(comunicationLayerType))
            {
                return new JADEConfigurator();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Problems are only logged and never returned, so buildAndLaunchExperimentEnvironment
        /// reports success even when some or all agents fail. A generator whose agent type is
        /// missing, or has no institution on this platform, is skipped. Each remaining generator is
        /// asked for one population.
        /// </summary>
        protected internal virtual void launchAgentPopulations(Platform platform, ABuilderExperimentLauncherLogger logger, DoubleResourceBundle l10n)
        {
            List agentPopulationGenerators = experiment.getGenerators();
            if (agentPopulationGenerators == null || agentPopulationGenerators.isEmpty())
            {
                logger.error(l10n.getValue("EXPERIMENT_WITHOUT_GENERATORS"));
            }
            else
            {
                int numOfGenerators = agentPopulationGenerators.size();
                for (int g = 0; g < numOfGenerators; g++)
                {
                    AgentPopulationGenerator generator = (AgentPopulationGenerator)agentPopulationGenerators.get(g);
                    ABuilderAgentType agentType = generator.getAgentType();
                    if (agentType == null)
                    {
                        logger.error(l10n.getValue("GENERATOR_WITHOUT_AGENT_TYPE"));
                    }
                    else
                    {
                        DefaultEInstitutionProfile eInstitutionProfile = obtainEInstitutionProfileFrom(agentType, platform);
                        if (eInstitutionProfile == null)
                        {
                            logger.error(l10n.getValue("AGENT_TYPE_NO_PLAY_IN_PLATFORM", agentType.getName(), platform.getName()));
                        }
                        else
                        {
                            List agentPopulation = generator.nextAgentPopulation();
                            string agentTypeName = agentType.getName();
                            int numOfAgents = agentPopulation.size();
                            logger.info(l10n.getValue("NUMBER_OF_AGENTS_TO_LAUNCH", agentTypeName, java.lang.String.valueOf(numOfAgents)));
                            // Each agent gets its own try block, so a false result or an exception
                            // for one agent does not stop the rest of the population.
                            for (int a = 0; a < numOfAgents; a++)
                            {
                                AgentInstanceConfiguration agentInstanceConf = (AgentInstanceConfiguration)agentPopulation.get(a);
                                try
                                {
                                    // A new helper is built for each agent, inside the try, so a
                                    // failing buildHelper only affects that agent.
                                    EInstitutionHelper helper = eInstitutionProfile.buildHelper();
                                    if (agentType.launchAgentInstance(agentInstanceConf, helper))
                                    {
                                        logger.info(l10n.getValue("LAUNCHED_AGENT", agentTypeName, agentInstanceConf));
                                    }
                                    else
                                    {
                                        logger.error(l10n.getValue("DID_NOT_LAUNCH_AGENT", agentTypeName, agentInstanceConf));
                                    }
                                }
                                catch (System.Exception ouch)
                                {
                                    logger.error(l10n.getValue("LAUNCH_AGENT_ERROR", agentTypeName, agentInstanceConf, ouch));
                                }
                            }
                            logger.info(l10n.getValue("AGENTS_LAUNCHED", agentTypeName));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the agent type's properties from institution to federation to platform. The
        /// platform name must equal the running platform's name, and then the federation and the
        /// institution are found in the platform by name. Any missing link returns null. For
        /// example, an agent type bound to platform "P1" gives null on a platform named "P2".
        /// </summary>
        protected internal virtual DefaultEInstitutionProfile obtainEInstitutionProfileFrom(ABuilderAgentType agentType, Platform platform)
        {
            EInstitutionProperties properties = agentType.getEInstitutionProperties();
            if (properties != null)
            {
                FederationProperties federationProperties = properties.getFederation();
                if (federationProperties != null)
                {
                    PlatformProperties platformProperties = federationProperties.getPlatform();
                    // object.Equals treats two null names as equal instead of throwing.
                    if (platformProperties != null && object.Equals(platformProperties.getName(), platform.getName()))
                    {
                        Federation federation = platform.getFederation(federationProperties.getName());
                        if (federation != null)
                        {
                            EInstitution eInstitution = federation.getEInstitution(properties.getName());
                            if (eInstitution != null)
                            {
                                return eInstitution.getProfile();
                            }
                        }
                    }
                }
            }
            return null;
        }
        public virtual File getLog4jConfiguration()
        {
            return log4jConfiguration;
        }
        public virtual string getComunicationLayerType()
        {
            return comunicationLayerType;
        }

        /// <summary>
        /// Entry point that reads its arguments through the base class's in-process launch.
        /// </summary>
        public static void main(string[] argv)
        {
            AMELIABuilderExperimentLauncher launcher = new AMELIABuilderExperimentLauncher();

            launcher.launchExperimentInProcess(argv);
        }

        /// <summary>
        /// Argument order is class name, stored experiment file, layer type, then the optional
        /// log4j path; upDateArguments depends on exactly these positions.
        /// </summary>
        protected internal override void appendMainClassNameAndArguments(List command)
        {
            command.add(ClassLiteral<AMELIABuilderExperimentLauncher>.Value.getName());
            command.add(storeExperimentIntoFile().toString());
            command.add(comunicationLayerType);
            if (log4jConfiguration != null)
            {
                command.add(log4jConfiguration.toString());
            }
        }

        /// <summary>
        /// Requires at least two arguments (experiment file and layer type); a third, when present,
        /// replaces the log4j file chosen by the constructor.
        /// </summary>
        protected internal override void upDateArguments(string[] argv)
        {
            loadExperimentFromFile(new File(argv[0]));
            setComunicationLayerType(argv[1]);
            if (argv.Length > 2)
                setLog4jConfiguration(new File(argv[2]));
        }

        /// <summary>
        /// Log4j is configured before any platform work, so that the logging that follows uses it.
        /// The configurator and platform properties are checked before the platform is built. Once
        /// the platform starts, the result is true whatever happens to the agents.
        /// </summary>
        protected internal override bool buildAndLaunchExperimentEnvironment(ABuilderExperimentLauncherLogger logger)
        {
            DoubleResourceBundle l10n = getLocalization();
            if (log4jConfiguration != null)
            {
                configureLog4j(logger, l10n);
            }
            Configurator configurator = getConfiguratorOfComunicationLayerType();
            if (configurator == null)
            {
                logger.error(l10n.getValue("UNEXPECTED_COMMUNICATION_LAYER", comunicationLayerType));
                return false;
            }
            PlatformProperties platformProperties = getPlatformProperties();
            if (platformProperties == null)
            {
                logger.error(l10n.getValue("NO_PLATFORM_DEFINED"));
                return false;
            }
            try
            {
                Platform platform = configurator.build(platformProperties);
                if (platform == null)
                {
                    logger.error(l10n.getValue("NO_PLATFORM_CREATED"));
                    return false;
                }
                if (!platform.start())
                {
                    logger.error(l10n.getValue("NO_PLATFORM_STARTED"));
                    return false;
                }
                launchAgentPopulations(platform, logger, l10n);
                return true;
            }
            catch (System.Exception ouch)
            {
                logger.error(l10n.getValue("NO_PLATFORM_LAUNCHED", ouch));
            }
            return false;
        }
    }
}
