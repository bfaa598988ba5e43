/*
 * Holds an event value that adds a role string to the federation, eInstitution and timestamp kept
 * by PlatformEInstitutionEventImpl. The constructors hand federation and eInstitution, and
 * optionally the timestamp, to the base, then set the role through setRole. equals and hashCode
 * defer to the base first and then include the role, and toString prints all four values.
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
    
    "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterPlatformEInstitutionEvent"
  })]
  public class EnterPlatformEInstitutionEventImpl : PlatformEInstitutionEventImpl, EnterPlatformEInstitutionEvent, PlatformEInstitutionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, RegisteredFederationEvent, PlatformHelperEvent
  {
    
    
    // Role string. Null is a permitted value, and equalsRole and hashCode treat it explicitly.
    protected internal string role;
    
    
    // Leaves the timestamp to the base's two-string constructor.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            44, 106, 135})]
    public EnterPlatformEInstitutionEventImpl(string federation, string eInstitution, string role) : 
            base(federation, eInstitution)
    {
      this.setRole(role);
    }
    
    public virtual void setRole(string role)
    {
      this.role = role;
    }
    
    // Returns false for a null event and true when both roles are null. Otherwise Java String
    // equality compares the roles case-sensitively, so a null role on the other side gives false.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            160, 74, 131, 130, 136, 205})]
    public virtual bool equalsRole(EnterPlatformEInstitutionEvent @event)
    {
      if (@event == null)
      {
        return false;
      }
      if (this.role == null)
      {
        // Only reached with a null role here, so the result is true exactly when the other role is
        // null as well.
        return ((object) @event.getRole() != null ? 0 : 1) != 0;
      }
      return java.lang.String.instancehelper_equals(this.role, (object) @event.getRole());
    }
    
    // Passes null for federation, eInstitution and role to the three-string constructor.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            26, 137})]
    public EnterPlatformEInstitutionEventImpl() : 
            this((string) null, (string) null, (string) null)
    {
    }
    
    // The explicit timestamp travels to the base together with federation and eInstitution.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            64, 107, 136})]
    public EnterPlatformEInstitutionEventImpl(long timeStamp, string federation, string eInstitution, string role) : 
            base((long) timeStamp, federation, eInstitution)
    {
      this.setRole(role);
    }

    public virtual string getRole()
    {
      return this.role;
    }
    
    // Requires that the other object implements EnterPlatformEInstitutionEvent, that base.equals
    // accepts it, and that the roles are equal. Any implementation of that interface can match.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            108, 132, 130, 209, 167, 202})]
    public override bool equals(object @object)
    {
      if ((object) this == @object)
      {
        return true;
      }
      if (@object is EnterPlatformEInstitutionEvent && base.equals(@object))
      {
        EnterPlatformEInstitutionEvent institutionEvent = (EnterPlatformEInstitutionEvent) @object;
        return this.equalsRole(institutionEvent);
      }
      return false;
    }
    
    // Computes base hash * 31 + Java String hash of the role. For example, base hash 1 with role
    // "a" (hash 97) gives 128, and with a null role the result stays 31.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            160, 100, 135, 101, 136, 174})]
    public override int hashCode()
    {
      int hash = base.hashCode() * 31;
      if (this.role != null)
        hash += java.lang.String.instancehelper_hashCode(this.role);
      return hash;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(232)]
    public override string toString()
    {
      // Produces "EnterPlatformEInstitutionEvent(timeStamp:…, federation:…, eInstitution:…,
      // role:…)", printing null fields as "null".
      return new java.lang.StringBuilder().append("EnterPlatformEInstitutionEvent(timeStamp:").append(this.timeStamp).append(", federation:").append(this.federation).append(", eInstitution:").append(this.eInstitution).append(", role:").append(this.role).append(")").toString();
    }
  }
}
