/*
 * Records that an agent's attempt to leave a platform failed. It holds the same platform and agent
 * data as the base, with no fields of its own, and re-stamps the time when it is built from the
 * attempted action.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	using AgentPlatformEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPlatformEvent;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent" })]
	public class ExitAgentPlatformFailedEvent:AgentPlatformEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent
	{
		[LineNumberTable(new byte[]{85, 105, 139})]
		public ExitAgentPlatformFailedEvent(ExitAgentPlatformEvent action):base(action)
		{
			timeStamp = java.lang.System.currentTimeMillis();
		}
		
		[LineNumberTable(new byte[]{28, 134})]
		public ExitAgentPlatformFailedEvent()
		{
		}
		
		[LineNumberTable(new byte[]{44, 137})]
		public ExitAgentPlatformFailedEvent(long timeStamp, System.String platform, System.String agent):base(timeStamp, platform, agent)
		{
		}
		
		// Leaves any timestamp to the base constructor, since no time is passed here.
		[LineNumberTable(new byte[]{58, 136})]
		public ExitAgentPlatformFailedEvent(System.String platform, System.String agent):base(platform, agent)
		{
		}
		
		[LineNumberTable(new byte[]{70, 135})]
		public ExitAgentPlatformFailedEvent(ExitAgentPlatformFailedEvent @event):base(@event)
		{
		}
	}
}
