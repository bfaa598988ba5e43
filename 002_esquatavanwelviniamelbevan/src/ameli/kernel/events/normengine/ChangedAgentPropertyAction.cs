namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    /// <summary>
    /// Action recording that a property of an agent changed. The agent, property and value live in
    /// the base class. It implements NormEngineAction, while ChangedAgentPropertyByNormEngineEvent
    /// carries the same data as a NormEngineEvent.
    /// </summary>
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
    public class ChangedAgentPropertyAction : DefaultChangedAgentPropertyEvent , NormEngineAction {
    // The time stamp is the wall-clock time in milliseconds at construction.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)36, (byte)142 })]
    public ChangedAgentPropertyAction(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, string property, object value) : this((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)agent, (string)property, (object)value, (long)java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)57, (byte)139 })]
    public ChangedAgentPropertyAction(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, string property, object value, long time) : base((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)agent, (string)property, (object)value, (long)time){}

    // Agent, property and value all start null.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)17, (byte)137 })]
    public ChangedAgentPropertyAction() : this((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)null, (string)null, (object)null) {}

    // Adds only a type test before base equality. This object is never equal to a
    // ChangedAgentPropertyByNormEngineEvent holding the same data. hashCode is inherited
    // unchanged.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)127)]
    public override bool equals(object @object) {
        return @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedAgentPropertyAction && base.equals((object)@object);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)138)]
    public override string toString() {
        return new java.lang.StringBuilder().append((string)"ChangedAgentPropertyAction [agent=").append((object)agent).append((string)", property=").append((string)property).append((string)", value=").append((object)value).append((string)", timeStamp=").append((long)timeStamp).append((string)"]").toString();
    }
    }
}
