/*
 * Holds the process-wide state that links the Ameli institution runtime with the virtual world,
 * and hosts the TCP remoting agent service. The static constructor publishes AgentServer as a
 * remoting singleton, creates the running-state collections and activates plugins. Init then
 * records host, platform, federation and institutions, resets the agent and Ei dictionaries and
 * loads both movie scripts into ScriptDirectors. Agents are stored by name through AddAgent and
 * bound to an Ei role by RegisterAgent, which joins the federation and then the institution.
 * AnounceEvent forwards Ameli events to subscribers, Validate and Evaluate reuse expressions
 * parsed once per text, and Stop ends both monitors and unregisters the server channel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Xml.Serialization;
using Zalmetro.ConnectionServer.AgentServer;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.Common;
using Zalmetro.ConnectionServer.Expressions;
using Zalmetro.ConnectionServer.MovieScript;
using Zalmetro.ConnectionServer.Plugins;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;
using SLog;

namespace Zalmetro.ConnectionServer
{
    public static class CausalConnectionServer
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Set by StartInternalAmeliMonitor and cleared by StopInternalAmeliMonitor, so the
        /// AmeliMonitor property returns null whenever no internal monitor is running.
        /// </summary>
        private static AmeliMonitorInternal _ameliMonitor;
        /// <summary>
        /// Counterpart of _ameliMonitor for the external monitor, managed by
        /// StartExternalAmeliMonitor and StopExternalAmeliMonitor in the same way.
        /// </summary>
        private static AmeliMonitorExternal _ameliMonitorTcp;
        private static AutoResetEvent _ameliInitEvent;
        
        /// <summary>
        /// Server channel registered by StartAgentServer; Stop unregisters exactly this channel.
        /// </summary>
        private static TcpChannel _chan;
        private static AgentServer.AgentServer _agentServer;
        private static TcpChannel _agentChannel;
        private static AgentServer.AgentServer _agentService;
        
        private static AutoResetEvent _waitEvent = new AutoResetEvent(false);
        /// <summary>
        /// Serializes the writes in AddAgent and the lazy creation and filling of the Expressions
        /// cache in GetExpression.
        /// </summary>
        private static object _locker = new object();

        private static string _ameliMsPath;
        private static string _vwMsPath;
        private static ElectronicInstitution[] _eis;
        
        #region Eis and agents

        /// <summary>
        /// Eis and agents stored here, for a shortcut in the comms.
        /// </summary>
        public static string AgentHost { get; private set; }
        public static int AgentPort { get; private set; }
        public static string Platform { get; private set; }
        public static string Federation { get; private set; }
        /// <summary>
        /// Keyed by Ei name; RegisterAgent looks the requested institution up here and fails when
        /// the key is missing.
        /// </summary>
        public static Dictionary<string, ElectronicInstitutionState> EiStates { get; private set; } // Dictionary stores the existing Eis loaded in the virtual world.
        /// <summary>
        /// Keyed by agent.Name; AddAgent writes here and RegisterAgent and the scene queries read
        /// from here.
        /// </summary>
        public static Dictionary<string, EiAgent> Agents { get; private set; } // EiAgents mean an Ei Agent, and it is an external agent or a player.
        public static ScriptDirector AmeliScriptDirector { get; private set; }
        public static ScriptDirector VwScriptDirector { get; private set; }
        /// <summary>
        /// The same array reference that was passed to Init; it is null until Init runs.
        /// </summary>
        public static ElectronicInstitution[] Eis  // The collection referred to loaded the Ei in the VW
        {
            get { return _eis; }
        }
        /// <summary>
        /// The main part of the transitory state lies in these.
        /// </summary>
        public static ObservableCollection<ElectronicInstitutionState> RunningEis { get; private set; } // ObservableCollection represents a dynamic data collection. These are collections of data that provide notifications when adding, deleting or even when updating data.
        public static ObservableCollection<string> RunningTransitions { get; private set; }
        public static ObservableCollection<SceneState> RunningScenes { get; private set; }
        public static ObservableCollection<EiAgent> RunningAgents { get; private set; }        

        public static Environment Environment { get; set; }

        public static PluginFactory PluginFactory { get; private set; }
        
        private static Dictionary<string, MixedExpression> Expressions { get; set; }
        
        /// <summary>
        /// Stays null until Init creates it, so AllControllers also returns null before that call.
        /// </summary>
        private static List<AgentControllerBase> AgentControllers { get; set; } // As said above, this refers to all the agent controllers, either player or virtual. 
        public static List<AgentControllerBase> AllControllers
        {
            get { return AgentControllers; }
        }

        public static event Action<AmeliEvent> AmeliEventReceived;
        public static event Action AmeliStarted;
        /// <summary>
        /// The different agents initialized.
        /// </summary>
        public static List<EiAgent> AgentTypes { get; private set; }
        /// <summary>
        /// Short type names of the prototypes in AgentTypes, in list order; CreateAgent matches its
        /// type argument against these same names, so right after static construction the array is
        /// just "EiAgent".
        /// </summary>
        public static string[] AgentTypeNames { get { return (from w in AgentTypes select w.GetType().Name).ToArray(); } }
        #endregion
        #region Events
        /// <summary>
        /// List of all the Ameli events.
        /// </summary>
        // Adding or removing the different events that will be treated. 
        private static readonly string[] _ameliEvents = new[]
        {
            "*",
            // Scenes.
            "--",
            "SaidMessageEvent",
            "SayMessageFailedEvent",
            "--",
            "StartedSceneEvent",
            "EnteredSceneEvent",
            "MovedToSceneEvent",
            "MoveToScenesFailedEvent",
            "ExitedSceneEvent",
            "ExitSceneFailedEvent",
            "SceneTimeoutEvent",
            "FinishedSceneEvent",
            "--",
            // Stays
            "StayedAndGoneEvent",
            "StayAndGoFailedEvent",
            "--",
            // Transitions
            "EnteredTransitionEvent",
            "MoveToTransitionFailedEvent",
            "ExitedTransitionEvent",
            "--",
            // Platform
            "EnteredAgentPlatformEvent",
            "EnterAgentPlatformFailedEvent",
            "ExitedAgentPlatformEvent",
            "ExitAgentPlatformFailedEvent",
            "--",
            // Federation
            "RegisteredFederationEvent",
            "StartedFederationEvent",
            "EnteredAgentFederationEvent",
            "EnterAgentFederationFailedEvent",
            "ExitedAgentFederationEvent",
            "ExitAgentFederationFailedEvent",
            "--",
            // Institution
            "StartedEInstitutionEvent",
            "EnteredAgentEInstitutionEvent",
            "EnterAgentEInstitutionFailedEvent",
            "ExitedAgentEInstitutionEvent",
            "--",
            // Performative structures
            "StartedPerformativeStructureEvent"
        }; 
        #endregion
        #region Actions
        /// <summary>
        /// List of all the electronic Institution actions.
        /// </summary>
        // Adding or removing the different actions that will be treated.
        private static readonly string[] _vwActions = new[]
        {
            "Chat",
            "Click",
            "DialogReply",
            "Gesture",
            "InstantMessage",
            "Sit"            
        }; 
        #endregion

        /// <summary>
        /// Runs once, before the first use of any static member. StartAgentServer catches and logs
        /// its own errors, so a port that is already taken does not stop the collections and
        /// plugins below from being set up.
        /// </summary>
        static CausalConnectionServer()
        {
            if (_agentService == null)
            {
                StartAgentServer();
            }

            // Initializing different collections of data.
            EiStates = new Dictionary<string, ElectronicInstitutionState>();
            Agents = new Dictionary<string, EiAgent>();
            RunningEis = new ObservableCollection<ElectronicInstitutionState>();
            RunningTransitions = new ObservableCollection<string>();
            RunningScenes = new ObservableCollection<SceneState>();
            RunningAgents = new ObservableCollection<EiAgent>();
            AgentTypes = new List<EiAgent>();
            // The registered instance serves only as a type prototype: CreateAgent takes its
            // runtime type and builds fresh agents from it.
            AgentTypes.Add(new EiAgent());

            PluginFactory = new PluginFactory();
            PluginFactory.InitPlugins();
            PluginFactory.ActivatePlugins();
        }

        /// <summary>
        /// Returns the array itself, not a copy, so every caller sees the same instance.
        /// </summary>
        public static string[] AmeliEvents
        {
            get { return _ameliEvents; }
        }

        public static string[] VwActions
        {
            get { return _vwActions; }
        }

        /// <summary>
        /// Lazily builds a client-side proxy to the AgentServer singleton and returns it. On later
        /// calls the cached proxy is returned directly; if an exception is thrown before the
        /// assignment, it is logged and null is returned.
        /// </summary>
        public static IAgentServer AgentRemoteServer
        {
            get
            {
                try
                {
                    if (_agentServer == null)
                    {
                        try
                        {
                            if (_agentServer == null)
                            {
                                // A separate client channel is registered under its own port and
                                // name so that it does not collide with agentServerChannel, which
                                // the static constructor has already registered.
                                IDictionary properties = new Hashtable();
                                properties["port"] = "10010";
                                properties["name"] = "csAgentServiceChannel";
                                _agentChannel = new TcpChannel(properties, null, null);
                                ChannelServices.RegisterChannel(_agentChannel);

                                // Host-local address built from the default tcpPort and the
                                // "AgentServer" object URI that StartAgentServer registers.
                                string objectURI = "tcp://localhost:9020/AgentServer";
                                // Activator.GetObject only creates a transparent proxy and does
                                // not contact the server, so connection failures show up on the
                                // first remote call rather than here.
                                _agentServer = (AgentServer.AgentServer)Activator.GetObject(
                                    typeof (AgentServer.AgentServer), objectURI);
                                if (_agentServer == null)
                                {
                                    Log.Warn("Could not locate server");
                                }

                                Log.Info("Connected to agent server ...");
                            }
                        }
                        catch (Exception xcp)
                        {
                            Log.FatalException(xcp, "Server error: '{0}'", xcp.Message);
                        }
                    }
                }
                catch (Exception xcp)
                {
                    Log.FatalException(xcp, "Server error: '{0}'", xcp.Message);
                }
                return _agentServer;
            }
        }

        public static AmeliMonitorInternal AmeliMonitor
        {
            get { return _ameliMonitor; }
        }

        /// <summary>
        /// Creates and starts a new internal monitor on each call and keeps only the latest one in
        /// _ameliMonitor for Stop to use.
        /// </summary>
        public static void StartInternalAmeliMonitor()
        {
            _ameliMonitor = new AmeliMonitorInternal();
            _ameliMonitor.Start();
        }

        /// <summary>
        /// Does nothing if no monitor is held; setting the field to null lets a later Start create
        /// a fresh instance.
        /// </summary>
        public static void StopInternalAmeliMonitor()
        {
            if (_ameliMonitor != null)
            {
                _ameliMonitor.Stop();
                _ameliMonitor = null;
            }
        }

        public static void StartExternalAmeliMonitor()
        {
            _ameliMonitorTcp = new AmeliMonitorExternal();
            _ameliMonitorTcp.Start();
        }

        public static void StopExternalAmeliMonitor()
        {
            if (_ameliMonitorTcp != null)
            {
                _ameliMonitorTcp.Stop();
                _ameliMonitorTcp = null;
            }
        }

        /// <summary>
        /// Empties the six execution collections in place, so references that other code holds to
        /// these same objects, and observers of the ObservableCollections, see the reset; Init, by
        /// contrast, swaps in new dictionaries.
        /// </summary>
        public static void ClearExecutionState()
        {
            Agents.Clear();
            EiStates.Clear();
            RunningAgents.Clear();
            RunningEis.Clear();
            RunningScenes.Clear();
            RunningTransitions.Clear();
        }

        /// <summary>
        /// Must run before the script directors, AgentControllers or Eis are used, since all of
        /// them stay null until it does. The static constructor has already run by the time this
        /// body starts, so the agent service is up first.
        /// </summary>
        public static void Init(string agentHost, int agentPort, ElectronicInstitution[] eis, string platform, string federation, string ameliMovieScriptPath, string vwMovieScriptPath)
        {
            // Setting the Platform and Federation.
            Platform = platform;
            Federation = federation;
            
            // Setting values given by the parameters. 
            AgentHost = agentHost;
            AgentPort = agentPort;

            _ameliMsPath = ameliMovieScriptPath;
            _vwMsPath = vwMovieScriptPath;
            _eis = eis;
            // New dictionary instances replace the previous ones; code that kept the old EiStates
            // or Agents objects no longer sees later changes.
            EiStates = new Dictionary<string, ElectronicInstitutionState>();
            Agents = new Dictionary<string, EiAgent>();

            AgentControllers = new List<AgentControllerBase>();

            // Runs last because it reads the script paths stored above.
            InitScripts();
        }

        /// <summary>
        /// Both monitor stops do nothing when the monitor was never started. _chan is null only if
        /// StartAgentServer failed before creating the channel.
        /// </summary>
        public static void Stop()
        {
            StopInternalAmeliMonitor();
            StopExternalAmeliMonitor();

            if (_chan != null)
            {
                ChannelServices.UnregisterChannel(_chan);
            }
        }

        public static void AnounceEvent(AmeliEvent evt)
        {
            // What an agent said goes to the remote clients subscribed to the agent service.
            if (evt is SaidMessageEvent)
            {
                // A new AgentServer object is created for each SaidMessageEvent and called
                // directly with the event's DisplayDetail text.
                new AgentServer.AgentServer().SayMessage(evt.DisplayDetail);
            }
            // The null check avoids a NullReferenceException when no handler is subscribed; every
            // event, including SaidMessageEvent, reaches the subscribers.
            if (AmeliEventReceived != null)
            {
                AmeliEventReceived(evt);
            }
        }

        public static void AnounceAmeliStarted()
        {
            if (AmeliStarted != null)
            {
                AmeliStarted();
            }
        }

        #region Agent Client Service
        /// <summary>
        /// Starts a TCP remoting service in the specified port.
        /// </summary>
        /// <param name="httpPort"></param>
        private static void StartAgentServer(int httpPort = 9021, int tcpPort = 9020)
        {
            try
            {
                IDictionary properties = new Hashtable();
                properties["port"] = tcpPort.ToString();
                properties["name"] = "agentServerChannel";
                var serverProv = new BinaryServerFormatterSinkProvider();
                // Full lets the binary formatter accept every serializable type in incoming remote
                // calls, including object references and delegates, which the Low level rejects.
                serverProv.TypeFilterLevel = TypeFilterLevel.Full;
                _chan = new TcpChannel(properties, null, serverProv);
                ChannelServices.RegisterChannel(_chan);
                // Singleton mode makes all remote clients share one server-side AgentServer
                // instance, created on the first call.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(AgentServer.AgentServer), "AgentServer",
                    WellKnownObjectMode.Singleton);

                Console.WriteLine("Init from code!");

                Log.Debug("Started external agent service on port {0}", tcpPort);
            }
            catch (Exception xcp)
            {
                Log.ErrorException(xcp, "Error creating external agent service: {0}\n{1}", xcp.Message, xcp.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Initializes the different scripts: Ameli, VirtualWorld...
        /// </summary>
        private static void InitScripts()
        {
            // An empty or null path still yields a ScriptDirector built with its parameterless
            // constructor, so AmeliScriptDirector is never null after Init.
            if (!string.IsNullOrEmpty(_ameliMsPath))
            {
                AmeliScriptDirector = new ScriptDirector(CausalConnectionServer.LoadScriptFile(_ameliMsPath));
                Log.Info("Ameli movie loaded ...");
            }
            else
            {
                AmeliScriptDirector = new ScriptDirector();
                Log.Info("No Ameli movie script!");
            }

            if (!string.IsNullOrEmpty(_vwMsPath))
            {
                VwScriptDirector = new ScriptDirector(CausalConnectionServer.LoadScriptFile(_vwMsPath));
                Log.Info("Virtual world movie loaded ...");
            }
            else
            {
                VwScriptDirector = new ScriptDirector();
                Log.Info("No VW movie script!");
            }
        }

        /// <summary>
        /// Add the agent to the collection controlled by the CausalConnectionServer.
        /// </summary>
        /// <param name="agent">EiAgent to add.</param>
        public static void AddAgent(EiAgent agent)
        {
            // the launch manager joins each agent on a thread of its own
            lock (_locker) Agents[agent.Name] = agent;
        }

        /// <summary>
        /// Registers the agent in the CCS.
        /// </summary>
        /// <param name="agent">EiAgent to register.</param>
        /// <param name="eiName">The name of the EI the agent will enter.</param>
        /// <param name="roleName">The role the agent will enter with.</param>
        /// <returns></returns>
        public static ActionResult RegisterAgent(EiAgent agent, string eiName, string roleName)
        {
            // An agent already in Agents is reported as success with its name and is not joined
            // again. Note that only AddAgent inserts into Agents; this method does not.
            if (Agents.ContainsKey(agent.Name)) // The eiAgent won't be assigned to a role if it already exists.
            {
                return new ActionResult() { Result = agent.Name };
            }
            // Controlling the Ei and the role are correct. If not there is no need to continue, and the EiAgent will not be created.
            if (!EiStates.ContainsKey(eiName))
            {
                return ActionResult.NotOkError(string.Format("Ei '{0}' does not exist!", eiName));
            }

            var ei = EiStates[eiName];
            // Roles are matched by exact, case-sensitive name and the first match wins; for
            // example, roleName "buyer" with no such role yields the error "Role 'buyer' does not
            // exist!".
            var role = ei.Ei.Roles.FirstOrDefault(w => w.Name == roleName);
            if (role == null)
            {
                return ActionResult.NotOkError(string.Format("Role '{0}' does not exist!", roleName));
            }

            // Successfully created the EiAgent, since the Ei and the role exist in the world.
            var agentState = new EiAgentState(ei) { Agent = agent, Role = role };
            // Each role property value is cloned into the new state, so later changes to the
            // agent's properties do not change the role definition or other agents.
            foreach (var roleProp in role.AllProperties)
            {
                // The property must be cloned, otherwise all instances will target to VALUE object!!!
                agentState.SetProperty(roleProp.Name, roleProp.Value.Clone());
            }

            // The state is added before the joins and is not removed if a join fails, so a failed
            // registration leaves the state on the agent.
            agent.States.Add(agentState);

            // Federation must be joined before the institution; the first result that is not OK is
            // returned unchanged, so the caller sees which step failed.
            var result = agent.JoinFederation(null);
            if (!result.IsOk) return result;
            result = agent.JoinInstitution(null);
            if (!result.IsOk) return result;

            // On success the caller gets the agent name in Result, the same shape as the early
            // return for an already-known agent.
            result.Result = agent.Name;
            return result;
        }

        /// <summary>
        /// Loads the specified MovieScript file.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static Script LoadScriptFile(string filePath)
        {
            // A missing file gives an empty Script that carries only its FileName, so a director
            // can still be built from it; deserialization errors on an existing file are not
            // caught here.
            if (!File.Exists(filePath))
            {
                return new Script() { FileName = filePath };
            }

            Script script;
            // The file is read twice: once to deserialize the Script, and once more below to keep
            // the raw text in FileContent.
            using (var fs = new FileStream(filePath, FileMode.Open))
            {
                var serializer = new XmlSerializer(typeof (Script));
                script = (Script)serializer.Deserialize(fs);
                fs.Close();
            }
            script.FileName = filePath;
            script.FileContent = File.ReadAllText(filePath);
            return script;
        }

        /// <summary>
        /// Casts the result directly, so an expression that yields a non-bool value throws
        /// InvalidCastException, and a null result throws as well.
        /// </summary>
        public static bool Validate(string expression, VariableManager variableManager)
        {
            var expr = GetExpression(expression);
            var eval = expr.Evaluate(variableManager);
            return (bool)eval;
        }

        public static PropertyInstance Evaluate(string expression, VariableManager variableManager)
        {
            var expr = GetExpression(expression);
            var eval = expr.Evaluate(variableManager);
            // A null result becomes null rather than a PropertyInstance; any other value is
            // wrapped together with the expression text.
            return eval == null ? null : new PropertyInstance(expression, eval);
        }

        /// <summary>
        /// Caches one MixedExpression per exact expression text, so each text is parsed once. "a+b"
        /// and "a + b" are different keys and are parsed separately.
        /// </summary>
        private static MixedExpression GetExpression(string expression)
        {
            lock (_locker)
            {
                if (Expressions == null)
                {
                    Expressions = new Dictionary<string, MixedExpression>();
                }
                if (!Expressions.ContainsKey(expression))
                {
                    Expressions.Add(expression, new MixedExpression(expression));
                }
            }
            // The lookup after the lock relies on the key having been inserted inside it; entries
            // are never removed from the cache.
            return Expressions[expression];
        }

        /// <summary>
        /// Creates an agent with typeName
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static EiAgent CreateAgent(string type)
        {            
            // Matches on the short runtime type name in AgentTypes and builds a new instance with
            // the parameterless constructor. For example, "EiAgent" matches the prototype added in
            // the static constructor. First throws InvalidOperationException when no name matches.
            return (EiAgent)Activator.CreateInstance(AgentTypes.First(w => w.GetType().Name == type).GetType());
        }

        /// <summary>
        /// Creates an agent with typeName, configured with a script.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static EiAgent CreateAgent(string type, string filePath)
        {
            // The returned agent is whatever GetInstance gives back for the file, built on a
            // freshly created instance of the named type.
            return CreateAgent(type).GetInstance(filePath);
        }
        /// <summary>
        /// Retrieves all the agents, except the one provided, that are in the provided scene
        /// </summary>
        /// <param name="sceneName"></param>
        /// <param name="agentBut"></param>
        /// <returns></returns>
        public static IEnumerable<EiAgent> GetAgentInSceneButOne(string sceneName, string agentBut)
        {
            // An agent counts if any of its states is in a scene whose name equals sceneName
            // (ordinal, case-sensitive) and its own name differs from agentBut. For example, if a1
            // and a2 are in "Lobby" and agentBut is "a1", only a2 qualifies.
            var agentCount = Agents.Values.Count(w => w != null && w.States.Any(y => y != null && y.SceneState != null && (string.Equals(y.SceneState.Scene.Name, sceneName))) && !string.Equals(w.Name, agentBut));

            // When nothing matches, callers get null instead of an empty sequence, so they must
            // check for null before enumerating.
            if (agentCount == 0)
            {
                return null;
            }
            
            // The result is a lazy query over Agents.Values that is evaluated when enumerated, so
            // it reflects Agents at that time, not at the time of the count above.
            return Agents.Values.Where(w => w != null && w.States.Any(y => y != null && y.SceneState != null && (string.Equals(y.SceneState.Scene.Name, sceneName))) && !string.Equals(w.Name, agentBut));
        }

        /// <summary>
        /// Same contract as GetAgentInSceneButOne (null when nothing matches, otherwise a lazy
        /// query), with an added role filter.
        /// </summary>
        public static IEnumerable<EiAgent> GetAgentWithRoleInSceneButOne(string sceneName, string role, string agentBut)
        {
            // The scene test and the role test each use their own Any over the states, so one
            // state in the scene and a different state holding the role together satisfy the
            // filter. Roles are compared through CurrentRole.Name.
            var agentCount = Agents.Values.Count(w => w != null && w.States.Count > 0 && w.States.Any(y => y != null && y.SceneState != null && (string.Equals(y.SceneState.Scene.Name, sceneName))) && w.States.Any(y => y != null && string.Equals(y.CurrentRole.Name, role)) && !string.Equals(w.Name, agentBut));

            if (agentCount == 0)
            {
                return null;
            }

            // Repeats the counting predicate exactly; if one of the two is changed, the other must
            // be changed to match, or the null check and the results will disagree.
            return Agents.Values.Where(w => w != null && w.States.Count > 0 && w.States.Any(y => y != null && y.SceneState != null && (string.Equals(y.SceneState.Scene.Name, sceneName))) && w.States.Any(y => y != null && string.Equals(y.CurrentRole.Name, role)) && !string.Equals(w.Name, agentBut));
        }
    }
}
