/*
 * Movement event with several destinations. Both constructors fill Ways with one string per
 * destination, in the order the message lists them, and DisplayMessage reports only their count.
 * SynchronizedMovementEvent uses the length of Ways to decide how many states to clone.
 */
using System.Xml;
using java = es.quatavan.welvinia.melbevan.ameli.monitors;

namespace Zalmetro.ConnectionServer.AmeliEvents
{
    public class MultipleMovementEvent : MovementEvent
    {
        #region Properties

        public string[] Ways { get; private set; }

        #endregion

        #region Constructors

        // From XML

        public MultipleMovementEvent(XmlDocument doc)
            : base(doc)
        {
            // The path takes every child of "ways" under whatever root element the message has, so
            // subclasses parse the same layout; each entry keeps its inner markup, not only its
            // text.
            var ways = doc.SelectNodes("/*/ways/*");
            Ways = new string[ways.Count];
            for (int i = 0; i < ways.Count; i++)
            {
                Ways[i] = ways[i].InnerXml;
            }
        }

        // From Ameli

        public MultipleMovementEvent(java.MonitorEvent evt)
            : base(evt)
        {
            var ev = (java.events.MultipleMovementEvent)evt;
            Ways = new string[ev.getWays().Length];
            for (int i = 0; i < ev.getWays().Length; i++)
            {
                Ways[i] = ev.getWays()[i].toString();
            }
        }

        #endregion
        
        #region AmeliEvent Members

        public override string DisplayMessage
        {
            get { return string.Format("Agent '{0}' performed movement to '{1}' destination(s)", Sender, Ways.Length); }
        }

        #endregion
    }
}
