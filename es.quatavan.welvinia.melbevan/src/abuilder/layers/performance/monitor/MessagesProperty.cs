/*
 * Tree leaf that counts one agent's messages and shows them as "said/received/failed". The counts
 * change in two ways: setValue overwrites all three, and addEvent adds one for each matching
 * monitor event. Either way the text is then rebuilt and passed to the base leaf's setValue, so
 * the shown value follows the fields. The base class also receives every event before it is
 * counted.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.lang;
using javax.swing;
using javax.swing.tree;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor
{
	[Serializable]
	public class MessagesProperty : AgentMonitorTreeLeaf
	{
		public const string DESCRIPTION = "MESSAGES";

		/// <summary>
		/// Compared with a said message's sender name to tell sent messages from received ones.
		/// </summary>
		protected internal string agentName = null;

		protected internal int said = 0;

		protected internal int received = 0;

		protected internal int failed = 0;

		[LineNumberTable(new byte[]
		{
			59,
			109,
			103,
			103,
			103,
			103,
			108
		})]
		public MessagesProperty(string agentName)
			: base("MESSAGES")
		{
			this.agentName = agentName;
			this.said = 0;
			this.received = 0;
			this.failed = 0;
			// Sets the value at once, so a new leaf shows "0/0/0" and not an empty value.
			base.setValue(this.createRepresentation());
		}

		[LineNumberTable(new byte[]
		{
			75,
			103,
			103,
			103,
			108
		})]
		public virtual void setValue(int said, int received, int failed)
		{
			// Replaces the counts rather than adding to them, so a later addEvent counts on from
			// these numbers.
			this.said = said;
			this.received = received;
			this.failed = failed;
			base.setValue(this.createRepresentation());
		}

		[LineNumberTable(135)]
		protected internal virtual string createRepresentation()
		{
			string text = "";
			text = new StringBuilder().append(text).append(this.said).toString();
			text = new StringBuilder().append(text).append("/").toString();
			text = new StringBuilder().append(text).append(this.received).toString();
			text = new StringBuilder().append(text).append("/").toString();
			// Example: said 3, received 5 and failed 1 give "3/5/1".
			return new StringBuilder().append(text).append(this.failed).toString();
		}

		[LineNumberTable(new byte[]
		{
			92,
			103,
			104,
			103,
			159,
			6,
			144,
			142,
			106,
			142,
			108
		})]
		public override void addEvent(MonitorEvent monitorEvent)
		{
			base.addEvent(monitorEvent);
			if (monitorEvent is SaidMessageEvent)
			{
				SaidMessageEvent saidMessageEvent = (SaidMessageEvent)monitorEvent;
				// A said message counts as said only when its sender's name equals agentName;
				// every other said message, including all of them when agentName is null, counts
				// as received.
				if (this.agentName != null && this.agentName.Equals(saidMessageEvent.getMessage().getSender().getName()))
				{
					this.said++;
				}
				else
				{
					this.received++;
				}
			}
			else if (monitorEvent is SayMessageFailedEvent)
			{
				// Events of any other type reach the base leaf but leave all three counters
				// unchanged.
				this.failed++;
			}
			// Runs for every event, even one that changed no counter, so the value is always
			// rebuilt.
			base.setValue(this.createRepresentation());
		}

		[LineNumberTable(new byte[]
		{
			112,
			103,
			149
		})]
		public override void render(DefaultTreeCellRenderer renderer)
		{
			base.render(renderer);
			// The base render runs first and the icon is set after it, so this icon is the one
			// shown.
			renderer.setIcon(ImageResource.getInstance().getImageIcon(ImageResource.MESSAGE_SAID));
		}

		[HideFromJava]
		protected MessagesProperty(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
