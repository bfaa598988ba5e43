/*
 * Builds an event queue that first hands each offered event to registered listeners and stores it
 * in the inherited queue only when none of them accepts it. There are two kinds of listener. Plain
 * listeners are informed of every event. Filtered listeners are kept as [listener, filter] pairs
 * and are informed only when their filter accepts the event. Dispatch copies each list under its
 * lock and makes the callbacks after releasing it. Adding a listener wakes threads waiting on the
 * inherited events monitor, and equality and hashing take both lists into account in order.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.common.events;
using java.util;
using java.lang;
using org.apache.log4j;
namespace es.quatavan.welvinia.melbevan.common.events
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.common.events.MELBEVANEventListenerQueue"
	})]
	public class DefaultMELBEVANEventListenerQueue : DefaultMELBEVANEventQueue, MELBEVANEventListenerQueue, MELBEVANEventQueue
	{
		// Plain listeners. Single calls on the synchronized wrapper are atomic, but multi-step
		// reads and iteration below lock the list itself, which is the wrapper's own mutex.
		protected internal List listeners;
		// Each entry is an object[2] holding the listener at index 0 and its filter at index 1.
		// Adding does not check for duplicates.
		protected internal List filteredListeners;
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			83,
			105,
			113,
			145
		})]
		public DefaultMELBEVANEventListenerQueue(int maxCapacity) : base(maxCapacity)
		{
			// Both lists start with zero capacity and grow as listeners are added.
			this.listeners = Collections.synchronizedList(new ArrayList(0));
			this.filteredListeners = Collections.synchronizedList(new ArrayList(0));
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160,
			68,
			131,
			194,
			177
		})]
		public virtual bool equalsListeners(MELBEVANEventListenerQueue queue)
		{
			bool result;
			if (queue == null)
			{
				result = false;
			}
			else
			{
				// The other queue's array is wrapped in a new ArrayList so List.equals can compare
				// element by element in order. The same listeners registered in a different order
				// make the queues unequal.
				ArrayList comparer = new ArrayList(Arrays.asList(queue.getMELBEVANEventListeners()));
				result = Object.instancehelper_equals(this.listeners, comparer);
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160,
			93,
			131,
			194,
			141,
			135,
			99,
			142,
			239,
			85,
			237,
			48,
			231,
			80,
			238,
			50,
			153,
			223,
			3,
			243,
			72,
			240,
			48,
			234,
			80,
			236,
			61,
			169
		})]
		public virtual bool equalsFilteredListeners(MELBEVANEventListenerQueue queue)
		{
			bool result;
			if (queue == null)
			{
				result = false;
			}
			else
			{
				lock (this.filteredListeners)
				{
					// The other queue's snapshot comes from its own getter, so only this queue's
					// list is locked here.
					object[][] other = queue.getFilteredMELBEVANEventListeners();
					int size = other.Length;
					// A size mismatch settles the answer without comparing any pairs.
					if (size != this.filteredListeners.size())
					{
						result = false;
					}
					else
					{
						result = true;
						for (int i = 0; i < size; i++)
						{
							object[] pair = (object[])this.filteredListeners.@get(i);
							// Pairs are matched by position, comparing the listener and then the
							// filter with equals.
							if (!Object.instancehelper_equals(pair[0], other[i][0]) || !Object.instancehelper_equals(pair[1], other[i][1]))
							{
								result = false;
								break;
							}
						}
					}
				}
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			72,
			139
		})]
		public DefaultMELBEVANEventListenerQueue() : this(2147483647)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			104,
			132,
			130,
			209,
			103,
			247,
			69
		})]
		public override bool equals(object @object)
		{
			// Identity short-circuits first. Otherwise the other object must implement the
			// listener-queue interface and match the inherited queue state, then the plain
			// listeners, then the filtered pairs.
			return this == @object || (@object is MELBEVANEventListenerQueue && base.equals(@object) && this.equalsListeners((MELBEVANEventListenerQueue)@object) && this.equalsFilteredListeners((MELBEVANEventListenerQueue)@object));
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160,
			143,
			135,
			101,
			142,
			101,
			141,
			108,
			134,
			120,
			101,
			108,
			101,
			236,
			58,
			230,
			74,
			143
		})]
		public override int hashCode()
		{
			// Folds in each part with a multiplier of 31. For base hash b, plain-list hash L and
			// one pair (l, f), the loop starts from 961b+31L and yields ((961b+31L)*31 +
			// hash(l))*31 + hash(f).
			int hash = base.hashCode();
			hash *= 31;
			hash += Object.instancehelper_hashCode(this.listeners);
			hash *= 31;
			lock (this.filteredListeners)
			{
				int size=this.filteredListeners.size();
				for (int i = 0; i < size; i++)
				{
					object[] pair = (object[])this.filteredListeners.@get(i);
					hash *= 31;
					hash += Object.instancehelper_hashCode(pair[0]);
					hash *= 31;
					hash += Object.instancehelper_hashCode(pair[1]);
				}
			}
			return hash;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161,
			91,
			141,
			226,
			69,
			98,
			98,
			141,
			140,
			149,
			103,
			139,
			207,
			104,
			246,
			78,
			226,
			52,
			130,
			114,
			142,
			255,
			31,
			50,
			235,
			89
		})]
		protected internal virtual bool informListeners(MELBEVANEvent @event)
		{
            bool result;
			// Checked without the lock. With no plain listeners this returns false, so offer may
			// end up queueing the event.
			if (this.listeners.isEmpty())
		    {
		        result = false;
		    }
		    else
		    {
		        bool taken = false;
		        ArrayList arrayList;
				lock (this.listeners)
				{
		            // The snapshot lets the callbacks run without holding the list lock. A
		            // listener that adds or removes listeners during the call does not change this
		            // loop.
		            arrayList = new ArrayList(this.listeners);
		        }
		        int size = arrayList.size();
		        for (int i = 0; i < size; i++)
		        {
		            MELBEVANEventListener melbeVanEventListener = (MELBEVANEventListener)arrayList.@get(i);
		            try
		            {
		                // One listener returning normally is enough to mark the event as taken.
		                melbeVanEventListener.eventInformed(@event);
		                taken = true;
		            }
		            catch (System.Exception t)
		            {
		                // A failing listener is logged and skipped, does not count as taking the
		                // event, and does not stop the remaining listeners from being informed.
		                System.Exception ex = ByteCodeHelper.MapException<System.Exception>(t, ByteCodeHelper.MapFlags.None);
		                // The logger is named after the runtime class, so subclasses log under
		                // their own name.
		                Logger logger = Logger.getLogger(Object.instancehelper_getClass(this).getName());
                        if (logger.isEnabledFor(Level.ERROR))
                        {
                            logger.error(new StringBuilder().append("The listener '").append(melbeVanEventListener).append("' can not be informed about the event '")
                                .append(@event).append("'").toString(), ex);
                        }
		            }
		        }
		        result = taken;
		    }
		    return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161,
			149,
			141,
			226,
			70,
			98,
			98,
			141,
			140,
			149,
			103,
			139,
			116,
			107,
			163,
			138,
			107,
			104,
			246,
			90,
			229,
			41,
			130,
			114,
			145,
			132,
			255,
			33,
			72,
			255,
			31,
			35,
			235,
			105
		})]
		protected internal virtual bool informFilteredListeners(MELBEVANEvent @event)
		{
            bool result;
			if (this.filteredListeners.isEmpty())
		    {
		        result = false;
		    }
		    else
		    {
		        bool taken = false;
		        ArrayList arrayList;
				lock (this.filteredListeners)
				{
		            arrayList = new ArrayList(this.filteredListeners);
				}
		        int size = arrayList.size();
                for (int i = 0; i < size; i++)
                {
                    object[] pair = (object[])arrayList.@get(i);
                    // The listener variable stays null until the filter accepts the event. This
                    // lets the catch block tell whether the filter or the listener threw.
                    MELBEVANEventFilter melbeVanEventFilter = (MELBEVANEventFilter)pair[1];
                    MELBEVANEventListener melbeVanEventListener = null;
                    try
                    {
                        // When the filter rejects the event, that listener is neither called nor
                        // counted.
                        if (melbeVanEventFilter.apply(@event))
                        {
                            melbeVanEventListener = (MELBEVANEventListener)pair[0];
                            melbeVanEventListener.eventInformed(@event);
                            taken = true;
                        }
                    }
                    catch (System.Exception t)
                    {
                        System.Exception ex = ByteCodeHelper.MapException<System.Exception>(t, ByteCodeHelper.MapFlags.None);
                        Logger logger = Logger.getLogger(Object.instancehelper_getClass(this).getName());
                        if (logger.isEnabledFor(Level.ERROR))
                        {
                            // A null listener here means the exception came from the filter's
                            // apply call.
                            if (melbeVanEventListener == null)
                            {
                                logger.error(new StringBuilder().append("The filter '").append(melbeVanEventFilter).append("' can not check to discard or not the event '")
                                    .append(@event).append("'").toString(), ex);
                            }
                            else
                            {
                                logger.error(new StringBuilder().append("The listener '").append(melbeVanEventListener).append("' can not be informed about the event '")
                                    .append(@event).append("'").toString(), ex);
                            }
                        }
                    }
                }
                // This is true only if at least one accepting filter's listener returned normally.
                result = taken;
		    }
		    return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160,
			181,
			131,
			141,
			141,
			139,
			175
		})]
		public virtual void addMELBEVANEventListener(MELBEVANEventListener listener)
		{
			if (listener != null)
			{
				// Duplicates are allowed, so a listener added twice is informed twice per event.
				this.listeners.add(listener);
				// Adding a listener can change whether offered events are stored, so threads
				// waiting on the events monitor are woken. The lock is needed because notifyAll
				// requires holding that monitor.
				lock (this.events)
				{
					Object.instancehelper_notifyAll(this.events);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160,
			211,
			134,
			154,
			141,
			139,
			175
		})]
		public virtual void addMELBEVANEventListener(MELBEVANEventListener listener, MELBEVANEventFilter filter)
		{
			if (listener != null && filter != null)
			{
				// The pair layout must stay listener first and filter second, because every other
				// method reads the pairs by those indexes.
				this.filteredListeners.add(new object[]
				{
					listener,
					filter
				});
				lock (this.events)
				{
					Object.instancehelper_notifyAll(this.events);
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160,
			234,
			131,
			173
		})]
		public virtual void removeMELBEVANEventListener(MELBEVANEventListener listener)
		{
			if (listener != null)
			{
				// Removes only the first equal occurrence. Filtered pairs with the same listener
				// are left in place.
				this.listeners.remove(listener);
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160,
			255,
			140,
			141,
			108,
			134,
			119,
			182,
			109,
			226,
			57,
			230,
			76,
			175
		})]
		public virtual void removeMELBEVANEventListener(MELBEVANEventListener listener, MELBEVANEventFilter filter)
		{
			if (listener != null && filter != null)
			{
				lock (this.filteredListeners)
				{
				// The size is read under the lock, so the list cannot change length during the
				// search.
				int size = this.filteredListeners.size();
				for (int i = 0; i < size; i++)
				{
					object[] pair = (object[])this.filteredListeners.@get(i);
					if (Object.instancehelper_equals(listener, pair[0]) && Object.instancehelper_equals(filter, pair[1]))
					{
						// Only the first matching pair is removed. The break matters because
						// removal shifts later indexes and makes the cached size stale.
						this.filteredListeners.remove(i);
						break;
					}
				}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161,
			32,
			141,
			108,
			103,
			156
		})]
		public virtual MELBEVANEventListener[] getMELBEVANEventListeners()
		{
			MELBEVANEventListener[] result;
			lock (this.listeners)
			{
				int size = this.listeners.size();
				MELBEVANEventListener[] array = new MELBEVANEventListener[size];
				// The result is a new array, so changes the caller makes to it do not touch the
				// stored list.
				result = (MELBEVANEventListener[])this.listeners.toArray(array);
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161,
			54,
			141,
			223,
			5,
			141,
			108,
			127,
			6,
			136,
			121,
			107,
			235,
			60,
			232,
			72,
			138
		})]
		public virtual object[][] getFilteredMELBEVANEventListeners()
		{
			object[][] result;
			if (this.filteredListeners.isEmpty())
			{
				// Returns a zero-length array, meaning no pairs. If the list empties after this
				// check, the locked branch also yields zero length.
				result = (object[][])ByteCodeHelper.multianewarray(typeof(object[][]).TypeHandle, new int[] { 0, 2 });
			}
			else
			{
				lock (this.filteredListeners)
				{
					int size = this.filteredListeners.size();
					// Each pair is copied into a fresh inner array, so callers cannot alter the
					// stored pairs through the result.
					object[][] copy = (object[][])ByteCodeHelper.multianewarray(typeof(object[][]).TypeHandle, new int[] { size, 2 });
					for (int i = 0; i < size; i++)
					{
						object[] pair = (object[])this.filteredListeners.@get(i);
						copy[i][0] = pair[0];
						copy[i][1] = pair[1];
					}
					result = copy;
				}
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			161,
			229,
			131,
			194,
			104,
			145,
			131,
			194
		})]
		public override bool offer(MELBEVANEvent @event)
		{
			bool result;
			// A null event is rejected and never reaches any listener or the queue.
			if (@event == null)
			{
				result = false;
			}
			else
			{
				// Both dispatches run before the results are combined. Filtered listeners are
				// informed even when a plain listener already took the event.
				bool taken = this.informListeners(@event);
				bool filteredTaken = this.informFilteredListeners(@event);
				taken = (taken || filteredTaken);
				if (taken)
				{
					result = true;
				}
				else
				{
					// The event reaches the inherited bounded queue only when no listener took it,
					// and that offer's result is returned.
					result = base.offer(@event);
				}
			}
			return result;
		}
	}
}
