namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    /// <summary>
    /// Event recording that a property of a conversation changed. It carries the same fields as
    /// ChangedConversationPropertyAction but implements NormEngineEvent instead of
    /// NormEngineAction.
    /// </summary>
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineEvent" })]
    public class ChangedConversationPropertyByNormEngineEvent : DefaultChangedConversationPropertyEvent , NormEngineEvent {
    // The time stamp is the wall-clock time in milliseconds at construction.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)36, (byte)142 })]
    public ChangedConversationPropertyByNormEngineEvent(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, string property, object value) : this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)conversation, (string)property, (object)value, (long)java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)58, (byte)139 })]
    public ChangedConversationPropertyByNormEngineEvent(es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute conversation, string property, object value, long time) : base((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)conversation, (string)property, (object)value, (long)time){}

    // Conversation, property and value all start null.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)17, (byte)137 })]
    public ChangedConversationPropertyByNormEngineEvent() : this((es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute)null, (string)null, (object)null) {}

    // The type test comes before base equality. A ChangedConversationPropertyAction with identical
    // conversation, property, value and time is never equal to this object. hashCode is inherited
    // unchanged.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)128)]
    public override bool equals(object @object) {
        return @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedConversationPropertyByNormEngineEvent && base.equals((object)@object);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)140)]
    public override string toString() {
        return new java.lang.StringBuilder().append((string)"ChangedConversationPropertyByNormEngineEvent [conversation=").append((object)conversation).append((string)", property=").append((string)property).append((string)", value=").append((object)value).append((string)", timeStamp=").append((long)timeStamp).append((string)"]").toString();
    }
    }
}
