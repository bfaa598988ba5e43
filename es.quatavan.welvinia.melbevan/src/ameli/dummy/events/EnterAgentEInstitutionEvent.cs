/*
 * Records an agent entering an institution in a given role, built from explicit values or copied
 * from another event of this class. The agent and location fields belong to
 * AgentEInstitutionEvent, and this class adds the role string to equality, hashing and the printed
 * properties. It also carries the MELBEVANActionEvent marker.
 */
using System;
using System.Runtime.CompilerServices;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;
using IKVM.Attributes;
using String = java.lang.String;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent"
	})]
	public class EnterAgentEInstitutionEvent : AgentEInstitutionEvent, MELBEVANActionEvent, MELBEVANEvent
	{
		protected internal string role;

		[LineNumberTable(new byte[]
		{
			98,
			105,
			99,
			172
		})]
		public EnterAgentEInstitutionEvent(EnterAgentEInstitutionEvent @event)
			: base(@event)
		{
			// A null source leaves role null after the base copy.
			if (@event != null)
			{
				role = @event.getRole();
			}
		}

		public virtual string getRole()
		{
			return role;
		}

		[LineNumberTable(new byte[]
		{
			41,
			104,
			135
		})]
		public EnterAgentEInstitutionEvent()
		{
			role = null;
		}

		public virtual void setRole(string role)
		{
			this.role = role;
		}

		[LineNumberTable(new byte[]
		{
			62,
			111,
			136
		})]
		public EnterAgentEInstitutionEvent(long timeStamp, string platform, string federation, string eInstitution, string agent, string role)
			: base(timeStamp, platform, federation, eInstitution, agent)
		{
			this.role = role;
		}

		[LineNumberTable(new byte[]
		{
			84,
			114,
			136
		})]
		public EnterAgentEInstitutionEvent(string platform, string federation, string eInstitution, string agent, string role)
			: base(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, agent)
		{
			this.role = role;
		}

		[LineNumberTable(new byte[]
		{
			160,
			70,
			209,
			103,
			104,
			173,
			212
		})]
		public override bool equals(object @object)
		{
			if (base.equals(@object) && (@object is EnterAgentEInstitutionEvent))
			{
				EnterAgentEInstitutionEvent enterAgentEInstitutionEvent = (EnterAgentEInstitutionEvent)@object;
				// A null role matches only a null role; otherwise the strings are compared by
				// content.
				if (role == null)
				{
					return enterAgentEInstitutionEvent.getRole() == null;
				}
				return String.instancehelper_equals(role, enterAgentEInstitutionEvent.getRole());
			}
			return false;
		}

		[LineNumberTable(new byte[]
		{
			160,
			93,
			106,
			104,
			174
		})]
		public override int hashCode()
		{
			// Base hash × 31, plus the role's string hash when a role is set; a null role adds
			// nothing.
			int hash = base.hashCode() * 31;
			if (role != null)
			{
				hash += String.instancehelper_hashCode(role);
			}
			return hash;
		}

		[LineNumberTable(new byte[]
		{
			160,
			112,
			103,
			108,
			141
		})]
		protected internal override void appendProperties(java.lang.StringBuffer buffer)
		{
			base.appendProperties(buffer);
			buffer.append("\n  role:\t");
			// A null role is appended as the text "null", unlike the array-valued events, which
			// print [].
			buffer.append(role);
		}
	}
}
