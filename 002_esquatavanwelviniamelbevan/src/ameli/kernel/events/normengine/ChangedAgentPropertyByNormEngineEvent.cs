namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    /// <summary>
    /// Event recording that a property of an agent changed. It holds the same data as
    /// ChangedAgentPropertyAction but is typed as a NormEngineEvent instead of a NormEngineAction.
    /// </summary>
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineEvent" })]
    public class ChangedAgentPropertyByNormEngineEvent : DefaultChangedAgentPropertyEvent , NormEngineEvent {
    // The time stamp is the wall-clock time in milliseconds at construction.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)36, (byte)142 })]
    public ChangedAgentPropertyByNormEngineEvent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, string property, object value) : this((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)agent, (string)property, (object)value, (long)java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)57, (byte)139 })]
    public ChangedAgentPropertyByNormEngineEvent(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, string property, object value, long time) : base((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)agent, (string)property, (object)value, (long)time){}

    // Agent, property and value all start null.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { (byte)17, (byte)137 })]
    public ChangedAgentPropertyByNormEngineEvent() : this((es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute)null, (string)null, (object)null) {}

    // The type test keeps this class apart from ChangedAgentPropertyAction. An object of that
    // class with identical agent, property, value and time is never equal to this one. hashCode is
    // inherited from the base class.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)127)]
    public override bool equals(object @object) {
        return @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedAgentPropertyByNormEngineEvent && base.equals((object)@object);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)138)]
    public override string toString() {
        return new java.lang.StringBuilder().append((string)"ChangedAgentPropertyByNormEngineEvent [agent=").append((object)agent).append((string)", property=").append((string)property).append((string)", value=").append((object)value).append((string)", timeStamp=").append((long)timeStamp).append((string)"]").toString();
    }
    }
}
