/*
 * Holds an event value that adds a role string to the eInstitution and timestamp kept by
 * FederatedEInstitutionEventImpl. Each constructor passes eInstitution, and optionally the
 * timestamp, to the base, then stores the role through setRole. equals, hashCode and toString
 * layer the role over the inherited state, so matching base state plus an equal role means equal
 * events with equal hashes.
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
    
    "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterFederatedEInstitutionEvent"
  })]
  public class EnterFederatedEInstitutionEventImpl : FederatedEInstitutionEventImpl, EnterFederatedEInstitutionEvent, FederatedEInstitutionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, FederationHelperEvent
  {
    
    
    // Role string. Null is allowed, and equalsRole and hashCode handle it explicitly.
    protected internal string role;
    
    
    // Whatever timestamp the base's single-argument constructor chooses is the one this event
    // gets.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            42, 105, 135})]
    public EnterFederatedEInstitutionEventImpl(string eInstitution, string role) : 
            base(eInstitution)
    {
      this.setRole(role);
    }
    
    public virtual void setRole(string role)
    {
      this.role = role;
    }
    
    // Compares roles by content using Java String equality, which is case-sensitive. A null
    // argument gives false and two null roles give true. If only one role is null, the result is
    // false.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            160, 69, 131, 130, 136, 205})]
    public virtual bool equalsRole(EnterFederatedEInstitutionEvent @event)
    {
      if (@event == null)
      {
        return false;
      }
      if (this.role == null)
      {
        // Reached only when this role is null, so the result is true exactly when the other role
        // is null too.
        return ((object) @event.getRole() != null ? 0 : 1) != 0;
      }
      return java.lang.String.instancehelper_equals(this.role, (object) @event.getRole());
    }
    
    // Chains to the two-string constructor with null for both eInstitution and role.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {26, 136})]
    public EnterFederatedEInstitutionEventImpl() : 
            this((string) null, (string) null)
    {
    }
    
    // Variant with an explicit timestamp. The base receives the timestamp and eInstitution
    // together.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            60, 106, 135})]
    public EnterFederatedEInstitutionEventImpl(long timeStamp, string eInstitution, string role) : 
            base((long) timeStamp, eInstitution)
    {
      this.setRole(role);
    }

    public virtual string getRole()
    {
      return this.role;
    }
    
    // Equality requires three things: the other object implements EnterFederatedEInstitutionEvent,
    // base.equals accepts it, and the roles are equal. Any implementation of that interface can
    // qualify.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            103, 132, 130, 209, 167, 202})]
    public override bool equals(object @object)
    {
      if ((object) this == @object)
      {
        return true;
      }
      if (@object is EnterFederatedEInstitutionEvent && base.equals(@object))
      {
        EnterFederatedEInstitutionEvent institutionEvent = (EnterFederatedEInstitutionEvent) @object;
        return this.equalsRole(institutionEvent);
      }
      return false;
    }
    
    // Computes base hash * 31 + role hash, using Java's content-based String hash. For example,
    // base hash 10 with role "a" (hash 97) gives 407, and a null role leaves 310.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            160, 95, 135, 101, 136, 174})]
    public override int hashCode()
    {
      int hash = base.hashCode() * 31;
      if (this.role != null)
        hash += java.lang.String.instancehelper_hashCode(this.role);
      return hash;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(227)]
    public override string toString()
    {
      // Output has the shape "EnterFederatedEInstitutionEvent(timeStamp:…, eInstitution:…,
      // role:…)", and null fields print as "null".
      return new java.lang.StringBuilder().append("EnterFederatedEInstitutionEvent(timeStamp:").append(this.timeStamp).append(", eInstitution:").append(this.eInstitution).append(", role:").append(this.role).append(")").toString();
    }
  }
}
