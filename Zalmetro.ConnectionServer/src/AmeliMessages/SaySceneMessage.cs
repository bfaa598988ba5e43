/*
 * Sends one utterance inside the agent's current scene. The constructor fills the routing
 * arguments: position, scene protocol, current protocol state, illocution particle, sender and
 * receiver. Document builds the message content on each read from the arc's first message and from
 * agent properties named after its function and arguments. The result is a content element holding
 * a FunctionInstance named after the function, which contains either a ListInstance with each
 * argument's value or a NullInstance.
 */
using System;
using System.Xml;
using SLog;
using Zalmetro.Ei;
using Zalmetro.Ei.Types;

namespace Zalmetro.ConnectionServer.AmeliMessages {
    /// <summary>
    ///     Sends the specified event/message in the specified scene
    /// </summary>
    public class SaySceneMessage : MessageBase {
		private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private const string PositiveResponseValue = "SaidMessageEvent";
        private const string NegativeResponseValue = "SayMessageFailedEvent";
        private const string MessageName = "SaySceneMessage";
        private const string TransfomId = "SaySceneMessage";

        public override string TransformationId { get { return TransfomId; } }
        public override string PositiveResponse { get { return PositiveResponseValue; } }
        public override string NegativeResponse { get { return NegativeResponseValue; } }

        private EiAgentState _state;
        private string _alias;
        public override XmlDocument Document {
            get {
                // Only the first message is rendered; the arc must hold at least one, since index
                // zero is read unconditionally.
                if(Arc.Messages.Count > 1) {
                    Log.Warn("Arc has mor than one message ... executing first one!");
                }

                var message = Arc.Messages[0];

                var doc = new XmlDocument();

                var node = doc.AppendChild(doc.CreateElement("content"));
                node = node.AppendChild(doc.CreateElement("FunctionInstance"));
                XmlAttribute att;

                att = node.Attributes.Append(doc.CreateAttribute("name"));
                att.Value = message.FunctionName;

                if (message.FunctionArguments != null && message.FunctionArguments.Count > 0) {
                    // From here node points at ListInstance, so each GetXml call below appends its
                    // value inside it, in argument order.
                    node = node.AppendChild(doc.CreateElement("ListInstance"));

                    var function = _state.ElectronicInstitution.OntologyFunctions.Find(w => w.Name == message.FunctionName);

                    for (var i = 0; i < message.FunctionArguments.Count; i++) {
                        // Example: function bid with argument price gives the property path
                        // bid.price, which the agent state must hold.
                        var propertyPath = message.FunctionName + "." + message.FunctionArguments[i];
                        if(!_state.HasProperty(propertyPath)) {
                            Log.Error("Cannot send message '{0}'. Agent does not have property '{1}'", message.Name, propertyPath);
                            // Returning null rather than a partial document leaves the caller with
                            // no content whenever any argument is missing.
                            return null;
                        }
                        _state.GetProperty(propertyPath).Value.GetXml(node);
                    }
                }
                else {
                    node.AppendChild(doc.CreateElement("NullInstance"));
                }

                return doc;
            }
            set { }
        }

        public SceneArc Arc { get; private set; }

        public SaySceneMessage(EiAgentState state, SceneArc.MessageDefinition message) {
            _state = state;
            _alias = state.Scene.SceneProtocol.Name + "." + message.FunctionName;
            Institution = state.ElectronicInstitution.Name;
            Arc = (SceneArc) message.Parent;
            Name = MessageName;
            var sceneState = state.EiState.GetSceneState(state.PsPosition);
            AddArgument("psId", state.ElectronicInstitution.MainPs.Name);
            AddArgument("source", state.PsPosition.Name);
            AddArgument("sourceId", state.PsPosition.Id);
            AddArgument("sourceType", state.Scene.SceneProtocol.Name);
            AddArgument("state", state.SceneState.CurrentState.Name);
            AddArgument("particle", message.IllocutionParticle);
            AddArgument("senderName", state.Agent.Name);
            AddArgument("senderRole", state.CurrentRole.Name);
            
            // The literal variable all addresses every participant and skips the scene variable
            // lookup.
            if (message.ReceiverVariable == "all") {
                AddArgument("receiverName", "all");
            }
            else {
                // Leading and trailing ! and ? are trimmed before the lookup, so ?buyer and !buyer
                // both read the scene variable buyer.
                var receiverVariable = sceneState.Variables[message.ReceiverVariable.Trim('!', '?')];
                // A missing variable or one that is not an Instance aborts construction; only an
                // Instance's Value can be sent as receiverName.
                if (receiverVariable == null) {
                    throw new Exception(String.Format("Variable '{0}' in '{1}'' was not found", message.ReceiverVariable, message.Name));
                }
                if (!(receiverVariable  is Instance)) {
                    throw new NotImplementedException(String.Format("Variable type of '{0}' in '{1}'' was not found", message.ReceiverVariable, message.Name));    
                }
                AddArgument("receiverName", ((Instance) receiverVariable).Value);
            }
            
            // Without a receiver role the message is addressed to role all.
            if (message.ReceiverRole == null) {
                AddArgument("receiverRole", "all");    
            }
            else {
                AddArgument("receiverRole", message.ReceiverRole.Name);
            }
        }
    }
}
