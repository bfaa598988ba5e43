/*
 * Records that one property of an agent changed to a new value at a given time, as an event that
 * implements NormEngineAction. DefaultChangedAgentPropertyEvent stores the agent, property, value
 * and time. This class only chains its constructors, limits equality to its own type and names
 * itself in its text form. Hashing is inherited unchanged.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine{using System;
    [IKVM.Attributes.ImplementsAttribute(new string[] { @"es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.NormEngineAction" })]
    public class ChangedAgentPropertyAction : DefaultChangedAgentPropertyEvent , NormEngineAction {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 36, 142 })]
    public ChangedAgentPropertyAction(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, string property, object value) : this(agent, property, value, java.lang.System.currentTimeMillis()) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 57, 139 })]
    public ChangedAgentPropertyAction(es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute agent, string property, object value, long time) : base(agent, property, value, time){}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute(new byte[] { 17, 137 })]
    public ChangedAgentPropertyAction() : this(null, null, null) {}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)127)]
    public override bool equals(object @object) {
        // The type test runs first, so base.equals sees only a ChangedAgentPropertyAction or a
        // subclass. A ChangedAgentPropertyByNormEngineEvent with identical fields is therefore not
        // equal to this.
        return @object is es.quatavan.welvinia.melbevan.ameli.kernel.events.normengine.ChangedAgentPropertyAction && base.equals(@object);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [IKVM.Attributes.LineNumberTableAttribute((ushort)138)]
    public override string toString() {
        // Fields that are null print as null in the bracketed text.
        return new java.lang.StringBuilder().append("ChangedAgentPropertyAction [agent=").append(agent).append(", property=").append(property).append(", value=").append(value).append(", timeStamp=").append(timeStamp).append("]").toString();
    }
    }
}
