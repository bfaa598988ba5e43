/*
 * Records an agent that timed out in a sub performative structure as a movement event that also
 * names the agent's role. Constructors take an explicit time stamp, take the current clock, or
 * copy another event. equals, hashCode and appendProperties each extend the base versions with the
 * role, so two events whose roles differ are never equal.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.monitors;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;
using System;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.performance.monitor.events
{
	/// <summary>
	/// Raised when an agent times out in a sub performative structure; the sub structure goes in
	/// the base's scene slot, and the role is kept alongside it.
	/// </summary>
	public class SubPerformativeStructureNodeTimeoutEvent : MovementEvent, PerformanceMonitorEvent, MonitorEvent, MELBEVANEvent
	{
		/// <summary>
		/// May be null; equals treats a null role as matching only another null role.
		/// </summary>
		protected internal string role;

		public SubPerformativeStructureNodeTimeoutEvent(long timeStamp, string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, string agent, ConversationAttribute subPS, string role) : 
			base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, subPS)
		{
			this.role = role;
		}

		public virtual string getRole()
		{
			return this.role;
		}

		public SubPerformativeStructureNodeTimeoutEvent()
		{
			this.role = null;
		}

		/// <summary>
		/// Takes the current time in milliseconds as the time stamp, then runs the full
		/// constructor.
		/// </summary>
		public SubPerformativeStructureNodeTimeoutEvent(string platform, string federation, string eInstitution, ConversationAttribute performativeStructure, string agent, ConversationAttribute subPS, string role) : 
			this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, agent, subPS, role)
		{
		}

		public SubPerformativeStructureNodeTimeoutEvent(SubPerformativeStructureNodeTimeoutEvent @event) : 
			base(@event)
		{
			// With a null source only the base copy runs and the role stays null.
			if (@event != null)
			{
				this.role = @event.getRole();
			}
		}

		public virtual void setRole(string role)
		{
			this.role = role;
		}

		public override bool equals(object @object)
		{
			// The type test comes before base.equals, so the later cast cannot fail.
			if (this == @object)
			{
				return true;
			}
			if (@object is SubPerformativeStructureNodeTimeoutEvent && base.equals(@object))
			{
				SubPerformativeStructureNodeTimeoutEvent subPerformativeStructureNodeTimeoutEvent = (SubPerformativeStructureNodeTimeoutEvent)@object;
				if (this.role == null)
				{
					return subPerformativeStructureNodeTimeoutEvent.getRole() == null;
				}
				return java.lang.String.instancehelper_equals(this.role, subPerformativeStructureNodeTimeoutEvent.getRole());
			}
			return false;
		}

		public override int hashCode()
		{
			// Example: base hash 2 and role hash 3 give 2*31+3 = 65; a null role adds nothing.
			int hash = base.hashCode() * 31;
			if (this.role != null)
			{
				hash += java.lang.String.instancehelper_hashCode(this.role);
			}
			return hash;
		}

		protected internal override void appendProperties(java.lang.StringBuffer buffer)
		{
			// The role is written after all base properties; a null role is appended as the text
			// null.
			base.appendProperties(buffer);
			buffer.append("\n  role:\t");
			buffer.append(this.role);
		}
	}
}
