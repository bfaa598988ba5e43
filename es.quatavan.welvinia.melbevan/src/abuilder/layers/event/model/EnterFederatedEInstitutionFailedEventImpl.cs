/*
 * Holds an event value that adds a role string to the eInstitution and timestamp inherited from
 * FederatedEInstitutionEventImpl. The constructors forward eInstitution, and optionally the
 * timestamp, to the base, then store the role via setRole. equals and hashCode first defer to the
 * base and then fold in the role, and toString prints all three values.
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
    
    "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterFederatedEInstitutionFailedEvent"
  })]
  public class EnterFederatedEInstitutionFailedEventImpl : FederatedEInstitutionEventImpl, EnterFederatedEInstitutionFailedEvent, FederatedEInstitutionEvent, EInstitutionEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent, FederationHelperEvent
  {
    
    
    // Role string for this event. It may be null, and the comparison and hash code handle that
    // case.
    protected internal string role;
    
    
    // Relies on the base's single-argument constructor to choose the timestamp.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            43, 105, 135})]
    public EnterFederatedEInstitutionFailedEventImpl(string eInstitution, string role) : 
            base(eInstitution)
    {
      this.setRole(role);
    }
    
    public virtual void setRole(string role)
    {
      this.role = role;
    }
    
    // Null-safe role check. A null event gives false, and if both roles are null the result is
    // true. Otherwise Java String equality compares the text case-sensitively, and a null role on
    // the other side gives false.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            160, 71, 131, 130, 136, 205})]
    public virtual bool equalsRole(EnterFederatedEInstitutionFailedEvent @event)
    {
      if (@event == null)
      {
        return false;
      }
      if (this.role == null)
      {
        // This role is null here, so equality holds only when the other role is also null.
        return ((object) @event.getRole() != null ? 0 : 1) != 0;
      }
      return java.lang.String.instancehelper_equals(this.role, (object) @event.getRole());
    }
    
    // Passes null for both eInstitution and role to the two-string constructor.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {27, 136})]
    public EnterFederatedEInstitutionFailedEventImpl() : 
            this((string) null, (string) null)
    {
    }
    
    // Keeps the supplied timestamp by passing it to the base along with eInstitution.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            61, 106, 135})]
    public EnterFederatedEInstitutionFailedEventImpl(long timeStamp, string eInstitution, string role) : 
            base((long) timeStamp, eInstitution)
    {
      this.setRole(role);
    }

    public virtual string getRole()
    {
      return this.role;
    }
    
    // The other object must implement EnterFederatedEInstitutionFailedEvent, satisfy base.equals
    // and hold an equal role. It does not have to be this exact class.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            105, 132, 130, 209, 167, 202})]
    public override bool equals(object @object)
    {
      if ((object) this == @object)
      {
        return true;
      }
      // Because base.equals is checked first, differing inherited fields end the comparison before
      // the role is read.
      if (@object is EnterFederatedEInstitutionFailedEvent && base.equals(@object))
      {
        EnterFederatedEInstitutionFailedEvent failedEvent = (EnterFederatedEInstitutionFailedEvent) @object;
        return this.equalsRole(failedEvent);
      }
      return false;
    }
    
    // Computes base hash * 31 + Java String hash of the role. For example, base hash 2 with role
    // "b" (hash 98) gives 160, and with a null role the value stays 62.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            160, 97, 135, 101, 136, 174})]
    public override int hashCode()
    {
      int hash = base.hashCode() * 31;
      if (this.role != null)
        hash += java.lang.String.instancehelper_hashCode(this.role);
      return hash;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(229)]
    public override string toString()
    {
      // Produces "EnterFederatedEInstitutionFailedEvent(timeStamp:…, eInstitution:…, role:…)",
      // writing null fields as "null".
      return new java.lang.StringBuilder().append("EnterFederatedEInstitutionFailedEvent(timeStamp:").append(this.timeStamp).append(", eInstitution:").append(this.eInstitution).append(", role:").append(this.role).append(")").toString();
    }
  }
}
