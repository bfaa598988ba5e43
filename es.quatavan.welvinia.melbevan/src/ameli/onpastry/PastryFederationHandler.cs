/*
 * Tracks one federation's requests to enter or leave the root and routes the federation's incoming
 * messages and monitor events. The shared state is a sequence counter and two synchronized lists.
 * enterInRoot and exitInRoot each raise the counter and record the new number in waitingResults,
 * and removeWaitingResult later takes a number back out. deliverToMonitors hands agent entered and
 * exited federation events to the federation itself and sends every other event to the base
 * handler. deliver tests a message against four message types and passes any other message to the
 * base handler.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace es.quatavan.welvinia.melbevan.ameli.onpastry
{
    [Signature("Les/quatavan/welvinia/melbevan/ameli/onpastry/AbstractElementHandler<Les/quatavan/welvinia/melbevan/ameli/onpastry/PastryFederation;>;")]
    public class PastryFederationHandler : AbstractElementHandler
    {
        /// <summary>
        /// Starts at 0 and is read and written only through the volatile helpers. Each enterInRoot
        /// or exitInRoot call raises it by one, so the first request gets number 1.
        /// </summary>
        public long sequence;

        /// <summary>
        /// Holds the sequence numbers of requests that are still outstanding. Each entry is a boxed
        /// Long that one of the root calls adds and removeWaitingResult removes.
        /// </summary>
        [Signature("Ljava/util/List<Ljava/lang/Long;>;")]
        protected internal volatile java.util.List waitingResults;

        /// <summary>
        /// Declared to hold TopicMessage items. The constructor creates it as an empty synchronized
        /// list.
        /// </summary>
        [Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/onpastry/message/TopicMessage;>;")]
        protected internal volatile java.util.List resultsToProcess;

        [LineNumberTable(new byte[]
            {
                52, 138, 111, 119,
                183
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PastryFederationHandler(PastryFederation federation, PastryManager manager) :
            base(federation, manager)
        {
            // Setting the counter to zero makes the first numbered request 1.
            ByteCodeHelper.VolatileWrite(ref this.sequence, 0L);
            this.waitingResults = java.util.Collections.synchronizedList(new java.util.ArrayList());
            // The barrier after each list assignment orders the new reference ahead of later
            // memory operations, so other threads do not see the field unset.
            System.Threading.Thread.MemoryBarrier();
            this.resultsToProcess = java.util.Collections.synchronizedList(new java.util.ArrayList());
            System.Threading.Thread.MemoryBarrier();
        }

        [LineNumberTable(new byte[]
            {
                160, 65, 123, 113,
                111
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool enterInRoot(string agent)
        {
            // The value stored is the one read back after the write. For example, a counter at 4
            // becomes 5, and 5 is what goes into the waiting list.
            long next = ByteCodeHelper.VolatileRead(ref this.sequence) + 1L;
            ByteCodeHelper.VolatileWrite(ref this.sequence, next);
            java.lang.Long current = java.lang.Long.valueOf(ByteCodeHelper.VolatileRead(ref this.sequence));
            // The number is recorded so that removeWaitingResult can later find it and remove it.
            this.waitingResults.add(current);
            PastryManager manager = this.manager;
            this.getRootId();
            throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.EnterAgentMessage");
        }

        [LineNumberTable(new byte[]
            {
                160, 134, 123, 113,
                111
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool exitInRoot(string agent)
        {
            // This method shares the counter and the waiting list with enterInRoot, so enter and
            // exit requests draw their numbers from one sequence.
            long next = ByteCodeHelper.VolatileRead(ref this.sequence) + 1L;
            ByteCodeHelper.VolatileWrite(ref this.sequence, next);
            java.lang.Long current = java.lang.Long.valueOf(ByteCodeHelper.VolatileRead(ref this.sequence));
            this.waitingResults.add(current);
            PastryManager manager = this.manager;
            this.getRootId();
            throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.ExitAgentMessage");
        }

        [LineNumberTable(new byte[]
            {
                98, 143, 110, 147,
                121, 132, 255, 22,
                59, 244, 74, 181
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual java.lang.Long removeWaitingResult(long sequence)
        {
            // Locking the list keeps the size check, each get and the final remove together as one
            // step, so an index cannot shift part way through the scan.
            java.util.List waitingResults = this.waitingResults;
            lock (waitingResults)
            {
                int n = this.waitingResults.size();
                for (int i = 0; i < n; i++)
                {
                    // Entries are compared by their long value, not by reference. The loop returns
                    // at the first match, so if the number appears twice only its first occurrence
                    // is removed.
                    if (sequence == ((java.lang.Long) this.waitingResults.get(i)).longValue())
                    {
                        return (java.lang.Long) this.waitingResults.remove(i);
                    }
                }
            }
            // Returns null when the number is not in the list, for example when it was already
            // removed.
            return null;
        }

        [LineNumberTable(new byte[]
            {
                76, 136, 198
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override string buildTopicRegisterName()
        {
            // When no federation element is attached, the topic name falls back to an empty string
            // instead of calling getFullName.
            if ((object) this.element == null)
            {
                return "";
            }
            return ((PastryFederation) (object) this.element).getFullName();
        }

        [LineNumberTable(new byte[]
            {
                159, 63, 148, 136,
                191, 4, 136, 255,
                4, 69, 170
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void deliverToMonitors(object from, es.quatavan.welvinia.melbevan.ameli.monitors.MonitorEvent @event)
        {
            // The cast result is discarded, so this line only checks that from has the
            // rice.p2p.commonapi.Id type.
            ByteCodeHelper.DynamicCast(from, typeof(PastryFederationHandler).TypeHandle, "rice.p2p.commonapi.Id");
            // These two event types are passed to the federation, along with the event's own
            // timestamp and agent, rather than to the base handler.
            if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent)
            {
                PastryFederation federation = (PastryFederation) (object) this.element;
                es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent enteredAgentFederationEvent = (es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredAgentFederationEvent) @event;
                federation.informEnteredInRoot(@event.getTimeStamp(), enteredAgentFederationEvent.getAgent());
            }
            else if (@event is es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentFederationEvent)
            {
                PastryFederation federation = (PastryFederation) (object) this.element;
                es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentFederationEvent exitedAgentFederationEvent = (es.quatavan.welvinia.melbevan.ameli.monitors.events.ExitedAgentFederationEvent) @event;
                federation.informExitedInRoot(@event.getTimeStamp(), exitedAgentFederationEvent.getAgent());
            }
            else
            {
                // Every other event type goes through the base handler.
                base.deliverToMonitors(from, @event);
            }
        }

        [LineNumberTable(new byte[]
            {
                159, 56, 84, 146,
                113, 255, 10, 70,
                113, 255, 0, 86,
                113, 255, 10, 70,
                113, 237, 86, 167
            })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void deliver(object message)
        {
            // The cast result is discarded, so this line only checks that the message has the
            // TopicMessage type.
            ByteCodeHelper.DynamicCast(message, typeof(PastryFederationHandler).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.message.TopicMessage");
            // The types are tested in this order: enter, enter result, exit, exit result.
            if (ByteCodeHelper.DynamicInstanceOf(message, typeof(PastryFederationHandler).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.message.EnterAgentMessage"))
            {
                object enterAgentMessage = ByteCodeHelper.DynamicCast(message, typeof(PastryFederationHandler).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.message.EnterAgentMessage");
                PastryFederation federation = (PastryFederation) (object) this.element;
                throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.EnterAgentMessage");
            }
            if (ByteCodeHelper.DynamicInstanceOf(message, typeof(PastryFederationHandler).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.message.EnterAgentResultMessage"))
            {
                object enterAgentResultMessage = ByteCodeHelper.DynamicCast(message, typeof(PastryFederationHandler).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.message.EnterAgentResultMessage");
                throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.EnterAgentResultMessage");
            }
            if (ByteCodeHelper.DynamicInstanceOf(message, typeof(PastryFederationHandler).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.message.ExitAgentMessage"))
            {
                object exitAgentMessage = ByteCodeHelper.DynamicCast(message, typeof(PastryFederationHandler).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.message.ExitAgentMessage");
                PastryFederation federation = (PastryFederation) (object) this.element;
                throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.ExitAgentMessage");
            }
            if (ByteCodeHelper.DynamicInstanceOf(message, typeof(PastryFederationHandler).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.message.ExitAgentResultMessage"))
            {
                object exitAgentResultMessage = ByteCodeHelper.DynamicCast(message, typeof(PastryFederationHandler).TypeHandle, "es.quatavan.welvinia.melbevan.ameli.onpastry.message.ExitAgentResultMessage");
                throw new java.lang.NoClassDefFoundError("es.quatavan.welvinia.melbevan.ameli.onpastry.message.ExitAgentResultMessage");
            }
            // A message of none of the four tested types reaches the base handler here.
            base.deliver(message);
        }
    }
}
