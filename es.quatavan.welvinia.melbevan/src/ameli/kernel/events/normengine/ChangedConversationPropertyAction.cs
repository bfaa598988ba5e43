/*
 * Records that one property of a conversation changed to a new value at a given time, as an event
 * that implements NormEngineAction. DefaultChangedConversationPropertyEvent stores the
 * conversation, property, value and time. This class chains its constructors, limits equality to
 * its own type and gives itself a named text form. Hashing is inherited unchanged.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
    public class ChangedConversationPropertyAction : DefaultChangedConversationPropertyEvent , NormEngineAction {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 36, 142 })]
    public ChangedConversationPropertyAction(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, string property, object value) : this(conversation, property, value, java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 57, 139 })]
    public ChangedConversationPropertyAction(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, string property, object value, long time) : base(conversation, property, value, time){}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 17, 137 })]
    public ChangedConversationPropertyAction() : this(null, null, null) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)127)]
    public override bool equals(object @object) {
        // The type test runs first, so base.equals sees only a ChangedConversationPropertyAction
        // or a subclass. A ChangedConversationPropertyByNormEngineEvent with identical fields is
        // not equal to this.
        return @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedConversationPropertyAction && base.equals(@object);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)139)]
    public override string toString() {
        // Fields that are null print as null in the bracketed text.
        return new java.lang.StringBuilder().append("ChangedConversationPropertyAction [conversation=").append(conversation).append(", property=").append(property).append(", value=").append(value).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
    }
}
