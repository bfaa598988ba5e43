/*
 * Records that an agent's attempt to enter a platform failed, carrying the same platform and agent
 * data as the base platform event. The class adds no fields, and the only logic of its own is
 * re-stamping the time when it is built from the attempted action.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	using AgentPlatformEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPlatformEvent;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
    /// <summary>
    /// Tagging the class with the failed-event interface is what lets code that handles failures
    /// pick it up apart from ordinary platform events.
    /// </summary>
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent" })]
	public class EnterAgentPlatformFailedEvent:AgentPlatformEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANFailedEvent
	{
		[LineNumberTable(new byte[]{86, 105, 139})]
		public EnterAgentPlatformFailedEvent(EnterAgentPlatformEvent action):base(action)
		{
			timeStamp = java.lang.System.currentTimeMillis();
		}
		
		[LineNumberTable(new byte[]{29, 134})]
		public EnterAgentPlatformFailedEvent()
		{
		}
		
		[LineNumberTable(new byte[]{45, 137})]
		public EnterAgentPlatformFailedEvent(long timeStamp, System.String platform, System.String agent):base(timeStamp, platform, agent)
		{
		}
		
		[LineNumberTable(new byte[]{59, 136})]
		public EnterAgentPlatformFailedEvent(System.String platform, System.String agent):base(platform, agent)
		{
		}
		
		[LineNumberTable(new byte[]{71, 135})]
		public EnterAgentPlatformFailedEvent(EnterAgentPlatformFailedEvent @event):base(@event)
		{
		}
	}
}
