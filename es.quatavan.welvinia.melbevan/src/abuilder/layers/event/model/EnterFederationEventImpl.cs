/*
 * Holds an event value that adds an agent name string to the timestamp kept by
 * FederationHelperEventImpl. Each constructor stores the agent through setAgent, either after the
 * base's parameterless constructor or after passing an explicit timestamp. equals, hashCode and
 * toString extend the base behaviour with the agent, comparing it by string content.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Text;
using IKVM.Attributes;
using IKVM.Runtime;
using java = global::java;
using javax = global::javax;
using sun = global::sun;
using es.quatavan.welvinia.melbevan.common.events;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
  
  
  [Implements(new string[] {
    
    "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterFederationEvent"
  })]
  public class EnterFederationEventImpl : FederationHelperEventImpl, EnterFederationEvent, FederationHelperEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
  {
    
    
    // Agent name. It may be null, and equalsAgent and hashCode treat null as a valid value.
    protected internal string agent;
    
    
    // There is no explicit base call, so the base's parameterless constructor provides the
    // timestamp.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            36, 136, 135})]
    public EnterFederationEventImpl(string agent)
    {
      this.setAgent(agent);
    }
    
    public virtual void setAgent(string agent)
    {
      this.agent = agent;
    }
    
    // Null event gives false, and two null agents give true. Otherwise the agents are compared by
    // Java String equality, which is case-sensitive and returns false when only the other agent is
    // null.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            122, 131, 130, 136, 205})]
    public virtual bool equalsAgent(EnterFederationEvent @event)
    {
      if (@event == null)
      {
        return false;
      }
      if (this.agent == null)
      {
        return ((object) @event.getAgent() != null ? 0 : 1) != 0;
      }
      return java.lang.String.instancehelper_equals(this.agent, (object) @event.getAgent());
    }
    
    // Chains to the agent constructor with a null agent.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {26, 135})]
    public EnterFederationEventImpl() : 
            this((string) null)
    {
    }
    
    // Forwards the caller's timestamp to the base before storing the agent.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            50, 105, 135})]
    public EnterFederationEventImpl(long timeStamp, string agent) : 
            base((long) timeStamp)
    {
      this.setAgent(agent);
    }

    public virtual string getAgent()
    {
      return this.agent;
    }
    
    // True for the same reference, or for any EnterFederationEvent implementation that base.equals
    // accepts and whose agent matches.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            93, 132, 130, 209, 135, 202})]
    public override bool equals(object @object)
    {
      if ((object) this == @object)
      {
        return true;
      }
      if (@object is EnterFederationEvent && base.equals(@object))
      {
        EnterFederationEvent federationEvent = (EnterFederationEvent) @object;
        return this.equalsAgent(federationEvent);
      }
      return false;
    }
    
    // Computes base hash * 31 + agent string hash. For example, base hash 3 with agent "b" (hash
    // 98) gives 191, and a null agent leaves 93.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            160, 84, 135, 101, 136, 174})]
    public override int hashCode()
    {
      int hash = base.hashCode() * 31;
      if (this.agent != null)
        hash += java.lang.String.instancehelper_hashCode(this.agent);
      return hash;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(216)]
    public override string toString()
    {
      // Yields text like "EnterFederationEvent(timeStamp:1000, agent:null)".
      return new java.lang.StringBuilder().append("EnterFederationEvent(timeStamp:").append(this.timeStamp).append(", agent:").append(this.agent).append(")").toString();
    }
  }
}
