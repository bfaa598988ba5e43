/*
 * Turns an incoming monitor message into the most specific AmeliEvent subclass, whether it arrives
 * as an XML document or as a monitor event object. Both overloads build a type name in this
 * namespace from the message's own name and create that type through its matching constructor.
 * They fall back to a plain AmeliEvent when no such type exists or its construction fails.
 */
using System;
using SLog;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;
using System.Xml;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public static class AmeliEventFactory
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        #region From XmlDocument

        public static AmeliEvent Create(XmlDocument doc)
        {
            // The type name has no assembly qualifier, so only this assembly and mscorlib are
            // searched; for example, root element "SaidMessageEvent" resolves to
            // Zalmetro.ConnectionServer.AmeliEvents.SaidMessageEvent.
            var eventType = Type.GetType("Zalmetro.ConnectionServer.AmeliEvents." + doc.DocumentElement.Name);
            if (eventType != null)
            {
                try
                {
                    return (AmeliEvent)Activator.CreateInstance(eventType, doc);
                }
                catch (Exception ex)
                {
                    Log.ErrorException(ex, "Error creating instance of '{0}'", eventType);
                }
            }

            return new AmeliEvent(doc);
        }

        #endregion

        #region From ameli events

        public static AmeliEvent Create(java.MonitorEvent ev)
        {
            // Uses the runtime class name of the monitor event, so a java SaidMessageEvent maps to
            // the C# class with the same simple name.
            var eventType = Type.GetType("Zalmetro.ConnectionServer.AmeliEvents." + ev.GetType().Name);
            if (eventType != null)
            {
                try
                {
                    return (AmeliEvent)Activator.CreateInstance(eventType, ev);
                }
                catch (Exception ex)
                {
                    Log.ErrorException(ex, "Error creating instance of '{0}'", eventType);
                }
            }

            return new AmeliEvent(ev);
        }

        #endregion
    }
}
