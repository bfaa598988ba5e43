/*
 * Holds an event value that adds a role string to the federation, eInstitution and timestamp kept
 * by PlatformEInstitutionEventImpl. Each constructor forwards federation and eInstitution, and
 * optionally a timestamp, to the base and stores the role with setRole. equals and hashCode build
 * on the base's versions and then fold in the role, and toString reports every field.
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
    
    "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterPlatformEInstitutionFailedEvent"
  })]
  public class EnterPlatformEInstitutionFailedEventImpl : PlatformEInstitutionEventImpl, EnterPlatformEInstitutionFailedEvent, PlatformEInstitutionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, RegisteredFederationEvent, PlatformHelperEvent
  {
    
    
    // Role string for this event. It may be null, and both equalsRole and hashCode cover that
    // case.
    protected internal string role;
    
    
    // Uses the base's two-string constructor, so the base decides the timestamp.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            45, 106, 135})]
    public EnterPlatformEInstitutionFailedEventImpl(string federation, string eInstitution, string role) : 
            base(federation, eInstitution)
    {
      this.setRole(role);
    }
    
    public virtual void setRole(string role)
    {
      this.role = role;
    }
    
    // A null event yields false, and two null roles yield true. Otherwise the roles must have
    // identical text under case-sensitive Java String equality, and a null role on the other side
    // yields false.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            160, 76, 131, 130, 136, 205})]
    public virtual bool equalsRole(EnterPlatformEInstitutionFailedEvent @event)
    {
      if (@event == null)
      {
        return false;
      }
      if (this.role == null)
      {
        // This role is null at this point, so equality depends only on whether the other role is
        // also null.
        return ((object) @event.getRole() != null ? 0 : 1) != 0;
      }
      return java.lang.String.instancehelper_equals(this.role, (object) @event.getRole());
    }
    
    // Chains to the three-string constructor with null for federation, eInstitution and role.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            27, 137})]
    public EnterPlatformEInstitutionFailedEventImpl() : 
            this((string) null, (string) null, (string) null)
    {
    }
    
    // Sends the caller's timestamp, federation and eInstitution to the base, then sets the role.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            66, 107, 136})]
    public EnterPlatformEInstitutionFailedEventImpl(long timeStamp, string federation, string eInstitution, string role) : 
            base((long) timeStamp, federation, eInstitution)
    {
      this.setRole(role);
    }

    public virtual string getRole()
    {
      return this.role;
    }
    
    // Matches the same reference, or any EnterPlatformEInstitutionFailedEvent implementation with
    // matching base state and an equal role.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            110, 132, 130, 209, 167, 202})]
    public override bool equals(object @object)
    {
      if ((object) this == @object)
      {
        return true;
      }
      // base.equals is evaluated before the cast, so a mismatch in inherited fields returns false
      // without comparing roles.
      if (@object is EnterPlatformEInstitutionFailedEvent && base.equals(@object))
      {
        EnterPlatformEInstitutionFailedEvent failedEvent = (EnterPlatformEInstitutionFailedEvent) @object;
        return this.equalsRole(failedEvent);
      }
      return false;
    }
    
    // Computes base hash * 31 + role hash. For example, base hash 4 with role "b" (hash 98) gives
    // 222, and a null role gives 124.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            160, 102, 135, 101, 136, 174})]
    public override int hashCode()
    {
      int hash = base.hashCode() * 31;
      if (this.role != null)
        hash += java.lang.String.instancehelper_hashCode(this.role);
      return hash;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(234)]
    public override string toString()
    {
      // Outputs "EnterPlatformEInstitutionFailedEvent(timeStamp:…, federation:…, eInstitution:…,
      // role:…)", with null fields written as "null".
      return new java.lang.StringBuilder().append("EnterPlatformEInstitutionFailedEvent(timeStamp:").append(this.timeStamp).append(", federation:").append(this.federation).append(", eInstitution:").append(this.eInstitution).append(", role:").append(this.role).append(")").toString();
    }
  }
}
