/*
 * Builds a command line that runs this same program as a child process for an experiment, starts
 * it, and tracks it. The constructor sets the defaults: the current class path, the temp directory
 * as working directory, and a sorted property map with the runtime command and the locale's
 * language. launchExperiment, stopExperiment and isExperimentRunning share the process field under
 * one instance lock. Output from the child is read by two reader threads. Other helpers write the
 * experiment and its e-institution specifications to temporary XML files, read an experiment back
 * from a file, or run it inside the current process through three abstract hooks.
 */
using es.quatavan.welvinia.melbevan.ameli.configuration;
using java.io;
using java.lang;
using java.util;
using org.jdom;
using org.jdom.input;
using org.jdom.output;
using es.quatavan.welvinia.melbevan.abuilder.formatter;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.abuilder
{
    /// <summary>
    /// Subclasses supply the main class and its arguments for the child command, the argument
    /// parsing, and the in-process launch; everything else here is shared.
    /// </summary>
    public abstract class AbstractABuilderExperimentLauncher : java.lang.Object
    {
        /// <summary>
        /// Key of the runtime path in environmentProperties; like every other entry it is also
        /// passed to the child as a -D option.
        /// </summary>
        private const string JAVA_COMMAND = "java.command";
        /// <summary>
        /// Key of the language code that getLocalization reads and that the child receives as
        /// -Duser.language.
        /// </summary>
        private const string USER_LANGUAGE = "user.language";
        /// <summary>
        /// May be null; buildExperimentProcess and launchExperimentInProcess log an error and stop
        /// when it is.
        /// </summary>
        protected internal ABuilderExperiment experiment;
        /// <summary>
        /// List of path strings, joined with the platform path separator by appendClassPath.
        /// </summary>
        protected internal List classPath;

        /// <summary>
        /// Keys and values are strings; buildLaunchCommand and getLocalization both read it, and
        /// either handles a null map.
        /// </summary>
        protected internal Map environmentProperties;

        /// <summary>
        /// Directory the child process runs in and where the temporary XML files are created.
        /// </summary>
        protected internal File workDir;
        /// <summary>
        /// Non-null while a launched process is held; it is cleared only by a successful
        /// stopExperiment, not when the child exits on its own.
        /// </summary>
        protected internal Process experimentProcess;

        /// <summary>
        /// No experiment yet; messages use the default locale's language.
        /// </summary>
        public AbstractABuilderExperimentLauncher() : this(null, java.util.Locale.getDefault())
        {
        }

        public AbstractABuilderExperimentLauncher(ABuilderExperiment experiment, java.util.Locale locale)
        {
            experimentProcess = null;

            setABuilderExperiment(experiment);
            setSystemClassPath();

            setWorkDir(new File(java.lang.System.getProperty("java.io.tmpdir")));

            // A TreeMap keeps keys sorted, so the -D options come out in key order: java.command
            // before user.language.
            var emp = new TreeMap();
            emp.put(JAVA_COMMAND, buildDefaultJavaCommand());
            emp.put(USER_LANGUAGE, locale.getLanguage());

            setEnvironmentProperties(emp);
        }

        public virtual void
            setABuilderExperiment(ABuilderExperiment experiment)
        {
            this.experiment = experiment;
        }

        /// <summary>
        /// Splits java.class.path on path.separator; for example "a.jar:b.jar" with ":" gives
        /// ["a.jar", "b.jar"]. StringTokenizer skips empty tokens between repeated separators.
        /// </summary>
        public virtual void setSystemClassPath()
        {
            var classPath = new ArrayList();
            var st = new StringTokenizer(java.lang.System.getProperty("java.class.path"),
                java.lang.System.getProperty("path.separator"));
            while (st.hasMoreTokens())
                classPath.add(st.nextToken());
            setClassPath(classPath);
        }

        public virtual void setWorkDir(File workDir)
        {
            this.workDir = workDir;
        }

        /// <summary>
        /// Path of the executable file of the running process, used when no java.command entry is
        /// set.
        /// </summary>
        protected internal virtual string buildDefaultJavaCommand()
        {
            // The runtime that runs this program (mono).
            return System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
        }

        public virtual void setEnvironmentProperties(Map environmentProperties)
        {
            this.environmentProperties = environmentProperties;
        }

        public virtual void setClassPath(List classPath)
        {
            this.classPath = classPath;
        }

        /// <summary>
        /// Locked on the instance, like launchExperiment and isExperimentRunning, so a stop cannot
        /// interleave with a launch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual bool stopExperiment(ABuilderExperimentLauncherLogger logger)
        {
            // Nothing to stop returns false; launchExperiment ignores this result.
            if (experimentProcess == null)
                return false;

            try
            {
                // The process is destroyed before its streams are closed, which ends the reader
                // threads' input.
                experimentProcess.destroy();
                experimentProcess.getErrorStream().close();
                experimentProcess.getInputStream().close();
                // Cleared only here; if any step above throws, the field stays set and false is
                // returned.
                experimentProcess = null;
                return true;
            }
            catch (System.Exception ex)
            {
                var localization = getLocalization();

                logger.error(localization.getValue("COULD_NOT_STOP_PROCESS",
                    ex));
            }

            return false;
        }


        /// <summary>
        /// Returns null after logging an error, either when no experiment is set or when starting
        /// fails; launchExperiment treats null as failure.
        /// </summary>
        protected internal virtual Process buildExperimentProcess(ABuilderExperimentLauncherLogger logger)
        {
            var localization = getLocalization();

            if (experiment == null)
            {
                logger.error(localization.getValue("NO_EXPERIMENT_DEFINED"));
                return null;
            }
            try
            {
                var command = buildLaunchCommand();
                logger.info(localization.getValue("COMMAND_TO_EXECUTE",
                    command));
                var processBuilder = new
                    ProcessBuilder(command);
                // The child starts in workDir, where the temporary experiment and specification
                // files are also written.
                processBuilder.directory(workDir);
                var p = processBuilder.start();

                return p;
            }
            catch (System.Exception ex)
            {
                logger.error(localization.getValue("COULD_NOT_START_PROCESS",
                    ex));
            }

            return null;
        }


        protected internal virtual DoubleResourceBundle getLocalization()
        {
            try
            {
                string languageCode = null;
                if (environmentProperties != null)
                    languageCode =
                        (string) environmentProperties.get(USER_LANGUAGE);
                // A missing map or "user.language" entry, or any MissingResourceException from
                // loading the bundle, falls back to the bundle for the default locale.
                if (languageCode == null)
                    return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
                // Built from the language code only, for example "es" gives a locale with language
                // es and no country.
                var userLanguage = new java.util.Locale(languageCode);

                return new
                    DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this), userLanguage);
            }
            catch (MissingResourceException) { }

            return new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
        }

        /// <summary>
        /// Each entry with non-null key and value becomes one option with both parts trimmed, for
        /// example key " user.language " and value "es" give "-Duser.language=es". Entries with a
        /// null part are skipped.
        /// </summary>
        protected internal virtual void appendEnvironmentProperties(List command)
        {
            if (environmentProperties != null)
            {
                for (var it = environmentProperties.keySet().iterator(); it.hasNext();)
                {
                    var key = (string) it.next();
                    var value =
                        (string) environmentProperties.get(key);
                    if (key != null && value != null)
                    {
                        var b = new StringBuffer();
                        b.append("-D");
                        b.append(java.lang.String.instancehelper_trim(key));
                        b.append("=");
                        b.append(java.lang.String.instancehelper_trim(value));
                        command.add(b.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// A null or empty list adds nothing, so the child falls back to its own default class
        /// path.
        /// </summary>
        protected internal virtual void appendClassPath(List command)
        {
            if (classPath != null && !classPath.isEmpty())
            {
                command.add("-cp");
                var b = new StringBuffer();
                // The first entry goes in without a separator so none leads; ["a.jar", "b.jar"]
                // with ";" gives "-cp" followed by "a.jar;b.jar".
                b.append((string) classPath.get(0));
                int size = classPath.size();
                for (int i = 1; i < size; i++)
                {
                    b.append(java.lang.System.getProperty("path.separator"));
                    b.append((string) classPath.get(i));
                }
                command.add(b.ToString());
            }
        }

        /// <summary>
        /// Parses the document behind the e-institution's specification URL with external entities
        /// turned off. It writes a pretty-printed copy to a temporary file in workDir and returns
        /// that file.
        /// </summary>
        protected internal virtual File storeSpecificationInFile(EInstitutionProperties eInstitution)
        {
            var specificationURL = eInstitution.getSpecificationURL();
            var builder = new SAXBuilder();
            builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
            builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
            // The source is read as bytes so its own encoding declaration applies, while the copy
            // is written as ISO-8859-1.
            var reader = new BufferedInputStream(specificationURL.openStream());
            var document = builder.build(reader);
            reader.close();
            // createTempFile gives each copy a unique name, and deleteOnExit removes it when this
            // process ends.
            var fos = File.createTempFile("EInstitution", ".xml", workDir);
            fos.deleteOnExit();
            var writer = new PrintWriter(new BufferedWriter(new OutputStreamWriter(new FileOutputStream(fos), "ISO-8859-1")));
            var xmlOutputter = new XMLOutputter();
            var curFormat = Format.getPrettyFormat();
            curFormat.setEncoding("ISO-8859-1");
            xmlOutputter.setFormat(curFormat);
            xmlOutputter.output(document, writer);
            writer.close();
            return fos;
        }

        /// <summary>
        /// Copies the experiment into a new project, passing each generator's agent type to
        /// addAgentType. Platforms, federations and e-institutions are merged by name, so
        /// generators that share one add it only once. An agent type without an e-institution,
        /// federation or platform adds only itself.
        /// </summary>
        protected internal virtual ABuilderProject buildProjectFromExperiemnt()
        {
            var project = new ABuilderProject();
            project.addExperiment(experiment);
            var generators = experiment.getGenerators();
            int n = generators.size();
            for (int i = 0; i < n; i++)
            {
                var apg =
                    (AgentPopulationGenerator) generators.get(i);
                var agentType = apg.getAgentType();
                project.addAgentType(agentType);
                var eInstitution = agentType.getEInstitutionProperties();
                if (eInstitution != null)
                {
                    var federationProperties = eInstitution.getFederation();
                    if (federationProperties != null)
                    {
                        var plattform = federationProperties.getPlatform();
                        if (plattform != null)
                        {
                            var platformName = plattform.getName();
                            // Looking up by name lets a later generator on the same platform reuse
                            // the copy made for the first one; its services are copied only then.
                            var p = project.getPlatform(platformName);
                            if (p == null)
                            {
                                p = new
                                    PlatformProperties(platformName);
                                p.addServicesOf(plattform);

                                project.addPlatform(p);
                            }

                            var federationName = federationProperties.getName();
                            // Federations are looked up inside the platform found above, so equal
                            // names under different platforms stay separate.
                            var federation1 =
                                p.getFederation(federationName);
                            if (federation1 == null)
                            {
                                federation1 = new
                                    FederationProperties(p);
                                federation1.setName(federationName);
                                federation1.addServicesOf(federationProperties);
                                p.add(federation1);
                            }

                            var eInstitutionName = eInstitution.getName();
                            var eInstitution1 =
                                federation1.getEInstitution(eInstitutionName);
                            // The specification is copied to a file only when the e-institution is
                            // first seen, so each one gets one temporary file per project build.
                            if (eInstitution1 == null)
                            {
                                eInstitution1 = new
                                    EInstitutionProperties(eInstitutionName);
                                eInstitution1.addServicesOf(eInstitution);
                                federation1.add(eInstitution1);

                                var eis = storeSpecificationInFile(eInstitution);
                                // Stores the path of the temporary copy, so the project points at
                                // a local file and not at the original URL.
                                eInstitution1.setSpecification(eis.ToString());
                            }
                        }
                    }
                }
            }
            return project;
        }

        public virtual ABuilderExperiment getABuilderExperiment()
        {
            return experiment;
        }

        public virtual List getClassPath()
        {
            return classPath;
        }

        public virtual Map getEnvironmentProperties()
        {
            return environmentProperties;
        }

        public virtual File getWorkDir()
        {
            return workDir;
        }

        /// <summary>
        /// Any held process is stopped first, so each launcher tracks at most one child.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual bool launchExperiment(ABuilderExperimentLauncherLogger logger)
        {
            stopExperiment(logger);
            experimentProcess = buildExperimentProcess(logger);
            if (experimentProcess == null)
                return false;
            try
            {
                // Closing the child's standard input gives it end of input at once, since nothing
                // is ever written to it.
                experimentProcess.getOutputStream().close();


                // The error and output streams are each read on their own thread and passed to the
                // logger, so a full pipe buffer cannot block the child.
                var errorInformer = new 
                    ExperimentProcessErrorInformer(experimentProcess, logger);
                var errorThread = new Thread(errorInformer);
                errorThread.start();
                

                var outInformer = new 
                    ExperimentProcessOutputInformer(experimentProcess, logger);
                var outThread = new Thread(outInformer);
                outThread.start();

                return true;
            }
            catch (System.Exception ex)
            {
                // If starting a reader thread fails, the process stays recorded, so stopExperiment
                // can still end it.
                var localization = getLocalization();

                logger.error(localization.getValue(
                    "COULD_NOT_START_INFORMERS",
                    ex));
            }

            return false;
        }

        /// <summary>
        /// True only means a process is held; it does not check whether that process has already
        /// exited.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual bool isExperimentRunning()
        {
            return experimentProcess != null;
        }

        /// <summary>
        /// Last-chance cleanup: destroys a child that was never stopped.
        /// </summary>
        public override void finalize()
        {
            if (experimentProcess != null)
                experimentProcess.destroy();
        }


        /// <summary>
        /// A null file gives "". A path with a space is wrapped in double quotes, for example
        /// /tmp/my dir/a.xml gives "/tmp/my dir/a.xml" with quotes; other paths are returned
        /// unchanged.
        /// </summary>
        protected internal virtual string toExcecutableString(File file)
        {
            if (file == null)
                return "";
            var path = file.getAbsolutePath();
            if (path.IndexOf(' ') !=
                -1)
                return (new StringBuilder())
                    .append("\"")
                    .append(path)
                    .append("\"")
                    .ToString();
            return path;
        }

        /// <summary>
        /// Same quoting rule as toExcecutableString, but appends to buffer, and a null file appends
        /// nothing.
        /// </summary>
        protected internal virtual void appendExcecutableString(StringBuffer buffer, File file)
        {
            if (file != null)
            {
                var path = file.getAbsolutePath();
                if (path.IndexOf(' ') !=
                    -1)
                {
                    buffer.append("\"");
                    buffer.append(path);
                    buffer.append("\"");
                }
                else
                {
                    buffer.append(path);
                }
            }
        }

        /// <summary>
        /// buildProjectFromExperiemnt also writes the specification files. The project is then
        /// written as ISO-8859-1 XML to a temporary file in workDir that is deleted when this
        /// process exits.
        /// </summary>
        protected internal virtual File storeExperimentIntoFile()
        {
            var project = buildProjectFromExperiemnt();
            var formatter = new
                XMLABuilderProjectFormatter();
            formatter.setAgentBuilder(new AgentBuilder(false, false));
            var root = formatter.toElement(project);
            var experimentFile = File.createTempFile("Experiment", ".xml", workDir);
            experimentFile.deleteOnExit();
            var writer = new PrintWriter(new BufferedWriter(new OutputStreamWriter(new FileOutputStream(experimentFile), "ISO-8859-1")));
            var document = new Document(root);
            var xmlOutputter = new XMLOutputter();
            var curFormat = Format.getPrettyFormat();
            curFormat.setEncoding("ISO-8859-1");
            xmlOutputter.setFormat(curFormat);
            xmlOutputter.output(document, writer);
            writer.close();
            return experimentFile;
        }

        /// <summary>
        /// Reads a file in the format storeExperimentIntoFile writes, with the same formatter
        /// settings, and passes the file's directory to the formatter.
        /// </summary>
        protected internal virtual void loadExperimentFromFile(File file)
        {
            var builder = new SAXBuilder();
            builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
            builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
            var reader = new BufferedInputStream(new FileInputStream(file));
            var document = builder.build(reader);
            reader.close();

            var formatter = new
                XMLABuilderProjectFormatter();
            formatter.setAgentBuilder(new AgentBuilder(false, false));
            var project = formatter.toABuilderProject(document.getRootElement(),
                file.getParentFile());

            // Replaces the current experiment with the project's first one, or with null when the
            // project has none.
            var experiments = project.getExperiments();
            if (experiments != null && !experiments.isEmpty())
                experiment = (ABuilderExperiment)
                    experiments.get(
                        0);
            else
                experiment = null;
        }

        /// <summary>
        /// The command is this program under its runtime: the runtime (mono), this program's
        /// file, then -D properties, then -cp, then the main class and its arguments, which
        /// MainLauncher hands to that class's main. MainLauncher takes options only before the main
        /// class, so the properties and class path come before it, or they would be passed to the
        /// program as arguments.
        /// </summary>
        protected internal virtual List buildLaunchCommand()
        {
            var command = new ArrayList();

            string javaCommand;
            // The runtime path comes from the java.command entry when present, and otherwise from
            // buildDefaultJavaCommand.
            if (environmentProperties == null)
            {
                javaCommand = buildDefaultJavaCommand();
            }
            else
            {
                javaCommand = (string) environmentProperties.get(JAVA_COMMAND);
                if (javaCommand == null)
                    javaCommand = buildDefaultJavaCommand();
            }


            command.add(javaCommand);
            // The program file is the file name of MainLauncher's assembly, taken from the
            // application base directory.
            command.add(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory,
                System.IO.Path.GetFileName(typeof(MainLauncher).Assembly.Location)));
            appendEnvironmentProperties(command);
            appendClassPath(command);
            appendMainClassNameAndArguments(command);

            return command;
        }

        /// <summary>
        /// Returns the platform of the first generator whose agent type has an e-institution,
        /// federation and platform. The result is null if none does, and an experiment must be set.
        /// </summary>
        protected internal virtual PlatformProperties getPlatformProperties()
        {
            PlatformProperties platformProperties = null;

            var generators = experiment.getGenerators();
            int n = generators.size();
            for (int i = 0; i < n; i++)
            {
                var apg =
                    (AgentPopulationGenerator) generators.get(i);
                var agentType = apg.getAgentType();
                if (agentType != null)
                {
                    var eInstitution = agentType.getEInstitutionProperties();
                    if (eInstitution != null)
                    {
                        var federation = eInstitution.getFederation();
                        if (federation != null)
                        {
                            platformProperties = federation.getPlatform();
                            if (platformProperties != null)
                                break;
                        }
                    }
                }
            }

            return platformProperties;
        }

        /// <summary>
        /// Runs on the side that receives the arguments: messages go to a
        /// SystemABuilderExperimentLauncherLogger, and any exception is caught and logged.
        /// </summary>
        protected internal virtual void launchExperimentInProcess(string[] argv)
        {
            var logger =
                new SystemABuilderExperimentLauncherLogger();
            var localization = getLocalization();

            try
            {
                logger.info(localization.getValue("CONFIGURE_PROCESS"));
                // The arguments are applied before the experiment check, so they can be what sets
                // the experiment.
                upDateArguments(argv);

                if (experiment == null)
                {
                    logger.error(localization.getValue("NO_EXPERIMENT_DEFINED"));
                    return;
                }
                logger.info(localization.getValue("LAUNCH_EXPERIMENT_IN_PROCESS"));
                if (buildAndLaunchExperimentEnvironment(logger))
                    logger.info(localization.getValue("LAUNCHED_EXPERIMENT_IN_PROCESS"));
                else
                    logger.error(localization.getValue(
                        "DID_NOT_LAUNCH_EXPERIMENT_IN_PROCESS"));
            }
            catch (System.Exception ex)
            {
                logger.error(localization.getValue(
                    "LAUNCH_EXPERIMENT_ERROR",
                    ex));
            }
        }

        /// <summary>
        /// Hook that applies the given arguments, called by launchExperimentInProcess before it
        /// checks for an experiment.
        /// </summary>
        protected internal abstract void upDateArguments(string[] strarr);

        /// <summary>
        /// Hook that appends the main class name and its arguments; buildLaunchCommand calls it
        /// last.
        /// </summary>
        protected internal abstract void appendMainClassNameAndArguments(List l);
        /// <summary>
        /// Hook that runs the experiment in the current process and returns whether it started.
        /// </summary>
        protected internal abstract bool buildAndLaunchExperimentEnvironment(ABuilderExperimentLauncherLogger abell);
    }
}
