/*
 * Records that an agent has left a scene as a player, carrying the same movement data as its base
 * with no fields of its own. Equality and hashing are the base versions, and unlike the exit
 * action it does not implement the action-event interface.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	using MovementEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	
	public class ExitedScenePlayerEvent:MovementEvent
	{
		/// <summary>
		/// Stamps the current time and delegates to the full constructor.
		/// </summary>
		[LineNumberTable(new byte[]{83, 244, 74})]
		public ExitedScenePlayerEvent(System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructure, System.String agent, ConversationAttribute scene):this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, agent, scene)
		{
		}
		
		[LineNumberTable(new byte[]{50, 241, 74})]
		public ExitedScenePlayerEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructure, System.String agent, ConversationAttribute scene):base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, scene)
		{
		}
		
		[LineNumberTable(new byte[]{25, 134})]
		public ExitedScenePlayerEvent()
		{
		}
		
		/// <summary>
		/// The copy holds only base data because the class adds no state.
		/// </summary>
		[LineNumberTable(new byte[]{104, 135})]
		public ExitedScenePlayerEvent(ExitedScenePlayerEvent @event):base(@event)
		{
		}
	}
}
