/*
 * Models the failure of an attempt to enter a registered federation. The base
 * RegisteredFederationEventImpl holds the federation and timestamp, and each constructor forwards
 * its arguments there. Equality narrows the base comparison to EnterRegisteredFederationEvent
 * objects, and the text form shows only the timestamp.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterRegisteredFederationEvent" })]
    public class EnterRegisteredFederationEventImpl : RegisteredFederationEventImpl, EnterRegisteredFederationEvent, RegisteredFederationEvent, PlatformHelperEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 19, 166 })]
        public EnterRegisteredFederationEventImpl()
        {
        }
        
        // Passes only the federation name. How timeStamp gets its value is left to the base
        // constructor.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 31, 135 })]
        public EnterRegisteredFederationEventImpl(string federation)
            : base(federation)
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 46, 136 })]
        public EnterRegisteredFederationEventImpl(long timeStamp, string federation)
            : base(timeStamp, federation)
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 66, 132, 162 })]
        public override bool equals(object @object)
        {
            // The same instance counts as equal without running the type test or the base field
            // comparison.
            if ((object)this == @object)
            {
                return true;
            }
            // Both checks must pass: the other object implements EnterRegisteredFederationEvent,
            // and the base comparison agrees. A null argument fails the type test, so the method
            // returns false.
            if ((!(@object is EnterRegisteredFederationEvent) || !base.equals(@object)) ? false : true)
            {
                return true;
            }
            return false;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable((ushort)133)]
        public override string toString()
        {
            // Only timeStamp is printed, so events that differ only by federation produce the same
            // text. For example, timeStamp 42 gives EnterRegisteredFederationEvent(timeStamp:42).
            return new global::java.lang.StringBuilder().append("EnterRegisteredFederationEvent(timeStamp:").append(this.timeStamp).append(")").toString();
        }
    }
}
