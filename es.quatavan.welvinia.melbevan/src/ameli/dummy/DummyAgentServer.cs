/*
 * Listens on a TCP port and, for each accepted connection, creates a DummyAgent that receives its
 * events through a link over that socket. Each agent shares this server's profile and auto-actions
 * setting. configure and setPort fix the port before start opens the ServerSocket and runs the
 * accept loop in run on a separate thread held in attender. stop ends the loop by clearing
 * attender and closing the socket, which makes a blocked accept fail. reset also restores the
 * default port and drops the profile.
 */
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.configuration;
using es.quatavan.welvinia.melbevan.ameli.dummy.controllers;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.net;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.ameli.dummy
{
    // The DummyAgentServer creates a new DummyAgent for each connection it receives.
    [Implements(new[]
    {
        "es.quatavan.welvinia.melbevan.ameli.configuration.Configurable",
        "es.quatavan.welvinia.melbevan.ameli.PlatformService",
        "java.lang.Runnable"
    })]
    public class DummyAgentServer : Object, Configurable, PlatformService, Service, Runnable
    {
        public const int DEFAULT_PORT = 4343;
        // Named after the class and the current port by setPort, so it is replaced whenever the
        // port changes.
        protected internal Logger logger;
        protected internal int port;
        protected internal PlatformProfile profile;
        protected internal ServerSocket server;
        // Thread running run; the loop continues only while this field still refers to that
        // thread, so clearing it ends the loop.
        protected internal Thread attender;
        // Copied into each agent launched for a connection.
        protected internal bool autoActions;

        // Also rebuilds the logger; port 4343 gives a logger named after the class followed by
        // ".4343". The constructor calls this first, so logger is non-null before any logging
        // happens.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            120, 103, 223, 32
        })]
        public virtual void setPort(int port)
        {
            this.port = port;
            logger = Logger.getLogger(Object.instancehelper_getClass(this).getName() + "." + Integer.toString(this.port));
        }

        // Clears attender first, so the accept loop sees it is no longer the running thread. It
        // then wakes any thread waiting on the server socket's monitor and closes the socket,
        // which makes a pending accept throw so the loop re-checks attender. A close failure is
        // logged and the field is still cleared.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            160, 215, 136, 103, 103, 104, 109, 107, 101, 245,
            69, 200, 253, 72, 226, 58, 129, 114, 241, 69, 167
        })]
        public virtual void stop()
        {
            if (attender != null)
            {
                attender = null;
                if (server != null)
                {
                    lock (server)
                    {
                        Object.instancehelper_notifyAll(server);
                        Thread.@yield();
                    }
                }
            }
            if (server != null)
            {
                try
                {
                    server.close();
                }
                catch (System.Exception ex)
                {
                    System.Exception ee = ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (logger.isEnabledFor(Level.ERROR))
                    {
                        logger.error("Can't close the server.", ee);
                    }
                }
                server = null;
            }
        }

        // Starts the agent before linking it. With no remote address and no GUI, start gives it a
        // DefaultEventController and a local ActionScheduler. linkCreated moves from 0 to 1 only
        // if the LinkController opens on the socket. In that case the default event controller is
        // detached and replaced by a RemoteEventController over the link. On failure the agent
        // keeps its local controllers and the error is logged.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            161, 30, 102, 108, 108, 103, 167, 103, 137, 103,
            104, 140, 109, 103, 148, 191, 6
        })]
        protected internal virtual void launchDummyAgent(Socket socket)
        {
            var monitor = new DummyAgent();
            monitor.setUp(profile);
            monitor.setAutoActions(autoActions);
            monitor.setLinkCreated(0);
            monitor.start();
            var lc = new LinkController(monitor);
            if (lc.open(socket))
            {
                EventController ec = monitor.getEventController();
                if (ec is DefaultEventController)
                {
                    ((DefaultEventController) ec).setDummy(null);
                }
                monitor.setEventController(new RemoteEventController(monitor, lc));
                monitor.setLinkCreated(1);
            }
            else if (logger.isEnabledFor(Level.ERROR))
            {
                logger.error("Can't create a link for the socket:" + socket);
            }
        }

        // Default server: port 4343, no profile, not listening, auto actions off.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            97, 136, 107, 103, 103, 103, 135
        })]
        public DummyAgentServer()
        {
            setPort(DEFAULT_PORT);
            profile = null;
            server = null;
            attender = null;
            autoActions = false;
        }

        public virtual void setAutoActions(bool autoActions)
        {
            this.autoActions = autoActions;
        }

        // Accepts at most two arguments: an optional -autoActions, then a port number, then
        // -autoActions after the port if it was not given before. For example, ["-autoActions"]
        // keeps the default port, and ["5000", "-autoActions"] sets port 5000 with auto actions.
        // ["-autoActions", "-autoActions"] fails because the second argument is parsed as a port.
        // No arguments restore the defaults. An unparsable port or an unknown trailing argument is
        // logged and returns false.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            160, 98, 135, 103, 107, 130, 133, 162, 98, 111,
            103, 164, 168, 110, 246, 76, 226, 54, 129, 114, 255,
            19, 69, 226, 69, 171, 101, 143, 169, 114, 223, 18,
            194
        })]
        public virtual bool configure(string[] args)
        {
            if (args == null || args.Length == 0)
            {
                autoActions = false;
                setPort(DEFAULT_PORT);
                return true;
            }

            if (args.Length > 2)
            {
                return false;
            }

            var argNumber = 0;
            if ("-autoActions".Equals(args[argNumber]))
            {
                autoActions = true;
                argNumber++;
            }
            if (argNumber < args.Length)
            {
                try
                {
                    setPort(Integer.parseInt(args[argNumber]));
                    argNumber++;
                }
                catch (NumberFormatException ee)
                {
                    NumberFormatException e = ByteCodeHelper.MapException<NumberFormatException>(ee, ByteCodeHelper.MapFlags.NoRemapping);
                    if (logger.isEnabledFor(Level.ERROR))
                    {
                        logger.error("'" + args[argNumber] + "' isn't a good port number.", e);
                    }
                    return false;
                }
            }
            else
            {
                setPort(DEFAULT_PORT);
            }

            if (argNumber < args.Length)
            {
                if ("-autoActions".Equals(args[argNumber]))
                {
                    autoActions = true;
                }
                else
                {
                    if (logger.isEnabledFor(Level.ERROR))
                    {
                        logger.error("'" + args[argNumber] + "' isn't valid for the DummyAgentServer.");
                    }
                    return false;
                }
            }
            return true;
        }

        public virtual void setUp(PlatformProfile profile)
        {
            this.profile = profile;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            160, 169, 102, 107, 103, 103, 135
        })]
        public virtual void reset()
        {
            // Stops listening first, so the socket is closed before the port and profile are
            // reset.
            stop();

            setPort(DEFAULT_PORT);

            profile = null;

            server = null;
            attender = null;
        }

        // When already running, stops first so only one accept thread owns the server. The
        // ServerSocket is bound before the accept thread starts, so run begins with server set. A
        // bind failure is only logged, leaving the server not listening. Returns null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            160, 186, 104, 230, 69, 113, 108, 253, 72, 226,
            58, 129, 114, 241, 69
        })]
        public virtual ServiceProfile start()
        {
            if (attender != null)
            {
                stop();
            }
            try
            {
                server = new ServerSocket(port);
                attender = new Thread(this);
                attender.start();
            }
            catch (System.Exception ex)
            {
                System.Exception e = ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (logger.isEnabledFor(Level.ERROR))
                {
                    logger.error("Can't open the server.", e);
                }
            }
            return null;
        }

        // Loops while this thread is still the attender. Each accepted socket is passed to
        // launchDummyAgent on this same thread, so connections are set up one at a time. Accept
        // failures, including the one caused by stop closing the socket, are logged and the loop
        // re-checks attender.
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            160, 253, 102, 140, 162, 254, 71, 226, 58, 129,
            114, 241, 69, 131, 167, 133
        })]
        public virtual void run()
        {
            var current = Thread.currentThread();
            while (attender == current)
            {
                Socket socket = null;
                try
                {
                    socket = server.accept();
                }
                catch (System.Exception ex)
                {
                    System.Exception e = ByteCodeHelper.MapException<System.Exception>(ex, ByteCodeHelper.MapFlags.None);
                    if (logger.isEnabledFor(Level.ERROR))
                    {
                        logger.error("Can''t obtain the next request.", e);
                    }
                }
                if (socket != null)
                {
                    launchDummyAgent(socket);
                }
            }
        }
    }
}
