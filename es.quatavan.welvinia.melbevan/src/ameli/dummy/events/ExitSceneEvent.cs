/*
 * Represents an agent's action of leaving a scene, with the full movement data from the base:
 * platform, federation, institution, performative structure, agent and scene. It adds no fields,
 * and it is marked as an action event.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	using MovementEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
    [Implements(new string[] { "es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent" })]
	public class ExitSceneEvent:MovementEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANActionEvent
	{
		[LineNumberTable(new byte[]{110, 135})]
		public ExitSceneEvent(ExitSceneEvent @event):base(@event)
		{
		}
		
		// Supplies the current time and hands every movement value straight to the base.
		[LineNumberTable(new byte[]{90, 244, 74})]
		public ExitSceneEvent(System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructure, System.String agent, ConversationAttribute scene):base(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, agent, scene)
		{
		}
		
		[LineNumberTable(new byte[]{29, 198})]
		public ExitSceneEvent()
		{
		}
		
		// Takes an explicit time, which is useful for rebuilding an event recorded earlier.
		[LineNumberTable(new byte[]{56, 241, 74})]
		public ExitSceneEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructure, System.String agent, ConversationAttribute scene):base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, scene)
		{
		}
	}
}
