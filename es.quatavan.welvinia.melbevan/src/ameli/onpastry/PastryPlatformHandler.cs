/*
 * Routes platform-level agent entry and exit between this node and the Pastry root, and hands
 * platform events to the local PastryPlatform. enterInRoot and exitInRoot each record a new
 * sequence number in waitingResults, and removeWaitingResult takes a matching number back out.
 * deliverToMonitors handles the two platform entry and exit events itself and passes every other
 * event to the base handler. deliver checks incoming topic messages against the four agent enter
 * and exit message types and passes any other message to the base class.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.ameli.onpastry.message;
namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
	public class PastryPlatformHandler : AbstractElementHandler
	{
		/// <summary>
		/// Counter for request numbers, starting at 0; each call pre-increments it before use, so
		/// the first recorded value is 1.
		/// </summary>
		public long sequence;
		/// <summary>
		/// Holds boxed sequence numbers in insertion order; duplicates are not filtered on add.
		/// </summary>
		protected internal volatile java.util.List waitingResults;
		protected internal volatile java.util.List resultsToProcess;

		public PastryPlatformHandler(PastryPlatform platform, PastryManager manager) : base(platform, manager)
		{
			this.sequence = 0L;
			this.waitingResults = java.util.Collections.synchronizedList(new java.util.ArrayList());
			Thread.MemoryBarrier();
			this.resultsToProcess = java.util.Collections.synchronizedList(new java.util.ArrayList());
			Thread.MemoryBarrier();
		}

		public virtual bool enterInRoot(string agent)
		{
			// Pre-increment: with sequence at 0 this stores 1 and leaves the field at 1.
			this.waitingResults.add(java.lang.Long.valueOf(this.sequence += 1L));
			((PastryManager)this.manager).getRootId();
			throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.EnterAgentMessage");
		}

		public virtual bool exitInRoot(string agent)
		{
			this.waitingResults.add(java.lang.Long.valueOf(this.sequence += 1L));
			((PastryManager)this.manager).getRootId();
			throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.ExitAgentMessage");
		}

		/// <summary>
		/// Scans in list order and removes only the first entry equal to sequence, returning the
		/// removed boxed value, or null when no entry matches.
		/// </summary>
		protected internal virtual java.lang.Long removeWaitingResult(long sequence)
		{
			// The lock spans the whole size/get/remove scan so that index i still names the same
			// element when remove(i) runs, as long as writers also lock on this list.
			lock (this.waitingResults)
			{
				int size = this.waitingResults.size();
				for (int i = 0; i < size; i++)
				{
					long num = ((java.lang.Long)this.waitingResults.get(i)).longValue();
					if (sequence == num)
					{
						return (java.lang.Long)this.waitingResults.remove(i);
					}
				}
			}
			return null;
		}

		public override void deliverToMonitors(object from, MonitorEvent @event)
		{
			// The cast runs before any type test, so a sender that is not a Pastry Id fails even
			// for the entry and exit events that never use it.
			rice.p2p.commonapi.Id id = (rice.p2p.commonapi.Id)from;
			// Entry and exit events are consumed here with their timestamp and agent and are not
			// passed on to the base monitors.
			if (@event is EnteredAgentPlatformEvent)
			{
				((PastryPlatform)this.element).informEnteredInRoot(@event.getTimeStamp(), ((EnteredAgentPlatformEvent)@event).getAgent());
				return;
			}
			if (@event is ExitedAgentPlatformEvent)
			{
				((PastryPlatform)this.element).informExitedInRoot(@event.getTimeStamp(), ((ExitedAgentPlatformEvent)@event).getAgent());
				return;
			}
			base.deliverToMonitors(id, @event);
		}

		public override void deliver(object message)
		{
			// Every message must be a TopicMessage or this cast throws before any dispatch.
			TopicMessage topicMessage = (TopicMessage)message;
			if (message is EnterAgentMessage)
			{
				throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.EnterAgentMessage");
			}
			if (message is EnterAgentResultMessage)
			{
				throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.EnterAgentResultMessage");
			}
			if (message is ExitAgentMessage)
			{
				throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.ExitAgentMessage");
			}
			if (message is ExitAgentResultMessage)
			{
				throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.ExitAgentResultMessage");
			}
			base.deliver(message);
		}
	}
}
