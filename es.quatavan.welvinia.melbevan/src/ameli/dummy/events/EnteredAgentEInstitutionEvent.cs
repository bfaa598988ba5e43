/*
 * Records that an agent has entered an electronic institution, adding the initial node instance it
 * entered through and the role it plays to the base agent-institution data. Instances can be built
 * from the originating enter action, from explicit values, or by copying another event. Equality,
 * hashing and the property dump all extend the base versions with these two fields, so the three
 * stay consistent.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy.events
{
	using AgentEInstitutionEvent = es.quatavan.welvinia.melbevan.ameli.monitors.events.AgentEInstitutionEvent;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	
	public class EnteredAgentEInstitutionEvent:AgentEInstitutionEvent
	{
		/// <summary>
		/// The role is read from the action only when the action is non-null; with a null action
		/// the role stays null and only the node instance given here is kept.
		/// </summary>
		[LineNumberTable(new byte[]{160, 82, 137, 107, 103, 99, 172})]
		public EnteredAgentEInstitutionEvent(EnterAgentEInstitutionEvent action, ConversationAttribute initialNodeInstance):base(action)
		{
			// Replaces whatever time the base copied from the action, so the event is stamped when
			// the entry is confirmed.
			this.timeStamp = java.lang.System.currentTimeMillis();
			this.initialNodeInstance = initialNodeInstance;
			if (action != null)
			{
				this.role = action.getRole();
			}
		}
		
		public virtual ConversationAttribute getInitialNodeInstance()
		{
			return initialNodeInstance;
		}
		
		public virtual System.String getRole()
		{
			return role;
		}
		
		[LineNumberTable(new byte[]{66, 239, 72, 104, 136})]
		public EnteredAgentEInstitutionEvent(long timeStamp, System.String platform, System.String federation, System.String eInstitution, ConversationAttribute initialNodeInstance, System.String agent, System.String role):base(timeStamp, platform, federation, eInstitution, agent)
		{
			this.initialNodeInstance = initialNodeInstance;
			this.role = role;
		}
		
		[LineNumberTable(new byte[]{40, 136, 103, 135})]
		public EnteredAgentEInstitutionEvent()
		{
			initialNodeInstance = null;
			role = null;
		}
		
		/// <summary>
		/// Stamps the event with the current time and delegates to the full constructor.
		/// </summary>
		[LineNumberTable(new byte[]{101, 244, 74})]
		public EnteredAgentEInstitutionEvent(System.String platform, System.String federation, System.String eInstitution, ConversationAttribute initialNodeInstance, System.String agent, System.String role):this(java.lang.System.currentTimeMillis(), platform, federation, eInstitution, initialNodeInstance, agent, role)
		{
		}
		
		/// <summary>
		/// Makes a copy that does not share the node instance: the node instance is rebuilt through
		/// its own copy constructor when present, while the role string is reused as is. A null
		/// source leaves both fields null.
		/// </summary>
		[LineNumberTable(new byte[]{121, 105, 99, 108, 136, 177, 172})]
		public EnteredAgentEInstitutionEvent(EnteredAgentEInstitutionEvent @event):base(@event)
		{
			if (@event != null)
			{
				this.initialNodeInstance = @event.getInitialNodeInstance();
				if (this.initialNodeInstance != null)
				{
					this.initialNodeInstance = new ConversationAttribute(this.initialNodeInstance);
				}
				this.role = @event.getRole();
			}
		}
		
		public virtual void  setInitialNodeInstance(ConversationAttribute initialNodeInstance)
		{
			this.initialNodeInstance = initialNodeInstance;
		}
		
		public virtual void  setRole(System.String role)
		{
			this.role = role;
		}
		
		/// <summary>
		/// The two fields are compared null-safely: two null node instances count as equal, and a
		/// null and a non-null one do not.
		/// </summary>
		[LineNumberTable(new byte[]{160, 147, 215, 135, 255, 12, 74, 162, 223, 15})]
		public override bool equals(System.Object @object)
		{
			if (base.equals(@object) && @object is EnteredAgentEInstitutionEvent)
			{
				EnteredAgentEInstitutionEvent otherEvent = (EnteredAgentEInstitutionEvent) @object;
				if ((this.initialNodeInstance == null && otherEvent.getInitialNodeInstance() != null) || (this.initialNodeInstance != null && !this.initialNodeInstance.equals(otherEvent.getInitialNodeInstance())))
				{
					return false;
				}
				// The reference test covers both roles being null or being the same instance;
				// otherwise a non-null role is compared by value.
				return (this.role == otherEvent.getRole() || (this.role != null && java.lang.String.instancehelper_equals(this.role, otherEvent.getRole())));
			}
			return false;
		}
		
		/// <summary>
		/// Each field is folded in with a multiplier of 31, and a null field adds nothing. For
		/// example, a base hash of 2, a node hash of 5 and a null role give (2*31+5)*31 = 2077.
		/// </summary>
		[LineNumberTable(new byte[]{160, 180, 106, 104, 174, 101, 104, 174})]
		public override int hashCode()
		{
			int hashCode = base.hashCode() * 31;
			if (this.initialNodeInstance != null)
			{
				hashCode += this.initialNodeInstance.hashCode();
			}
			hashCode *= 31;
			if (this.role != null)
			{
				hashCode += java.lang.String.instancehelper_hashCode(this.role);
			}
			return hashCode;
		}
		
		[LineNumberTable(new byte[]{160, 204, 135, 108, 141, 108, 141})]
		protected internal override void  appendProperties(java.lang.StringBuffer buffer)
		{
			// Base properties are written first, so these two lines come at the end of the dump; a
			// null field is written as the text null.
			base.appendProperties(buffer);
			buffer.append("\n  initialNodeInstance:\t");
			buffer.append(this.initialNodeInstance);
			buffer.append("\n  role:\t");
			buffer.append(this.role);
		}
		
		/// <summary>
		/// Holds the node instance the agent entered through; the copy constructor gives each copy
		/// its own instance.
		/// </summary>
		protected internal ConversationAttribute initialNodeInstance;
		protected internal System.String role;
	}
}
