/*
 * Event about an agent inside an eInstitution, adding the agent name to the platform, federation
 * and eInstitution fields of its base. Equality, hashing and the text form extend the base
 * versions with the agent.
 */
using java.lang;
namespace es.quatavan.welvinia.melbevan.ameli.monitors.events
{

	using System.Runtime.CompilerServices;

	using IKVM.Attributes;

	public class AgentEInstitutionEvent : EInstitutionMonitorEvent
	{
		protected internal System.String agent;

		public virtual System.String getAgent()
		{

			return this.agent;
		}

		public virtual void setAgent(System.String agent)
		{
			this.agent = agent;
		}

		/// <summary>
		/// The agent is left null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {25, 168, 135})]
		public AgentEInstitutionEvent():
			base()
		{
            agent = null;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {47, 173, 136})]
		public AgentEInstitutionEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, System.String agent):
			base(timeStamp, platform, federation, eInstitution)
        {
            this.agent = agent;
        }

		/// <summary>
		/// No time stamp is passed here; the base constructor chosen decides it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {68, 171, 136})]
		public AgentEInstitutionEvent(System.String platform, System.String federation, System.String eInstitution, System.String agent):
			base(platform, federation, eInstitution)
        {
			this.agent = agent;
        }

		/// <summary>
		/// Copy constructor; with a null event the agent stays null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {83, 169, 99, 172})]
		public AgentEInstitutionEvent(AgentEInstitutionEvent @event):
			base(@event)
		{
			if (@event != null)
			{
				agent = @event.getAgent();
            }
        }

		/// <summary>
		/// Requires base equality and this type, then compares agents null-safely, so two null
		/// agents count as equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {120, 145, 103, 104, 173, 244, 69})]
		public override bool equals(System.Object @object)
		{
			if (base.equals(@object) && @object is AgentEInstitutionEvent)
			{
				AgentEInstitutionEvent institutionEvent = (AgentEInstitutionEvent) @object;
				if (agent == null)
					return institutionEvent.getAgent() == null;
				return String.instancehelper_equals(agent, institutionEvent.getAgent());
			}
			return false;
		}

		/// <summary>
		/// Example: a base hash of 7 with a null agent gives 217, since a null agent adds nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 80, 135, 101, 104, 174})]
		public override int hashCode()
		{
            int lastIdentifier = base.hashCode();
            lastIdentifier *= 31;
			if (agent != null)
				lastIdentifier += String.instancehelper_hashCode(agent);
            return lastIdentifier;
        }

		/// <summary>
		/// A null agent is written as the text null, as StringBuffer does for a null string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] {160, 100, 103, 108, 141})]
		protected internal override void appendProperties(StringBuffer buffer)
		{
            base.appendProperties(buffer);
            buffer.append("\n  agent:\t");
            buffer.append(agent);
        }
	}
}
