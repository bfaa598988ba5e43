/*
 * Records a failed attempt by an agent to enter an institution. It adds no fields to
 * AgentEInstitutionEvent and carries the MELBEVANFailedEvent marker. It can be built from the
 * attempted EnterAgentEInstitutionEvent, from explicit values, or from another failure event.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using es.quatavan.welvinia.melbevan.ameli.monitors.events;
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent"
	})]
	public class EnterAgentEInstitutionFailedEvent : AgentEInstitutionEvent, MELBEVANFailedEvent, MELBEVANEvent
	{
		[LineNumberTable(new byte[]
		{
			98,
			105,
			139
		})]
		public EnterAgentEInstitutionFailedEvent(EnterAgentEInstitutionEvent action)
			: base(action)
		{
			// The base constructor copies the attempt's fields, and the time stamp is then
			// replaced with the current time, so the failure is dated at its own creation rather
			// than at the time of the attempt.
			base.timeStamp = java.lang.System.currentTimeMillis();
		}

		[LineNumberTable(new byte[]
		{
			30,
			134
		})]
		public EnterAgentEInstitutionFailedEvent()
		{
		}

		[LineNumberTable(new byte[]
		{
			49,
			141
		})]
		public EnterAgentEInstitutionFailedEvent(long timeStamp, string platform, string federation, string eInstitution, string agent)
			: base(timeStamp, platform, federation, eInstitution, agent)
		{
		}

		[LineNumberTable(new byte[]
		{
			68,
			144
		})]
		public EnterAgentEInstitutionFailedEvent(string platform, string federation, string eInstitution, string agent)
			: base(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, agent)
		{
		}

		[LineNumberTable(new byte[]
		{
			83,
			135
		})]
		public EnterAgentEInstitutionFailedEvent(EnterAgentEInstitutionFailedEvent @event)
			: base(@event)
		{
		}
	}
}
