/*
 * Records that a named property of a conversation changed to a new value, extending
 * DefaultChangedPropertyEvent with the conversation concerned. The conversation is set after the
 * base constructor fills property, value and time stamp. It is then combined with the base results
 * in equals, hashCode and toString.
 */
using java.lang;

using es.quatavan.welvinia.melbevan.ameli.content;

using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
public class DefaultChangedConversationPropertyEvent : DefaultChangedPropertyEvent
{
    /// <summary>
    /// Null is allowed; equalsConversation matches a null only against another null.
    /// </summary>
    protected internal ConversationAttribute conversation;

    public virtual ConversationAttribute getConversation()
    {
        return conversation;
    }

    /// <summary>
    /// Stamps the event with java.lang.System.currentTimeMillis() when no time is given.
    /// </summary>
    public DefaultChangedConversationPropertyEvent(ConversationAttribute conversation, string property, object value)
        : this(conversation, property, value, java.lang.System.currentTimeMillis())
    {
    }

    public DefaultChangedConversationPropertyEvent(ConversationAttribute conversation, string property, object value, long time)
        : base(property, value, time)
    {
        setConversation(conversation);
    }

    public virtual void setConversation(ConversationAttribute conversation)
    {
        this.conversation = conversation;
    }

    private bool equalsConversation(DefaultChangedConversationPropertyEvent other)
    {
        if (conversation == null)
        {
            return other.getConversation() == null;
        }
        else
        {
            return conversation.equals(other.getConversation());
        }
    }

    /// <summary>
    /// Chains through the three-argument constructor, so the empty event still carries the current
    /// time.
    /// </summary>
    public DefaultChangedConversationPropertyEvent()
        : this(null, null, null)
    {
    }

    public override bool equals(object @object)
    {
        // The same reference returns true before any field is compared.
        if (this == @object)
        {
            return true;
        }
        // base.equals runs first; the type check then guards the cast, so only
        // DefaultChangedConversationPropertyEvent instances can match.
        if (base.equals(@object) && (@object is DefaultChangedConversationPropertyEvent))
        {
            DefaultChangedConversationPropertyEvent other = (DefaultChangedConversationPropertyEvent)@object;
            return equalsConversation(other);
        }
        return false;
    }

    public override int hashCode()
    {
        int hash = base.hashCode();
        // Example: base hash 10 and conversation hash 4 give 10*31+4 = 314; a null conversation
        // gives 310.
        hash *= 31;
        if (conversation != null)
        {
            hash += conversation.hashCode();
        }
        return hash;
    }

    public override string toString()
    {
        return new java.lang.StringBuilder().append("DefaultChangedConversationPropertyEvent [conversation=").append(conversation).append(", property=").append(property).append(", value=").append(value).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
}
}
