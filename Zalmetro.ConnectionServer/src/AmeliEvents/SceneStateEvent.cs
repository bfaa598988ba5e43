/*
 * Wraps a scene-state conversation event, read either from an XML document or from a monitor event
 * object, and exposes the scene's current state. When played, StartedSceneEvent registers a new
 * scene state in the owning institution's state and adds it to the server's list of running
 * scenes.
 */
using System;
using System.Xml;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using SLog;
using Zalmetro.Ei;
using static Zalmetro.Ei.SceneArc;
using Zalmetro.Ei.Types;
using LogLevel = SLog.LogLevel;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class SceneStateEvent : ConversationEvent
    {
        public string CurrentState { get; private set; }


        public SceneStateEvent(XmlDocument doc) : base(doc)
        {
            // The XPath "//state" searches the whole document and takes the first match. If there
            // is none, CurrentState stays null.
            if (doc.DocumentElement.SelectSingleNode("//state") != null) {
                CurrentState = doc.DocumentElement.SelectSingleNode("//state").InnerText;
            }
        }

        public SceneStateEvent(MonitorEvent evt)
            : base(evt)
        {
            // The monitor event must be the library's SceneStateEvent type, or this cast throws
            // InvalidCastException.
            CurrentState = ((es.quatavan.welvinia.melbevan.ameli.monitors.events.SceneStateEvent)evt).getState();
        }
    }


    public class StartedSceneEvent : SceneStateEvent
    {
        public StartedSceneEvent(XmlDocument doc) : base(doc)
        {
        }

        public StartedSceneEvent(MonitorEvent evt)
            : base(evt)
        {
        }

        public override bool Play()
        {
            Subject = ConvId.Name;
            // Institution must already be a key in EiStates, otherwise the indexer throws before
            // any scene state is added.
            var eiState = CausalConnectionServer.EiStates[Institution];
            var sceneState = eiState.AddSceneState(ConvId, CurrentState);
            CausalConnectionServer.RunningScenes.Add(sceneState);
            return true;
        }

        public override string DisplayMessage {
            get { return String.Format("Scene '{0}' started", ConvId.Name); }
        }
    }
}
