/*
 * Records an agent property change with its new value and time, as an event that implements
 * NormEngineEvent. It has the same shape as ChangedAgentPropertyAction, and
 * DefaultChangedAgentPropertyEvent holds all of its data. This class only adds constructor
 * chaining, a type-limited equals and its own text form, and it inherits hashing unchanged.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineEvent" })]
    public class ChangedAgentPropertyByNormEngineEvent : DefaultChangedAgentPropertyEvent , NormEngineEvent {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 36, 142 })]
    public ChangedAgentPropertyByNormEngineEvent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, string property, object value) : this(agent, property, value, java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 57, 139 })]
    public ChangedAgentPropertyByNormEngineEvent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, string property, object value, long time) : base(agent, property, value, time){}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 17, 137 })]
    public ChangedAgentPropertyByNormEngineEvent() : this(null, null, null) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)127)]
    public override bool equals(object @object) {
        // Because of the type test, an otherwise identical ChangedAgentPropertyAction never
        // compares equal, even though the two can share a hash from the common base. base.equals
        // runs only after the test passes.
        return @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedAgentPropertyByNormEngineEvent && base.equals(@object);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)138)]
    public override string toString() {
        // Fields that are null print as null in the bracketed text.
        return new java.lang.StringBuilder().append("ChangedAgentPropertyByNormEngineEvent [agent=").append(agent).append(", property=").append(property).append(", value=").append(value).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
    }
}
