/*
 * Adds an initial node and a role to a base event that carries an institution name and,
 * optionally, a timestamp. The values are set through virtual setters during construction. equals
 * chains to the base comparison first, then checks node and role with null-aware helpers. hashCode
 * and toString use the same fields on top of the base.
 */
using java.lang;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	[Implements("es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnteredFederatedEInstitutionEvent")]
	public class EnteredFederatedEInstitutionEventImpl : FederatedEInstitutionEventImpl, EnteredFederatedEInstitutionEvent, FederatedEInstitutionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, FederationHelperEvent
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNode;

		/// <summary>
		/// Compared as text content, and null matches only null.
		/// </summary>
		protected internal string role;

		public EnteredFederatedEInstitutionEventImpl(string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNode, string role) : base(eInstitution)
		{
			this.setInitialNode(initialNode);
			this.setRole(role);
		}

		public virtual void setInitialNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNode)
		{
			this.initialNode = initialNode;
		}

		public virtual void setRole(string role)
		{
			this.role = role;
		}

		/// <summary>
		/// A null event gives false; a null own node matches only a null node; otherwise the node's
		/// equals decides.
		/// </summary>
		public virtual bool equalsInitialNode(EnteredFederatedEInstitutionEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.initialNode == null)
			{
				result = (@event.getInitialNode() == null);
			}
			else
			{
				result = this.initialNode.equals(@event.getInitialNode());
			}
			return result;
		}

		public virtual bool equalsRole(EnteredFederatedEInstitutionEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.role == null)
			{
				result = (@event.getRole() == null);
			}
			else
			{
				// Java String equality compares the characters exactly, so the comparison is
				// case-sensitive; a null other role gives false here.
				result = String.instancehelper_equals(this.role, @event.getRole());
			}
			return result;
		}

		/// <summary>
		/// Passes null for the institution name, node and role, and no timestamp reaches the base.
		/// </summary>
		public EnteredFederatedEInstitutionEventImpl() : this(null, null, null)
		{
		}

		/// <summary>
		/// The timestamp and institution go to the base constructor before the node and role are
		/// set through the virtual setters.
		/// </summary>
		public EnteredFederatedEInstitutionEventImpl(long timeStamp, string eInstitution, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNode, string role) : base(timeStamp, eInstitution)
		{
			this.setInitialNode(initialNode);
			this.setRole(role);
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getInitialNode()
		{
			return this.initialNode;
		}

		public virtual string getRole()
		{
			return this.role;
		}

		public override bool equals(object @object)
		{
			bool result;
			if (this == @object)
			{
				result = true;
			}
			else if (@object is EnteredFederatedEInstitutionEvent && base.equals(@object))
			{
				// Both helpers must agree, and the base must have matched the institution and
				// timestamp fields first; the node and role are read through interface getters, so
				// any implementation with equal values counts as equal.
				EnteredFederatedEInstitutionEvent @event = (EnteredFederatedEInstitutionEvent)@object;
				result = (this.equalsInitialNode(@event) && this.equalsRole(@event));
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Starts from the base hash, so the institution name and timestamp count as the base
		/// defines them; then node and role are folded in as hash * 31 + fieldHash, with 0 for null.
		/// </summary>
		public override int hashCode()
		{
			int hash = base.hashCode();
			hash *= 31;
			if (this.initialNode != null)
			{
				hash += this.initialNode.hashCode();
			}
			hash *= 31;
			if (this.role != null)
			{
				hash += String.instancehelper_hashCode(this.role);
			}
			return hash;
		}

		public override string toString()
		{
			// Null fields print as the text null, e.g.
			// EnteredFederatedEInstitutionEvent(timeStamp:5, eInstitution:null, initialNode:null,
			// role:null).
			return new StringBuilder().append("EnteredFederatedEInstitutionEvent(timeStamp:").append(this.timeStamp).append(", eInstitution:").append(this.eInstitution).append(", initialNode:").append(this.initialNode).append(", role:").append(this.role).append(")").toString();
		}
	}
}
