/*
 * Keeps events in a bounded first-in, first-out list that producer and consumer threads share.
 * Methods that change the list do so while holding the list's own monitor, and that same monitor
 * carries wait and notifyAll. After each change, offer, clear and the poll and next methods wake
 * all waiters, so producers blocked in addMELBEVANEvent recheck for space and consumers blocked in
 * nextMELBEVANEvent recheck for elements. The peek and poll methods never block and return null
 * when nothing fits, while addMELBEVANEvent and nextMELBEVANEvent wait until they can succeed.
 */
using System;
using System.Collections.Generic;

namespace es.quatavan.welvinia.melbevan.common.events {
	[global::IKVM.Attributes.ImplementsAttribute(new string[] {
		"es.quatavan.welvinia.melbevan.common.events.MELBEVANEventQueue"})]
	public class DefaultMELBEVANEventQueue : global::java.lang.Object, global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventQueue
	{
		// Backing list; its monitor is both the lock for compound steps such as size-then-add and
		// the object every wait and notifyAll uses, so those calls must stay on this same object.
		protected internal global::java.util.List events;

		// Upper bound on the list size that offer enforces; offer accepts an event only while size
		// is below it.
		protected internal int maxCapacity;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				55,
				136,
				113,
				135
			})]
		public DefaultMELBEVANEventQueue(int maxCapacity)
		{
			// Capacity is not checked here; a zero or negative maxCapacity makes offer always
			// return false and addMELBEVANEvent wait forever.
			this.events = global::java.util.Collections.synchronizedList(new global::java.util.ArrayList(0));
			this.maxCapacity = maxCapacity;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				160,
				138,
				131,
				194,
				141,
				108,
				137,
				239,
				73,
				237,
				59,
				109,
				107,
				167
			})]
		public virtual bool offer(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			lock (events)
			{
				// Size check and add happen under one lock, so two producers can't both pass the
				// check for the last free slot.
				if (events.size() >= maxCapacity)
				{
					return false;
				}
				events.add(@event);
				// Wakes consumers blocked in nextMELBEVANEvent waiting for an element.
				global::java.lang.Object.instancehelper_notifyAll(events);
			}
			return true;
		}
		
		// Uses int.MaxValue as the capacity, which leaves the queue effectively unbounded.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				46,
				139
			})]
		public DefaultMELBEVANEventQueue() : this(2147483647)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				77,
				132,
				130,
				136,
				103,
				255,
				7,
				69
			})]
		public override bool equals(object @object)
		{
			// Identity check first, so a queue always equals itself without comparing contents.
			if (this == @object)
			{
				return true;
			}
			if (@object is global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventQueue)
			{
				global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventQueue queue = (global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventQueue) @object;
				// Compares with any MELBEVANEventQueue by its list contents and capacity, so two
				// queues holding equal events in the same order are equal.
				return (global::java.lang.Object.instancehelper_equals(events, queue.getEvents()) && maxCapacity == queue.getMaxCapacity()) ? true : false;
			}
			return false;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				105,
				130,
				101,
				142,
				101,
				152
			})]
		public override int hashCode()
		{
			// Combines the list hash and capacity the same way equals compares them. Example: an
			// empty list (hash 1) with capacity 10 gives 1*31 = 31, +1 = 32, *31 = 992, +10 =
			// 1002.
			int hash = 1;
			hash *= 31;
			hash += global::java.lang.Object.instancehelper_hashCode(events);
			hash *= 31;
			hash += new global::java.lang.Integer(maxCapacity).hashCode();
			return hash;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				124,
				103,
				167,
				137,
				141,
				139,
				175
			})]
		public virtual void setMaxCapacity(int maxCapacity)
		{
			// Lowering the capacity removes nothing; offer simply rejects events until the size
			// drops below the new bound.
			int oldCapacity = this.maxCapacity;
			this.maxCapacity = maxCapacity;
			// Notifies only when capacity grows, because only growth can let a waiting
			// addMELBEVANEvent succeed. Example: capacity 2 with 2 events, raised to 5, wakes
			// blocked producers to retry.
			if (oldCapacity < this.maxCapacity)
			{
				lock (events)
				{
					global::java.lang.Object.instancehelper_notifyAll(events);
				}

			}
		}
		
		public virtual int getMaxCapacity()
		{
			return maxCapacity;
		}
		
		// Returns the backing list itself, not a copy; equals reads another queue's contents
		// through it.
		public virtual global::java.util.List getEvents()
		{
			return events;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				160,
				104,
				141,
				107,
				139,
				143
			})]
		public virtual void clear()
		{
			lock (events)
			{
				events.clear();
				// Emptying the queue frees space, so blocked producers in addMELBEVANEvent must be
				// woken.
				global::java.lang.Object.instancehelper_notifyAll(events);
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(234)]
		public virtual bool isEmpty()
		{
			return events.isEmpty();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				160,
				174,
				141,
				108,
				132,
				255,
				0,
				71,
				237,
				61,
				167
			})]
		public virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent peek()
		{
			// Returns the head without removing it, so no waiter is notified. A null result means
			// the list was empty.
			lock (events)
			{
				int size = events.size();
				if (size > 0)
				{
					return (global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent) events.get(0);
				}
			}
			return null;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				160,
				204,
				141,
				108,
				135,
				232,
				78,
				242,
				52,
				114,
				137,
				243,
				73,
				240,
				50,
				232,
				78,
				12,
				135
			})]
		public virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent peek(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter)
		{
			lock (events)
			{
				int size = events.size();
				// A null filter or an empty list yields null without scanning.
				if (size > 0 && filter != null)
				{
					for (int i = 0; i < size; i++)
					{
						global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent eidevent = (global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent) events.get(i);
						// The filter runs while the lock is held, so a slow filter delays every
						// producer and consumer.
						if (filter.apply(eidevent))
						{
							return eidevent;
						}
					}
				}
			}
			return null;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				160,
				239,
				141,
				108,
				132,
				114,
				107,
				239,
				71,
				237,
				61,
				167
			})]
		public virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent poll()
		{
			lock (events)
			{
				int size = events.size();
				if (size > 0)
				{
					global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent result = (global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent) events.remove(0);
					// Removing the head frees a slot, so producers waiting for space are woken.
					global::java.lang.Object.instancehelper_notifyAll(events);
					return result;
				}
			}
			return null;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				161,
				15,
				141,
				108,
				135,
				232,
				80,
				242,
				50,
				114,
				137,
				109,
				107,
				243,
				73,
				240,
				48,
				232,
				80,
				12,
				135
			})]
		public virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent poll(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter)
		{
			lock (events)
			{
				int size = events.size();
				if (size > 0 && filter != null)
				{
					// Scans front to back, so the oldest matching event is taken, even if it is
					// not the head.
					for (int i = 0; i < size; i++)
					{
						global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent eidevent = (global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent) events.get(i);
						if (filter.apply(eidevent))
						{
							// Returns right after removing, so later indices shifting down does
							// not disturb the loop.
							events.remove(i);
							global::java.lang.Object.instancehelper_notifyAll(events);
							return eidevent;
						}
					}
				}
			}
			return null;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				161,
				52,
				141,
				240,
				82,
				233,
				47,
				228,
				69,
				147,
				230,
				74,
				239,
				56,
				240,
				72,
				233,
				60,
				114,
				107,
				135
			})]
		public virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent nextMELBEVANEvent()
		{
			lock (events)
			{
				int size = events.size();
				// A loop rather than an if: a wakeup may come from setMaxCapacity, or another
				// consumer may take the element first, so the size is checked again after each
				// wait.
				while (size <= 0)
				{
					try
					{
						// wait releases the lock while blocked, which lets producers add the
						// element this loop waits for.
						global::java.lang.Object.instancehelper_wait(events);
					}
					catch (global::java.lang.InterruptedException)
					{
					}
					size = events.size();
				}
				global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent result = (global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent) events.remove(0);
				// Taking an element frees space for producers blocked in addMELBEVANEvent.
				global::java.lang.Object.instancehelper_notifyAll(events);
				return result;
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				161,
				92,
				131,
				194,
				205,
				108,
				135,
				159,
				3,
				115,
				138,
				109,
				107,
				255,
				15,
				57,
				251,
				80,
				147,
				152,
				137
			})]
		public virtual global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent nextMELBEVANEvent(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEventFilter filter)
		{
			// With a null filter the call returns null at once instead of blocking.
			if (filter != null)
			{
				lock (events)
				{
					// Rescans the whole list after every wakeup. If no arriving event ever
					// matches, the call keeps waiting; non-matching events stay in place for other
					// consumers.
					while (true)
					{
						int size = events.size();
						if (size > 0 && filter != null)
						{
							for (int i = 0; i < size; i++)
							{
								global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent eidevent = (global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent) events.get(i);
								if (filter.apply(eidevent))
								{
									events.remove(i);
									global::java.lang.Object.instancehelper_notifyAll(events);
									return eidevent;
								}
							}
						}
						try
						{
							// Any notifyAll on the list, including one from another consumer's
							// removal, wakes this call to rescan.
							global::java.lang.Object.instancehelper_wait(events);
						}
						catch (global::java.lang.InterruptedException)
						{
						}
					}
				}
			}
			return null;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
				161,
				148,
				131,
				194,
				141,
				233,
				69,
				147,
				228,
				70,
				15,
				135
			})]
		public virtual bool addMELBEVANEvent(global::es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent @event)
		{
			if (@event == null)
			{
				return false;
			}
			lock (events)
			{
				// offer is called while this lock is already held; its own lock on the same list
				// nests because the monitor is reentrant, so the check and add stay atomic with
				// this loop.
				while (!this.offer(@event))
				{
					try
					{
						// Waits for poll, nextMELBEVANEvent, clear or a capacity increase to make
						// room; each wakeup retries offer.
						global::java.lang.Object.instancehelper_wait(events);
					}
					catch (global::java.lang.InterruptedException)
					{
					}
				}
			}
			return true;
		}
	}
}
