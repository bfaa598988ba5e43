/*
 * Replays conversation-level events onto the institution state held in
 * CausalConnectionServer.EiStates, which is keyed by institution. FinishedSceneEvent removes the
 * scene's state from its institution and from the running scene list, and
 * ChangedConversationPropertyValueEvent writes a property on the conversation. Both set Subject
 * before changing state, so script lines can match on it.
 */
using System;
using System.Collections.Generic;
using SLog;
using Zalmetro.Ei.Types;

using Zalmetro.Ei;
using System.Xml;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class FinishedSceneEvent : ConversationEvent
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        public FinishedSceneEvent(XmlDocument doc)
            : base(doc)
        {
        }
        public FinishedSceneEvent(es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent evt)
            : base(evt)
        {
        }

        public override bool Play()
        {
            Subject = ConvId.Name;

            // When the institution has no state, the event is logged and skipped, and false is
            // returned without touching any scene list.
            if (!CausalConnectionServer.EiStates.ContainsKey(Institution))
            {
                Log.Warn("Cannont execute event '{0}' as institution '{1}' is turned off.", GetType().Name, Institution);
                return false;
            }
            ElectronicInstitutionState eiState = CausalConnectionServer.EiStates[Institution];
            // The removed scene state is reused to drop the same object from RunningScenes, which
            // keeps the two collections in step.
            SceneState sceneState = eiState.RemoveSceneState(ConvId);

            CausalConnectionServer.RunningScenes.Remove(sceneState);

            return true;
        }

        public override string DisplayMessage
        {
            get { return String.Format("Scene '{0}' finished", ConvId.Name); }
        }
    }

    public class ChangedConversationPropertyValueEvent : ConversationEvent
    {
        public string PropertyName { get; private set; }
        public IEiType PropertyValue { get; private set; }

        public ChangedConversationPropertyValueEvent(XmlDocument doc)
            : base(doc)
        {
            PropertyName = MessageExternal.SelectSingleNode("/ChangedConversationPropertyValueEvent/propertyName").InnerText;
            // The value defaults to NullInstance, so a message without propertyValue still yields
            // a non-null value.
            PropertyValue = new NullInstance();
            if (MessageExternal.SelectSingleNode("/ChangedConversationPropertyValueEvent/propertyValue") != null)
            {
                PropertyValue = EiTypeFactory.CreateType(MessageExternal.SelectSingleNode("/ChangedConversationPropertyValueEvent/propertyValue").FirstChild);
            }
        }
        public ChangedConversationPropertyValueEvent(es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent evt)
            : base(evt)
        {
            es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedConversationPropertyValueEvent e = 
                (es.quatavan.welvinia.melbevan.ameli.monitors.events.ChangedConversationPropertyValueEvent)evt;
            PropertyName = e.getPropertyName();
            PropertyValue = EiTypeFactory.CreateType(e.getPropertyValue());
        }
        public override bool Play()
        {
            Subject = PropertyName;
            // The change is applied to the conversation identified by ConvId within this
            // institution's state.
            ElectronicInstitutionState eiState = CausalConnectionServer.EiStates[Institution];
            eiState.ChangeState(ConvId, PropertyName, PropertyValue);
            return true;
        }
        public override string DisplayMessage
        {
            get { return String.Format("Property '{0}' changed to '{1}'", PropertyName, PropertyValue); }
        }
    }
}
