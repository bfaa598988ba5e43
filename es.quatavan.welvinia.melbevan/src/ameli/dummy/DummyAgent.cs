/*
 * Runs a test agent whose behaviour is split between two parts: an event controller, chosen by
 * whether the GUI is shown, and an action controller, chosen by whether a remote link can be
 * opened. configure reads command-line switches into the fields. start then builds both
 * controllers and launches the initial-actions reader when a path is set. restart rebuilds the
 * connection and stop drops the controllers. With a host or port set, openConnection links the
 * agent to a remote peer and routes its actions through that link; otherwise actions go to a local
 * ActionScheduler. The profile given through setUp decides whether a scheduler-driven agent counts
 * as active.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.dummy.controllers;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using org.apache.log4j;

/*
 *  DummyAgent is a generic agent that simplify the test of services. It can
 *  be interactive through a graphical interface, that is open using the GUI
 *  parameter, or take its actions from a set of files.
 */

namespace es.quatavan.welvinia.melbevan.ameli.dummy
{
    /// <summary>
    /// Holds configuration fields, set by configure or by the copy constructor, and the two
    /// controllers that start, restart and stop replace. Callers reach the controllers through
    /// public getters and setters, so a server can swap the event controller after start has run.
    /// </summary>
    [Implements(new[] {"es.quatavan.welvinia.melbevan.ameli.configuration.Configurable", "es.quatavan.welvinia.melbevan.ameli.PlatformService"})]
    public class DummyAgent : Object, Configurable, PlatformService, Service
    {
        // Matched in configure only as an exact, trimmed argument, like AUTO_ACTIONS; NAME,
        // ACTIONS, HOST and PORT are matched as prefixes and carry a value after them.
        public const string GUI = "-gui";
        public const string NAME = "-name";
        public const string ACTIONS = "-actions";
        public const string HOST = "-host";
        // Host used when only -port is given; -host without -port pairs the host with port 4343
        // instead.
        public const string DEFAULT_HOST = "localhost";
        public const string PORT = "-port";
        public const string AUTO_ACTIONS = "-autoActions";
        
        // Attributes.
        protected internal string name;               // Name of the dummy agent.
        // Built in the constructor around this agent and reset at the start of restart.
        protected internal PlatformStatus platformStatus; // Status of the agent in the platform.
        // Set by setUp and cleared by reset. While the agent runs on an ActionScheduler, isActive
        // reports true only while this is non-null. start and restart create that fallback
        // scheduler after a failed connection only when it is set.
        protected internal PlatformProfile profile;   // Service profile of the dummy agent.
        protected internal bool showGUI;              // Show the interface?
        // Path, URL or class-path resource name resolved by toURL; when non-null, start and
        // restart hand it to an InitialActionsReader.
        protected internal string initialActions;     // Executes a group of initial actions.
        // When non-null, start tries a remote link to this address instead of going straight to a
        // local ActionScheduler.
        protected internal InetSocketAddress remoteAddress; // Listen this address for interactions.
        protected internal ActionController actionController; // Responsible for the actions the dummy can execute.
        protected internal EventController eventController;   // How the dummy receive the events.
        protected internal bool autoActions;           // Indicates that the agent have to response to the events automatically.
        // 2 for an agent built standalone. The server sets 0 before this agent's link opens and 1
        // after it opens. isLinkCreated returns true only for 1 or 2.
        protected internal short linkCreated;         // Indicates if a link is created to the parent.

        // Leaves both controllers null and linkCreated at 2, so a fresh agent reports isActive
        // false and isLinkCreated true until start assigns controllers.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            160, 114, 136, 103, 108, 103, 103, 103, 103, 103, 
            103, 103, 135
        })]
        public DummyAgent()
        {
            name = null;
            platformStatus = new PlatformStatus(this);
            profile = null;
            showGUI = false;
            initialActions = null;
            remoteAddress = null;
            actionController = null; // Default action controller is defined in start.
            eventController = null; // Default event controller is defined in start.
            autoActions = false;
            linkCreated = 2;
        }

        public virtual string getName()
        {
            return name;
        }

        public virtual void setName(string name)
        {
            this.name = name;
        }

        public virtual bool isEnabledGUI()
        {
            return showGUI;
        }

        public virtual void setEnabledGUI(bool enabledGUI)
        {
            showGUI = enabledGUI;
        }

        public virtual string getInitialActions()
        {
            return initialActions;
        }

        public virtual void setInitialActions(string initialActions)
        {
            this.initialActions = initialActions;
        }

        public virtual PlatformProfile getProfile()
        {
            return profile;
        }

        public virtual void setProfile(PlatformProfile profile)
        {
            this.profile = profile;
        }

        public virtual InetSocketAddress getRemoteAddress()
        {
            return remoteAddress;
        }

        public virtual void setRemoteAddress(InetSocketAddress remoteAddress)
        {
            this.remoteAddress = remoteAddress;
        }

        public virtual bool isAutoActionsEnabled()
        {
            return autoActions;
        }

        public virtual void setAutoActions(bool autoActions)
        {
            this.autoActions = autoActions;
        }

        // Skips as many characters as the key is long in the trimmed argument, then skips any run
        // of whitespace, '=' or ':' and trims the rest. For example, key -port with argument "
        // -port = 5000 " trims to "-port = 5000", starts at index 5, skips to index 8 and returns
        // "5000". The key itself is not compared, so callers check the prefix first.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            161, 183, 104, 98, 135, byte.MaxValue, 14, 69, 134
        })]
        protected internal virtual string extractArgValue(string key, string arg)
        {
            arg = arg.Trim();
            var i = key.Length;
            while (i < arg.Length && (Character.isWhitespace(arg[i]) || arg[i] == '=' || arg[i] == ':'))
            {
                i++;
            }
            return arg.Substring(i).Trim();
        }

        // Connects a socket to remoteAddress and wraps it in a LinkController. The action
        // controller becomes a RemoteActionController over that link only when both steps succeed.
        // Returning false leaves the existing action controller untouched. Callers invoke it only
        // with remoteAddress set.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            162, 27, 162, byte.MaxValue, 15, 79, 226, 53, 129, 202,
            166, 226, 69, 103, 105, 109, 162
        })]
        public virtual bool openConnection()
        {
            Socket s;
            try
            {
                s = new Socket(remoteAddress.getHostName(), remoteAddress.getPort());
            }
            catch (System.Exception ex)
            {
                System.Exception e = ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.None);
                // With the GUI shown the failure is not printed; either way it is reported to the
                // caller only as false.
                if (!showGUI)
                {
                    Throwable.instancehelper_printStackTrace(e);
                }

                return false;
            }
            var linkController = new LinkController(this);
            // A link that fails to open also yields false, without touching actionController.
            if (!linkController.open(s))
            {
                return false;
            }
            actionController = new RemoteActionController(this, linkController);
            return true;
        }

        // Resolves initialActions with toURL and starts an InitialActionsReader on the result.
        // toURL can return null when the name matches no URL, readable file or resource.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            162, 162, 109, 232, 99, 134
        })]
        protected internal virtual void executeInitialActions()
        {
            URL url = toURL(initialActions);
            var reader = new InitialActionsReader(this, url);
            reader.start();
        }

        // Closes the links behind whichever of the event and action controllers are remote. Each
        // link has its agent cleared with setDummy(null) before it is closed. A failure on one
        // link is printed when the GUI is off and does not stop the other link from being closed.
        // The controller fields themselves are left as they are.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            162, 64, 205, 172, 108, 253, 73, 226, 57, 97,
            202, 230, 69, 205, 172, 108, byte.MaxValue, 0, 72, 226,
            58, 97, 170, 230, 69
        })]
        public virtual void closeConnection()
        {
            if (eventController is RemoteEventController)
            {
                try
                {
                    RemoteEventController c = (RemoteEventController) eventController;
                    c.getLink().setDummy(null);
                    c.getLink().close();
                }
                catch (System.Exception ex)
                {
                    System.Exception e = ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (!showGUI)
                    {
                        Throwable.instancehelper_printStackTrace(e);
                    }
                }
            }

            if (actionController is RemoteActionController)
            {
                try
                {
                    RemoteActionController c2 = (RemoteActionController) actionController;
                    c2.getLink().setDummy(null);
                    c2.getLink().close();
                }
                catch (System.Exception ex)
                {
                    System.Exception e = ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (!showGUI)
                    {
                        Throwable.instancehelper_printStackTrace(e);
                    }
                }
            }
        }

        // Tries three readings of path in order: a URL with a protocol, then a readable file
        // turned into a file URL, then a resource from this class's class loader, which yields
        // null if none is found. For example, "actions.txt" has no protocol, so a readable file of
        // that name in the working directory wins over a class-path resource of the same name.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            162, 130, 149, 193, 103, 136, byte.MaxValue, 5, 69, 2,
            225, 69
        })]
        protected internal virtual URL toURL(string path)
        {
            try
            {
                return new URL(path);
            }
            catch (MalformedURLException)
            {
            }

            // Errors from the file lookup are ignored so that the class-loader lookup is still
            // tried.
            try
            {
                File file = new File(path);
                if (file.canRead())
                {
                    return file.toURI().toURL();
                }
            }
            catch (System.Exception ex)
            {
                ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.Unused);
            }

            return Object.instancehelper_getClass(this).getClassLoader(CallerID.create(typeof(DummyAgent).TypeHandle)).getResource(path);
        }

        // Trims each non-null argument in place and reads it as a switch. Unrecognised arguments
        // are ignored, and the method returns true. -gui and -autoActions must match exactly.
        // -name, -actions, -host and -port are prefix matches whose values come from
        // extractArgValue, so both "-port 5000" and "-port=5000" work. A later argument of the
        // same kind overrides an earlier one.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            161, 117, 142, 138, 136, 107, 143, 140, 143, 140,
            111, 153, 111, 153, 111, 111, 104, 211, 215, 113, 116,
            104, 211, 247, 27, 233, 110
        })]
        public virtual bool configure(string[] args)
        {
            if (args != null && args.Length > 0)
            {
                for (var i = 0; i < args.Length; i++)
                {
                    if (args[i] != null)
                    {
                        args[i] = args[i].Trim();
                        if (GUI.Equals(args[i]))
                        {
                            showGUI = true;
                        }
                        else if (AUTO_ACTIONS.Equals(args[i]))
                        {
                            autoActions = true;
                        }
                        else if (args[i].StartsWith(NAME))
                        {
                            name = extractArgValue(NAME, args[i]);
                        }
                        else if (args[i].StartsWith(ACTIONS))
                        {
                            initialActions = extractArgValue(ACTIONS, args[i]);
                        }
                        else if (args[i].StartsWith(HOST))
                        {
                            var hostname = extractArgValue(HOST, args[i]);
                            // Host and port may come in either order: a new host keeps any port
                            // already set, else 4343. A new port keeps any host already set, else
                            // localhost. For example, -port 5000 followed by -host srv gives
                            // srv:5000.
                            if (remoteAddress == null)
                            {
                                remoteAddress = new InetSocketAddress(hostname, 4343);
                            }
                            else
                            {
                                remoteAddress = new InetSocketAddress(hostname, remoteAddress.getPort());
                            }
                        }
                        else if (args[i].StartsWith(PORT))
                        {
                            // A value that is not an integer makes Integer.parseInt throw
                            // NumberFormatException out of configure.
                            var port = Integer.parseInt(extractArgValue(PORT, args[i]));
                            if (remoteAddress == null)
                            {
                                remoteAddress = new InetSocketAddress(DEFAULT_HOST, port);
                            }
                            else
                            {
                                remoteAddress = new InetSocketAddress(remoteAddress.getHostName(), port);
                            }
                        }
                    }
                }
            }
            return true;
        }

        // Picks the event controller by showGUI, then the action controller. A local
        // ActionScheduler is used when no remote address is set. When the link opens, the
        // RemoteActionController set by openConnection is kept. A scheduler is used again when the
        // link fails but a profile is already set. A failed link with no profile leaves
        // actionController as it was, null for a fresh agent, so isActive stays false. Initial
        // actions run last, once the controllers exist. Returns null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            161, 222, 234, 69, 172, 184, 236, 69, 104, 166
        })]
        public virtual ServiceProfile start()
        {
            if (!showGUI)
            {
                eventController = new DefaultEventController(this);
            }
            else
            {
                eventController = new DummyAgentController(this);
            }

            // The short-circuit || means openConnection runs only when remoteAddress is set.
            if (remoteAddress == null || (!openConnection() && profile != null))
            {
                actionController = new ActionScheduler(this);
            }

            if (initialActions != null)
            {
                executeInitialActions();
            }

            return null;
        }

        // Copies the configuration of dummy through the setters; controllers, platform status and
        // linkCreated keep the fresh values from the default constructor. A null dummy gives a
        // plain default agent.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            160, 136, 104, 99, 108, 108, 108, 108, 108, 172
        })]
        public DummyAgent(DummyAgent dummy) : this()
        {
            if (dummy != null)
            {
                setName(dummy.getName());
                setEnabledGUI(dummy.isEnabledGUI());
                setInitialActions(dummy.getInitialActions());
                setProfile(dummy.getProfile());
                setRemoteAddress(dummy.getRemoteAddress());
                setAutoActions(dummy.isAutoActionsEnabled());
            }
        }

        public virtual PlatformStatus getPlatformStatus()
        {
            return platformStatus;
        }

        public virtual ActionController getActionController()
        {
            return actionController;
        }

        public virtual void setActionController(ActionController actionController)
        {
            this.actionController = actionController;
        }

        public virtual void setLinkCreated(short value)
        {
            linkCreated = value;
        }

        public virtual bool isLinkCreated()
        {
            return (linkCreated == 2 || linkCreated == 1) ? true : false;
        }

        // Decides by the kind of action controller. No controller means inactive. A local
        // ActionScheduler is active only while a profile is set. A RemoteActionController is
        // active while its link is operative. Any other controller counts as active.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            161, 22, 136, 130, 141, 141, 109, 140, 206
        })]
        public virtual bool isActive()
        {
            if (actionController == null)
            {
                return false;
            }
            if (actionController is ActionScheduler)
            {
                return profile != null ? true : false;
            }
            if (!(actionController is RemoteActionController))
            {
                return true;
            }
            RemoteActionController rac = (RemoteActionController) actionController;
            return rac.getLink().isOperative();
        }

        public virtual EventController getEventController()
        {
            return eventController;
        }

        public virtual void setEventController(EventController eventController)
        {
            this.eventController = eventController;
        }

        // Stores the profile that start and restart require before falling back to an
        // ActionScheduler after a failed link.
        public virtual void setUp(PlatformProfile profile)
        {
            this.profile = profile;
        }

        // Clears only the profile; controllers and any open connection stay as they are.
        public virtual void reset()
        {
            profile = null;
        }

        // Resets the platform status. For a remote agent it then closes and reopens the link,
        // falling back to a scheduler under the same rule as start. Finally it replays the initial
        // actions. The event controller is not rebuilt and keeps whatever start or a setter put
        // there.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            161, 255, 171, 104, 102, 176, 236, 69, 104, 166
        })]
        public virtual void restart()
        {
            platformStatus.reset();
            if (remoteAddress != null)
            {
                closeConnection();
                if (!openConnection() && profile != null)
                {
                    actionController = new ActionScheduler(this);
                }
            }
            if (initialActions != null)
            {
                executeInitialActions();
            }
        }

        // Closes the links before dropping both controllers, so isActive returns false afterwards.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            162, 110, 102, 103, 135
        })]
        public virtual void stop()
        {
            closeConnection(); // There is no way of reopening a closed connection. 
            eventController = null;
            actionController = null;
        }

        // Configures a default agent from argv and starts it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            162, 214, 113, 101, 207, 102, 137, 201, 166
        })]
        public static void main(string[] argv)
        {
            // Installs a basic console configuration at ERROR level only when the root logger has
            // no appenders, so an existing log4j setup is left alone.
            if (!Logger.getRootLogger().getAllAppenders().hasMoreElements())
            {
                BasicConfigurator.configure();
                Logger.getRootLogger().setLevel(Level.ERROR);
            }
            var defaultAgent = new DummyAgent();
            if (defaultAgent.configure(argv))
            {
                defaultAgent.start();
            }
            else
            {
                java.lang.System.exit(1);
            }
        }
    }
}
