/*
 * Models the event raised on entering an electronic institution inside a platform federation,
 * adding a conversation node and a role to the federation and institution kept by the base class.
 * Construction routes both values through the virtual setters. Equality first needs the other
 * object to implement the event interface and to pass the base check, then compares node and role
 * through the equalsInitialNode and equalsRole helpers. hashCode folds the same two fields onto
 * the base hash, so objects that are equal here also get equal hashes.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;

	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;

	using StringBuilder = java.lang.StringBuilder;

	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnteredPlatformEInstitution" +
	"Event" })]
	public class EnteredPlatformEInstitutionEventImpl : PlatformEInstitutionEventImpl, EnteredPlatformEInstitutionEvent
	{
		// Conversation node passed in at construction; may be null, and the null cases are handled
		// in equality, hashing and text.
		protected internal ConversationAttribute initialNode;
		protected internal string role;
		// Both setters are virtual, so a subclass override already runs during this constructor,
		// before the subclass's own field initialisers.
		public EnteredPlatformEInstitutionEventImpl(string federation, string eInstitution, ConversationAttribute initialNode, string role) : base(federation, eInstitution)
		{
			setInitialNode(initialNode);
			setRole(role);
		}

		public virtual void setInitialNode(ConversationAttribute initialNode)
		{
			this.initialNode = initialNode;
		}

		public virtual void setRole(string role)
		{
			this.role = role;
		}

		// Null-safe comparison: returns false for a null event, and treats two null nodes as
		// equal. A non-null node is compared through its Java-style equals.
		public virtual bool equalsInitialNode(EnteredPlatformEInstitutionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}

			if (initialNode == null)
			{
				return @event.getInitialNode() == null;
			}
			else
			{
				return initialNode.equals(@event.getInitialNode());
			}
		}

		// Same null rules as equalsInitialNode, but the comparison uses the C# string Equals.
		public virtual bool equalsRole(EnteredPlatformEInstitutionEvent @event)
		{
			if (@event == null)
			{
				return false;
			}

			if (role == null)
			{
				return @event.getRole() == null;
			}
			else
			{
				return role.Equals(@event.getRole());
			}
		}

		// Passes null for every field, including federation and institution, so the default event
		// has no values.
		public EnteredPlatformEInstitutionEventImpl() : this(null, null, null, null)
		{
		}

		public EnteredPlatformEInstitutionEventImpl(long timeStamp, string federation, string eInstitution, ConversationAttribute initialNode, string role) : base(timeStamp, federation, eInstitution)
		{
			setInitialNode(initialNode);
			setRole(role);
		}

		public virtual ConversationAttribute getInitialNode()
		{
			return initialNode;
		}

		public virtual string getRole()
		{
			return role;
		}

		// The check uses the interface, so any EnteredPlatformEInstitutionEvent implementation can
		// match, not only this class. The base check runs before the field comparisons.
		public override bool equals(object @object)
		{
			if (this == @object)
			{
				return true;
			}
			if (@object is EnteredPlatformEInstitutionEvent && base.equals(@object))
			{
				EnteredPlatformEInstitutionEvent e = (EnteredPlatformEInstitutionEvent) @object;
				if (!equalsInitialNode(e))
				{
					return false;
				}
				if (!equalsRole(e))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		// Applies the usual 31-multiplier chain, and a null field adds nothing. For example, with
		// a base hash of 1 and both fields null: 1*31 = 31, then 31*31 = 961.
		public override int hashCode()
		{
			int h = base.hashCode();
			h *= 31;
			if (initialNode != null)
			{
				h += initialNode.hashCode();
			}
			h *= 31;
			if (role != null)
			{
				// Uses the Java string hash rather than the .NET string hash.
				h += java.lang.String.instancehelper_hashCode(role);
			}
			return h;
		}

		// Null fields print as "null" through the Java StringBuilder append.
		public override string toString()
		{
			return new StringBuilder().append("EnteredPlatformEInstitutionEvent(timeStamp:").append(timeStamp).append(", federation:").append(federation).append(", eInstitution:").append(eInstitution).append(", initialNode:").append(initialNode).append(", role:").append(role).append(")").toString();
		}
	}
}
