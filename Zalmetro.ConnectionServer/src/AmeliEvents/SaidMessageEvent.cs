/*
 * Delivers a spoken scene message to the agents it addresses and then moves the scene to the state
 * named by the message. Receiver "all" fans out to every agent in the conversation except the
 * sender, narrowed to ReceiverRole unless that is also "all". Any other Receiver is looked up
 * directly in the agent table.
 */
using SLog;
using Zalmetro.Ei;
using System.Xml;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class SaidMessageEvent : SceneMessageEvent
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        #region Constructors

        // From XML
        public SaidMessageEvent(XmlDocument doc)
            : base(doc)
        {
        }

        // From Ameli
        public SaidMessageEvent(java.MonitorEvent evt)
            : base(evt)
        {
        }

        #endregion

        public override bool Play()
        {
            // Example: Receiver "all" with ReceiverRole "buyer" reaches the other agents holding
            // that role in the scene; with ReceiverRole "all", every other agent in the scene
            // receives it.
            if (Receiver == "all")
            {
                if (ReceiverRole == "all")
                {
                    var ags = CausalConnectionServer.GetAgentInSceneButOne(ConvId.Name, Sender);
                    if (ags != null)
                    {
                        foreach (var ag in ags)
                        {
                            ag.MessageReceived(this);
                        }
                    }
                }
                else
                {
                    var ags = CausalConnectionServer.GetAgentWithRoleInSceneButOne(ConvId.Name, ReceiverRole, Sender);
                    if (ags != null)
                    {
                        foreach (var ag in ags)
                        {
                            ag.MessageReceived(this);
                        }
                    }
                }
            }
            else
            {
                // Notice `to` property of the 'said' event is an id not name!
                if (CausalConnectionServer.Agents.ContainsKey(Receiver))
                {
                    CausalConnectionServer.Agents[Receiver].MessageReceived(this);
                }
                else
                {
                    // An unknown receiver is only logged, and Play still goes on to update the
                    // scene state.
                    Log.Warn("Could not deliver message to '{0}'", Receiver);
                }
            }

            // The scene state advances whether or not anything was delivered; Institution is
            // looked up in EiStates, which StartedEInstitutionEvent fills in.
            var eiState = CausalConnectionServer.EiStates[Institution];
            var sceneState = eiState.GetSceneState(ConvId);
            sceneState.CurrentState = sceneState.Scene.GetState(CurrentState);
            Log.Info("Scene '{0}' changed state to '{1}'", sceneState.Scene.Name, sceneState.CurrentState.Name);

            return true;
        }

        public override string DisplayMessage
        {
            get { return string.Format("Agent '{0}' said message '{1}' to '{2}' with role '{3}'", Sender, FunctionName, Receiver, ReceiverRole); }
        }

    }
}
