/*
 * Records that a named property of an agent took a new value, adding the agent to the property,
 * value and time stamp kept by DefaultChangedPropertyEvent. Equality and hashing call the base
 * first and then fold in the agent, so two events match only when property, value, base state and
 * agent all agree.
 */
using java.lang;

using es.quatavan.welvinia.melbevan.ameli.content;

using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.ameli.kernel.events
{
public class DefaultChangedAgentPropertyEvent : DefaultChangedPropertyEvent
{
    protected internal AgentAttribute agent;

    public virtual AgentAttribute getAgent()
    {
        return agent;
    }

    /// <summary>
    /// Without an explicit time, the event is stamped with the current wall-clock time in
    /// milliseconds.
    /// </summary>
    public DefaultChangedAgentPropertyEvent(AgentAttribute agent, string property, object value)
        : this(agent, property, value, java.lang.System.currentTimeMillis())
    {
    }

    public DefaultChangedAgentPropertyEvent(AgentAttribute agent, string property, object value, long time)
        : base(property, value, time)
    {
        // Runs after the base constructor has already set property and value.
        setAgent(agent);
    }

    public virtual void setAgent(AgentAttribute agent)
    {
        this.agent = agent;
    }

    private bool equalsAgent(DefaultChangedAgentPropertyEvent other)
    {
        if (agent == null)
        {
            return other.getAgent() == null;
        }
        else
        {
            return agent.equals(other.getAgent());
        }
    }

    /// <summary>
    /// Even this empty event gets the current time as its time stamp, through the three-argument
    /// constructor.
    /// </summary>
    public DefaultChangedAgentPropertyEvent()
        : this(null, null, null)
    {
    }

    public override bool equals(object @object)
    {
        if (this == @object)
        {
            return true;
        }
        // The type check guards the cast below; a plain DefaultChangedPropertyEvent with equal
        // fields does not match here.
        if (base.equals(@object) && (@object is DefaultChangedAgentPropertyEvent))
        {
            DefaultChangedAgentPropertyEvent other = (DefaultChangedAgentPropertyEvent)@object;
            return equalsAgent(other);
        }
        return false;
    }

    public override int hashCode()
    {
        int hash = base.hashCode();
        // Example: base hash 100 and agent hash 5 give 100*31+5 = 3105; a null agent leaves 3100.
        hash *= 31;
        if (agent != null)
        {
            hash += agent.hashCode();
        }
        return hash;
    }

    public override string toString()
    {
        return new java.lang.StringBuilder().append("DefaultChangedAgentPropertyEvent [agent=").append(agent).append(", property=").append(property).append(", value=").append(value).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
}
}
