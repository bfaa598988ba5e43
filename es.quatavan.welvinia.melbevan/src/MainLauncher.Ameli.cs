/*
 * Parses the AMELI command line, picks the communication layer's configurator, loads and starts
 * the platform, and then blocks this thread for good. Each failure prints a message and sets
 * status to 1 before returning; a started platform never returns here.
 */
using es.quatavan.welvinia.melbevan.ameli;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.onevents;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan
{
    public partial class MainLauncher
    {
        static partial void launchAMELI(string[] args, ref int status)
        {
            string platformFile = null;
            string layer = EVENT;
            // Starts at 1 to skip the tool name. For "ameli -log4j log.xml p.xml -jade", log4j is
            // configured from log.xml, the platform file is p.xml and the layer is -jade.
            for (int i = 1; i < args.Length; i++)
            {
                // A trailing "-log4j" with no file after it fails this test and falls to the next
                // branch, where it becomes the layer and is then rejected as unknown.
                if (LOG4J.Equals(args[i]) && i + 1 < args.Length)
                {
                    configureLog4j(args[++i]);
                }
                else if (java.lang.String.instancehelper_startsWith(args[i], "-"))
                {
                    layer = args[i];
                }
                else
                {
                    // When several files are given, the last one wins.
                    platformFile = args[i];
                }
            }
            // Basic console logging is set up only when neither -log4j nor any earlier setup gave
            // the root logger an appender.
            if (!Logger.getRootLogger().getAllAppenders().hasMoreElements())
            {
                BasicConfigurator.configure();
            }
            if (platformFile == null)
            {
                usage();
                status = 1;
                return;
            }
            Configurator configurator;
            if (EVENT.Equals(layer))
            {
                configurator = new EventConfigurator();
            }
            else if (JADE.Equals(layer))
            {
                configurator = new es.quatavan.welvinia.melbevan.ameli.onjade.JADEConfigurator();
            }
            else
            {
                java.lang.System.err.println("Unknown communication layer '" + layer + "'.");
                usage();
                status = 1;
                return;
            }
            PlatformProperties properties = new PlatformProperties();
            if (!properties.load(platformFile))
            {
                java.lang.System.err.println("Can't load the platform '" + platformFile + "'.");
                status = 1;
                return;
            }
            Platform platform = configurator.build(properties);
            if (platform == null || !platform.start())
            {
                java.lang.System.err.println("Can't start the platform of '" + platformFile + "'.");
                status = 1;
                return;
            }
            java.lang.System.@out.println("Platform '" + properties.getName() + "' started.");
            // The platform runs on its own threads; this one waits until the process is stopped.
            lock (platform)
            {
                while (true)
                {
                    // A timeout of 0 waits with no time limit, and the endless loop waits again
                    // after any wake-up.
                    java.lang.Object.instancehelper_wait(platform, 0L);
                }
            }
        }
    }
}
