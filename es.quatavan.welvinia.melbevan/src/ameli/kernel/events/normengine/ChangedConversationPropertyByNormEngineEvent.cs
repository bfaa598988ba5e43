/*
 * Records a conversation property change with its new value and time, as an event that implements
 * NormEngineEvent. It has the same shape as ChangedConversationPropertyAction, and
 * DefaultChangedConversationPropertyEvent holds all of its data. This class only chains
 * constructors, limits equality to its own type and supplies a named text form, and it inherits
 * hashing unchanged.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineEvent" })]
    public class ChangedConversationPropertyByNormEngineEvent : DefaultChangedConversationPropertyEvent , NormEngineEvent {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 36, 142 })]
    public ChangedConversationPropertyByNormEngineEvent(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, string property, object value) : this(conversation, property, value, java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 58, 139 })]
    public ChangedConversationPropertyByNormEngineEvent(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, string property, object value, long time) : base(conversation, property, value, time){}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 17, 137 })]
    public ChangedConversationPropertyByNormEngineEvent() : this(null, null, null) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)128)]
    public override bool equals(object @object) {
        // Because of the type test, a ChangedConversationPropertyAction with the same
        // conversation, property and value never compares equal. base.equals runs only after the
        // test passes.
        return @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedConversationPropertyByNormEngineEvent && base.equals(@object);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)140)]
    public override string toString() {
        // Fields that are null print as null in the bracketed text.
        return new java.lang.StringBuilder().append("ChangedConversationPropertyByNormEngineEvent [conversation=").append(conversation).append(", property=").append(property).append(", value=").append(value).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
    }
}
