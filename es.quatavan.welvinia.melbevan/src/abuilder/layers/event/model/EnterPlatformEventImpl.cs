/*
 * Holds an event value that adds an agent name string to the timestamp kept by
 * PlatformHelperEventImpl. Constructors set the agent through setAgent, with the timestamp either
 * supplied or left to the base's parameterless constructor. equals, hashCode and toString extend
 * the inherited versions with a content-based agent comparison.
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
    
    "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterPlatformEvent"
  })]
  public class EnterPlatformEventImpl : PlatformHelperEventImpl, EnterPlatformEvent, PlatformHelperEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
  {
    
    
    // Agent name. It may be null, and equalsAgent and hashCode accept that.
    protected internal string agent;
    
    
    // Without an explicit base call, the base's parameterless constructor sets the timestamp.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            36, 136, 135})]
    public EnterPlatformEventImpl(string agent)
    {
      this.setAgent(agent);
    }
    
    public virtual void setAgent(string agent)
    {
      this.agent = agent;
    }
    
    // False for a null event and true when both agents are null. Otherwise the agents are compared
    // by Java String equality, case-sensitively, and a null agent on the other side gives false.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            122, 131, 130, 136, 205})]
    public virtual bool equalsAgent(EnterPlatformEvent @event)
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
    
    // Chains to the agent constructor with null.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {26, 135})]
    public EnterPlatformEventImpl() : 
            this((string) null)
    {
    }
    
    // Keeps the supplied timestamp by passing it to the base.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            50, 105, 135})]
    public EnterPlatformEventImpl(long timeStamp, string agent) : 
            base((long) timeStamp)
    {
      this.setAgent(agent);
    }

    public virtual string getAgent()
    {
      return this.agent;
    }
    
    // Same reference is equal. Otherwise the other object must implement EnterPlatformEvent, pass
    // base.equals and carry an equal agent, and it need not be this class.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            93, 132, 130, 209, 135, 202})]
    public override bool equals(object @object)
    {
      if ((object) this == @object)
      {
        return true;
      }
      if (@object is EnterPlatformEvent && base.equals(@object))
      {
        EnterPlatformEvent platformEvent = (EnterPlatformEvent) @object;
        return this.equalsAgent(platformEvent);
      }
      return false;
    }
    
    // Computes base hash * 31 + agent hash. For example, base hash 5 with agent "a" (hash 97)
    // gives 252, and a null agent leaves 155.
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
      // Gives text such as "EnterPlatformEvent(timeStamp:1000, agent:null)".
      return new java.lang.StringBuilder().append("EnterPlatformEvent(timeStamp:").append(this.timeStamp).append(", agent:").append(this.agent).append(")").toString();
    }
  }
}
