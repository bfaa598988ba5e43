/*
 * Represents an agent's action of leaving a federation, carrying platform, federation and agent
 * data from the base with no fields of its own. It is marked as an action event, and the
 * constructor without a time fills in the current time itself.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	using AgentFederationEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentFederationEvent;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
    /// <summary>
    /// The action-event interface is what separates this request from the failure event built from
    /// it.
    /// </summary>
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent" })]
	public class ExitAgentFederationEvent:AgentFederationEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent
	{
		[LineNumberTable(new byte[]{76, 135})]
		public ExitAgentFederationEvent(ExitAgentFederationEvent @event):base(@event)
		{
		}
		
		[LineNumberTable(new byte[]{30, 134})]
		public ExitAgentFederationEvent()
		{
		}
		
		[LineNumberTable(new byte[]{47, 139})]
		public ExitAgentFederationEvent(long timeStamp, System.String platform, System.String federation, System.String agent):base(timeStamp, platform, federation, agent)
		{
		}
		
		// Supplies the current time explicitly before handing the values to the base.
		[LineNumberTable(new byte[]{64, 142})]
		public ExitAgentFederationEvent(System.String platform, System.String federation, System.String agent):base(java.lang.System.currentTimeMillis(), platform, federation, agent)
		{
		}
	}
}
