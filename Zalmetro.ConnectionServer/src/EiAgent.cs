/*
 * Represents one agent in an electronic institution and moves it through that institution by
 * sending messages over a TCP sender. The join and move methods look up arcs in the institution
 * model and build message objects. They pass them to SendMessage(MessageBase, state), which stamps
 * agent, platform, federation and role, lets the script director dispatch, and hands the message
 * to SendMessage(MessageBase). That method sends it and, when a positive response is named, blocks
 * until AmeliEventObserved pops the matching stack entry and signals it. Each EiAgentState holds
 * the agent's position in one institution, and a null state argument means the first one. Agents
 * are saved as XML named after the agent; extensions then add their own content to the saved
 * document, and clones are never written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using SLog;
using Zalmetro.ConnectionServer.AmeliEvents;
using Zalmetro.ConnectionServer.AmeliMessages;
using Zalmetro.ConnectionServer.Plugins;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;
using AgentConjunction = Zalmetro.Ei.PsArc.AgentConjunction;

namespace Zalmetro.ConnectionServer
{
    /// <summary>
    /// Exported to MEF under the IAgent contract, with "Type" and "Name" metadata that importers
    /// can filter on.
    /// </summary>
    [Export(typeof(IAgent))]
    [ExportMetadata("Type", "Agent")]
    [ExportMetadata("Name", "EiAgent")]
    public class EiAgent : IAgent, INotifyPropertyChanged
    {
        public string _foreignID;
        public string _foreignName;
        /// <summary>
        /// Shared by every agent: each new agent asks every extension this manager exposes for its
        /// own per-agent instance.
        /// </summary>
        private static EiAgentExtensionManager _extensionManager = new EiAgentExtensionManager();
        /// <summary>
        /// Its Source is reset to the agent name whenever Name changes, so log lines carry the
        /// current name.
        /// </summary>
        private readonly Logger Log = LogManager.GetCurrentClassLogger();
        private List<EiAgentState> _states;
        /// <summary>
        /// Pending blocking sends, each holding the wait handle, the sent message and the
        /// ActionResult the caller gets back; AmeliEventObserved only ever inspects the top entry.
        /// </summary>
        private Stack<Tuple<AutoResetEvent, MessageBase, ActionResult>> _messageStack;
        /// <summary>
        /// Created on first use by the Sender property and stopped by StopSender.
        /// </summary>
        private TcpSender _ameliSender;       
        private string _name;
        private string _type;
        /// <summary>
        /// The name under which the agent file was last written, or the first name before a rename;
        /// Save deletes the file under this name before writing the new one.
        /// </summary>
        private string _originalName;
        /// <summary>
        /// Path of the last file written by Save and removed by Delete; before any Save it is null,
        /// so File.Exists returns false and Delete removes nothing.
        /// </summary>
        private string _fileName;

        /// <summary>
        /// Raised by AgentWasCloned, with this agent passed as both arguments.
        /// </summary>
        public event Action<EiAgent, EiAgent> AgentCloned;

        /// <summary>
        /// Both collections are created here, so _messageStack and _states are never null after
        /// construction.
        /// </summary>
        public EiAgent()
        {
            _messageStack = new Stack<Tuple<AutoResetEvent, MessageBase, ActionResult>>();
            _states = new List<EiAgentState>();

            Extensions = new List<IEiAgentExtension>();
            foreach (var extension in _extensionManager.Extensions)
            {
                // Each extension instance receives this agent, so one agent's extension state is
                // kept apart from another agent's.
                Extensions.Add(extension.Value.GetInstance(this));
            }
        }

        /// <summary>
        /// Loads extension content from an agent document; the counterpart to the extension step in
        /// Save, and not called by GetInstance(filePath).
        /// </summary>
        public void Init(XmlDocument xml)
        {
            foreach (var extension in Extensions)
            {
                extension.Load(xml);
            }
        }

        [XmlElement]
        public string Name
        {
            get { return _name; }
            set
            {
                string val = value;

                // Spaces are removed, not rejected: "Agent 7 B" is stored as "Agent7B" and a
                // warning is logged. The value must not be null, because IndexOf is called on it.
                if (val.IndexOf(" ") >= 0)
                {
                    val = val.Replace(" ", string.Empty);
                    Log.Warn("Agent's name cannot contain spaces! Removing spaces to '{0}'", val);
                }

                // Only the first rename after a save records the old name. For example, "A"
                // renamed to "B" and then to "C" keeps _originalName as "A", so the next Save
                // deletes A.xml and writes C.xml.
                if (!string.IsNullOrEmpty(_name) && string.IsNullOrEmpty(_originalName))
                {
                    _originalName = _name;
                }
                _name = val;
                Log.Source = Name;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Always reports the runtime class name; the empty setter lets XmlSerializer read the type
        /// attribute back without effect.
        /// </summary>
        [XmlAttribute("type")]
        public virtual string Type
        {
            get { return this.GetType().Name; }
            set { }
        }

        /// <summary>
        /// Excluded from serialization, so a saved agent file holds no states; the getter rebuilds
        /// the list if it was cleared to null.
        /// </summary>
        [XmlIgnore]
        public virtual List<EiAgentState> States
        {
            get
            {
                if (_states == null)
                {
                    _states = new List<EiAgentState>();
                }
                return _states;
            }
        }

        /// <summary>
        /// Set only by Clone; Save returns at once for clones.
        /// </summary>
        [XmlIgnore]
        public bool IsClone { get; private set; }

        public Int32 Id { get; set; }

        public Int32 AvatarId { get; set; }

        /// <summary>
        /// Private, so XmlSerializer ignores it; extension data reaches the file only through the
        /// extension step in Save.
        /// </summary>
        private List<IEiAgentExtension> Extensions { get; set; }        
     
        /// <summary>
        /// Returns a fresh agent unrelated to this one, with newly created extensions and no
        /// states.
        /// </summary>
        public EiAgent GetInstance()
        {
            return new EiAgent();
        }

        /// <summary>
        /// Deserializes using this object's runtime type, so a subclass reads its own type.
        /// Extensions are constructed with the new agent but get no document here, and _fileName
        /// stays unset until the loaded agent is saved.
        /// </summary>
        public EiAgent GetInstance(string filePath)
        {
            EiAgent agent;
            using (FileStream stream = new FileStream(filePath, System.IO.FileMode.Open))
            {
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                agent = (EiAgent)serializer.Deserialize(stream);
                stream.Close();
            }

            return agent;
        }

        IAgent IAgent.GetInstance()
        {
            return GetInstance();
        }

        IAgent IAgent.GetInstance(string filePath)
        {
            return GetInstance(filePath);
        }

        /// <summary>
        /// First throws InvalidOperationException when no extension has the given Id.
        /// </summary>
        public IEiAgentExtension GetExtension(string id)
        {
            return Extensions.First((IEiAgentExtension m) => m.Id == id);
        }

        #region Ameli communication

        /// <summary>
        /// Built from the server's agent host and port and named with the current Name. A later
        /// rename does not reach an already created sender. Sent and received events are only
        /// logged.
        /// </summary>
        private TcpSender Sender
        {
            get
            {
                if (_ameliSender == null)
                {
                    _ameliSender = new TcpSender(this.Name, CausalConnectionServer.AgentHost, CausalConnectionServer.AgentPort);
                    _ameliSender.Name = Name;
                    _ameliSender.EventSent += EventSent;
                    _ameliSender.EventReceived += EventReceived;
                }
                return _ameliSender;
            }
        }                       

        /// <summary>
        /// The agent is registered with the server before any message goes out. Platform entry must
        /// succeed before the federation message is sent; the first failure returns with its own
        /// error prefix.
        /// </summary>
        public ActionResult JoinFederation(EiAgentState state = null)
        {
            state = GetState(state);

            CausalConnectionServer.AddAgent(this);
            var enterPlatformMessage = new EnterPlatformMessage();
            var result = SendMessage(enterPlatformMessage, state);
            if (!result.IsOk)
            {
                return result.InsertError("Could not join the platform!");
            }

            var federationMessage = new EnterFederationMessage();
            result = SendMessage(federationMessage, state);
            if (!result.IsOk)
            {
                return result.InsertError("Could not join the federation!");
            }
            return ActionResult.OK;
        }

        public ActionResult JoinInstitution(EiAgentState state = null)
        {
            state = GetState(state);

            // Uses the institution name and the entry role of the state's role; a refusal comes
            // back as a warning rather than an error.
            var enterEiMessage = new EnterEiMessage(state.ElectronicInstitution.Name, state.Role.EntryRole.Name);
            var result = SendMessage(enterEiMessage, state);
            if (!result.IsOk)
            {
                return result.InsertWarning("Could not join the institution!");
            }
            return ActionResult.OK;
        }

        public ActionResult MoveToScene(string activityName, EiAgentState state = null)
        {
            return MoveToScenes(new string[] { activityName }, state);
        }

        /// <summary>
        /// Turns scene names into role conjunctions and sends them as one move. It needs the state
        /// to be in a transition, and it fails as a whole if any scene has no conjunction for the
        /// role.
        /// </summary>
        public ActionResult MoveToScenes(string[] activityNames, EiAgentState state = null)
        {
            state = GetState(state);

            if (state.Transition == null)
            {
                return ActionResult.NotOkError("Agent can't move to scenes '{0}' as he is not currently in transition!", string.Join(",", activityNames));
            }

            AgentConjunction[] arcs = new AgentConjunction[activityNames.Length];

            for (int i = 0; i < activityNames.Length;i++)
            {
                Scene scene = state.ElectronicInstitution.MainPs.Scenes.Find(m => m.Name == activityNames[i]); 
                // Find returns null when no arc links the current transition to the scene, and
                // reading AgentConjunctions then throws. The conjunction of the agent's role (or
                // an ancestor of it) is used.
                List<AgentConjunction> conjunctions = state.ElectronicInstitution.MainPs.TransitionToSceneArcs.Find(w => w.From == state.Transition && w.To == scene).AgentConjunctions;
                // Find returns the first matching conjunction, so when several roles in the
                // hierarchy match, list order decides.
                arcs[i] = conjunctions.Find(w => state.Role.Is(w.Role));
            }

            // Any null entry fails the move before any message is sent.
            if (arcs.Any(w => w == null))
            {
                return ActionResult.NotOkError("Some scenes from '{0}' were not accessible for agent '{1}' in state '{2}'", string.Join(",", activityNames), state.Agent.Name, state.PsPosition.Name);
            }

            return MoveToScenes(arcs, state);
        }


        public ActionResult MoveToScene(AgentConjunction arc, EiAgentState state = null)
        {
            return MoveToScenes(new AgentConjunction[] { arc }, state);
        }

        /// <summary>
        /// Simple method for agent to move to requested scene (without conjuctions!)
        /// </summary>
        /// <param name="arcs"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public ActionResult MoveToScenes(AgentConjunction[] arcs, EiAgentState state = null)
        {
            state = GetState(state);

            // Parallel to arcs; the entry for a "new" destination stays null and is passed on as
            // null.
            SceneState[] sceneStates = new SceneState[arcs.Length];

            for (int i = 0; i < arcs.Length; i++)
            {
                // The conjunction's parent arc carries the destination type, compared
                // case-insensitively.
                PsArc arc = (PsArc)arcs[i].Parent;

                if (arc.DestinationType.ToLower() == "new")
                {
                    // Cannot jump to scene here directly! (He needs to receive the conversation Id... we cannot do this!)
                }
                else if (arc.DestinationType.ToLower() == "one")
                {
                    Scene dest = (Scene)arcs[i].To;
                    int instanceCount = state.EiState.CountStates(dest.Name);

                    // The access request must run first, because it is what registers the scene
                    // state counted below.
                    var result = AccessScenesMessage(dest.Name, state);
                    if (!result.IsOk)
                    {
                        return result;
                    }
                    // Counted again after the access request; zero means no instance of the scene
                    // has been launched.
                    instanceCount = state.EiState.CountStates(dest.Name);                   
                    if (instanceCount == 0)
                    {
                        return ActionResult.NotOkWarn("Cannot join scene '{0}' as it has not been launched", dest.Name);
                    }
                    // Takes the last of the scene states registered for this scene name.
                    sceneStates[i] = state.EiState.GetSceneStates(dest.Name).LastOrDefault();
                }
                else
                {
                    // Any destination type other than "new" or "one" throws instead of returning a
                    // failed result.
                    throw new NotImplementedException("Arc type not supported by VIXEE: " + arc.DestinationType);
                }
            }

            return MoveToScenes(arcs, sceneStates, state);
        }

        public ActionResult MoveToScene(AgentConjunction arc, SceneState sceneState, EiAgentState state = null)
        {
            return MoveToScenes(new AgentConjunction[] { arc }, new SceneState[] { sceneState }, state);
        }

        /// <summary>
        /// The arcs and sceneStates arrays are matched by index when the message is built.
        /// </summary>
        public ActionResult MoveToScenes(AgentConjunction[] arcs, SceneState[] sceneStates, EiAgentState state = null)
        {
            state = GetState(state);

            MoveToScenesMessage message = new MoveToScenesMessage(state, arcs, sceneStates);
            var result = SendMessage(message, state);
            if (!result.IsOk)
            {
                return result.InsertError("Could not say message!");
            }
            return ActionResult.OK;
        }

        /// <summary>
        /// Sends an access-scenes request and reads its first response. The response can take one
        /// of three shapes: a WayAttribute registers a scene state, a CreateNodeWay throws, and a
        /// ConversationAttribute returns an error; any other shape throws.
        /// </summary>
        private ActionResult AccessScenesMessage(string sceneName, EiAgentState state)
        {
            var message = new AccessScenesMessage(state);
            var result = SendMessage(message, state);
            if (!result.IsOk)
            {
                return result.InsertError("Could not say message! ");
            }

            if (message.FirstResponse.SelectSingleNode("/CurrentAccessScenesEvent/WayAttribute") != null)
            {
                var newWay = message.FirstResponse.SelectSingleNode("/CurrentAccessScenesEvent/WayAttribute[SceneName = '" + sceneName + "']");
                // A way counts as accessible only if it names this scene and carries at least one
                // conversation identifier.
                if (newWay == null || newWay.SelectSingleNode("ConversationIds/Identifier") == null)
                {
                    return ActionResult.NotOkWarn("Scene '{0}' is not accessible",sceneName);
                    // Scene is not accessible by our agent
                }
                
                // The // path searches from the document root, so this reads the first
                // ConversationAttribute anywhere in the response.
                ConversationAttribute attr = new ConversationAttribute(newWay.SelectSingleNode("//ConversationAttribute"));
                
                // Registers the scene state under the parsed conversation identifier; Int32.Parse
                // throws FormatException if the identifier is not numeric.
                state.EiState.AddSceneState(Int32.Parse(newWay.SelectSingleNode("ConversationIds/Identifier").InnerText), sceneName, attr.PsInstanceName, attr.PsInstanceId, null);
                return ActionResult.OK;
            }
            else if (message.FirstResponse.SelectSingleNode("/CurrentAccessScenesEvent/CreateNodeWay") != null)
            {
                // This transition needs a conjunction of two participants which is not supported right now!
                throw new NotImplementedException();
            }
            else if (message.FirstResponse.SelectSingleNode("/CurrentAccessScenesEvent/ConversationAttribute") != null)
            {
                return ActionResult.NotOkError("Unsupported response!: ConversationAttribute");
            }

            throw new NotImplementedException("This response is not implemented!: " + message.FirstResponse.InnerXml);
        }
        public ActionResult MoveToTransition(string transitionName, EiAgentState state = null)
        {
            state = GetState(state);

            Transition transition = state.ElectronicInstitution.MainPs.Transitions.Find(w => w.Name == transitionName);
            if( state == null)
            {
                return ActionResult.NotOkWarn("State is null");
            }
            // Checked here because the error message below reads PsPosition.Name.
            if( state.PsPosition == null)
            {
                return ActionResult.NotOkWarn("PsPosition is null");
            }



            // The transition must be reached by an arc from the agent's current scene; if no such
            // arc exists, an error is returned.
            PsArc arc = state.ElectronicInstitution.MainPs.SceneToTransitionArcs.Find(w => w.From == state.Scene && w.To == transition);

            if (arc == null)
            {
                return ActionResult.NotOkError("Transition '{0}' is not accessible for agent '{1}' in state '{2}'", transitionName, state.Agent.Name, state.PsPosition.Name);
            }

            // Only the first edge of the arc is used.
            return MoveToTransition(arc.Edges[0], state);
        }

        /// <summary>
        /// Runs three messages in order: exit the scene, access transitions to learn the target's
        /// conversation id, then move to the transition. Any failure returns that result unchanged.
        /// </summary>
        public ActionResult MoveToTransition(IConstrainedEdge arc, EiAgentState state = null)
        {
            state = GetState(state);

            Transition transition = (Transition)arc.To;

            // No exit message is sent when there is no current scene or the current scene is the
            // initial one.
            if (state.Scene != null && !state.Scene.IsInitial)
            {
                ExitSceneMessage exit = new ExitSceneMessage(state);
                var ret = SendMessage(exit, state);
                if (!ret.IsOk)
                    return ret;
            }

            // perform message: accessTransition (not necessary, since conversation id of transition is included in the "moveToState" message)
            AccessTransitionsMessage message = new AccessTransitionsMessage(state);
            ActionResult result = SendMessage(message, state);
            if (!result.IsOk)
                return result;

            // locate conversation id of the target transition (required for moving to transition)
            var queryResult = message.FirstResponse.SelectSingleNode("/CurrentAccessTransitionsEvent/transitions/ConversationAttribute[Name = '" + transition.Name + "']");
            if (queryResult == null)
            {
                return ActionResult.NotOkWarn("Requested transition is not avaialable in current state!");
            }
            ConversationAttribute attribute = new ConversationAttribute(queryResult);

            // perform moveToTransition message using conversation id of new transition ->  scene agent can access new scene states
            MoveToTransitionMessage moveToTransition = new MoveToTransitionMessage(state, arc, attribute.Id);
            result = SendMessage(moveToTransition, state);
            if (!result.IsOk)
                return result;

            return ActionResult.OK;
        }

        /// <summary>
        /// Looks through the current scene node's outgoing arcs for a message definition whose
        /// FunctionName matches. Arcs are searched in order, and the first match is sent through
        /// MoveToSceneState.
        /// </summary>
        public ActionResult SayMessage(string messageName, EiAgentState state = null)
        {
            state = GetState(state);

            if (state == null)
            {
                return ActionResult.NotOkWarn("No state available");
            }

            SceneNode node = state.SceneState.CurrentState;

            foreach (IEdge edge in node.OutputArcs)
            {
                var messageDefinition = edge.Edges.Find(m => m is SceneArc.MessageDefinition && ((SceneArc.MessageDefinition)m).FunctionName == messageName);

                if (messageDefinition != null)
                {
                    return MoveToSceneState((SceneArc.MessageDefinition)messageDefinition, state);
                }
            }
            return ActionResult.NotOkWarn("Message '{0}' does not exist in state '{1}'", messageName, state.SceneState.CurrentState.Name);
        }

        /// <summary>
        /// Overload that accepts move state name only
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="state"></param>
        public ActionResult MoveToSceneState(string nodeName, EiAgentState state = null)
        {
            // nodeName must be the target of an outgoing arc of the current node, and that arc's
            // first message is the one sent.
            state = GetState(state);
            SceneNode node = state.SceneState.CurrentState;
            SceneArc arc = (SceneArc) node.OutputArcs.Find(w => w.To.Name == nodeName);
            return MoveToSceneState(arc.Messages[0], state);
        }

        /// <summary>
        /// Overload that accepts arc (transition) as parameter
        /// </summary>
        /// <param name="arc"></param>
        /// <param name="state"></param>
        public ActionResult MoveToSceneState(SceneArc.MessageDefinition arc, EiAgentState state = null)
        {
            state = GetState(state);
            // The scene state for the agent's position may be registered later by incoming events.
            // This loop polls every 100 ms, logging each time, with no upper bound on the wait.
            SceneState sceneState = state.EiState.GetSceneState(state.PsPosition);

            if (sceneState == null)
            {
                while(sceneState == null)
                {
                    Thread.Sleep(100);
                    Log.Info("Waiting till scene '{0}' will be created", state.PsPosition.Name);
                    sceneState = state.EiState.GetSceneState(state.PsPosition);
                }
            }

            // Sent through the state-aware SendMessage, so the script director sees it first.
            SaySceneMessage message = new SaySceneMessage(state, arc);

            var result = SendMessage(message, state);
            if (!result.IsOk)
                return result;

            return ActionResult.OK;
        }

        /// <summary>
        /// Goes only to the script director as a virtual world action; nothing is sent through the
        /// TCP sender. parameters holds key/value pairs, so ["speed","3","dir","north"] gives
        /// {speed:"3", dir:"north"}. With an odd length the last key is dropped, and a repeated key
        /// makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public virtual ActionResult SendMessage(string message, string location, string[] parameters = null)
        {
            MessageBase msg = new VirtualWorldAction(message, location, this);
            msg.Platform = CausalConnectionServer.Platform;
            msg.Federation = CausalConnectionServer.Federation;
            // Captured before Dispatch, which takes msg by ref and may replace it, so the warning
            // still names the original message.
            string name = msg.Name;

            if (parameters != null && parameters.Length > 0)
            {
                msg.Content = new Dictionary<string, object>();
                for (int i = 0; i < parameters.Length / 2; i++)
                {
                    msg.Content.Add(parameters[i * 2], parameters[i * 2 + 1]);
                }
            }

            ActionResult ret = CausalConnectionServer.VwScriptDirector.Dispatch(ref msg, null, this);
            if (!ret.IsOk)
            {
                return ret.InsertWarning(string.Format("Script director suspended message '{0}' execution", name));
            }

            return ActionResult.OK;
        }

        /// <summary>
        /// Fields are stamped before dispatch so scripts see agent, platform, federation and role.
        /// Without a state the script director is skipped and the message goes straight to the
        /// sender.
        /// </summary>
        public ActionResult SendMessage(MessageBase message, EiAgentState state)
        {
            message.Agent = this.Name;

            message.Platform = CausalConnectionServer.Platform;
            message.Federation = CausalConnectionServer.Federation;
            if (state != null && state.CurrentRole != null)
            {
                message.Role = state.CurrentRole.Name;
            }

            if (state != null)
            {
                // Passed by ref, so whatever message the director leaves in the variable is the
                // one sent.
                ActionResult ret = CausalConnectionServer.VwScriptDirector.Dispatch(ref message, state, null);
                if (!ret.IsOk)
                {
                    return ret.InsertWarning(string.Format("Script director suspended message '{0}' execution", message.Name));
                }
            }
            return SendMessage(message);
        }

        /// <summary>
        /// Sends Ameli message to VIXEE - executed when arc in institution is changed
        /// </summary>
        /// <param name="message"></param>
        public ActionResult SendMessage(MessageBase message)
        {
            // A null message is treated as success without sending anything.
            if (message != null)
            {
                bool ret;
                ActionResult result = ActionResult.OK;
                if (string.IsNullOrEmpty(message.AmeliPositiveResponse))
                {
                    // No positive response is named, so the send is fire-and-forget and the result
                    // stays OK.
                    ret = Sender.Send(message);
                }
                else
                {
                    // We must stop and wait for the response arguments are: Message waitingHandler, that will be Set by the answer
                    // the second parameter is Message response, that CS will receive based on which the waitingest wil known the answer
                    // The third one is response results, that the CS is processing
                    AutoResetEvent signal = new AutoResetEvent(false);
                    // Pushed before sending so that a reply arriving before WaitOne still finds
                    // its entry.
                    _messageStack.Push(new Tuple<AutoResetEvent, MessageBase, ActionResult>(signal, message, result));
                    ret = Sender.Send(message);

                    if (ret)
                    {
                        // Waits at most 10000 ms for AmeliEventObserved to set the signal.
                        if (!signal.WaitOne(10000))
                        {
                            return ActionResult.NotOkError("Message timed out: " + message.Name);
                        }
                    }
                }
                // Reached when Send fails on either path. A successful send that waited returns
                // the script result added by AmeliEventObserved.
                if (!ret)
                {
                    return ActionResult.NotOkWarn("Failed executing message '{0}'", message.Name);
                }
                // The instance that was pushed on the stack, carrying any message
                // AmeliEventObserved added to it.
                return result;
            }
            return ActionResult.OK;
        }

        /// <summary>
        /// This callback is called when ameli message is received
        /// </summary>
        /// <param name="message"></param>
        /// <param name="movieScriptResult"></param>
        public virtual void AmeliEventObserved(AmeliEvent message, ActionResult movieScriptResult)
        {
            // Events that arrive with no pending send are ignored.
            if (_messageStack.Count == 0)
                return;

            // Only the most recently pushed send is compared; an event matching neither response
            // name of that entry leaves the stack unchanged.
            Tuple<AutoResetEvent, MessageBase, ActionResult> tuple = _messageStack.Peek();

            // Both the positive and the negative response release the waiter. The script result,
            // and for the negative response the refusal, is added into the shared ActionResult,
            // which the caller gets.
            if (tuple.Item2.AmeliPositiveResponse.Equals(message.Name) || tuple.Item2.AmeliNegativeResponse.Equals(message.Name))
            {
                _messageStack.Pop();
                // A negative response becomes a result carrying the event's DisplayMessage, and a
                // positive one adds OK.
                var refusal = message.Name == tuple.Item2.AmeliNegativeResponse ? new ActionResult(message.DisplayMessage) : ActionResult.OK;
                tuple.Item3.Message = tuple.Item3.Add(movieScriptResult).Add(refusal).Message;
                // Set only after the shared result is updated, so the woken sender reads the final
                // message.
                tuple.Item1.Set();
            }
        }

        /// <summary>
        /// Handlers are only called when at least one is subscribed.
        /// </summary>
        public void AgentWasCloned(EiAgentState agentState)
        {
            if (AgentCloned != null)
            {
                AgentCloned(this, this);
            }
        }

        /// <summary>
        /// Callback from ameli message handler
        /// </summary>
        /// <param name="message"></param>
        public virtual void MessageReceived(AmeliEvent message)
        {
        }

        /// <summary>
        /// Does nothing if the sender was never created; the Sender property would create a new one
        /// on next use.
        /// </summary>
        public void StopSender()
        {
            if (_ameliSender != null)
            {
                _ameliSender.Stop();
            }
        }

        /// <summary>
        /// First throws InvalidOperationException when the agent has no state for the named
        /// institution.
        /// </summary>
        public void SetParamValue(string institution, string paramName, IEiType paramValue)
        {
            EiAgentState state = States.First((EiAgentState m) => m.ElectronicInstitution.Name == institution);
            state.SetProperty(paramName, paramValue);
            Log.Info("Changed parameter '{0}' to value '{1}'", paramName, paramValue);
        }
       
        private void EventReceived(TcpCommunicator communicator, string message)
        {
            Log.Debug("Received: {0}", message);
        }

        private void EventSent(TcpSender sender, string message)
        {
            Log.Debug("Sent: {0}", message);
        }

        /// <summary>
        /// A null argument means the first state; with no states, indexing throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public EiAgentState GetState(EiAgentState state)
        {
            return state ?? this.States[0];
        }

        /// <summary>
        /// Returns null when no state belongs to the named institution.
        /// </summary>
        public EiAgentState GetStateByInstitution(string eiName)
        {
            return _states.Find(m => m.ElectronicInstitution.Name == eiName);
        }

        public EiAgentState GetStateByScene(string sceneName)
        {
            // Guards against states that have no scene state or no scene yet.
            return _states.Find(m => m.SceneState != null && m.SceneState.Scene != null && m.SceneState.Scene.Name == sceneName);
        }

        public EiAgentState GetState(ConversationAttribute conv)
        {
            // Matches the first state whose PsPosition equals the given conversation attribute.
            return _states.Find(m => m.PsPosition == conv);
        }

        public EiAgentState GetState(ElectronicInstitution ei)
        {
            return _states.Find(m => m.ElectronicInstitution == ei);
        }

        #endregion Ameli communication

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        [System.ComponentModel.Localizable(false)]
        protected void OnPropertyChanged(String name)
        {
            // Skips raising when no handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region Save & Delete
        
        /// <summary>
        /// Writes the agent to directory/Name.xml after removing the file under the previous name.
        /// Renaming from "Alpha" to "Beta" deletes Alpha.xml and writes Beta.xml; with no rename,
        /// the same file is deleted and rewritten.
        /// </summary>
        public void Save(String directory)
        {
            if (IsClone)
                return;

            // Nothing is written when there is no current or previous name.
            if (string.IsNullOrEmpty(_originalName)
                && string.IsNullOrEmpty(Name))
            {
                Log.Warn("Agent with empty name was not saved!");
                return;
            }
            if (!string.IsNullOrEmpty(_originalName))
            {
                string oldPath = Path.Combine(directory, _originalName + ".xml");
                if (File.Exists(oldPath))
                {
                    File.Delete(oldPath);
                }
            }
            // From now on a rename is measured against the name just saved.
            _originalName = Name;

            // Remembered so Delete removes the file this call writes.
            _fileName = Path.Combine(directory, this.Name + ".xml");
            using (TextWriter stream = new StreamWriter(_fileName))
            {
                XmlSerializer serializer = new XmlSerializer(GetType());
                serializer.Serialize(stream, this);
                stream.Close();
            }

            // Extensions edit the saved document in place: it is loaded, each extension writes
            // into it, and it is saved again.
            if (Extensions.Count > 0)
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(_fileName);
                foreach (IEiAgentExtension extension in Extensions)
                {
                    extension.Save(xml);
                }
                xml.Save(_fileName);
            }
        }

        /// <summary>
        /// Removes only the last file written by Save, and returns true whether or not a file
        /// existed.
        /// </summary>
        public Boolean Delete()
        {
            if (File.Exists(this._fileName))
            {
                File.Delete(this._fileName);
            }
            return true;
        }

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// The states are copied through each state's Clone; the clone's extensions are fresh
        /// instances from the constructor, not copies. "Alpha" produces an agent named
        /// "Alpha_Clone", and _originalName stays empty because _name starts as null.
        /// </summary>
        public virtual EiAgent Clone()
        {
            EiAgent clone = new EiAgent();
            // The clone is marked IsClone, so Save never writes it to disk; it gets no Id.
            clone.IsClone = true;
            clone.Name = _name + "_Clone";

            foreach (EiAgentState state in States)
            {
                clone.States.Add(state.Clone());
            }

            return clone;
        }
        #endregion
    }
}
