/*
 * Records that an agent's attempt to leave a federation failed, carrying the platform, federation
 * and agent of the failed action. It adds no fields; its only logic of its own is re-stamping the
 * time when it is built from the attempted action.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	using AgentFederationEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentFederationEvent;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent" })]
	public class ExitAgentFederationFailedEvent:AgentFederationEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent
	{
		// The base copies the action's data, and the timestamp is then replaced with the current
		// time, so the event reflects when the failure occurred rather than when the exit was
		// requested.
		[LineNumberTable(new byte[]{90, 105, 139})]
		public ExitAgentFederationFailedEvent(ExitAgentFederationEvent action):base(action)
		{
			timeStamp = java.lang.System.currentTimeMillis();
		}
		
		[LineNumberTable(new byte[]{28, 134})]
		public ExitAgentFederationFailedEvent()
		{
		}
		
		[LineNumberTable(new byte[]{45, 139})]
		public ExitAgentFederationFailedEvent(long timeStamp, System.String platform, System.String federation, System.String agent):base(timeStamp, platform, federation, agent)
		{
		}
		
		// Unlike the matching action event, this passes no time of its own, so any timestamp comes
		// from the base constructor.
		[LineNumberTable(new byte[]{63, 137})]
		public ExitAgentFederationFailedEvent(System.String platform, System.String federation, System.String agent):base(platform, federation, agent)
		{
		}
		
		[LineNumberTable(new byte[]{75, 135})]
		public ExitAgentFederationFailedEvent(ExitAgentFederationFailedEvent @event):base(@event)
		{
		}
	}
}
