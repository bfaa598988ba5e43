/*
 * Represents an agent's action of leaving a platform, carrying only the base platform and agent
 * data. It is marked as an action event, and the constructor without a time stamps the current
 * time.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	using AgentPlatformEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentPlatformEvent;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
    /// <summary>
    /// The action-event interface sets this request apart from its failed counterpart.
    /// </summary>
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent" })]
	public class ExitAgentPlatformEvent:AgentPlatformEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent
	{
		[LineNumberTable(new byte[]{72, 135})]
		public ExitAgentPlatformEvent(ExitAgentPlatformEvent @event):base(@event)
		{
		}
		
		[LineNumberTable(new byte[]{30, 134})]
		public ExitAgentPlatformEvent()
		{
		}
		
		[LineNumberTable(new byte[]{46, 137})]
		public ExitAgentPlatformEvent(long timeStamp, System.String platform, System.String agent):base(timeStamp, platform, agent)
		{
		}
		
		// Passes the current time explicitly to the base along with platform and agent.
		[LineNumberTable(new byte[]{60, 141})]
		public ExitAgentPlatformEvent(System.String platform, System.String agent):base(java.lang.System.currentTimeMillis(), platform, agent)
		{
		}
	}
}
