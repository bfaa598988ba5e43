/*
 * Builds one arc of a scene protocol from an XML SceneArc element. The constructor resolves the
 * source and target states by name in the protocol's States, then turns each SceneMessageAction
 * child into a MessageDefinition and each SceneTimeOutAction child into a TimeoutDefinition. Each
 * definition carries the arc's endpoints, a back-reference to the arc, and the Action and
 * Constraint texts of its element. GetVariable reads the sender and receiver patterns and reports
 * which pattern kind it found, and that kind sets the Bound flags. Edges then lists the messages
 * followed by the timeouts as IConstrainedEdge, so callers can walk both kinds the same way. The
 * protocol's States must be filled before any arc is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Zalmetro.Ei
{
    /// <summary>
    /// Directed edge between two protocol states that groups the message and timeout definitions
    /// allowed on that step.
    /// </summary>
    public class SceneArc : IEdge
    {
        private SceneProtocol _protocol;
        private IInstitutionElement _from;
        private IInstitutionElement _to;
        private String _name;
        private List<MessageDefinition> _messages;
        /// <summary>
        /// Stays null when the arc element has no SceneTimeOutAction children, because the
        /// constructor creates this list only when Count is above zero.
        /// </summary>
        private List<TimeoutDefinition> _timeouts;
        /// <summary>
        /// Holds the messages first, then the timeouts. Timeout entries are boxed copies of the
        /// structs in _timeouts, so the two collections do not share state.
        /// </summary>
        private List<IConstrainedEdge> _edges;

        private static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();

        #region get/set
        public SceneProtocol Protocol
        {
            get { return _protocol; }
            private set { _protocol = value; }
        }

        public IInstitutionElement From
        {
            get { return _from; }
            set { _from = value; }
        }

        public IInstitutionElement To
        {
            get { return _to; }
            set { _to = value; }
        }

        public String Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public List<MessageDefinition> Messages
        {
            get { return _messages; }
            private set { _messages = value; }
        }

        public List<TimeoutDefinition> Timeouts
        {
            get { return _timeouts; }
            private set { _timeouts = value; }
        }

        public List<IConstrainedEdge> Edges
        {
            get { return _edges; }
            private set { _edges = value; }
        }
        #endregion get/set

        /// <summary>
        /// One allowed message on the arc. It holds the illocution particle, the sender and
        /// receiver patterns, the message content (either a function with argument names or a
        /// single typed variable) and its constraint and action texts.
        /// </summary>
        public class MessageDefinition : IConstrainedEdge
        {
            private String _name;
            private String _particle;
            private String _senderVariable;
            private Role _senderRole;
            /// <summary>
            /// True only when the sender name came from a BoundPattern, which GetVariable reports
            /// as type 1.
            /// </summary>
            private Boolean _senderBound;
            private String _receiverVariable;
            /// <summary>
            /// Null means any role, and ToString prints it as all.
            /// </summary>
            private Role _receiverRole;
            private Boolean _receiverBound;
            /// <summary>
            /// Filled only for FunctionTypePattern content, while _variableName and _variableType
            /// are filled only for VariablePattern content, so at most one of the two groups is
            /// set.
            /// </summary>
            private String _functionName;
            /// <summary>
            /// Stays null when the function content has no VariablePattern arguments.
            /// </summary>
            private List<String> _functionArguments;
            private String _variableName;
            private String _variableType;

            private String[] _constraints;
            private String[] _actions;

            private IInstitutionElement _from;
            private IInstitutionElement _to;

            /// <summary>
            /// The SceneArc whose constructor created this definition.
            /// </summary>
            private IEdge _parent;


            #region get/set
            public String Name
            {
                get { return _name; }
                set { _name = value; }
            }
            public String IllocutionParticle
            {
                get { return _particle; }
                set { _particle = value; }
            }
            public String SenderVariable
            {
                get { return _senderVariable; }
                set { _senderVariable = value; }
            }
            public Role SenderRole
            {
                get { return _senderRole; }
                set { _senderRole = value; }
            }
            public Boolean SenderBound
            {
                get { return _senderBound; }
                set { _senderBound = value; }
            }
            public String ReceiverVariable
            {
                get { return _receiverVariable; }
                set { _receiverVariable = value; }
            }
            public Role ReceiverRole
            {
                get { return _receiverRole; }
                set { _receiverRole = value; }
            }
            public Boolean ReceiverBound
            {
                get { return _receiverBound; }
                set { _receiverBound = value; }
            }
            public String FunctionName
            {
                get { return _functionName; }
                set { _functionName = value; }
            }
            public List<String> FunctionArguments
            {
                get { return _functionArguments; }
                set { _functionArguments = value; }
            }
            public String VariableName
            {
                get { return _variableName; }
                set { _variableName = value; }
            }
            public String VariableType
            {
                get { return _variableType; }
                set { _variableType = value; }
            }
            public String[] Constraints
            {
                get { return _constraints; }
                set { _constraints = value; }
            }
            public String[] Actions
            {
                get { return _actions; }
                set { _actions = value; }
            }

            public IInstitutionElement From
            {
                get { return _from; }
                set { _from = value; }
            }
            public IInstitutionElement To
            {
                get { return _to; }
                set { _to = value; }
            }
            public IEdge Parent
            {
                get { return _parent; }
                set { _parent = value; }
            }
            #endregion get/set

            /// <summary>
            /// Example: Name m1, particle inform, bound sender x with no role, unbound receiver y
            /// with role buyer gives "m1(inform) !x all -&gt; ?y buyer".
            /// </summary>
            public override string ToString()
            {
                // A message element without an id attribute leaves Name null, so such a definition
                // renders as an empty string.
                if (null == Name) return String.Empty;
                return String.Format("{0}({1}) {2}{3} {4} -> {5}{6} {7}", Name, IllocutionParticle,
                    SenderBound ? "!" : "?", SenderVariable, (null == SenderRole ? "all" : SenderRole.Name),
                    ReceiverBound ? "!" : "?", ReceiverVariable, (null == ReceiverRole ? "all" : ReceiverRole.Name));
            }
        }

        /// <summary>
        /// Value type, so it is copied on assignment, when added to Timeouts and when boxed into
        /// Edges. Changing a field of one copy does not change the others.
        /// </summary>
        public struct TimeoutDefinition : IConstrainedEdge
        {

            #region fields
            private String _name;
            private String _expression;

            private String[] _constraints;
            private String[] _actions;

            private IInstitutionElement _from;
            private IInstitutionElement _to;

            private IEdge _parent;
            #endregion fields

             #region get/set

            public String Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public String Expression
            {
                get { return _expression; }
                set { _expression = value; }
            }

            public String[] Constraints
            {
                get { return _constraints; }
                set { _constraints = value; }
            }
            public String[] Actions
            {
                get { return _actions; }
                set { _actions = value; }
            }
            public IInstitutionElement From
            {
                get { return _from; }
                set { _from = value; }
            }
            public IInstitutionElement To
            {
                get { return _to; }
                set { _to = value; }
            }
            public IEdge Parent
            {
                get { return _parent; }
                set { _parent = value; }
            }
            #endregion get/set

            public override string ToString()
            {
                // Example: Name t1 and Expression 30 give "t1(30)".
                return String.Format("{0}({1})", Name, Expression);
            }
        }

        public enum SceneArcType
        {
            Message=0, Illocution=1, Timeout=2
        }


        /// <summary>
        /// Throws if the id, sourceref or targetref attribute is missing, or if no state has the
        /// referenced name, because Attributes[...] then yields null and First finds no match.
        /// </summary>
        public SceneArc(XmlNode sceneArc, SceneProtocol protocol, ElectronicInstitution ei)
        {
            
            Name = sceneArc.Attributes["id"].Value;
            Protocol = protocol;

            // States are matched by name with First, so if two states share a name, the earlier
            // one in protocol.States is used.
            From = protocol.States.First(w=>w.Name == sceneArc.Attributes["sourceref"].Value);
            To = protocol.States.First(w=>w.Name == sceneArc.Attributes["targetref"].Value);

            XmlNodeList messageAction = sceneArc.SelectNodes("SceneMessageAction");
            if (messageAction != null)
            {
                this.Messages = new List<MessageDefinition>();
                foreach (XmlNode message in messageAction)
                {
                    // The endpoints are copied from the arc so that each message can also be
                    // walked as an edge on its own.
                    MessageDefinition messageDefinition = new MessageDefinition() {From = From, To = To, Parent = this};
                    if (message.Attributes["id"] != null)
                    {
                        messageDefinition.Name = message.Attributes["id"].Value;
                    }
                    XmlNodeList actions = message.SelectNodes("Action");
                    if (actions != null)
                    {
                        // The array length equals the number of Action children, and it is
                        // zero-length when there are none. Document order is kept.
                        messageDefinition.Actions = new String[actions.Count];
                        for (int i = 0; i < actions.Count; i++)
                        {
                            messageDefinition.Actions[i] = actions[i].InnerText;
                        }
                    }
                    XmlNodeList constraints = message.SelectNodes("Constraint");
                    if (constraints != null)
                    {
                        messageDefinition.Constraints = new String[constraints.Count];
                        for (int i = 0; i < constraints.Count; i++)
                        {
                            messageDefinition.Constraints[i] = constraints[i].InnerText;
                        }
                    }

                    // arc info
                    XmlNode illocution = message.FirstChild;
                    // The first child node of the message element is read as the illocution, so it
                    // has to be that element. Its particle attribute is required.
                    messageDefinition.IllocutionParticle = illocution.Attributes["particle"].Value;
                    int varType;
                    // varType is 0 for VariablePattern, 1 for BoundPattern and 2 for
                    // InstancePattern. Only 1 marks the sender as bound.
                    String variable = GetVariable(illocution, "Sender/AgentNamePattern", out varType);
                    // Trim('"') strips double quotes from both ends, so a quoted name such as "x"
                    // becomes x.
                    messageDefinition.SenderVariable = variable.Trim('"');
                    messageDefinition.SenderBound = (varType == 1);
                    variable = GetVariable(illocution, "Sender/AgentRolePattern", out varType);
                    variable = variable.Trim('"');
                    // The literal role pattern all leaves SenderRole null, which means any role.
                    if (variable != "all")
                    { 
                        // FirstOrDefault leaves SenderRole null when no institution role has this
                        // name, and ToString then also shows it as all.
                        messageDefinition.SenderRole = ei.Roles.Where(w=>w.Name == variable).FirstOrDefault();
                    }
                    variable = GetVariable(illocution, "Receiver/AgentNamePattern", out varType);
                    variable = variable.Trim('"');
                    messageDefinition.ReceiverVariable = variable;
                    messageDefinition.ReceiverBound = (varType == 1);
                    variable = GetVariable(illocution, "Receiver/AgentRolePattern", out varType);
                    variable = variable.Trim('"');
                    if (variable != "all")
                    {
                        // First throws InvalidOperationException when no role has this name, and
                        // the exception propagates out of the SceneProtocol constructor.
                        messageDefinition.ReceiverRole = ei.Roles.Where(w=>w.Name == variable).First();
                    }
                    
                    // Only the first element child of Content is examined, and its element name
                    // decides which group of content fields is filled.
                    XmlNode content = illocution.SelectSingleNode("Content/*");
                    if (content == null)
                    {
                        // Missing content is only logged. The message is still added, with no
                        // function or variable fields set.
                        Log.Warn("Arc '{0}' in scene protocol '{1}' contains no Content (message/variable)!", Name, protocol.Name);
                    }
                    else if (content.Name == "FunctionTypePattern")
                    {
                        messageDefinition.FunctionName = content.Attributes["name"].Value;
                        XmlNodeList arguments = content.SelectNodes("VariablePattern");
                        if (arguments != null && arguments.Count > 0)
                        {
                            messageDefinition.FunctionArguments = new List<String>();
                            foreach (XmlNode argument in arguments)
                            {
                                // Each VariablePattern argument must carry a name attribute, and
                                // argument order follows the document.
                                messageDefinition.FunctionArguments.Add(argument.Attributes["name"].Value);
                            }
                        }
                    }
                    else if (content.Name == "VariablePattern")
                    {
                        messageDefinition.VariableName = content.Attributes["name"].Value;
                        messageDefinition.VariableType = content.Attributes["type"].Value;
                    }
                    else
                    {
                        XmlNode node = illocution.SelectSingleNode("Content/*");
                        // An unknown content kind is logged, and the message is still added
                        // without content fields.
                        Log.Error("Content type '{0}' for arc '{1}' in scene protocol '{2}' is not implemented!", node.Name, Name, protocol.Name);
                    }

                    this.Messages.Add(messageDefinition);
                }
            }

            XmlNodeList timeouts = sceneArc.SelectNodes("SceneTimeOutAction");
            if (timeouts != null && timeouts.Count > 0)
            {
                Timeouts = new List<TimeoutDefinition>();
                foreach (var set in timeouts)
                {
                    XmlNode node = (XmlNode)set;
                    if (node != null)
                    {
                        // The id attribute is required, and Expression is the inner text of the
                        // timeout element's first child node.
                        TimeoutDefinition timeout = new TimeoutDefinition()
                        {
                            Name = node.Attributes["id"].Value, 
                            Expression = node.FirstChild.InnerText, 
                            From = From, 
                            To = To,
                            Parent = this
                        };

                        XmlNodeList actions = node.SelectNodes("Action");
                        // Actions and Constraints are set on this local copy before Add, because
                        // the list stores its own copy of the struct.
                        if (actions != null)
                        {
                            timeout.Actions = new String[actions.Count];
                            for (int i = 0; i < actions.Count; i++)
                            {
                                timeout.Actions[i] = actions[i].InnerText;
                            }
                        }
                        XmlNodeList constraints = node.SelectNodes("Constraint");
                        if (constraints != null)
                        {
                            timeout.Constraints = new String[constraints.Count];
                            for (int i = 0; i < constraints.Count; i++)
                            {
                                timeout.Constraints[i] = constraints[i].InnerText;
                            }
                        }

                        Timeouts.Add(timeout);
                    }
                }
            }

            // Messages go in before timeouts, so Edges holds every message in document order, then
            // every timeout. The null checks cover an arc that has no timeout elements.
            this.Edges = new List<IConstrainedEdge>();
            if (Messages != null)
            {
                foreach (var message in Messages)
                    Edges.Add(message);
            }
            if (Timeouts != null)
            {
                foreach (var timeout in Timeouts)
                    Edges.Add(timeout);
            }
        }

        /// <summary>
        /// Matches on FunctionName, not on the message id in Name, so only messages with
        /// FunctionTypePattern content can match. Returns false when Messages is null.
        /// </summary>
        public bool HasMessage(String messageName)
        {
            return (null != Messages && Messages.Any(w=>w.FunctionName == messageName));
        }

        /// <summary>
        /// Tries VariablePattern, then BoundPattern, then InstancePattern under path and returns
        /// from the first one found, with type set to 0, 1 or 2. A VariablePattern prefers its name
        /// attribute over variableName. An InstancePattern returns the inner text of its first
        /// child. Throws NotImplementedException when none of the three exists, or when a
        /// VariablePattern has neither attribute.
        /// </summary>
        private static String GetVariable(XmlNode action, String path, out Int32 type)
        {
            XmlNode node = action.SelectSingleNode(path + "/VariablePattern");
            if (node != null)
            {
                type = 0;
                if (node.Attributes["name"] != null)
                {
                    return node.Attributes["name"].Value;
                }
                else if (node.Attributes["variableName"] != null)
                {
                    return node.Attributes["variableName"].Value;
                }
                else
                {
                    throw new NotImplementedException("Unknown variable attribute name");
                }
            }
            
            node = action.SelectSingleNode(path + "/BoundPattern");
            if (node != null)
            {
                type = 1;
                return node.Attributes["variableName"].Value;
            }
            
            node = action.SelectSingleNode(path + "/InstancePattern");
            if (node != null)
            {
                type = 2;
                return node.FirstChild.InnerText;
            }
            
            throw new NotImplementedException("This type of variable pattern is not implemented!: ");
        }

        /// <summary>
        /// Example: an arc from state w0 to state w1 prints as "w0-&gt; w1".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}-> {1}", From.Name, To.Name);
        }
    }
}
