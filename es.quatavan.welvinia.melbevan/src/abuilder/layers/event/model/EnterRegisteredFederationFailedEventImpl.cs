/*
 * Represents a failed attempt to enter a registered federation, as a thin subtype of
 * RegisteredFederationEventImpl that keeps no state of its own. Its constructors hand the
 * federation and optional timestamp to the base. Equality adds a type check for
 * EnterRegisteredFederationFailedEvent on top of the base comparison, and the text form reports
 * only the timestamp.
 */
namespace es.quatavan.welvinia.melbevan.abuilder.layers.@event.model
{
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.abuilder.layers.event.model.EnterRegisteredFederationFailedEvent" })]
    public class EnterRegisteredFederationFailedEventImpl : RegisteredFederationEventImpl, EnterRegisteredFederationFailedEvent, RegisteredFederationEvent, PlatformHelperEvent, es.quatavan.welvinia.melbevan.common.events.MELBEVANEvent
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 19, 166 })]
        public EnterRegisteredFederationFailedEventImpl()
        {
        }
        
        // Forwards just the federation. Any timestamp default comes from the base constructor.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 31, 135 })]
        public EnterRegisteredFederationFailedEventImpl(string federation)
            : base(federation)
        {
        }
        
        // Use this overload when the failure time is already known, so the caller's long value is
        // passed through as timeStamp.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 46, 136 })]
        public EnterRegisteredFederationFailedEventImpl(long timeStamp, string federation)
            : base(timeStamp, federation)
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] { 66, 132, 162 })]
        public override bool equals(object @object)
        {
            // An identical reference returns true before any type or field checks run.
            if ((object)this == @object)
            {
                return true;
            }
            // The other object must implement EnterRegisteredFederationFailedEvent and also
            // satisfy the base equality. A null argument fails the type test. An
            // EnterRegisteredFederationEventImpl with matching fields is unequal here unless it
            // also implements this interface.
            if ((!(@object is EnterRegisteredFederationFailedEvent) || !base.equals(@object)) ? false : true)
            {
                return true;
            }
            return false;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable((ushort)133)]
        public override string toString()
        {
            // The federation is left out of the text. For timeStamp 7 the result is
            // EnterRegisteredFederationFailedEvent(timeStamp:7).
            return new global::java.lang.StringBuilder().append("EnterRegisteredFederationFailedEvent(timeStamp:").append(this.timeStamp).append(")").toString();
        }
    }
}
