/*
 * Holds an event value that adds an AgentAttribute to the state kept by
 * EInstitutionHelperEventImpl. Every constructor stores the agent through setAgent. equals,
 * hashCode and toString each combine the inherited state with the agent, so two events whose base
 * state matches and whose agents are equal compare as equal and hash alike.
 */
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Text;
using IKVM.Attributes;
using IKVM.Runtime;
using java = global::java;
using javax = global::javax;
using sun = global::sun;
using es.quatavan.welvinia.melbevan.common.events;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
  
  
  [Implements(new string[] {
    
    "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterEInstitutionFailedEvent"
  })]
  public class EnterEInstitutionFailedEventImpl : EInstitutionHelperEventImpl, EnterEInstitutionFailedEvent, EInstitutionHelperEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
  {
    
    
    // Agent carried by the event. It may be null, and equalsAgent and hashCode both accept null as
    // a legal value.
    protected internal AgentAttribute agent;
    
    
    // Chains to the agent constructor with null. That constructor has no explicit base call, so
    // the base class's parameterless constructor sets the inherited timestamp.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            37, 135})]
    public EnterEInstitutionFailedEventImpl() : 
            this((AgentAttribute) null)
    {
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            47, 136, 135})]
    public EnterEInstitutionFailedEventImpl(AgentAttribute agent)
    {
      this.setAgent(agent);
    }
    
    public virtual void setAgent(AgentAttribute agent)
    {
      this.agent = agent;
    }
    
    // Compares agents in a null-safe way. A null argument gives false and two null agents give
    // true. A null agent against a non-null one gives false. In every other case
    // AgentAttribute.equals decides.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            160, 72, 131, 130, 136, 205})]
    public virtual bool equalsAgent(EnterEInstitutionFailedEvent @event)
    {
      if (@event == null)
      {
        return false;
      }
      if ((object) this.agent == null)
      {
        // Reached only when this event has no agent, so the result is true exactly when the other
        // event has none either.
        return ((object) @event.getAgent() != null ? 0 : 1) != 0;
      }
      return this.agent.equals((object) @event.getAgent());
    }
    
    // Hands the caller's timestamp to the base instead of leaving it to the base's parameterless
    // constructor.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            61, 105, 135})]
    public EnterEInstitutionFailedEventImpl(long timeStamp, AgentAttribute agent) : 
            base((long) timeStamp)
    {
      this.setAgent(agent);
    }

    public virtual AgentAttribute getAgent()
    {
      return this.agent;
    }
    
    // Any implementation of EnterEInstitutionFailedEvent can qualify, not only this class, as long
    // as base.equals accepts it and the agents match.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            106, 132, 130, 209, 167, 202})]
    public override bool equals(object @object)
    {
      if ((object) this == @object)
      {
        return true;
      }
      // base.equals runs before the cast, so the inherited fields must match before the agent is
      // looked at.
      if (@object is EnterEInstitutionFailedEvent && base.equals(@object))
      {
        EnterEInstitutionFailedEvent enterEInstitutionFailedEvent = (EnterEInstitutionFailedEvent) @object;
        return this.equalsAgent(enterEInstitutionFailedEvent);
      }
      return false;
    }
    
    // Computes base hash * 31 + agent hash. For example, base hash 7 with agent hash 5 gives 222,
    // and a null agent adds 0, giving 217. setAgent can change the agent and with it the hash.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            160, 98, 135, 101, 136, 174})]
    public override int hashCode()
    {
      int hash = base.hashCode() * 31;
      if ((object) this.agent != null)
        hash += this.agent.hashCode();
      return hash;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(230)]
    public override string toString()
    {
      // Produces text such as "EnterEInstitutionFailedEvent(timeStamp:1000, agent:null)". A null
      // agent is written as "null" by the Java StringBuilder.
      return new java.lang.StringBuilder().append("EnterEInstitutionFailedEvent(timeStamp:").append(this.timeStamp).append(", agent:").append((object) this.agent).append(")").toString();
    }
  }
}
