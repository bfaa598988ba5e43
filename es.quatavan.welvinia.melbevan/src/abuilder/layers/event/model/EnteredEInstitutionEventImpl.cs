/*
 * Holds the data of an institution-entry event: an agent, an initial node and three name strings,
 * on top of a timestamped base event. Every constructor stores its values through the setters.
 * equals hands each field to its own helper, which checks null and then content. hashCode and
 * toString read the same five fields, so two events equal by value also hash alike.
 */
using java.lang;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
	/// <summary>
	/// Event recording that an agent entered an institution, with its initial node and the
	/// platform, federation and institution names.
	/// </summary>
	[Implements("es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnteredEInstitutionEvent")]
	public class EnteredEInstitutionEventImpl : EInstitutionHelperEventImpl, EnteredEInstitutionEvent, EInstitutionHelperEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent;

		protected internal es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNode;

		protected internal string platform;

		protected internal string federation;

		protected internal string eInstitution;

		/// <summary>
		/// All five fields start null, which equals and hashCode handle.
		/// </summary>
		public EnteredEInstitutionEventImpl() : this(null, null, null, null, null)
		{
		}

		/// <summary>
		/// Calls the base constructor with no arguments, so this form never sets a timestamp; use
		/// the six-argument form when one is needed.
		/// </summary>
		public EnteredEInstitutionEventImpl(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNode, string platform, string federation, string eInstitution)
		{
			// The setters are virtual, so a subclass override runs here, before that subclass's
			// own constructor body.
			this.setAgent(agent);
			this.setInitialNode(initialNode);
			this.setPlatform(platform);
			this.setFederation(federation);
			this.setEInstitution(eInstitution);
		}

		public virtual void setAgent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent)
		{
			this.agent = agent;
		}

		public virtual void setInitialNode(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNode)
		{
			this.initialNode = initialNode;
		}

		public virtual void setPlatform(string platform)
		{
			this.platform = platform;
		}

		public virtual void setFederation(string federation)
		{
			this.federation = federation;
		}

		public virtual void setEInstitution(string eInstitution)
		{
			this.eInstitution = eInstitution;
		}

		/// <summary>
		/// Null-safe and asymmetric: a null local agent matches only a null agent, while a set one
		/// defers to the agent's own equals, which then gets the other event's agent even if it is
		/// null.
		/// </summary>
		public virtual bool equalsAgent(EnteredEInstitutionEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.agent == null)
			{
				result = (@event.getAgent() == null);
			}
			else
			{
				// The other event's agent is read through its getter, so an event whose getter is
				// overridden compares by the value that getter returns.
				result = this.agent.equals(@event.getAgent());
			}
			return result;
		}

		public virtual bool equalsInitialNode(EnteredEInstitutionEvent @event)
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

		/// <summary>
		/// Compares strings by content, not reference; two null platforms are equal.
		/// </summary>
		public virtual bool equalsPlatform(EnteredEInstitutionEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.platform == null)
			{
				result = (@event.getPlatform() == null);
			}
			else
			{
				result = String.instancehelper_equals(this.platform, @event.getPlatform());
			}
			return result;
		}

		/// <summary>
		/// Same null handling as the platform comparison; two null federations are equal.
		/// </summary>
		public virtual bool equalsFederation(EnteredEInstitutionEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.federation == null)
			{
				result = (@event.getFederation() == null);
			}
			else
			{
				result = String.instancehelper_equals(this.federation, @event.getFederation());
			}
			return result;
		}

		/// <summary>
		/// Same null handling as the platform comparison; two null institution names are equal.
		/// </summary>
		public virtual bool equalsEInstitution(EnteredEInstitutionEvent @event)
		{
			bool result;
			if (@event == null)
			{
				result = false;
			}
			else if (this.eInstitution == null)
			{
				result = (@event.getEInstitution() == null);
			}
			else
			{
				result = String.instancehelper_equals(this.eInstitution, @event.getEInstitution());
			}
			return result;
		}

		/// <summary>
		/// Passes the timestamp to the base, which base.equals and base.hashCode take into account.
		/// </summary>
		public EnteredEInstitutionEventImpl(long timeStamp, es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute initialNode, string platform, string federation, string eInstitution) : base(timeStamp)
		{
			this.setAgent(agent);
			this.setInitialNode(initialNode);
			this.setPlatform(platform);
			this.setFederation(federation);
			this.setEInstitution(eInstitution);
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute getAgent()
		{
			return this.agent;
		}

		public virtual es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute getInitialNode()
		{
			return this.initialNode;
		}

		public virtual string getPlatform()
		{
			return this.platform;
		}

		public virtual string getFederation()
		{
			return this.federation;
		}

		public virtual string getEInstitution()
		{
			return this.eInstitution;
		}

		/// <summary>
		/// Every field must match, checked in the order agent, initial node, platform, federation,
		/// institution, and the first mismatch stops the check. A change to the field list must
		/// touch equals, hashCode and toString alike.
		/// </summary>
		public override bool equals(object @object)
		{
			bool result;
			// Same-reference shortcut; it skips the base and field checks.
			if (this == @object)
			{
				result = true;
			}
			else if (@object is EnteredEInstitutionEvent && base.equals(@object))
			{
				// The cast cannot fail, because the is-check on the line above has already passed.
				EnteredEInstitutionEvent @event = (EnteredEInstitutionEvent)@object;
				// The helpers take the interface type, so another implementation is compared
				// through its getters, not its fields.
				result = (this.equalsAgent(@event) && this.equalsInitialNode(@event) && this.equalsPlatform(@event) && this.equalsFederation(@event) && this.equalsEInstitution(@event));
			}
			else
			{
				// Reached when the object is not this event type (null included) or the base
				// fields differ.
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Fields are folded in the same order as equals, as hash * 31 + fieldHash with 0 for null. Since
		/// a null field and a field hashing to 0 give the same result, such events may collide, but
		/// equals still tells them apart.
		/// </summary>
		public override int hashCode()
		{
			int hash = base.hashCode();
			// Multiplies before every field, null or not, so a field's position changes the hash.
			// For example, base 1 with all five fields null gives 31^5 = 28629151.
			hash *= 31;
			if (this.agent != null)
			{
				hash += this.agent.hashCode();
			}
			hash *= 31;
			if (this.initialNode != null)
			{
				hash += this.initialNode.hashCode();
			}
			hash *= 31;
			if (this.platform != null)
			{
				// Uses the Java string hash, so a given string hashes the same in every run.
				hash += String.instancehelper_hashCode(this.platform);
			}
			hash *= 31;
			if (this.federation != null)
			{
				hash += String.instancehelper_hashCode(this.federation);
			}
			hash *= 31;
			if (this.eInstitution != null)
			{
				hash += String.instancehelper_hashCode(this.eInstitution);
			}
			// The int arithmetic is unchecked, so a large hash wraps around to a negative value
			// without any error.
			return hash;
		}

		public override string toString()
		{
			// Each null field prints as the word null, and the timestamp comes from the inherited
			// field.
			return new StringBuilder().append("EnteredEInstitutionEvent(timeStamp:").append(this.timeStamp).append(", agent:").append(this.agent).append(", initialNode:").append(this.initialNode).append(", platform:").append(this.platform).append(", federation:").append(this.federation).append(", eInstitution:").append(this.eInstitution).append(")").toString();
		}
	}
}
