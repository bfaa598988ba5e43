/*
 * Performance event that carries a free-text description and value pair, with or without an
 * attached performance. Equality, hashing and text output extend PerformanceEvent's versions by
 * the two strings, either of which may be null.
 */
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events
{
	public class UserPropertyEvent : PerformanceEvent
	{
		protected internal string description;

		protected internal string value;

		/// <summary>
		/// Chains to the no-argument constructor, so the performance stays null, and sets the
		/// timestamp field directly instead of going through the base timestamp constructor.
		/// </summary>
		public UserPropertyEvent(long timeStamp, string description, string value) : 
			this()
		{
			this.timeStamp = timeStamp;
			this.description = description;
			this.value = value;
		}

		public virtual string getDescription()
		{
			return this.description;
		}

		public virtual string getValue()
		{
			return this.value;
		}

		public UserPropertyEvent(long timeStamp, Performance performance, string description, string value) : 
			base(timeStamp, performance)
		{
			this.description = description;
			this.value = value;
		}

		/// <summary>
		/// The base constructor has already set the performance to null before these assignments
		/// run.
		/// </summary>
		public UserPropertyEvent()
		{
			this.description = null;
			this.value = null;
		}

		public UserPropertyEvent(UserPropertyEvent @event) : 
			base(@event)
		{
			// A null source is accepted and leaves both strings null.
			if (@event != null)
			{
				this.description = @event.getDescription();
				this.value = @event.getValue();
			}
		}

		public virtual void setDescription(string description)
		{
			this.description = description;
		}

		public virtual void setValue(string value)
		{
			this.value = value;
		}

		public override bool equals(object @object)
		{
			if (base.equals(@object) && @object is UserPropertyEvent)
			{
				UserPropertyEvent userPropertyEvent = (UserPropertyEvent)@object;
				// Each string counts as equal when both are null or both are equal; the object is
				// type-tested before the cast.
				return (this.description != null || userPropertyEvent.getDescription() == null) && (this.description == null || java.lang.String.instancehelper_equals(this.description, userPropertyEvent.getDescription())) && (this.value != null || userPropertyEvent.getValue() == null) && (this.value == null || java.lang.String.instancehelper_equals(this.value, userPropertyEvent.getValue()));
			}
			return false;
		}

		public override int hashCode()
		{
			// Folds in the parent hash, then the description, then the value, multiplying by 31
			// between steps so the position of each string matters; with both strings null the
			// result is the base hash times 961.
			int hash = base.hashCode() * 31;
			if (this.description != null)
			{
				hash += java.lang.String.instancehelper_hashCode(this.description);
			}
			hash *= 31;
			if (this.value != null)
			{
				hash += java.lang.String.instancehelper_hashCode(this.value);
			}
			return hash;
		}

		protected internal override void appendProperties(java.lang.StringBuffer buffer)
		{
			base.appendProperties(buffer);
			buffer.append("\n  description:\t");
			buffer.append(this.description);
			// Null strings are appended as the text null.
			buffer.append("\n  value:\t");
			buffer.append(this.value);
		}
	}
}
