/*
 * Records that an agent has entered a scene as a player, adding the role it plays to the base
 * movement data of platform, federation, institution, performative structure, agent and scene. The
 * time-free constructor stamps the current time and delegates to the full one. Equality, hashing
 * and the property dump extend the base versions with the role.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	using MovementEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.MovementEvent;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	
	public class EnteredScenePlayerEvent:MovementEvent
	{
		[LineNumberTable(new byte[]{100, 246, 75})]
		public EnteredScenePlayerEvent(System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructure, System.String agent, ConversationAttribute scene, System.String role):this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, performativeStructure, agent, scene, role)
		{
		}
		
		public virtual System.String getRole()
		{
			return role;
		}
		
		public virtual void  setRole(System.String role)
		{
			this.role = role;
		}
		
		/// <summary>
		/// The role is stored through the setter after the base has filled in the movement data.
		/// </summary>
		[LineNumberTable(new byte[]{63, 243, 74, 136})]
		public EnteredScenePlayerEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, ConversationAttribute performativeStructure, System.String agent, ConversationAttribute scene, System.String role):base(timeStamp, platform, federation, eInstitution, performativeStructure, agent, scene)
		{
			setRole(role);
		}
		
		[LineNumberTable(new byte[]{34, 136, 135})]
		public EnteredScenePlayerEvent()
		{
			this.role = null;
		}
		
		/// <summary>
		/// Needs a non-null source event, because its role is read directly.
		/// </summary>
		[LineNumberTable(new byte[]{121, 135})]
		public EnteredScenePlayerEvent(EnteredScenePlayerEvent @event):base(@event)
		{
			setRole(@event.getRole());
		}
		
		/// <summary>
		/// Two events match only when the base fields match and the roles are equal, with two null
		/// roles counting as equal.
		/// </summary>
		[LineNumberTable(new byte[]{160, 97, 137, 103, 104, 173, 244, 69})]
		public override bool equals(System.Object @object)
		{
			if (base.equals(@object) && @object is EnteredScenePlayerEvent)
			{
				EnteredScenePlayerEvent otherEvent = (EnteredScenePlayerEvent) @object;
				if (this.role == null)
				{
					return otherEvent.getRole() == null;
				}
				return java.lang.String.instancehelper_equals(this.role, otherEvent.getRole());
			}
			return false;
		}
		
		/// <summary>
		/// The base hash is multiplied by 31 and the role's hash is added; a null role adds
		/// nothing, so a base hash of 10 with no role gives 310.
		/// </summary>
		[LineNumberTable(new byte[]{160, 121, 135, 101, 104, 174})]
		public override int hashCode()
		{
			int hashCode = base.hashCode();
			hashCode *= 31;
			if (this.role != null)
			{
				hashCode += java.lang.String.instancehelper_hashCode(this.role);
			}
			return hashCode;
		}
		
		[LineNumberTable(new byte[]{160, 141, 103, 108, 141})]
		protected internal override void  appendProperties(java.lang.StringBuffer buffer)
		{
			base.appendProperties(buffer);
			buffer.append("\n  role:\t");
			buffer.append(this.role);
		}
		
		protected internal System.String role;
	}
}
