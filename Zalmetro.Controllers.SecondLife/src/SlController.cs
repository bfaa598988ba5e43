/*
 * Drives one avatar through a remote bot server reached over .NET Remoting. The server proxy, a
 * TCP callback channel and a FIFO queue of server calls are static, so every controller shares
 * them. Most commands are wrapped in a lambda and queued, and one background thread runs them in
 * order, so methods return before the server has acted. Connect and Start queue the agent and
 * movement subscriptions ahead of the login, so the server can report status to SlAgentCallBack
 * and movement to the activity finder. Movement events that come back are forwarded to Runner when
 * it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BotServer;
using SLog;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System.Collections;
using Zalmetro.ConnectionServer;
using Zalmetro.Common;
using Point3d=Zalmetro.Common.Point3d;

namespace Zalmetro.Controllers.SecondLife
{
    public class SlController : EiAgentController
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private static Server _agentServer;
        private static TcpChannel Channel;

        /// <summary>
        /// Guards the lazy creation of the channel and the server proxy in OsServer.
        /// </summary>
        private static object locker = new object();

        private SlAgentCallBack _agentCallback;

        private EventWaitHandle _timerHandle;
        private bool _initialized;

        string _slId;

        static Thread _actionThread;
        /// <summary>
        /// Shared by every controller; EnqueueServerAction fills it and the action thread drains
        /// it, both under a lock on the queue itself.
        /// </summary>
        static Queue<Action> _actionQueue;
        static AutoResetEvent _waitEvent;

        public Dictionary<string, object> Memory;

        /// <summary>
        /// Where the bot server is published and the local port its callbacks come back on (app
        /// settings "BotServerUrl" and "CallbackPort").
        /// </summary>
        public static string BotServerUrl = System.Configuration.ConfigurationManager.AppSettings["BotServerUrl"] ?? "tcp://localhost:9010/BotServer";
        public static int CallbackPort = int.Parse(System.Configuration.ConfigurationManager.AppSettings["CallbackPort"] ?? "10006");

        /// <summary>
        /// Finds activities and follows the bot's movement; the bot server reports to it once subscribed.
        /// </summary>
        public SlActivityFinder ActivityFinder { get; private set; }

        /// <summary>
        /// The launch manager's controller this avatar runs for (SlAgentRunner); it hears the movement events.
        /// </summary>
        public AgentController Runner { get; set; }

        static SlController()
        {
            _actionQueue = new Queue<Action>();
            _waitEvent = new AutoResetEvent(false);
            // The worker sleeps until signalled, then empties the whole queue. Because it drains
            // until Count is 0, several Set calls made before it wakes leave no action behind,
            // even though the AutoResetEvent releases it only once. The lock is held while actions
            // run, so EnqueueServerAction blocks until the current batch ends.
            _actionThread = new Thread(() =>
                                                 {
                                                     while (true)
                                                     {
                                                         _waitEvent.WaitOne();
                                                         lock (_actionQueue)
                                                         {
                                                             while (_actionQueue.Count > 0)
                                                             {
                                                                 var act = _actionQueue.Dequeue();
                                                                 // A failing action is logged and dropped, and the
                                                                 // loop goes on with the next one; the code that
                                                                 // queued it is never told.
                                                                 try
                                                                 {
                                                                     act();
                                                                 }
                                                                 catch (Exception ex)
                                                                 {
                                                                     Log.ErrorException(ex, "Error executiong action from queue!: " + ex.Message);
                                                                 }
                                                             }
                                                         }
                                                     }
                                                 });
            // A background thread, so its endless loop does not keep the process alive.
            _actionThread.IsBackground = true;
            _actionThread.Start();
        }

        public SlController(EiAgent agent, AvatarData avatar)
            : base(agent, avatar)
        {
            _timerHandle = new EventWaitHandle(false, EventResetMode.ManualReset);

            _timerHandle.Reset();
            _initialized = false;
            // The finder gets this controller; SubscribeToServer later hands the finder to the
            // server for movement reports.
            ActivityFinder = new SlActivityFinder(this);
        }

        public static BotServer.Server OsServer
        {
            get
            {
                try
                {
                    lock (locker)
                    {
                        if (_agentServer == null)
                        {
                            var serverProv = new BinaryServerFormatterSinkProvider();
                            var props = new System.Collections.Hashtable();
                            props["port"] = CallbackPort;
                            props["bindTo"] = "127.0.0.1";
                            // Local channel on the callback port (10006) bound to the loopback address,
                            // registered before the proxy is requested.
                            Channel = new TcpChannel(props, null, serverProv);
                            ChannelServices.RegisterChannel(Channel);
                            string url = BotServerUrl;
                            _agentServer = (BotServer.Server) Activator.GetObject(typeof (BotServer.Server), url);
                            if (_agentServer == null)
                            {
                                Log.Warn("Could not locate server");
                            }
                            Log.Info("Connected to agent server ...");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged, not thrown; the getter then returns whatever _agentServer
                    // holds, which is null if no proxy was obtained.
                    Log.FatalException(ex, "Server error: '{0}'", ex.Message);
                }
                return _agentServer;
            }
        }

        public string SlID
        {
            get
            {
                // The id is fetched from the server once and cached; while the agent is not
                // connected it stays null and is fetched again on the next read.
                if (_slId == null)
                {
                    if (IsConnected)
                    {
                        _slId = OsServer.GetId(this.AgentId);
                    }
                }
                return _slId;
            }
        }

        /// <summary>
        /// Builds a new controller for the agent with no avatar; nothing is cached here.
        /// </summary>
        public override AgentControllerBase GetInstance(EiAgent agent)
        {
            return new SlController(agent, null);
        }

        public void SubscribeToServer()
        {
            try
            {
                // Each call replaces the previous callback object.
                _agentCallback = new SlAgentCallBack(this);
                // The subscriptions are queued, not sent, so the catch below sees only errors from
                // building the callback; failures of the remote calls are logged by the action
                // thread.
                EnqueueServerAction(() => OsServer.SubscribeAgent(AgentId, _agentCallback));
                EnqueueServerAction(() => OsServer.SubscribeMovement(AgentId, ActivityFinder));
            }
            catch (Exception e)
            {
                Log.InfoException(e, "{0} was unable to subscribe to agent server: '{1}'", Avatar.UserName, e.Message);
            }
        }

        /// <summary>
        /// The location, simName and teleportHome arguments, when given, come before the values of
        /// Avatar and the matching server entry.
        /// </summary>
        public override bool Connect(Point3d location = null, string simName = null, bool teleportHome = false)
        {
            SubscribeToServer();
            try
            {
                // IsConnected makes a remote call; if the agent is already connected, nothing more
                // is queued and true is returned.
                if (!IsConnected)
                {
                    if (location != null)
                    {
                        Log.Info("Start at position {0}", location);
                    }
                    try
                    {
                        Log.Info("Connecting as '{0}'", Avatar.UserName);
                        // First throws when no project server has the avatar's server id; the
                        // inner catch logs this and the method still returns true.
                        var server = Zalmetro.ZalmetroProject.ActiveProject.Servers.First(w => w.Id == Avatar.Server);
                        // The arguments are read when the action runs. The sim is simName if it is
                        // non-empty, else Avatar.Sim if that is non-empty, else the server's
                        // DefaultSim; so with simName null and Avatar.Sim empty, the server
                        // default is used. The location is the argument, else Avatar.Location,
                        // else a point from the positioner built on the server's default location,
                        // else null. Home teleport is on if any of the three flags is set.
                        EnqueueServerAction(() =>
                                           OsServer.Connect(
                                               AgentId,
                                               server.Url,
                                               Avatar.UserName,
                                               Avatar.Password,
                                               !String.IsNullOrEmpty(simName) ? simName : String.IsNullOrEmpty(Avatar.Sim) ? server.DefaultSim : Avatar.Sim,
                                               location ?? Avatar.Location
                                               ?? (server.DefaultLocation != null ? GetPositioner(server.DefaultLocation).GetPosition() : null),
                                               teleportHome || Avatar.TeleportHome || server.DefaultTeleportHome));
                    }
                    catch (Exception e)
                    {
                        Log.Warn("Possible bug in connection: " + e.Message);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Warn("Unable to connect: " + e.Message);
                // False comes only from exceptions outside the inner try, such as a non-remoting
                // failure while checking IsConnected.
                return false;
            }
            return true;
        }

        public override bool Disconnect()
        {
            try
            {
                // A SocketException from the connection check yields false, and other exceptions
                // propagate; the queued disconnect itself can fail only on the action thread.
                if (IsConnected)
                {
                    EnqueueServerAction(() => OsServer.Disconnect(AgentId));
                }
            }
            catch (System.Net.Sockets.SocketException se)
            {
                Log.Warn(se.Message);
                return false;
            }
            return true;
        }

        public override bool IsConnected
        {
            get
            {
                try
                {
                    // Asks the server on every read; a RemotingException counts as not connected,
                    // while other exceptions propagate.
                    return OsServer != null && OsServer.IsConnected(AgentId);
                }
                catch (System.Runtime.Remoting.RemotingException)
                {
                    return false;
                }
            }
        }

        static Zalmetro.Common.PyramidePositioner _positioner;

        private Zalmetro.Common.PyramidePositioner GetPositioner(Zalmetro.Common.Point3d starting)
        {
            // Static and created only on the first call; later calls get the same positioner and
            // their starting point is ignored.
            if (_positioner == null)
            {
                _positioner = new Zalmetro.Common.PyramidePositioner(starting, 2);
            }
            return _positioner;
        }

        public void RequestSit(string objectUUID)
        {
            EnqueueServerAction(() => OsServer.RequestSit(AgentId, objectUUID));
        }

        public void Stand()
        {
            EnqueueServerAction(() => OsServer.Stand(AgentId));
        }

        public void Touch(string objectUUID)
        {
            EnqueueServerAction(() => OsServer.Touch(AgentId, objectUUID));
        }

        public void Click(string objectUUID)
        {
            EnqueueServerAction(() => OsServer.Click(AgentId, objectUUID));
        }

        public void Attach(string objectUUID, string attachmentPoint)
        {
            EnqueueServerAction(() => OsServer.Attach(AgentId, objectUUID, attachmentPoint));
        }

        public void GoHome()
        {
            EnqueueServerAction(() => OsServer.GoHome(AgentId));
        }

        public void Teleport(string simName, float x, float y, float z)
        {
            EnqueueServerAction(() => OsServer.Teleport(AgentId, simName, x, y, z));
        }

        public void StopAllAnimations()
        {
            EnqueueServerAction(() => OsServer.StopAllAnimations(AgentId));
        }

        public void SendIM(string UUIDtarget, string message)
        {
            EnqueueServerAction(() => OsServer.SendIM(AgentId, UUIDtarget, message));
        }

        public void SendIMAllAgentsInSceneButMe(string sceneName, string message)
        {
            // Looks up the other agents in the scene by this agent's name and queues one IM to
            // each agent's foreign id; an empty result sends nothing.
            var agents = Zalmetro.ConnectionServer.CausalConnectionServer.GetAgentInSceneButOne(sceneName, Agent.Name);
            foreach (var agent in agents)
            {
                SendIM(agent._foreignID, message);
            }
        }

        public void ChatShout(string message, int channel)
        {
            EnqueueServerAction(() => OsServer.ChatShout(AgentId, message, channel));
        }

        public void ChatNormal(string message, int channel)
        {
            EnqueueServerAction(() => OsServer.ChatNormal(AgentId, message, channel));
        }

        public void ChatWhisper(string message, int channel)
        {
            EnqueueServerAction(()=>OsServer.ChatWhisper(AgentId, message, channel));
        }

        public void PlayGesture(string UUIDgesture)
        {
            EnqueueServerAction(() => OsServer.PlayGesture(AgentId, UUIDgesture));
        }

        public void PerformCommand(string command)
        {
            EnqueueServerAction(()=>OsServer.PerformCommand(AgentId, command));
        }

        public override bool Start()
        {
            // Connect subscribes as well, so when the agent is not yet connected, the
            // subscriptions are queued a second time ahead of the login.
            SubscribeToServer();
            if (!IsConnected)
            {
                Log.Info("Loging in as " + Avatar.UserName);
                this.Connect();
            }
            // Runs once the connect action is queued, not once it has completed; Start returns
            // true whatever happened.
            base.Start();
            return true;
        }

        public virtual void SaveMemory(ZalmetroProject project)
        {
            Log.Warn("Save memory not implemented for SLController!");
        }

        public void AgentStatusChanged(string status)
        {
            OnStatusChanged(status);
        }

        /// <summary>
        /// The movement callbacks pass straight to Runner and are dropped while Runner is null.
        /// </summary>
        public void OnObjectSpotted(string id, Point3d[] bounds) { Runner?.OnObjectSpotted(id, bounds); }

        public void OnPositionChanged(Point3d position) { Runner?.OnPositionChanged(position); }

        public void OnPathGenerated(Point3d[] path) { Runner?.OnPathGenerated(path); }

        public void OnPathError() { Runner?.OnPathError(); }

        public void OnPathFinished() { Runner?.OnPathFinished(); }

        /// <summary>
        /// Unlike the queued commands, this runs on the caller's thread and returns the result. It
        /// returns null when the agent is not connected or a SocketException occurs, so callers
        /// cannot tell a null result from a failure.
        /// </summary>
        public object QueryServerAction(Func<object> action)
        {
            try
            {
                if (IsConnected)
                {
                    return action.Invoke();
                }
                else
                {
                    Log.Info("Can't perform action. Agent {0} is not connected to Grid", AgentId);
                }
            }
            catch (System.Net.Sockets.SocketException se)
            {
                Log.Warn(se.Message);
            }
            return null;
        }

        public static void EnqueueServerAction(Action act)
        {
            lock (_actionQueue)
            {
                _actionQueue.Enqueue(act);
            }
            // Signals the worker once the action is in the queue; a signal given while the worker
            // is not waiting stays set, so its next WaitOne returns at once and runs the action.
            _waitEvent.Set();
        }
    }
}
