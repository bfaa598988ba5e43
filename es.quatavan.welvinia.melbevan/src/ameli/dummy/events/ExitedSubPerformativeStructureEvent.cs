/*
 * Records that an agent has left a sub performative structure, extending the entered-scene data
 * with the list of players involved. The time-free constructor stamps the current time and
 * delegates to the full one. Equality compares the players element by element, hashing uses a list
 * view of the same array so that equal events hash equally, and the property dump lists the
 * players.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using EnteredSceneEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.EnteredSceneEvent;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	
	public class ExitedSubPerformativeStructureEvent:EnteredSceneEvent
	{
		/// <summary>
		/// Stamps the current time and delegates to the full constructor.
		/// </summary>
		[LineNumberTable(new byte[]{160, 64, 250, 77})]
		public ExitedSubPerformativeStructureEvent(System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructure, System.String agent, ConversationAttribute transition, ConversationAttribute outputNodeInstance, System.String role, AgentAttribute[] players):this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, agent, transition, outputNodeInstance, role, players)
		{
		}
		
		/// <summary>
		/// Stores the array reference itself, so later changes to the caller's array show up in
		/// this event.
		/// </summary>
		public virtual void  setPlayers(AgentAttribute[] players)
		{
			this.players = players;
		}
		
		[LineNumberTable(new byte[]{79, 247, 75, 168})]
		public ExitedSubPerformativeStructureEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructure, System.String agent, ConversationAttribute transition, ConversationAttribute outputNodeInstance, System.String role, AgentAttribute[] players):base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, transition, outputNodeInstance, role)
		{
			setPlayers(players);
		}
		
		public virtual AgentAttribute[] getPlayers()
		{
			return players;
		}
		
		[LineNumberTable(new byte[]{42, 198})]
		public ExitedSubPerformativeStructureEvent()
		{
		}
		
		/// <summary>
		/// Shares the source's players array instead of copying it; with a null source the players
		/// stay null.
		/// </summary>
		[LineNumberTable(new byte[]{160, 91, 105, 99, 172})]
		public ExitedSubPerformativeStructureEvent(ExitedSubPerformativeStructureEvent @event):base(@event)
		{
			if (@event != null)
			{
				setPlayers(@event.getPlayers());
			}
		}
		
		[LineNumberTable(new byte[]{160, 138, 209, 135, 104, 173, 212})]
		public override bool equals(System.Object @object)
		{
			// Players match when both arrays are null, or when both have the same length and equal
			// elements in order.
			if (base.equals(@object) && @object is ExitedSubPerformativeStructureEvent)
			{
				ExitedSubPerformativeStructureEvent otherEvent = (ExitedSubPerformativeStructureEvent) @object;
				if (this.players == null)
				{
					return otherEvent.getPlayers() == null;
				}
				return java.util.Arrays.equals(this.players, otherEvent.getPlayers());
			}
			return false;
		}
		
		[LineNumberTable(new byte[]{160, 162, 106, 104, 179})]
		public override int hashCode()
		{
			// A list view of the array hashes its elements, which keeps the hash in line with the
			// element-wise equality; null players add nothing, so a base hash of 4 gives 124.
			int hashCode = base.hashCode() * 31;
			if (this.players != null)
			{
				hashCode += java.lang.Object.instancehelper_hashCode(java.util.Arrays.asList(this.players));
			}
			return hashCode;
		}
		
		[LineNumberTable(new byte[]{160, 181, 135, 108, 104, 179, 183})]
		protected internal override void  appendProperties(java.lang.StringBuffer buffer)
		{
			base.appendProperties(buffer);
			buffer.append("\n  players:\t");
			// Null players print as an empty list, so they look the same as an empty array in the
			// dump even though equality tells them apart.
			if (this.players == null)
			{
				buffer.append(java.lang.Object.instancehelper_toString(java.util.Collections.EMPTY_LIST));
			}
			else
			{
				buffer.append(java.lang.Object.instancehelper_toString(java.util.Arrays.asList(this.players)));
			}
		}
		
		protected internal AgentAttribute[] players;
	}
}
