/*
 * Runs an interactive console that drives the causal connection server by hand, and supplies the
 * variable store used when expressions are evaluated. Main sets up logging and initialises
 * CausalConnectionServer with institutions, endpoint and scripts taken from the arguments. It then
 * starts the external monitor and feeds each typed line to ProcessCommand until quit.
 * ProcessCommand selects or creates the current agent and calls its federation, institution,
 * transition, scene and scene-node moves. VariableManager keeps agent, scene and function
 * properties in one dictionary under prefixed keys, reads through a parent chain, and is what
 * MixedExpression reads from and writes to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;
using Common = Zalmetro.Common;
using Zalmetro.ConnectionServer.Expressions;
using SLog;

namespace Zalmetro.ConnectionServer
{
    public class Program
    {
        /// <summary>
        /// The agent that every command except agent and help acts on; it is null until the first
        /// agent command, and calls made before then throw an exception that Main's loop prints.
        /// </summary>
        private static EiAgent _currentAgent;

        /// <summary>
        /// Arguments: [institution files, comma-separated (default Ei/UrukEi.xml beside the exe)] [agent host]
        /// [agent port] [platform] [federation] [AMELI movie script (default Scripts/Ameli.xml beside the exe)]
        /// [VW movie script (default Scripts/Vw.xml)]; the runtime's events arrive on the monitor port 2435.
        /// The loop ends on "quit" or at the end of the input.
        /// </summary>
        public static void Main(string[] args)
        {
            LogManager.Colors.Add(typeof(AmeliMonitorInternal).FullName, ConsoleColor.DarkYellow);
            LogManager.Targets.Add(new ConsoleTarget());
            // Sets the base directory before any ElectronicInstitution is constructed in the call
            // below.
            ElectronicInstitution.ActiveDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string scripts = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts");
            // Institution paths given as arguments are made absolute against the current
            // directory, while the default name is passed on as is; the agent port defaults to
            // 4343, and int.Parse throws on a non-numeric port before the loop starts.
            CausalConnectionServer.Init(args.Length > 1 ? args[1] : "localhost", args.Length > 2 ? int.Parse(args[2]) : 4343,
                                        (args.Length > 0 ? args[0] : "UrukEi.xml").Split(',').Select(w => new ElectronicInstitution(args.Length > 0 ? System.IO.Path.GetFullPath(w) : w)).ToArray(),
                                        args.Length > 3 ? args[3] : "UrukPlatform", args.Length > 4 ? args[4] : "UrukFederation",
                                        args.Length > 5 ? System.IO.Path.GetFullPath(args[5]) : System.IO.Path.Combine(scripts, "Ameli.xml"),
                                        args.Length > 6 ? System.IO.Path.GetFullPath(args[6]) : System.IO.Path.Combine(scripts, "Vw.xml"));
            CausalConnectionServer.StartExternalAmeliMonitor();
            Console.WriteLine("Initalized! Type command or type 'help'");
            while (true)
            {
                // Each command runs inside the try, so a bad or incomplete command prints its
                // exception and the loop goes on.
                try
                {
                    Console.Write(">> ");
                    string cmd = Console.ReadLine();

                    // ReadLine returns null when the input has ended.
                    if (cmd == null || cmd == "quit")
                        break;

                    ProcessCommand(cmd);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message + "\n" + ex.StackTrace.ToString());
                }
            }

            // Stop is reached only after the loop ends on quit or at the end of the input.
            CausalConnectionServer.Stop();
            Console.WriteLine("Finished!");
        }

        private static void ProcessCommand(string cmd)
        {
            // Words are split on single spaces, so a missing word makes command[1] or command[2]
            // throw an IndexOutOfRangeException, which Main reports.
            string[] command = cmd.Split(' ');
            // Commands are matched by prefix in this order, so "agentX" counts as agent; help
            // needs an exact match, and any other word does nothing.
            if (command[0].StartsWith("agent"))
            {
                // An unknown name creates and registers a new agent with the role in command[2]; a
                // known name only switches to that agent and ignores the role word.
                if (!CausalConnectionServer.Agents.ContainsKey(command[1]))
                {
                    _currentAgent = new EiAgent { Name = command[1] };
                    // Institutions without a role of that name are skipped; if none has it, the
                    // agent is still registered, with no states.
                    foreach(ElectronicInstitutionState eiState in CausalConnectionServer.EiStates.Values.Where(w => w.Ei.Roles.Any(r => r.Name == command[2])))
                    {
                        // One agent state is made per institution that has the role, so an agent of
                        // one institution holds no state in the others (where an action may add one).
                        EiAgentState state = new EiAgentState(eiState) { Agent = _currentAgent, Role = eiState.Ei.Roles.Find(w => w.Name == command[2]) };
                        _currentAgent.States.Add(state);
                    }

                    CausalConnectionServer.AddAgent(_currentAgent);
                }

                // Reading back from Agents makes the current agent the registered instance in both
                // branches.
                _currentAgent = CausalConnectionServer.Agents[command[1]];
                Console.WriteLine("<< Agent changed to: " + command[1]);
            }

            else if (command[0].StartsWith("joinF"))
            {
                _currentAgent.JoinFederation(null);
            }            
            else if (command[0].StartsWith("joinEi"))
            {
                _currentAgent.JoinInstitution(null);
            }
            else if (command[0].StartsWith("mt"))
            {
                _currentAgent.MoveToTransition(command[1], null);
            }
            else if (command[0].StartsWith("ms"))
            {
                _currentAgent.MoveToScene(command[1], null);
            }
            else if (command[0].StartsWith("sm"))
            {
                _currentAgent.MoveToSceneState(command[1], null);
            }
            else if (command[0].StartsWith("par"))
            {
                // The value is passed as the raw word typed.
                _currentAgent.GetState((EiAgentState)null).SetProperty(command[1], command[2]);
            }
            else if (command[0].StartsWith("macro1"))
            {
                // Reuses the agent command with role FisherMan, then joins the federation and
                // institution and walks the fixed path goInitCitizen, InitRoles, W0; it needs the
                // agent name as command[1].
                ProcessCommand("agent " + command[1] + " FisherMan");
                _currentAgent.JoinFederation(null);
                _currentAgent.JoinInstitution(null);

                _currentAgent.MoveToTransition("goInitCitizen", null);
                _currentAgent.MoveToScene("InitRoles", null);
                _currentAgent.MoveToSceneState("W0", null);
            }
            else if (command[0] == "help")
            {
                Console.WriteLine("Commands:");
                Console.WriteLine("agent <name> <role>");
                Console.WriteLine("joinF");
                Console.WriteLine("mt <transitionName>");
                Console.WriteLine("ms <scenename>");
                Console.WriteLine("sm <nodeName>");
                Console.WriteLine("par <parameterName> <value>");
            }
        }
    }

    /// <summary>
    /// Stores variables for one context in a flat dictionary keyed by kind and name, such as
    /// "Scene.cost"; reads fall back to Parent, but every write goes to this instance only.
    /// </summary>
    public class VariableManager
    {
        private static readonly Logger Log =
            LogManager.GetCurrentClassLogger();

        private Dictionary<string, IEiType> _properties;

        public VariableManager Parent { get; set; }

        public VariableManager()
        {
            _properties = new Dictionary<string, IEiType>();
        }

        /// <summary>
        /// Loads agent properties first, then scene protocol properties and function argument
        /// values, then the scene properties of the main performative structure; these later scene
        /// writes replace earlier ones of the same name.
        /// </summary>
        public void Init(EiAgentState agentState)
        {
            foreach (PropertyInstance property in agentState.Properties)
            {
                SetAgentProperty(property.Name, property.Value);
            }

            foreach (SceneProtocol sceneProtocol in agentState.ElectronicInstitution.SceneProtocols)
            {
                foreach (PropertyInstance property in sceneProtocol.Properties)
                {
                    SetSceneProperty(property.Name, property.Value);
                }

                foreach (SceneNode sceneNode in sceneProtocol.States)
                {
                    foreach (IEdge outputArc in sceneNode.OutputArcs)
                    {
                        if (outputArc.Edges == null)
                            continue;

                        foreach (IConstrainedEdge e in outputArc.Edges)
                        {
                            if(e is SceneArc.MessageDefinition)
                            {
                                SceneArc.MessageDefinition message = (SceneArc.MessageDefinition)e;
                                if (message.FunctionArguments != null)
                                {
                                    // First throws when no ontology function has the message's
                                    // function name; arguments are matched by position, so the
                                    // message's i-th argument name receives the function's i-th
                                    // argument value.
                                    OntologyFunction ontologyFunction = agentState.ElectronicInstitution.OntologyFunctions.First(w => w.Name == message.FunctionName);
                                    for (int i = 0; i < message.FunctionArguments.Count; i++)
                                    {
                                        SetFunctionProperty(message.FunctionArguments[i], ontologyFunction.Arguments[i].Value);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach(Scene s in agentState.ElectronicInstitution.MainPs.Scenes)
            {
                if (s.Properties != null)
                {
                    foreach (PropertyInstance property in s.Properties)
                    {
                        SetSceneProperty(property.Name, property.Value);
                    }
                }
            }
        }

        #region GetAndSetProperty

        /// <summary>
        /// Dispatches on the variable kind to the prefixed getter; SetProperty below does the same
        /// for writes.
        /// </summary>
        internal IEiType GetProperty(AtomicExpression expression)
        {
            switch(expression.VariableType)
            {
                case VariableType.Agent:
                    return GetAgentProperty(expression.Value);
                case VariableType.Scene:
                    return GetSceneProperty(expression.Value);
                case VariableType.Function:
                    return GetFunctionProperty(expression.Value);
                default:
                    throw new NotImplementedException(string.Format("Expression type '{0}' is not implemented", expression));
            }
        }

        internal void SetProperty(AtomicExpression expression, object value)
        {
            switch (expression.VariableType)
            {
                case VariableType.Agent:
                    SetAgentProperty(expression.Value, value);
                    break;
                case VariableType.Scene:
                    SetSceneProperty(expression.Value, value);
                    break;
                case VariableType.Function:
                    SetFunctionProperty(expression.Value, value);
                    break;
                default:
                    throw new NotImplementedException(string.Format("Expression type '{0}' is not implemented", expression));
            }
        }

        internal IEiType GetAgentProperty(string name)
        {
            // The getters and setters only add a kind prefix, so agent, scene and function names
            // never collide, even when they are equal.
            return GetProperty("Agent." + name);
        }

        internal void SetAgentProperty(string name, IEiType value)
        {
            SetProperty("Agent." + name, value);
        }

        internal void SetAgentProperty(string name, object value)
        {
            SetProperty("Agent." + name, value);
        }

        internal IEiType GetSceneProperty(string name)
        {
            return GetProperty("Scene." + name);
        }

        internal bool HasSceneProperty(string name)
        {
            return HasProperty("Scene." + name);
        }

        internal void SetSceneProperty(string name, IEiType value)
        {
            SetProperty("Scene." + name, value);
        }

        internal void SetSceneProperty(string name, object value)
        {
            SetProperty("Scene." + name, value);
        }

        internal IEiType GetFunctionProperty(string name)
        {
            return GetProperty("Function." + name);
        }

        internal bool HasFunctionProperty(string name)
        {
            return HasProperty("Function." + name);
        }

        internal void SetFunctionProperty(string name, IEiType value)
        {
            SetProperty("Function." + name, value);
        }

        internal void SetFunctionProperty(string name, object value)
        {
            SetProperty("Function." + name, value);
        }

        #endregion

        /// <summary>
        /// Looks locally, then up the Parent chain; a missing name is warned about only at the
        /// root, so a miss through a three-level chain logs once and returns null.
        /// </summary>
        private IEiType GetProperty(string name)
        {
            IEiType property;
            _properties.TryGetValue(name, out property);

            if (Parent == null && property == null)
            {
                Log.Warn("Unable to find property '{0}'", name);
            }

            return property ?? (Parent != null ? Parent.GetProperty(name) : null);
        }

        /// <summary>
        /// True when this instance or any ancestor holds the key.
        /// </summary>
        private bool HasProperty(string name)
        {
            if (_properties.ContainsKey(name))
                return true;

            return Parent != null && Parent.HasProperty(name);
        }

        /// <summary>
        /// Typed writes add or replace the stored value outright.
        /// </summary>
        private void SetProperty(string name, IEiType value)
        {
            if(_properties == null)
            {
                _properties = new Dictionary<string, IEiType>();
            }

            if (_properties.ContainsKey(name))
            {
                _properties[name] = value;
            } else
            {
                _properties.Add(name, value);
            }
        }

        /// <summary>
        /// Untyped writes keep an existing Instance and overwrite only its Value with
        /// value.ToString(); an existing value that is not an Instance throws. A new key gets an
        /// Instance whose Type is the .NET type name, e.g. 3.0 is stored as "3" with Type
        /// "System.Double".
        /// </summary>
        private void SetProperty(string name, object value)
        {
            if (_properties == null)
            {
                _properties = new Dictionary<string, IEiType>();
            }

            if (_properties.ContainsKey(name))
            {
                if(_properties[name] is Instance)
                {
                    ((Instance)_properties[name]).Value = value.ToString();
                }else
                {
                    throw new NotImplementedException("Other type than Instance is not supported");
                }
            }else
            {
                _properties.Add(name, new Instance
                    {
                        Value = value.ToString(),
                        Type = value.GetType().ToString()
                    });
            }
        }

        public object ParseAtomicExpression(AtomicExpression ex)
        {
            // The literal check runs before the kind, so a variable named true or false, in any
            // case, is never looked up.
            if (ex.Value.ToLower().Equals("true"))
            {
                return true;
            }
            if (ex.Value.ToLower().Equals("false"))
            {
                return false;
            }

            if (ex.VariableType.Equals(VariableType.Agent))
            {
                return ParseEiValue(GetAgentProperty(ex.Value));
            }
            if (ex.VariableType.Equals(VariableType.Scene))
            {
                return ParseEiValue(GetSceneProperty(ex.Value));
            }
            if (ex.VariableType.Equals(VariableType.Function))
            {
                return ParseEiValue(GetFunctionProperty(ex.Value));
            }

            throw new NotImplementedException("This variable type is not implemented! " + ex.VariableType);
        }

        /// <summary>
        /// A missing property arrives here as null, which is not an Instance and so throws; int and
        /// long values become double, and other values pass through.
        /// </summary>
        private object ParseEiValue(IEiType eiVariable)
        {
            if (eiVariable is Instance)
            {
                object val = ((Instance)eiVariable).Value;
                if (val is long || val is int)
                    return Convert.ToDouble(val);
                return val;
            }

            throw new NotImplementedException("Other type than Instance is not supported!");
        }
    }
}
