/*
 * Holds an event value with no fields beyond the timestamp kept by PlatformHelperEventImpl. Its
 * equals only adds a type check to base.equals, and it inherits hashCode unchanged.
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

namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
  
  
  [Implements(new string[] {
    
    "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterPlatformFailedEvent"
  })]
  public class EnterPlatformFailedEventImpl : PlatformHelperEventImpl, EnterPlatformFailedEvent, PlatformHelperEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
  {
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            31, 135})]
    public EnterPlatformFailedEventImpl(long timeStamp) : 
            base((long) timeStamp)
    {
    }
    
    // Fills in the timestamp from java.lang.System.currentTimeMillis, which gives milliseconds
    // since the Unix epoch.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {20, 139})]
    public EnterPlatformFailedEventImpl() : 
            this(java.lang.System.currentTimeMillis())
    {
    }

    // Returns true for the same reference. Otherwise the other object must implement
    // EnterPlatformFailedEvent and be accepted by base.equals, so other implementations of that
    // interface can be equal.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] {
            51, 132, 162})]
    public override bool equals(object @object)
    {
      if ((object) this == @object)
        return true;
      // True only when both conditions hold. A null argument fails the type test and returns
      // false.
      return (!(@object is EnterPlatformFailedEvent) || !base.equals(@object) ? 0 : 1) != 0;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(118)]
    public override string toString()
    {
      // Produces text like "EnterPlatformFailedEvent(timeStamp:1000)".
      return new java.lang.StringBuilder().append("EnterPlatformFailedEvent(timeStamp:").append(this.timeStamp).append(")").toString();
    }
  }
}
